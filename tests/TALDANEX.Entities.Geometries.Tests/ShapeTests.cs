/*
 * Tests single shapes stored as rows of a vector array: which row each control point occupies, how
 * a circle's radius and normal act on its radius vector and when they are refused, text angle and
 * justification, a point's direction, fixed point counts, and how loading checks the type tag and
 * point count it reads. Stream builds raw input in the layout these loads are expected to read.
 */
using System;
using System.IO;
using Xunit;

namespace TALDANEX.Entities.Geometries.Tests
{
    public class ShapeTests
    {
        /// <summary>
        /// Copies one row, X, Y, Z, out of the shape's vectors.
        /// </summary>
        private static double[] Row(SimpleGeometry AShape, int ARow)
        {
            return new[] { AShape.Vectors[ARow, 0], AShape.Vectors[ARow, 1], AShape.Vectors[ARow, 2] };
        }

        [Fact]
        public void ControlPoints_StandInTheirOwnRows()
        {
            ArcGeometry LArc = new ArcGeometry();
            LArc.StartPoint = new Point(1, 2, 3);
            LArc.SecondPoint = new Point(4, 5, 6);
            LArc.EndPoint = new Point(7, 8, 9);
            // Second point goes in row 1 and end point in row 2.
            Assert.Equal(new double[] { 4, 5, 6 }, Row(LArc, 1));
            Assert.Equal(new double[] { 7, 8, 9 }, Row(LArc, 2));

            EllipseGeometry LEllipse = new EllipseGeometry();
            LEllipse.Primary = new Point(1, 0, 0);
            LEllipse.Secondary = new Point(0, 2, 0);
            Assert.Equal(new double[] { 0, 2, 0 }, Row(LEllipse, 2));

            RectangleGeometry LRect = new RectangleGeometry();
            LRect.PrimaryPoint = new Point(1, 0, 0);
            LRect.SecondaryPoint = new Point(0, 3, 0);
            // Primary point is row 1 and secondary point row 2.
            Assert.Equal(new double[] { 1, 0, 0 }, Row(LRect, 1));
            Assert.Equal(new double[] { 0, 3, 0 }, Row(LRect, 2));

            EllipticArcGeometry LEArc = new EllipticArcGeometry();
            LEArc.Start = new Point(1, 1, 0);
            LEArc.End = new Point(2, 2, 0);
            // Start is row 3 and End row 4.
            Assert.Equal(new double[] { 1, 1, 0 }, Row(LEArc, 3));
            Assert.Equal(new double[] { 2, 2, 0 }, Row(LEArc, 4));
            // a control point read back is a view of the shape's vectors
            LEArc.Center.X = 6;
            // Center and Origin refer to the same data, so a write through one shows in the other.
            Assert.Equal(6, LEArc.Origin.X);
        }

        [Fact]
        public void Circle_RadiusRescalesAndNormalTurnsTheRadiusVector()
        {
            CircleGeometry LCircle = new CircleGeometry();
            // A new circle has normal (1,0,0).
            Assert.Equal(new double[] { 1, 0, 0 }, LCircle.Normal);
            LCircle.Radius = 3;
            // Row 1 is the radius vector: radius 3 gives (3,0,0).
            Assert.Equal(new double[] { 3, 0, 0 }, Row(LCircle, 1));
            LCircle.Normal = new double[] { 0, 0, 5 };
            // The normal is stored scaled to unit length: (0,0,5) reads back as (0,0,1).
            Assert.Equal(new double[] { 0, 0, 1 }, LCircle.Normal);
            // The radius vector turns to the new normal and keeps its length, (0,0,3), so the
            // radius stays 3.
            Assert.Equal(new double[] { 0, 0, 3 }, Row(LCircle, 1));
            Assert.Equal(3, LCircle.Radius);
        }

        [Fact]
        public void Circle_NormalRefusesWrongLengthAndZero()
        {
            CircleGeometry LCircle = new CircleGeometry();
            // Two components give DISP_E_BADVARTYPE and a zero vector gives DISP_E_OVERFLOW.
            Assert.Equal("DISP_E_BADVARTYPE", Assert.Throws<Exception>(() => LCircle.Normal = new double[2]).Message);
            Assert.Equal("DISP_E_OVERFLOW", Assert.Throws<Exception>(() => LCircle.Normal = new double[3]).Message);
            // After both refusals row 1 is still (1,0,0), so a refused normal changes nothing.
            Assert.Equal(new double[] { 1, 0, 0 }, Row(LCircle, 1));
        }

