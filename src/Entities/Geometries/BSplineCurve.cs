/*
 * Curve geometry whose points live in the inherited vertex storage. It reports its type code,
 * dispatches to the visitor's B-spline method, takes its bounding box from its vertices and copies
 * them out as a PointF array.
 */
using System;
using System.Drawing;

namespace TALDANEX.Entities.Geometries
{
    [Serializable]
    public class BSplineCurve : SimpleGeometry
    {
        public BSplineCurve()
        {
            InitSimple(0, false);
        }

        protected override SimpleGeometry NewGeometry()
        {
            return new BSplineCurve();
        }

        protected override GeometryType DoGetType()
        {

            return GeometryType.gtBSplineCurve;

        }

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitBSplineCurve(this);
        }

        protected override void DoGetMBR(out Point Low, out Point High)
        {
            GetRangByVertex(out Low, out High);
        }

        protected override PointF[] DOGetVectors()
        {
            // Builds a separate array with the same X and Y values in the same order, growing it
            // by one element per vertex; an empty vertex set gives an empty array.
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
