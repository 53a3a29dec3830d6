/*
 * Pairs one geometry with one drawing style. The style starts as a new LinearStyle and the
 * geometry as null, and cloning copies each one when it is present. In the stream, the geometry
 * and then the style are each written as a boolean presence flag followed by the object, through
 * GeometryFactory or StyleFactory. Loading reads the same sequence and sets a member to null when
 * its flag is false.
 */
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
            StyleGeometry LCopy = new StyleGeometry();
            // The null-conditional calls let a StyleGeometry with no geometry or no style clone
            // without error, leaving that member null.
            LCopy.FGeometry = this.FGeometry?.Clone();
            LCopy.FStyle = this.FStyle?.Clone();
            return LCopy;
        }
        #region  实现抽象方法
        protected override void DoSaveToStream(Stream AStream)
        {
            GeometryFactory LFactory = new GeometryFactory();

            // Each member is preceded by a presence flag, so null members are read back as null.
            bool LHasData = FGeometry != null;
            BinaryWriter LWriter = new BinaryWriter(AStream);
            LWriter.Write(LHasData);

            if (LHasData)
                LFactory.SaveGeometry(AStream, FGeometry);

            LHasData = FStyle != null;
            LWriter.Write(LHasData);

            if (LHasData)
                StyleFactory.SaveStyle(AStream, FStyle);
        }

        protected override void DoLoadFromStream(Stream AStream)
        {
            GeometryFactory LFactory = new GeometryFactory();
            BinaryReader LReader = new BinaryReader(AStream);

            bool LHasData;
            LHasData = LReader.ReadBoolean();

            if (LHasData)
                FGeometry = LFactory.LoadGeometry(AStream);
            else
                FGeometry = null;


            // The style flag follows the geometry data, so the geometry must be read completely
            // before it.
            LHasData = LReader.ReadBoolean();
            if (LHasData)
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
            // Delegates to the wrapped geometry, so a non-null geometry is required; the style
            // does not affect the box.
            FGeometry.GetMBR(out Low, out High);
        }

        protected override PointF[] DOGetVectors()
        {
            PointF[] v = new PointF[0];
            // The result is a point-for-point X/Y copy of the wrapped geometry's drawing points; a
            // null geometry throws.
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
