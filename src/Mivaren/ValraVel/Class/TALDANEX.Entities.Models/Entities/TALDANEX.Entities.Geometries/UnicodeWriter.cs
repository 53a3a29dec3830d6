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

        public override void Write(string AValue)
        {
            base.Write(AValue.Length);
            base.Write(Encoding.Unicode.GetBytes(AValue));
        }
    }
}
