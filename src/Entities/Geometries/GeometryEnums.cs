/*
 * Enumerations for geometry kinds, text anchoring and image formats.
 */
using System;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// Members are numbered from 0 in declaration order, so inserting one shifts the value of every
    /// member after it.
    /// </summary>
    public enum GeometryType
    {
        gtTextGeometry = 0,
        gtPointGeometry,
        gtComplexTextGeometry,
        gtPolylineGeometry,
        gtArcGeometry,
        gtBSplineCurve,
        gtParabolaFitCurve,
        gtBSplineShape,
        gtParabolaFitShape,
        gtPolygonGeometry,
        gtRectangleGeometry,
        gtEllipseGeometry,
        gtCircleGeometry,
        gtComplexLineGeometry,
        gtComplexAreaGeometry,
        gtStyleGeometries,
        gtGeometries,
        gtAreaGeometries,
        gtBoundaryGeometry,
        gtStyleGeometry,
        gtLineGeometries,
        gtPointGeometries,
        gtEllipticArcGeometry,
        gtRegionGeometry,
        gtIconGeometry
    }

    /// <summary>
    /// The Justification setters treat 1 through 9 as the valid range and map anything else to
    /// tjCenter.
    /// </summary>
    public enum TextJustType
    {
        tjCenter = 1,
        tjCenterTop = 2,
        tjLeftTop = 3,
        tjRightTop = 4,
        tjCentBottom = 5,
        tjLeftBottom = 6,
        tjRightBottom = 7,
        tjLeftCenter = 8,
        tjRightCenter = 9
    }
    [Serializable()]
    public enum ImageFormatEnum
    {
        Bmp = 0,
        Jpg,
        Png,
        Gif
    }
}
