/*
 * Base for operations over geometries by double dispatch. Each geometry's DoAccept calls the Visit
 * method for its own class, e.g. CircleGeometry calls VisitCircleGeometry, so a subclass receives
 * the concrete type without casting. A subclass must implement every method, and a new geometry
 * class needs both a method here and a matching DoAccept.
 */
using System;

namespace TALDANEX.Entities.Geometries
{
    [Serializable]
    public abstract class GeometryVisitor
    {
        /// <summary>
        /// There is a separate method for each concrete type, so implementations must handle
        /// collection types such as AreaGeometries and StyleGeometries as well as simple shapes.
        /// </summary>
        public abstract void VisitArcGeometry(ArcGeometry AGeometry);
        public abstract void VisitAreaGeometries(AreaGeometries AGeometry);
        public abstract void VisitBoundaryGeometries(BoundaryGeometry AGeometry);
        public abstract void VisitBSplineCurve(BSplineCurve AGeometry);
        public abstract void VisitBSplineShape(BSplineShape AGeometry);
        public abstract void VisitCircleGeometry(CircleGeometry AGeometry);
        public abstract void VisitComplexAreaGeometry(ComplexAreaGeometry AGeometry);
        public abstract void VisitComplexLineGeometry(ComplexLineGeometry AGeometry);
        public abstract void VisitComplexTextGeometry(ComplexTextGeometry AGeometry);
        public abstract void VisitEllipseGeometry(EllipseGeometry AGeometry);
        public abstract void VisitParabolaFitCurve(ParabolaFitCurve AGeometry);
        public abstract void VisitParabolaFitShape(ParabolaFitShape AGeometry);
        public abstract void VisitPointGeometry(PointGeometry AGeometry);
        public abstract void VisitPolygonGeometry(PolygonGeometry AGeometry);
        public abstract void VisitPolyLineGeometry(PolylineGeometry AGeometry);
        public abstract void VisitRectangleGeometry(RectangleGeometry AGeometry);
        public abstract void VisitStyleGeometries(StyleGeometries AGeometry);
        public abstract void VisitStyleGeometry(StyleGeometry AGeometry);
        public abstract void VisitTextGeometry(TextGeometry AGeometry);
        public abstract void VisitGeometries(Geometries AGeometry);
        public abstract void VisitLineGeometries(LineGeometries Value);
        public abstract void VisitPointGeometries(PointGeometries Value);
        public abstract void VisitEllipticArcGeometry(EllipticArcGeometry Value);
        public abstract void VisitRegionGeometry(RegionGeometry Value);
        /// <summary>
        /// The only entry typed with the base Geometry class rather than a concrete geometry type.
        /// </summary>
        public abstract void VisitOtherGeometry(Geometry Value);
    }
}
