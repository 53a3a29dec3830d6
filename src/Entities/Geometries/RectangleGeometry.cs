/*
 * A rectangle kept in three fixed rows: row 0 is the center, row 1 the primary point and row 2 the
 * secondary point, each exposed as a read-write property. The bounding box and drawing points
 * cover only these three stored rows, with rows 1 and 2 added to the center by the base class, not
 * four corners.
 */
using System;
using System.Drawing;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 矩形类图元
    /// </summary>
    [Serializable]
    public class RectangleGeometry : SimpleGeometry
    {
         public RectangleGeometry()
        {
            // Fixed count of three rows, so vector loads or copies with a different row count
            // throw.
            InitSimple(3, true);
        }

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitRectangleGeometry(this);
        }

        protected override GeometryType DoGetType()
        {
            return GeometryType.gtRectangleGeometry;
        }

         protected override SimpleGeometry NewGeometry()
        {
            return new RectangleGeometry();
        }

        #region 公共属性
        /// <summary>
        /// 矩形中心点
        /// </summary>
        public Point Center
        {
            get
            {
                return new Point(FVectors, 0);
            }
            set
            {
                FVectors[0, 0] = value.X;
                FVectors[0, 1] = value.Y;
                FVectors[0, 2] = value.Z;
            }
        }
        /// <summary>
        /// 过矩形长轴端点
        /// </summary>
        public Point SecondaryPoint
        {
            get
            {
                // SecondaryPoint maps to row 2 and PrimaryPoint to row 1, the reverse of their
                // order in this file.
                return new Point(FVectors, 2);
            }
            set
            {
                FVectors[2, 0] = value.X;
                FVectors[2, 1] = value.Y;
                FVectors[2, 2] = value.Z;
            }
        }
        /// <summary>
        /// 过矩形短轴的端点
        /// </summary>
        public Point PrimaryPoint
        {
            get
            {
                return new Point(FVectors, 1);
            }
            set
            {
                FVectors[1, 0] = value.X;
                FVectors[1, 1] = value.Y;
                FVectors[1, 2] = value.Z;
            }
        }
        #endregion
        protected override void DoGetMBR(out Point Low, out Point High)
        {
            GetRangByVertex(out Low, out High);
        }

        protected override PointF[] DOGetVectors()
        {
            PointF[] v = new PointF[0];
            // Three rows give three PointF values with Z dropped. Example: center (1, 1) with rows
            // (4, 0) and (0, 2) gives (1, 1), (5, 1) and (1, 3).
            for (int i = 0; i < S_GetVectors().Length; i++)
            {
                Array.Resize<PointF>(ref v, v.Length +1 );
                v[v.Length - 1].X = S_GetVectors()[i].X;
                v[v.Length - 1].Y = S_GetVectors()[i].Y;
            }
            return v;
        }
    }
}
