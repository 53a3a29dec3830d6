/*
 * Rectangle geometry that also carries image bytes, a width, a height and a format code. Its
 * stream data is the rectangle's own data followed by a length-prefixed byte block, then width,
 * height and format as 32-bit ints, and loading reads the same order. Clone copies these fields
 * onto the rectangle clone made by the base class.
 */
using System;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 图标几何对象
    /// </summary>
    [Serializable]
    public class IconGeometry : RectangleGeometry
    {
        /// <summary>
        /// 图形数据
        /// </summary>
        private byte[] m_Data;
        /// <summary>
        /// 图片宽度
        /// </summary>
        private int m_Width;
        /// <summary>
        /// 图片高度
        /// </summary>
        private int m_Heigth;
        /// <summary>
        /// 图片格式
        /// </summary>
        private ImageFormatEnum m_ImageFormat;

        /// <summary>
        /// 图片数据
        /// </summary>
        public byte[] Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }
        /// <summary>
        /// 图片宽度
        /// </summary>
        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
        /// <summary>
        /// 图形高度
        /// </summary>
        public int Heigth
        {
            get { return m_Heigth; }
            set { m_Heigth = value; }
        }
        /// <summary>
        /// 图片格式
        /// </summary>
        public ImageFormatEnum ImageFormat
        {
            get { return m_ImageFormat; }
            set { m_ImageFormat = value; }
        }

        protected override void DoSaveToStream(System.IO.Stream AStream)
        {
            base.DoSaveToStream(AStream);
            System.IO.BinaryWriter LWriter = new System.IO.BinaryWriter(AStream);

            // Null data is saved with length 0, so after a load Data is an empty array rather than
            // null.
            byte[] LData = m_Data ?? new byte[0];
            LWriter.Write(LData.Length);        //存储图形数据数据长度
            LWriter.Write(LData);                //存储图形数据

            LWriter.Write(m_Width);
            LWriter.Write(m_Heigth);
            LWriter.Write((int)m_ImageFormat);
        }

        protected override void DoLoadFromStream(System.IO.Stream AStream)
        {
            // The base rectangle data comes first in both save and load, so the icon fields follow
            // it.
            base.DoLoadFromStream(AStream);
            System.IO.BinaryReader LReader = new System.IO.BinaryReader(AStream);

            int LLength = LReader.ReadInt32();

            // A length larger than the bytes left gives a shorter array, since ReadBytes stops at
            // the end of the stream.
            m_Data = LReader.ReadBytes(LLength);

            m_Width = LReader.ReadInt32();
            m_Heigth = LReader.ReadInt32();
            m_ImageFormat = (ImageFormatEnum)LReader.ReadInt32();
        }

        protected override GeometryType DoGetType()
        {
            return GeometryType.gtIconGeometry;
        }

        protected override SimpleGeometry NewGeometry()
        {
            return new IconGeometry();
        }

        protected override Geometry DoClone()
        {
            // The cast depends on the base clone creating its object through NewGeometry, which
            // returns an IconGeometry here.
            IconGeometry LIcon = (IconGeometry)base.DoClone();
            // The byte array is copied, so the clone and this icon do not share image data; null
            // stays null.
            LIcon.m_Data = (byte[])m_Data?.Clone();
            LIcon.m_Width = m_Width;
            LIcon.m_Heigth = m_Heigth;
            LIcon.m_ImageFormat = m_ImageFormat;
            return LIcon;
        }
    }
}
