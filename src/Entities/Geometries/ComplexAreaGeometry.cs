using System;
using System.Drawing;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 复合面,简单集合,只能包含线,面,文本
    /// </summary>
    [Serializable]
    public class ComplexAreaGeometry : CollectionGeometry
    {
        protected override bool ItemCheck(Geometry AItem)
        {
            return (GetGeometryTopoType(AItem) == GeometryTopoType.gttLine) || 
                    (GetGeometryTopoType(AItem) == GeometryTopoType.gttArea) ||
                    (GetGeometryTopoType(AItem) == GeometryTopoType.gttText);
        }

        protected override GeometryType DoGetType()
        {
            return GeometryType.gtComplexAreaGeometry;
        }

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitComplexAreaGeometry(this);
        }

        protected override CollectionGeometry NewGeometry()
        {
            return new ComplexAreaGeometry();
        }

        protected override void DoGetMBR(out Point Low, out Point High)
        {
            this[0].GetMBR(out Low, out High);

            double LXMax, LXMin, LYMax, LYMin;
            LXMax = Low.X;
            LXMin = Low.Y;
            LYMax = High.X;
            LYMin = High.Y;

            for (int i = 0; i < FList.Count; i++)
            {
                this[i].GetMBR(out Low, out High);

                LXMax = Math.Min(Low.X, LXMax);
                LXMin = Math.Min(Low.Y, LXMin);
                LYMax = Math.Max(High.X, LYMax);
                LYMin = Math.Max(High.Y, LYMin);
            }

            Low.X = LXMax;
            Low.Y = LXMin;
            High.X = LYMax;
            High.Y = LYMin;
        }

        protected override PointF[] DOGetVectors()
        {
            PointF[] LPoints = new PointF[0];
            for (int i = 0; i < Count; i++)
            {
                this[i].GetVectors();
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
