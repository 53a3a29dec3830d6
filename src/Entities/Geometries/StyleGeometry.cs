using System;
using System.Drawing;
using System.IO;
using TALDANEX.Entities.Styles;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 风格化的数据类
    /// </summary>
    [Serializable]
    public class StyleGeometry : ComplexGeometry
    {
        /// <summary>
        /// 风格
        /// </summary>
        private Style FStyle = new LinearStyle();
        /// <summary>
        /// 图元
        /// </summary>
        private Geometry FGeometry;

        /// <summary>
        /// 用于创建一个风格数据类的实例
        /// </summary>
        public StyleGeometry()
        {
        }
        #region 属性
        /// <summary>
        /// 风格
        /// </summary>
        public Style style
        {
            get
            {
                return FStyle;
            }
            set
            {
                FStyle = value;
            }
        }
        /// <summary>
        /// 图元
        /// </summary>
        public Geometry geometry
        {
            get
            {
                return FGeometry;
            }
            set
            {
                FGeometry = value;
            }
        }
        #endregion
        protected override Geometry DoClone()
        {
            StyleGeometry SG = new StyleGeometry();
            SG.FGeometry = this.FGeometry?.Clone();
            SG.FStyle = this.FStyle?.Clone();
            return SG;
        }
        #region  实现抽象方法
        protected override void DoSaveToStream(Stream AStream)
        {
            GeometryFactory AFact = new GeometryFactory();

            bool AHasData = FGeometry != null;
            BinaryWriter AWrite = new BinaryWriter(AStream);
            AWrite.Write(AHasData);

            if (AHasData)
                AFact.SaveGeometry(AStream, FGeometry);

            AHasData = FStyle != null;
            AWrite.Write(AHasData);

            if (AHasData)
                StyleFactory.SaveStyle(AStream, FStyle);
        }

        protected override void DoLoadFromStream(Stream AStream)
        {
            GeometryFactory AFact = new GeometryFactory();
            BinaryReader AReader = new BinaryReader(AStream);

            bool AHasData;
            AHasData = AReader.ReadBoolean();

            if (AHasData)
                FGeometry = AFact.LoadGeometry(AStream);
            else
                FGeometry = null;


            AHasData = AReader.ReadBoolean();
            if (AHasData)
                FStyle = StyleFactory.LoadStyle(AStream);
            else
                FStyle = null;
        }

        protected override GeometryType DoGetType()
        {
            return GeometryType.gtStyleGeometry;
        }

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitStyleGeometry(this);
        }

        protected override void DoGetMBR(out Point Low, out Point High)
        {
            FGeometry.GetMBR(out Low, out High);
        }

        protected override PointF[] DOGetVectors()
        {
            PointF[] v = new PointF[0];
            for (int j = 0; j < FGeometry.GetVectors().Length; j++)
            {
                Array.Resize<PointF>(ref v, v.Length + 1);
                v[v.Length - 1].X = FGeometry.GetVectors()[j].X;
                v[v.Length - 1].Y = FGeometry.GetVectors()[j].Y;
            }
            return v;
        }
        #endregion
    }
}
