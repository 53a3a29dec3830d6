using System;

namespace TALDANEX.Entities.Styles
{
    /// <summary>
    /// 风格基类
    /// </summary>
    [Serializable]
    public abstract class Style
    {
        /// <summary>
        /// 复制风格
        /// </summary>
        public Style Clone()
        {
            return (Style)MemberwiseClone();
        }
    }
}