        [Fact]
        public void TextAndPoint_AngleJustificationAndDirection()
        {
            TextGeometry LText = new TextGeometry();
            LText.Angle = Math.PI / 2;
            // Angle is compared to 12 decimal places.
            Assert.Equal(Math.PI / 2, LText.Angle, 12);
            LText.Justification = TextJustType.tjRightCenter;
            Assert.Equal(TextJustType.tjRightCenter, LText.Justification);
            LText.Justification = (TextJustType)10;
            // The undefined value 10 reads back as tjCenter.
            Assert.Equal(TextJustType.tjCenter, LText.Justification);
            ComplexTextGeometry LComplex = new ComplexTextGeometry();
            LComplex.Justification = 0;
            // Setting 0 also reads back as tjCenter.
            Assert.Equal(TextJustType.tjCenter, LComplex.Justification);

            PointGeometry LPoint = Helpers.Shape<PointGeometry>(2, 3, 0, -1);
            // Direction (0,-1) gives the angle -π/2.
            Assert.Equal(-Math.PI / 2, LPoint.Angle, 12);
            // DirVector returns two rows, the origin and the direction.
            Assert.Equal(new double[,] { { 2, 3, 0 }, { 0, -1, 0 } }, LPoint.DirVector);
            LPoint.DirVector[1, 0] = 9;
            // Writing into DirVector leaves Vectors unchanged, so each read returns a separate
            // array.
            Assert.Equal(0, LPoint.Vectors[1, 0]);
        }

        [Fact]
        public void Vectors_FixedCountShapeKeepsItsPointCount()
        {
            CircleGeometry LCircle = new CircleGeometry();
            LCircle.Vectors = new double[3, 3];
            // A circle keeps its 2 rows when given 3; a polyline takes all 3.
            Assert.Equal(2, LCircle.Vectors.GetLength(0));
            PolylineGeometry LLine = new PolylineGeometry();
            LLine.Vectors = new double[3, 3];
            Assert.Equal(3, LLine.Vectors.GetLength(0));
        }

        /// <summary>
        /// Raw input: Int32 type tag, Int32 point count, then ADoubles coordinates each 1.0; a
        /// point takes three doubles.
        /// </summary>
        private static MemoryStream Stream(GeometryType AType, int ACount, int ADoubles)
        {
            MemoryStream LStream = new MemoryStream();
            BinaryWriter LWriter = new BinaryWriter(LStream);
            LWriter.Write((int)AType);
            LWriter.Write(ACount);
            for (int i = 0; i < ADoubles; i++)
                LWriter.Write(1.0);
            LStream.Position = 0;
            return LStream;
        }

        [Fact]
        public void Load_RefusesAnotherKindOrABadPointCount()
        {
            // Each of these must fail with this exact message, leading space included: a polyline
            // tag read by a polygon, a count of -1, and a count of 2 backed by only 3 of the 6
            // doubles it needs.
            Assert.Equal(" STG_E_READFAULT", Assert.Throws<Exception>(() => new PolygonGeometry().LoadFromStream(Stream(GeometryType.gtPolylineGeometry, 0, 0))).Message);
            Assert.Equal(" STG_E_READFAULT", Assert.Throws<Exception>(() => new PolygonGeometry().LoadFromStream(Stream(GeometryType.gtPolygonGeometry, -1, 0))).Message);
            Assert.Equal(" STG_E_READFAULT", Assert.Throws<Exception>(() => new PolygonGeometry().LoadFromStream(Stream(GeometryType.gtPolygonGeometry, 2, 3))).Message);
            // A circle given 3 points, with all 9 doubles present, fails with the fixed-count text
            // instead.
            Assert.EndsWith("类型不能改变点数", Assert.Throws<Exception>(() => new CircleGeometry().LoadFromStream(Stream(GeometryType.gtCircleGeometry, 3, 9))).Message);

            PolygonGeometry LPolygon = new PolygonGeometry();
            // Two points with six doubles load as 2 rows.
            LPolygon.LoadFromStream(Stream(GeometryType.gtPolygonGeometry, 2, 6));
            Assert.Equal(2, LPolygon.Vectors.GetLength(0));
        }
    }
}
