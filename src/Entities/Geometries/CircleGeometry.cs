/*
 * Circle stored as two rows of the inherited vector array: row 0 is the center, and row 1 is a
 * vector whose length is the radius and whose direction is the plane normal. Radius and Normal
 * both edit row 1, one scaling its length and the other replacing its direction while keeping the
 * current length. The bounding box is the center widened by the radius in X and Y.
 */
using System;
using System.Drawing;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 圆类(w3c标准)
    /// </summary>
    [Serializable]
    public class CircleGeometry : SimpleGeometry
    {
        /// <summary>
        /// 此方法需要被Clone()函数调用
        /// </summary>
        protected override SimpleGeometry NewGeometry()
        {
            return new CircleGeometry();
        }

        public CircleGeometry()
        {
            InitSimple(2, true);
            // Row 1 starts as (1,0,0), giving radius 1 and a normal along X.
            FVectors[1, 0] = 1;
        }

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitCircleGeometry(this);
        }

        protected override GeometryType DoGetType()
        {
            return GeometryType.gtCircleGeometry;
        }

        /// <summary>
        /// Cache that the Normal getter refills and returns; every read hands out this same array,
        /// so a held reference changes on the next read or set.
        /// </summary>
        private double[] ANormal = new double[3];

        /// <summary>
        /// 圆心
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
        /// 半径,如果是椭圆,则矢量模为长轴或短轴长度,为0时则圆半径为0
        /// </summary>
        public double Radius
        {
            get { return Math.Sqrt(FVectors[1, 0] * FVectors[1, 0] + FVectors[1, 1] * FVectors[1, 1] + FVectors[1, 2] * FVectors[1, 2]); }
            set
            {
                double LModulus = Radius;
                // A zero-length row 1 has no direction to scale, so the value goes into its Z
                // component and the normal then lies along Z.
                if (LModulus == 0)
                {
                    FVectors[1, 2] = value;
                }
                else
                {
                    // Scales all three components by the ratio of new to old length: row 1 (3,4,0)
                    // has radius 5, and setting 10 gives (6,8,0).
                    LModulus = value / LModulus;
                    FVectors[1, 0] = FVectors[1, 0] * LModulus;
                    FVectors[1, 1] = FVectors[1, 1] * LModulus;
                    FVectors[1, 2] = FVectors[1, 2] * LModulus;
                }
            }
        }

        /// <summary>
        /// 平面法线
        /// </summary>
        public double[] Normal
        {
            get
            {
                double LModulus = Radius;
                for (int i = 0; i < 3; i++)
                    ANormal[i] = FVectors[1, i] / LModulus;
                return ANormal;
            }
            set
            {
                if (value.Length != 3)
                {
                    throw (new Exception("DISP_E_BADVARTYPE"));
                }
                // Works on a copy of the first three entries, so the caller's array is not
                // changed.
                double[] LValue = new double[3];
                LValue[0] = value[0];
                LValue[1] = value[1];
                LValue[2] = value[2];
                double LModulus = Math.Sqrt(LValue[0] * LValue[0] + LValue[1] * LValue[1] + LValue[2] * LValue[2]);
                if (LModulus == 0)
                {
                    throw (new Exception("DISP_E_OVERFLOW"));
                }
                LValue[0] = LValue[0] / LModulus;
                LValue[1] = LValue[1] / LModulus;
                LValue[2] = LValue[2] / LModulus;
                // Keeps the current length: input (0,0,2) normalizes to (0,0,1) and with radius 5
                // becomes (0,0,5). With radius 0 the row becomes zero and only ANormal keeps the
                // direction, so Radius should be set first.
                LModulus = Radius;
                FVectors[1, 0] = LValue[0] * LModulus;
                FVectors[1, 1] = LValue[1] * LModulus;
                FVectors[1, 2] = LValue[2] * LModulus;
                ANormal[0] = LValue[0];
                ANormal[1] = LValue[1];
                ANormal[2] = LValue[2];
            }
        }

        protected override void DoGetMBR(out Point Low, out Point High)
        {
            Point LLow = new Point();
            Point LHigh = new Point();
            LLow.X = FVectors[0, 0];
            LLow.Y = FVectors[0, 1];

            LHigh.X = FVectors[0, 0];
            LHigh.Y = FVectors[0, 1];

            Low = LLow;
            High = LHigh;

            // Only X and Y are widened; e.g. center (5,3) with radius 2 gives Low (3,1) and High
            // (7,5).
            double LRadius = Radius;
            Low.X = FVectors[0, 0] - LRadius;
            Low.Y = FVectors[0, 1] - LRadius;

            High.X = FVectors[0, 0] + LRadius;
            High.Y = FVectors[0, 1] + LRadius;
        }

        protected override PointF[] DOGetVectors()
        {
            return S_GetVectors();
        }
    }
}
