/*
 * Saves a style as nothing but its runtime class name and rebuilds it from that name, so no style
 * fields are stored. Only LinearStyle is recognised on load.
 */
using System;
using System.IO;

namespace TALDANEX.Entities.Styles
{
    /// <summary>
    /// 风格工厂
    /// </summary>
    public static class StyleFactory
    {
        /// <summary>
        /// 保存风格的类名到流
        /// </summary>
        /// <param name="AStream">流</param>
        /// <param name="AStyle">风格</param>
        public static void SaveStyle(Stream AStream, Style AStyle)
        {
            BinaryWriter LWriter = new BinaryWriter(AStream);
            // BinaryWriter prefixes the name with its length, which ReadString in LoadStyle relies
            // on.
            LWriter.Write(AStyle.GetType().Name);
        }
        /// <summary>
        /// 从流中读取风格的类名,新建该类的风格
        /// </summary>
        /// <param name="AStream">流</param>
        /// <returns>返回风格</returns>
        public static Style LoadStyle(Stream AStream)
        {
            BinaryReader LReader = new BinaryReader(AStream);
            string LName = LReader.ReadString();
            if (LName == nameof(LinearStyle))
                return new LinearStyle();
            // Any other name, including names of other Style subclasses, ends loading with an
            // exception.
            throw new Exception(" STG_E_READFAULT");
        }
    }
}
