/*
 * A B-spline area geometry stored as a SimpleGeometry with no initial rows and no fixed row count,
 * so vectors of any length can be set, copied or loaded. Its bounding box and drawing points come
 * from the origin-relative vertex rows.
 */
using System;
using System.Drawing;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// BSpline区图元
    /// </summary>
    [Serializable]
    public class BSplineShape : SimpleGeometry
    {
        public BSplineShape()
        {
            // Starts with zero rows and a free count; until vectors are supplied, GetRangByVertex
            // throws when it reads row 0.
            InitSimple(0, false);
        }

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitBSplineShape(this);
        }

        protected override GeometryType DoGetType()
        {
            return GeometryType.gtBSplineShape;
        }

         protected override SimpleGeometry NewGeometry()
        {
            return new BSplineShape();
        }

        protected override void DoGetMBR(out Point Low, out Point High)
        {
            GetRangByVertex(out Low,out High);
        }

        protected override PointF[] DOGetVectors()
        {
            PointF[] v = new PointF[0];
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
