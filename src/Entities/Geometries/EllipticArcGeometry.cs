/*
 * Elliptic arc stored as five rows of the inherited vector array, exposed as Center, Primary,
 * Secondary, Start and End in rows 0 to 4. Each getter returns a Point that reads and writes its
 * row in place. Each setter copies X, Y and Z from the given Point into the row. The bounding box
 * comes from the stored vertices, and the PointF output copies them.
 */
using System;
using System.Drawing;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 椭圆弧几何对象
    /// </summary>
    [Serializable]
    public class EllipticArcGeometry : SimpleGeometry
    {
        public EllipticArcGeometry()
        {
            // Five rows back the five properties below, whose setters write rows 0 to 4 directly.
            InitSimple(5, true);
        }

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitEllipticArcGeometry(this);
        }

        protected override SimpleGeometry NewGeometry()
        {
            return new EllipticArcGeometry();
        }

        protected override GeometryType DoGetType()
        {
            return GeometryType.gtEllipticArcGeometry;
        }

        /// <summary>
        /// 椭圆弧圆心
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
        /// 主控点P1,坐标值为该点和椭圆弧圆心的相对坐标
        /// </summary>
        public Point Primary
        {
            get
            {
                // Stored exactly as set; nothing here converts between relative and absolute
                // coordinates.
                return new Point(FVectors, 1);
            }
            set
            {
                FVectors[1, 0] = value.X;
                FVectors[1, 1] = value.Y;
                FVectors[1, 2] = value.Z;
            }
        }

        /// <summary>
        /// 椭圆弧半径
        /// </summary>
        public Point Secondary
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

        /// <summary>
        /// 椭圆弧起始点
        /// </summary>
        public Point Start
        {
            get
            {
                return new Point(FVectors, 3);
            }
            set
            {
                FVectors[3, 0] = value.X;
                FVectors[3, 1] = value.Y;
                FVectors[3, 2] = value.Z;
            }
        }

        /// <summary>
        /// 椭圆弧终点
        /// </summary>
        public Point End
        {
            get
            {
                // Changing X on the returned Point changes row 4 of this arc, because the Point
                // keeps a reference to the arc's array.
                return new Point(FVectors, 4);
            }
            set
            {
                FVectors[4, 0] = value.X;
                FVectors[4, 1] = value.Y;
                FVectors[4, 2] = value.Z;
            }
        }

        protected override void DoGetMBR(out Point Low, out Point High)
        {
            GetRangByVertex(out Low, out High);
        }

        protected override PointF[] DOGetVectors()
        {
            // Copies the X and Y of each entry S_GetVectors returns into a new array in the same
            // order.
            PointF[] LPoints = new PointF[0];

            for (int i = 0; i < S_GetVectors().Length; i++)
            {
                Array.Resize<PointF>(ref LPoints, LPoints.Length + 1);
                LPoints[LPoints.Length - 1].X = S_GetVectors()[i].X;
                LPoints[LPoints.Length - 1].Y = S_GetVectors()[i].Y;
            }
            return LPoints;
        }
    }
}
