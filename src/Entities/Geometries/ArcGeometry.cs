/*
 * Holds a three-point arc as a fixed three-row coordinate table inherited from SimpleGeometry: row
 * 0 is the start point, row 1 the second point and row 2 the end point. The properties read and
 * write those rows directly. The bounding box and drawing points come from the base class, which
 * adds rows 1 and 2 to row 0. Visitors are dispatched to VisitArcGeometry.
 */
using System;
using System.Drawing;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 圆弧图元
    /// </summary>
    [Serializable]
    public class ArcGeometry : SimpleGeometry
    {
        /// <summary>
        /// 用于创建一个圆弧图元的实例
        /// </summary>
        public ArcGeometry()
        {
            Initialize();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected virtual void Initialize()
        {
            // Three rows with a fixed count, so a later CopyVectors or stream load with a
            // different row count throws, and the Vectors setter ignores such a value.
            InitSimple(3, true);

        }
        #region 公共属性
        /// <summary>
        /// 起点
        /// </summary>
        public Point StartPoint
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
        /// 第二点
        /// </summary>
        public Point SecondPoint
        {
            get
            {
                return new Point(FVectors, 1);
            }
            set
            {
                // Values are stored as given, but S_GetVectors and GetRangByVertex add this row to
                // row 0, so SecondPoint and EndPoint act as offsets from StartPoint.
                FVectors[1, 0] = value.X;
                FVectors[1, 1] = value.Y;
                FVectors[1, 2] = value.Z;
            }
        }
        /// <summary>
        /// 终点
        /// </summary>
        public Point EndPoint
        {
            get
            {
                return new Point(FVectors, 2);
            }
            set
            {
                FVectors[2, 0] = value.X;
                FVectors[2, 1] = value.Y;
                FVectors[2, 2] = value.Z;
            }
        }

        #endregion

        protected override SimpleGeometry NewGeometry()
        {
            return new ArcGeometry();
        }

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitArcGeometry(this);
        }
     
        protected override GeometryType DoGetType()
        {
            return GeometryType.gtArcGeometry;
        }

        protected override void DoGetMBR(out Point Low, out Point High)
        {
            GetRangByVertex(out  Low,out  High);
        }
        
        protected override PointF[] DOGetVectors()
        {
            PointF[] v = new PointF[0];
            // Copies only X and Y of the origin-adjusted points from S_GetVectors, one PointF per
            // row, so Z is dropped.
            for (int i = 0; i < S_GetVectors().Length; i++)
            {
                Array.Resize<PointF>(ref v, v.Length + 1);
                v[v.Length - 1].X = S_GetVectors()[i].X;
                v[v.Length - 1].Y = S_GetVectors()[i].Y;
            }
            return v;
        }
    }
}
