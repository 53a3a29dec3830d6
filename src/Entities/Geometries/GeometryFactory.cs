/*
 * Maps type codes to new geometry instances and handles the stream format shared by nested
 * geometries: each geometry is written as its 32-bit GeometryType code followed by the data its
 * own SaveToStream writes. LoadGeometry reads the code, creates an empty instance through
 * CreateGeometry and lets it read its own data. Every code a stream may contain therefore needs a
 * case in CreateGeometry and a Save/Load pair that mirror each other. Composite types such as
 * BoundaryGeometry call back into SaveGeometry and LoadGeometry for their parts, which makes the
 * format recursive.
 */
using System;
using System.IO;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 几何工厂
    /// </summary>
    [Serializable]
    public class GeometryFactory
    {
        /// <summary>
        /// 新建几何体
        /// </summary>
        /// <param name="AType">几何体类型</param>
        /// <returns>返回几何体</returns>
        public Geometry CreateGeometry(GeometryType AType)
        {
            // Each case returns a freshly constructed geometry of the matching class, carrying
            // whatever defaults its constructor sets, such as a circle's radius of 1.
            switch (AType)
            {
                case GeometryType.gtTextGeometry:
                    TextGeometry LTextGeometry = new TextGeometry();
                    return LTextGeometry;
                case GeometryType.gtPointGeometry:
                    PointGeometry LPointGeometry = new PointGeometry();
                    return LPointGeometry;
                case GeometryType.gtComplexTextGeometry:
                    ComplexTextGeometry LComplexTextGeometry = new ComplexTextGeometry();
                    return LComplexTextGeometry;
                case GeometryType.gtPolylineGeometry:
                    PolylineGeometry LPolylineGeometry = new PolylineGeometry();
                    return LPolylineGeometry;
                case GeometryType.gtArcGeometry:
                    ArcGeometry LArcGemetry = new ArcGeometry();
                    return LArcGemetry;
                case GeometryType.gtBSplineCurve:
                    BSplineCurve LBSplineCurve = new BSplineCurve();
                    return LBSplineCurve;
                case GeometryType.gtParabolaFitCurve:
                    ParabolaFitCurve LParabolaFitCurve = new ParabolaFitCurve();
                    return LParabolaFitCurve;
                case GeometryType.gtBSplineShape:
                    BSplineShape LBSplineShape = new BSplineShape();
                    return LBSplineShape;
                case GeometryType.gtParabolaFitShape:
                    ParabolaFitShape LParabolaFitShape = new ParabolaFitShape();
                    return LParabolaFitShape;
                case GeometryType.gtPolygonGeometry:
                    PolygonGeometry LPolygonGemetry = new PolygonGeometry();
                    return LPolygonGemetry;
                case GeometryType.gtRectangleGeometry:
                    RectangleGeometry LRectangleGeometry = new RectangleGeometry();
                    return LRectangleGeometry;
                case GeometryType.gtEllipseGeometry:
                    EllipseGeometry LEllipseGeometry = new EllipseGeometry();
                    return LEllipseGeometry;
                case GeometryType.gtCircleGeometry:
                    CircleGeometry LCircleGeometry = new CircleGeometry();
                    return LCircleGeometry;
                case GeometryType.gtComplexLineGeometry:
                    ComplexLineGeometry LComplexLineGeometry = new ComplexLineGeometry();
                    return LComplexLineGeometry;
                case GeometryType.gtComplexAreaGeometry:
                    ComplexAreaGeometry LComplexAreaGeometry = new ComplexAreaGeometry();
                    return LComplexAreaGeometry;
                case GeometryType.gtStyleGeometries:
                    StyleGeometries LStyleGeometries = new StyleGeometries();
                    return LStyleGeometries;
                case GeometryType.gtGeometries:
                    Geometries LGeometries = new Geometries();
                    return LGeometries;
                case GeometryType.gtAreaGeometries:
                    AreaGeometries LAreaGeometries = new AreaGeometries();
                    return LAreaGeometries;
                case GeometryType.gtBoundaryGeometry:
                    BoundaryGeometry LBoundaryGeometry = new BoundaryGeometry();
                    return LBoundaryGeometry;
                case GeometryType.gtStyleGeometry:
                    StyleGeometry LStyleGeometry = new StyleGeometry();
                    return LStyleGeometry;
                case GeometryType.gtLineGeometries:
                    LineGeometries LLineGeometry = new LineGeometries();
                    return LLineGeometry;
                case GeometryType.gtPointGeometries:
                    PointGeometries LPointGeometries = new PointGeometries();
                    return LPointGeometries;
                case GeometryType.gtEllipticArcGeometry:
                    EllipticArcGeometry LEllipticArcGeometry = new EllipticArcGeometry();
                    return LEllipticArcGeometry;
                case GeometryType.gtRegionGeometry:
                    RegionGeometry LRegionGeometry = new RegionGeometry();
                    return LRegionGeometry;
                case GeometryType.gtIconGeometry:
                    IconGeometry LIconGeometry = new IconGeometry();
                    return LIconGeometry;
            }

            // Any code without a case above gives null.
            return null;
        }

        /// <summary>
        /// 保存几何体信息到流
        /// </summary>
        /// <param name="AStream">流</param>
        /// <param name="AGeometry">几何体</param>
        public void SaveGeometry(Stream AStream, Geometry AGeometry)
        {
            // The writer is not disposed; disposing a BinaryWriter closes its underlying stream,
            // which SaveToStream and any later writes still use.
            BinaryWriter LWriter = new BinaryWriter(AStream);
            // The code is written as a 4-byte int, so changing the enum's numeric values would
            // make existing streams map to other types.
            LWriter.Write((int)AGeometry.GType);

            // The type code must come before the geometry's data, because LoadGeometry needs it to
            // pick the class before reading anything else.
            AGeometry.SaveToStream(AStream);
        }
        /// <summary>
        /// 新建几何体
        /// </summary>
        /// <param name="AStream">流</param>
        /// <returns>返回几何体</returns>
        public Geometry LoadGeometry(Stream AStream)
        {
            BinaryReader LReader = new BinaryReader(AStream);
            // Reads exactly the 4 bytes SaveGeometry wrote, which leaves the stream at the start
            // of the geometry's own data.
            GeometryType LType = (GeometryType)LReader.ReadInt32();
            // The code must have a case in CreateGeometry; otherwise LGeometry is null and the
            // next call has no object to load into.
            Geometry LGeometry = CreateGeometry(LType);
            // The new object reads its own data starting right after the type code.
            LGeometry.LoadFromStream(AStream);
            return LGeometry;
        }

    }
}
