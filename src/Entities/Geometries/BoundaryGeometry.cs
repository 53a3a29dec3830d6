/*
 * Polygon made of one exterior geometry plus a collection of hole geometries. Saving writes a
 * one-byte flag for the exterior, then the exterior if present, then the holes, each through
 * GeometryFactory with its type code first; loading reads the same sequence, so the two methods
 * must change together. The bounding box and the PointF output both combine the exterior and the
 * holes. Both read the exterior without a null check, so Exterior must be set before they or Clone
 * run.
 */
using System;
using System.Drawing;
using System.IO;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 复合多边形
    /// </summary>
    [Serializable]
    public class BoundaryGeometry: ComplexGeometry
    {
        private CollectionGeometry FHoles;

        private Geometry FExterior;

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitBoundaryGeometries(this);
        }

        public BoundaryGeometry()
        {
            Initialize();
        }

        public void Initialize()
        {
            // Holes start as an empty AreaGeometries, so a newly constructed boundary has a holes
            // collection even before anything is loaded.
            FHoles = new AreaGeometries();
        }

        protected override Geometry DoClone()
        {
            BoundaryGeometry LGeometry = new BoundaryGeometry();

            LGeometry.FExterior = FExterior.Clone();
            LGeometry.FHoles =  FHoles.Clone() as CollectionGeometry;

            return LGeometry;
        }

        protected override GeometryType DoGetType()
        {
            return GeometryType.gtBoundaryGeometry;
        }

        protected override void DoSaveToStream(Stream AStream)
        {
            GeometryFactory LFactory = new GeometryFactory();
            BinaryWriter LWriter = new BinaryWriter(AStream);

            // For a missing exterior only the flag is written, which lets the loader set FExterior
            // to null instead of reading a geometry.
            bool LHasExterior = FExterior != null;
            LWriter.Write(LHasExterior);

            if (LHasExterior)
            {

                LFactory.SaveGeometry(AStream, FExterior);
            }

            LFactory.SaveGeometry(AStream, FHoles);
       }

        protected override void DoLoadFromStream(Stream AStream)
        {
            GeometryFactory LFactory = new GeometryFactory();
            BinaryReader LReader = new BinaryReader(AStream);
            bool LHasExterior = LReader.ReadBoolean();

            if (LHasExterior)
            {
                FExterior = LFactory.LoadGeometry(AStream);
            }
            else
            {
                FExterior = null;
            }
            // The as cast gives null when the stored holes collection is not an AreaGeometries.
            FHoles = LFactory.LoadGeometry(AStream) as AreaGeometries;
        }

        /// <summary>
        ///  外环,不能为空
        /// </summary>
        public Geometry Exterior 
        {
            get { return FExterior; }
            set { FExterior = value; }
        }

        /// <summary>
        ///  内环,可以为空
        /// </summary>
        public CollectionGeometry Holes { get { return FHoles; } }

        protected override void DoGetMBR(out Point Low, out Point High)
        {
            FExterior.GetMBR(out Low, out High);

            double LXMin, LYMin, LXMax, LYMax;
            LXMin = Low.X;
            LYMin = Low.Y;
            LXMax = High.X;
            LYMax = High.Y;

            // Widens the exterior's box by each hole's box; e.g. exterior (0,0)-(10,10) with a
            // hole at (2,2)-(12,5) gives Low (0,0) and High (12,10).
            for (int i = 0; i < FHoles.Count; i++)
            {
                FHoles[i].GetMBR(out Low, out High);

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

            for (int i = 0; i < FExterior.GetVectors().Length; i++)
            {
                Array.Resize<PointF>(ref LPoints, LPoints.Length + 1);
                LPoints[LPoints.Length - 1].X = FExterior.GetVectors()[i].X;
                LPoints[LPoints.Length - 1].Y = FExterior.GetVectors()[i].Y;
            }
            // Hole points follow all exterior points, hole by hole, with no separator between the
            // rings.
            for (int i = 0; i < FHoles.Count; i++)
            {
                for (int j = 0; j < FHoles[i].GetVectors().Length; j++)
                {
                    Array.Resize<PointF>(ref LPoints, LPoints.Length + 1);
                    LPoints[LPoints.Length - 1].X = FHoles[i].GetVectors()[j].X;
                    LPoints[LPoints.Length - 1].Y = FHoles[i].GetVectors()[j].Y;
                }
            }
            return LPoints;
        }
    }
}
