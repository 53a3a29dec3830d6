/*
 * Collection restricted to style items. It dispatches to VisitStyleGeometries and builds its
 * bounding box and point list from its items the same way the other collection classes do.
 */
using System;
using System.Drawing;

namespace TALDANEX.Entities.Geometries
{
    [Serializable]
    public class StyleGeometries : CollectionGeometry
    {
        protected override bool ItemCheck(Geometry AItem)
        {
            // Returns true only for items whose topology type is style.
            return (GetGeometryTopoType(AItem) == GeometryTopoType.gttStyle);
        }

        protected override CollectionGeometry NewGeometry()
        {
            return new StyleGeometries();
        }

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitStyleGeometries(this);
        }

        protected override GeometryType DoGetType()
        {
            return GeometryType.gtStyleGeometries;
        }

        protected override void DoGetMBR(out Point Low, out Point High)
        {
            // Item 0's box seeds the running min and max; the loop then visits every item, item 0
            // included, so the result is the union of all item boxes in X and Y.
            this[0].GetMBR(out Low, out High);

            double LXMin, LYMin, LXMax, LYMax;
            LXMin = Low.X;
            LYMin = Low.Y;
            LXMax = High.X;
            LYMax = High.Y;

            for (int i = 0; i < FList.Count; i++)
            {
                this[i].GetMBR(out Low, out High);

                LXMin = Math.Min(Low.X, LXMin);
                LYMin = Math.Min(Low.Y, LYMin);
                LXMax = Math.Max(High.X, LXMax);
                LYMax = Math.Max(High.Y, LYMax);
            }

            Low.X = LXMin;
            Low.Y = LYMin;
            High.X = LXMax;
            High.Y = LYMax;
        }

        protected override PointF[] DOGetVectors()
        {
            PointF[] LPoints = new PointF[0];
            // The point lists of all items are joined in collection order into one new array.
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < this[i].GetVectors().Length; j++)
                {
                    Array.Resize<PointF>(ref LPoints, LPoints.Length + 1);
                    LPoints[LPoints.Length - 1].X = this[i].GetVectors()[j].X;
                    LPoints[LPoints.Length - 1].Y = this[i].GetVectors()[j].Y;
                }
            }

            return LPoints;
        }
    }
}
