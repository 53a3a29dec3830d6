using System;
using System.IO;

namespace TALDANEX.Entities.BaseEntityClass
{
    /// <summary>
    /// 实体对象的基类
    /// </summary>
    [Serializable]
    public abstract class EntityObject
    {
        /// <summary>
        /// 实体对象的类型
        /// </summary>
        public abstract ObjectTypeEnum ObjectType { get; }
        /// <summary>
        /// 保存到流
        /// </summary>
        public abstract void SaveToStream(Stream AStream);
        /// <summary>
        /// 从流中读取
        /// </summary>
        public abstract void LoadFromStream(Stream AStream);
        /// <summary>
        /// 获取类型名称
        /// </summary>
        public abstract string GetTypeName();
    }
}
