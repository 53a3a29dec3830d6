/*
 * Message templates: the ones with {0} are meant for string.Format with an ID, type name or index,
 * and the last two take no argument.
 */
using System;

namespace TALDANEX.Entities.Geometries
{
    [Serializable()]
    public static class ErrorDef
    {
        public const string STR_E_WEB_IDNOTFOUND = "ID{0}未找到";
        public const string STR_E_GEOMETRY_FIXPOINTCOUNT = "{0}类型不能改变点数";
        public const string STR_E_GEOMETRY_TYPENOTACCEPT = "不接受{0}类型";
        public const string STR_E_LIST_OUTOFBOUND = "下标{0}越界";

        public const string STR_E_ACCESS_NOTLOGIN1 = "尚未登录";
        public const string STR_E_ACCESS_NOTLOGIN2 = "服务未能正常初始化";
    }
}
