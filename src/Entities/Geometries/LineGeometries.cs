/*
 * Collects line-type geometries. ItemCheck admits an item only when GetGeometryTopoType maps its
 * GType to gttLine, which covers arcs, polylines, B-spline and parabola-fit curves and nested
 * LineGeometries; areas, points and text are rejected. The bounding box is the union of the
 * children's boxes, and the drawing points are the children's points in list order.
 */
using System;
using System.Drawing;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 线类图元
    /// </summary>
    [Serializable]
    public class LineGeometries : CollectionGeometry
    {
        protected override bool ItemCheck(Geometry AItem)
        {
            return GetGeometryTopoType(AItem) == GeometryTopoType.gttLine;
        }
        protected override CollectionGeometry NewGeometry()
        {
            return new LineGeometries();
        }
        protected override void  DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitLineGeometries(this);
        }

        protected override GeometryType DoGetType()
        {
            return GeometryType.gtLineGeometries;
        }

        protected override void DoGetMBR(out Point Low, out Point High)
        {
            // Needs at least one child: item 0 seeds the extremes before the loop widens them with
            // every child, and an empty list throws.
            this[0].GetMBR(out Low, out High);
            double XMin = Low.X;
            double YMin = Low.Y; ;
            double XMac = High.X;
            double YMac = High.Y;
            for (int i = 0; i < FList.Count; i++)
            {
                this[i].GetMBR(out Low, out High);
                XMin = Math.Min(Low.X, XMin);
                YMin = Math.Min(Low.Y, YMin);
                XMac = Math.Max(High.X, XMac);
                YMac = Math.Max(High.Y, YMac);
            }
            Low.X = XMin;
            Low.Y = YMin;
            High.X = XMac;
            High.Y = YMac;
        }

        protected override PointF[] DOGetVectors()
        {
            PointF[] v = new PointF[0];

            for (int i = 0; i < Count; i++)
            {
                // The outer loop keeps list order, so child 0's points come first in the result.
                for (int j = 0; j < this[i].GetVectors().Length; j++)
                {
                    Array.Resize<PointF>(ref v, v.Length + 1);
                    v[v.Length - 1].X = this[i].GetVectors()[j].X;
                    v[v.Length - 1].Y = this[i].GetVectors()[j].Y;
                }
            }
            return v;
        }
    }
}
