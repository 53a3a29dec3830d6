/*
 * A parabola-fit curve stored as a SimpleGeometry with no initial rows and a free row count, so
 * its vertices can be set or loaded at any length. The bounding box and drawing points both come
 * from the base class's origin-relative rows.
 */
using System;
using System.Drawing;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 抛物线图元
    /// </summary>
    [Serializable]
    public class ParabolaFitCurve : SimpleGeometry
    {

         public ParabolaFitCurve()
        {
            InitSimple(0, false);
        }

         protected override SimpleGeometry NewGeometry()
        {
            return new ParabolaFitCurve();
        }

        protected override GeometryType DoGetType()
        {
            return  GeometryType.gtParabolaFitCurve;
        }

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitParabolaFitCurve(this);
        }

        protected override void DoGetMBR(out Point Low, out Point High)
        {
            GetRangByVertex(out  Low, out High);
        }
        protected override PointF[] DOGetVectors()
        {
            PointF[] v = new PointF[0];
            // Produces one PointF per row; each row after the first is offset by row 0, and all
            // values are narrowed to float.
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
