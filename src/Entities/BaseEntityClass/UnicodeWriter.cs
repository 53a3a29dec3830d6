/*
 * Writes a string as an Int32 character count followed by its UTF-16 bytes, two per char, so a
 * reader takes count × 2 bytes; every other type is written as BinaryWriter writes it.
 */
using System.IO;
using System.Text;

namespace TALDANEX.Entities.BaseEntityClass
{
    /// <summary>
    /// 二进制写入方式的重写
    /// 使用Unicode字符编码写入字符串,与UnicodeReader对应
    /// </summary>
    public class UnicodeWriter : BinaryWriter
    {
        public UnicodeWriter(Stream AStream) : base(AStream) { }

        /// <summary>
        /// 写入字符数与UTF-16字节; 空引用写作空串
        /// </summary>
        public override void Write(string AValue)
        {
            AValue = AValue ?? string.Empty;
            base.Write(AValue.Length);
            base.Write(Encoding.Unicode.GetBytes(AValue));
        }
    }
}
