/*
 * Reads binary data in which a string is a 32-bit character count followed by UTF-16 little-endian
 * bytes, and a boolean is a two-byte value where any nonzero value means true.
 */
using System.IO;
using System.Text;

namespace TALDANEX.Entities.BaseEntityClass
{
    /// <summary>
    /// 二进制读取方式的重写
    /// 使用Unicode字符编码读取，返回一个字符串
    /// </summary>
    public class UnicodeReader : BinaryReader
    {
        public UnicodeReader(Stream AStream) : base(AStream) { }
        public UnicodeReader(Stream AStream, bool ALeaveOpen) : base(AStream, Encoding.UTF8, ALeaveOpen) { }

        public override string ReadString()
        {
            // The prefix counts characters at two bytes each, so a prefix of 3 reads 6 bytes for a
            // three-character string.
            int LLength = base.ReadInt32() * 2;
            byte[] LBuffer = base.ReadBytes(LLength);
            return Encoding.Unicode.GetString(LBuffer, 0, LLength);
        }
        /// <summary>
        /// 读取而进制文本框中的bool值，可以突破byte值不为0，1的现象
        /// </summary>
        /// <returns></returns>
        public override bool ReadBoolean()
        {            
            //读取Short类型的值，当为0时，为false，非0的情况下为true
            return base.ReadInt16() != 0;
        }
    }
}
