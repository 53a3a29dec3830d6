/*
 * A curve geometry whose points live in the base class's vector storage; it reports its type,
 * sends visitors to VisitParabolaFitShape and takes its bounding box from its vertices.
 */
using System;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 抛物线拟合曲线
    /// </summary>
    [Serializable]
    public class ParabolaFitShape : SimpleGeometry
    {
        public ParabolaFitShape()
        {
            // Called with 0 and false, where the text and ellipse classes pass a fixed row count
            // and true.
            InitSimple(0, false);
        }
        protected override SimpleGeometry NewGeometry()
        {
            return new ParabolaFitShape();
        }
        protected override GeometryType DoGetType()
        {
            return GeometryType.gtParabolaFitShape;
        }
        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitParabolaFitShape(this);
        }
        protected override void DoGetMBR(out Point Low, out Point High)
        {
            GetRangByVertex(out  Low, out  High);
        }
        /// <summary>
        /// Each base vector becomes a PointF with X and Y only; the Z value is dropped.
        /// </summary>
        protected override System.Drawing.PointF[] DOGetVectors()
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
