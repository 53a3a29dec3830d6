using System;

namespace TALDANEX.Entities.Styles
{
    /// <summary>
    /// 线风格
    /// </summary>
    [Serializable]
    public class LinearStyle : Style
    {
    }
}
