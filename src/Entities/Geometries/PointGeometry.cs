/*
 * A point geometry kept in two fixed rows: row 0 is the origin and row 1 a direction vector, which
 * the constructor sets to (1, 0). The angle comes from row 1 alone, while the bounding box and the
 * drawing point are both the sum of the two rows.
 */
using System;
using System.Drawing;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 点类图元
    /// </summary>
    [Serializable]
    public class PointGeometry : SimpleGeometry
    {
         public PointGeometry()
        {
            Initialize();
            // The default direction (1, 0) gives an Angle of 0. Calling Initialize again replaces
            // the array with zeros.
            FVectors[1, 0] = 1;
        }

        double[,] Normal = null;
        public void Initialize()
        {
            InitSimple(2, true);
        }

         protected override SimpleGeometry NewGeometry()
        {
            return new PointGeometry();
        }

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitPointGeometry(this);
        }

        protected override GeometryType DoGetType()
        {
            return GeometryType.gtPointGeometry;
        }
        #region 公共属性
        /// <summary>
        /// 角度
        /// </summary>
        public double Angle
        {
            get
            {
                // Atan2 of the direction's Y and X, in radians: (0, 1) gives π/2 and (-1, 0) gives
                // π.
                return Math.Atan2(FVectors[1, 1], FVectors[1, 0]);
            }
        }
        /// <summary>
        /// 方向向量
        /// </summary>
        public double[,] DirVector
        {
            get
            {
                // Builds a fresh 2×3 copy of both rows on each read, so changing the returned
                // array leaves FVectors untouched.
                Normal = new double[2, 3];
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        Normal[i, j] = FVectors[i, j];
                    }
                }
                return Normal;
            }

        }
        protected override void DoGetMBR(out Point Low, out Point High)
        {
            Point LPoint = new Point();
            // Example: origin (5, 5) with the default direction (1, 0) gives a box collapsed to
            // the single point (6, 5).
            LPoint.X = FVectors[1, 0] + FVectors[0, 0];
            LPoint.Y = FVectors[1, 1] + FVectors[0, 1];
            Low = LPoint;
            High = LPoint;

        }

        protected override PointF[] DOGetVectors()
        {
            PointF[] v = new PointF[1];
            v[0].X = (float)(FVectors[1, 0] + FVectors[0, 0]);
            v[0].Y = (float)(FVectors[1, 1] + FVectors[0, 1]);
            return v;
        }
        #endregion
    }
}
