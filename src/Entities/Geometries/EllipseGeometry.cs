/*
 * Describes an ellipse by three rows of the base FVectors matrix: row 0 is the center, row 1 the
 * primary axis and row 2 the secondary axis. Each property reads its row through the Point
 * constructor and writes X, Y and Z straight back into that row, so a change shows at once to
 * anything reading FVectors. The bounding box comes from the vertices, and DOGetVectors flattens
 * the base vectors to 2D points.
 */
using System;
using System.Drawing;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 椭圆图形类
    /// </summary>
    [Serializable]
    public class EllipseGeometry : SimpleGeometry
    {
        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitEllipseGeometry(this);
        }
        protected override GeometryType DoGetType()
        {
            return GeometryType.gtEllipseGeometry;
        }
        protected override SimpleGeometry NewGeometry()
        {
            return new EllipseGeometry();
        }
        public EllipseGeometry( )
        {
            // Three rows, one each for Center, Primary and Secondary.
            InitSimple(3 , true);
        }
        /// <summary>
        /// 椭圆的中心点
        /// </summary>
        public Point Center
        {
            get
            {
                return new Point(FVectors, 0);
            }
            set
            {
                FVectors[0 , 0] = value.X;
                FVectors[0 , 1] = value.Y;
                FVectors[0 , 2] = value.Z;
            }
        }
        /// <summary>
        /// 椭圆的主轴
        /// </summary>
        public Point Primary
        {
            get
            {
                return new Point(FVectors, 1);
            }
            set
            {
                FVectors[1 , 0] = value.X;
                FVectors[1 , 1] = value.Y;
                FVectors[1 , 2] = value.Z;
            }
        }
        /// <summary>
        /// 椭圆的从轴
        /// </summary>
        public Point Secondary
        {
            get
            {
                return new Point(FVectors, 2);
            }
            set
            {
                FVectors[2 , 0] = value.X;
                FVectors[2 , 1] = value.Y;
                FVectors[2 , 2] = value.Z;
            }
        }
        protected override void DoGetMBR(out Point Low, out Point High)
        {
            GetRangByVertex(out  Low, out  High);
        }
        /// <summary>
        /// Builds the array one element at a time from S_GetVectors, keeping X and Y and dropping
        /// Z; with no vectors it returns an empty array.
        /// </summary>
        protected override PointF[] DOGetVectors()
        {
            System.Drawing.PointF[] pf = new System.Drawing.PointF[0];
            for (int i = 0; i < this.S_GetVectors().Length; i++)
            {
                System.Array.Resize(ref pf, pf.Length + 1);
                pf[pf.Length - 1].X = this.S_GetVectors()[i].X;
                pf[pf.Length - 1].Y = this.S_GetVectors()[i].Y;
            }
            return pf;
        }
    }
}
