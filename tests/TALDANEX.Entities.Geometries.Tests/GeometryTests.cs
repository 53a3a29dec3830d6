/*
 * Tests the geometry model end to end through the shared GeometryFactory in Helpers: creation of
 * every GeometryType, save and load round trips for simple, text, icon and nested geometries,
 * bounding boxes, flattened vertices, deep cloning and visitor dispatch. Most tests build shapes
 * with Helpers.Shape, whose first row is an origin and whose later rows are offsets from it, and
 * compare through Helpers.RoundTrip, which also requires that the load read every byte that was
 * saved.
 */
using System;
using System.IO;
using TALDANEX.Entities.BaseEntityClass;
using TALDANEX.Entities.Styles;
using Xunit;

namespace TALDANEX.Entities.Geometries.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void CreateGeometry_MakesEachOfTheKinds()
        {
            // The count pins the enum at 25 members, so adding or removing a GeometryType fails
            // here first; each loop below then covers every member.
            Assert.Equal(25, Helpers.AllTypes().Length);
            foreach (GeometryType LType in Helpers.AllTypes())
            {
                // Every kind must be creatable from its enum value, report that value back in
                // GType, report otGeometry as its object type and give its full CLR type name as
                // its type name.
                Geometry LGeometry = Helpers.Factory.CreateGeometry(LType);
                Assert.Equal(LType, LGeometry.GType);
                Assert.Equal(ObjectTypeEnum.otGeometry, LGeometry.ObjectType);
                Assert.Equal(LGeometry.GetType().FullName, LGeometry.GetTypeName());
            }
        }

        [Fact]
        public void SaveLoad_SimpleShapeKeepsItsVectors()
        {
            // Three rows: origin (1,2,0) and offsets (3,4,0), (-5,6,0); the Z set below on the
            // last row proves Z is saved too, since Shape leaves it 0.
            PolylineGeometry LLine = Helpers.Shape<PolylineGeometry>(1, 2, 3, 4, -5, 6);
            LLine.Vectors[2, 2] = 7;
            Assert.Equal(LLine.Vectors, ((PolylineGeometry)Helpers.RoundTrip(LLine)).Vectors);

            // Saves and loads the same line straight through its own methods, with no factory,
            // into a freshly constructed instance.
            MemoryStream LStream = new MemoryStream();
            LLine.SaveToStream(LStream);
            LStream.Position = 0;
            PolylineGeometry LLoaded = new PolylineGeometry();
            LLoaded.LoadFromStream(LStream);
            Assert.Equal(LLine.Vectors, LLoaded.Vectors);
            // a write that fails is not a save that worked
            Assert.Throws<NotSupportedException>(() => LLine.SaveToStream(new MemoryStream(new byte[4])));
        }

        [Fact]
        public void SaveLoad_TextsKeepLabelAngleAndJustification()
        {
            // Origin (3,4) with offset (0,1).
            TextGeometry LText = Helpers.Shape<TextGeometry>(3, 4, 0, 1);
            // The label mixes CJK and Latin characters, so text outside ASCII must survive the
            // save and load unchanged.
            LText.TextLabel = "海图标注 Chart";
            LText.Justification = TextJustType.tjLeftBottom;
            LText.Angle = 0.5;
            TextGeometry LLoaded = (TextGeometry)Helpers.RoundTrip(LText);
            Assert.Equal("海图标注 Chart", LLoaded.TextLabel);
            Assert.Equal(TextJustType.tjLeftBottom, LLoaded.Justification);
            // The angle is compared to 12 decimal places, not for exact double equality.
            Assert.Equal(0.5, LLoaded.Angle, 12);
            Assert.Equal(LText.Vectors, LLoaded.Vectors);
            // A text whose label was never set must load back as an empty string rather than null.
            Assert.Equal("", ((TextGeometry)Helpers.RoundTrip(new TextGeometry())).TextLabel);

            ComplexTextGeometry LComplex = new ComplexTextGeometry();
            LComplex.Justification = TextJustType.tjRightCenter;
            LComplex.Origin = new Point(8, 9, 0);
            // Two labels in order, one CJK and one Latin, check that a list of strings keeps both
            // its count and its order.
            LComplex.TextLabels.AddRange(new[] { "一", "Two" });
            ComplexTextGeometry LComplexLoaded = (ComplexTextGeometry)Helpers.RoundTrip(LComplex);
            Assert.Equal(TextJustType.tjRightCenter, LComplexLoaded.Justification);
            Assert.Equal(new[] { "一", "Two" }, LComplexLoaded.TextLabels);
            Assert.Equal(LComplex.Vectors, LComplexLoaded.Vectors);
        }

        [Fact]
        public void SaveLoad_ComposedGeometriesKeepTheirParts()
        {
            // Builds a tree: a Geometries holding a LineGeometries, a point, a region with one
            // exterior and one hole, a boundary, and a style geometry, so loading must rebuild
            // nested collections of different kinds.
            LineGeometries LLines = new LineGeometries();
            LLines.Append(Helpers.Shape<PolylineGeometry>(0, 0, 1, 1));
            Geometries LAll = new Geometries();
            LAll.Append(LLines);
            LAll.Append(Helpers.Shape<PointGeometry>(5, 5, 0, 1));

            RegionGeometry LRegion = new RegionGeometry();
            LRegion.Exteriors.Append(Helpers.Shape<PolygonGeometry>(0, 0, 10, 0, 10, 10));
            LRegion.Holes.Append(Helpers.Shape<PolygonGeometry>(2, 2, 1, 0, 1, 1));
            LAll.Append(LRegion);

            BoundaryGeometry LBoundary = new BoundaryGeometry();
            LBoundary.Exterior = Helpers.Shape<PolygonGeometry>(20, 0, 5, 0, 5, 5);
            LBoundary.Holes.Append(Helpers.Shape<PolygonGeometry>(21, 1, 1, 0, 1, 1));
            LAll.Append(LBoundary);

            StyleGeometry LStyled = new StyleGeometry();
            // The style is left unset here; the load below still expects a LinearStyle, the style
            // a new StyleGeometry carries.
            LStyled.geometry = Helpers.Shape<PolylineGeometry>(7, 7, 1, 0);
            LAll.Append(LStyled);

            Geometries LLoaded = (Geometries)Helpers.RoundTrip(LAll);
            // Five parts in append order, each of its own runtime type, so the load must keep both
            // the order and the concrete kinds.
            Assert.Equal(5, LLoaded.Count);
            LineGeometries LLinesLoaded = Assert.IsType<LineGeometries>(LLoaded[0]);
            Assert.Equal(1, LLinesLoaded.Count);
            Assert.IsType<PointGeometry>(LLoaded[1]);
            RegionGeometry LRegionLoaded = Assert.IsType<RegionGeometry>(LLoaded[2]);
            Assert.Equal((1, 1), (LRegionLoaded.Exteriors.Count, LRegionLoaded.Holes.Count));
            BoundaryGeometry LBoundaryLoaded = Assert.IsType<BoundaryGeometry>(LLoaded[3]);
            Assert.Equal(1, LBoundaryLoaded.Holes.Count);
            StyleGeometry LStyledLoaded = Assert.IsType<StyleGeometry>(LLoaded[4]);
            Assert.IsType<LinearStyle>(LStyledLoaded.style);
            Assert.IsType<PolylineGeometry>(LStyledLoaded.geometry);
            // The flattened vertices of the whole tree match, so no coordinate inside any nested
            // part changed on the way.
            Assert.Equal(LAll.GetVectors(), LLoaded.GetVectors());
        }

        [Fact]
        public void SaveLoad_IconKeepsItsPlaceAndImage()
        {
            IconGeometry LIcon = new IconGeometry();
            LIcon.Center = new Point(7, 7, 0);
            LIcon.Data = new byte[] { 1, 2, 3 };
            LIcon.Width = 16;
            // Heigth is the property name as declared.
            LIcon.Heigth = 8;
            LIcon.ImageFormat = ImageFormatEnum.Png;
            IconGeometry LLoaded = Assert.IsType<IconGeometry>(Helpers.RoundTrip(LIcon));
            Assert.Equal(new byte[] { 1, 2, 3 }, LLoaded.Data);
            Assert.Equal((16, 8, ImageFormatEnum.Png), (LLoaded.Width, LLoaded.Heigth, LLoaded.ImageFormat));
            Assert.Equal((7.0, 7.0, 0.0), (LLoaded.Center.X, LLoaded.Center.Y, LLoaded.Center.Z));
            // The box is the single point (7,7) even with width 16 and height 8, so the image size
            // does not widen the icon's bounding box.
            Helpers.AssertMBR(LLoaded, 7, 7, 7, 7);

            IconGeometry LBlank = new IconGeometry();
            LBlank.Width = 4;
            IconGeometry LBlankLoaded = (IconGeometry)Helpers.RoundTrip(LBlank);
            // Data never assigned comes back as a zero-length array, not null, and the width still
            // round-trips.
            Assert.Equal((0, 4), (LBlankLoaded.Data.Length, LBlankLoaded.Width));

            MemoryStream LStream = new MemoryStream();
            Helpers.Factory.SaveGeometry(LStream, LIcon);
            // Cutting the last 4 bytes must make LoadGeometry throw EndOfStreamException instead
            // of returning a partial icon.
            LStream.SetLength(LStream.Length - 4);
            LStream.Position = 0;
            Assert.Throws<EndOfStreamException>(() => Helpers.Factory.LoadGeometry(LStream));
        }

        [Fact]
        public void GetMBR_CoversVerticesAndParts()
        {
            // Vertices are (1,1), (1+4,1+0)=(5,1) and (1-2,1+3)=(-1,4), so the box runs from
            // (-1,1) to (5,4).
            PolygonGeometry LPolygon = Helpers.Shape<PolygonGeometry>(1, 1, 4, 0, -2, 3);
            Helpers.AssertMBR(LPolygon, -1, 1, 5, 4);
            // Origin (2,3) plus direction (1,0) gives (3,3), and the box is expected to be that
            // single point.
            Helpers.AssertMBR(Helpers.Shape<PointGeometry>(2, 3, 1, 0), 3, 3, 3, 3);

            CircleGeometry LCircle = new CircleGeometry();
            LCircle.Center = new Point(5, 5, 0);
            LCircle.Radius = 2;
            // Center (5,5) ± radius 2 gives (3,3) to (7,7).
            Helpers.AssertMBR(LCircle, 3, 3, 7, 7);

            AreaGeometries LAreas = new AreaGeometries();
            LAreas.Append(LCircle);
            LAreas.Append(LPolygon);
            // Union of the circle's (3,3)-(7,7) and the polygon's (-1,1)-(5,4) gives (-1,1)-(7,7).
            Helpers.AssertMBR(LAreas, -1, 1, 7, 7);

            RegionGeometry LRegion = new RegionGeometry();
            LRegion.Exteriors.Append(LPolygon);
            LRegion.Holes.Append(LCircle);
            // The hole is the circle, so holes count toward the box as well as exteriors.
            Helpers.AssertMBR(LRegion, -1, 1, 7, 7);

            BoundaryGeometry LBoundary = new BoundaryGeometry();
            LBoundary.Exterior = LCircle;
            LBoundary.Holes.Append(LPolygon);
            // Here the roles swap, exterior circle and polygon hole, and the union is the same.
            Helpers.AssertMBR(LBoundary, -1, 1, 7, 7);

            StyleGeometry LStyled = new StyleGeometry();
            LStyled.geometry = LPolygon;
            // A style geometry's box is its inner geometry's box alone.
            Helpers.AssertMBR(LStyled, -1, 1, 5, 4);
        }

        [Fact]
        public void GetVectors_GivesAbsoluteVerticesOfShapesAndParts()
        {
            PolygonGeometry LPolygon = Helpers.Shape<PolygonGeometry>(1, 1, 4, 0, -2, 3);
            // Offsets are turned into absolute vertices: (1,1), (5,1), (-1,4).
            Helpers.AssertVectors(LPolygon, 1, 1, 5, 1, -1, 4);

            CircleGeometry LCircle = new CircleGeometry();
            LCircle.Center = new Point(5, 5, 0);
            LCircle.Radius = 2;
            // A circle gives its center (5,5) and the tip of its radius vector, (5+2,5) = (7,5).
            Helpers.AssertVectors(LCircle, 5, 5, 7, 5);

            AreaGeometries LAreas = new AreaGeometries();
            LAreas.Append(LCircle);
            LAreas.Append(LPolygon);
            // Parts are concatenated in append order: circle first, then polygon.
            Helpers.AssertVectors(LAreas, 5, 5, 7, 5, 1, 1, 5, 1, -1, 4);

            RegionGeometry LRegion = new RegionGeometry();
            LRegion.Holes.Append(LCircle);
            LRegion.Exteriors.Append(LPolygon);
            // The hole was appended before the exterior, yet exterior vertices come first, so the
            // output order follows the role, not the insertion order.
            Helpers.AssertVectors(LRegion, 1, 1, 5, 1, -1, 4, 5, 5, 7, 5);

            BoundaryGeometry LBoundary = new BoundaryGeometry();
            LBoundary.Holes.Append(LCircle);
            LBoundary.Exterior = LPolygon;
            // The boundary follows the same order: exterior before holes, whatever the order of
            // setting.
            Helpers.AssertVectors(LBoundary, 1, 1, 5, 1, -1, 4, 5, 5, 7, 5);

            StyleGeometry LStyled = new StyleGeometry();
            LStyled.geometry = LCircle;
            Helpers.AssertVectors(LStyled, 5, 5, 7, 5);
        }

        [Fact]
        public void Clone_CopiesEachKindDeeply()
        {
            foreach (GeometryType LType in Helpers.AllTypes())
            {
                // Every kind straight from the factory must clone, with the two set-ups below as
                // the only changes.
                Geometry LGeometry = Helpers.Factory.CreateGeometry(LType);
                // a style geometry with neither geometry nor style
                if (LGeometry is StyleGeometry LStyled)
                    LStyled.style = null;
                if (LGeometry is BoundaryGeometry LBoundary)
                    LBoundary.Exterior = new PolygonGeometry();
                Geometry LCopy = LGeometry.Clone();
                Assert.NotSame(LGeometry, LCopy);
                Assert.Equal(LGeometry.GetType(), LCopy.GetType());
            }

            // Center (1,2), primary offset (3,0), secondary offset (0,4).
            RectangleGeometry LRect = Helpers.Shape<RectangleGeometry>(1, 2, 3, 0, 0, 4);
            RectangleGeometry LRectCopy = (RectangleGeometry)LRect.Clone();
            Assert.Equal(LRect.Vectors, LRectCopy.Vectors);
            // Writing the copy's center must leave the original at 1, so the vectors are copied,
            // not shared.
            LRectCopy.Center.X = 99;
            Assert.Equal(1, LRect.Center.X);

            TextGeometry LText = Helpers.Shape<TextGeometry>(3, 4, 0, 1);
            LText.TextLabel = "标注";
            TextGeometry LTextCopy = (TextGeometry)LText.Clone();
            // Label, angle and origin (3,4) all carry over to the copy.
            Assert.Equal((LText.TextLabel, LText.Angle, 3.0, 4.0), (LTextCopy.TextLabel, LTextCopy.Angle, LTextCopy.Origin.X, LTextCopy.Origin.Y));

            ComplexTextGeometry LComplex = new ComplexTextGeometry();
            LComplex.TextLabels.Add("一");
            ((ComplexTextGeometry)LComplex.Clone()).TextLabels.Add("二");
            Assert.Single(LComplex.TextLabels);

            IconGeometry LIcon = new IconGeometry();
            LIcon.Data = new byte[] { 1, 2 };
            LIcon.Width = 5;
            IconGeometry LIconCopy = (IconGeometry)LIcon.Clone();
            Assert.Equal(5, LIconCopy.Width);
            Assert.Equal(new byte[] { 1, 2 }, LIconCopy.Data);
            LIconCopy.Data[0] = 9;
            // The copy's Data is a separate array: writing 9 into it leaves the original's first
            // byte at 1.
            Assert.Equal(1, LIcon.Data[0]);

            Geometries LAll = new Geometries();
            LAll.Append(LRect);
            Geometries LAllCopy = (Geometries)LAll.Clone();
            ((RectangleGeometry)LAllCopy[0]).Center.X = 99;
            LAllCopy.Append(LText);
            // The collection clone copies its children deeply and its list separately: the
            // original keeps one item whose center X is still 1.
            Assert.Equal((1, 1.0), (LAll.Count, ((RectangleGeometry)LAll[0]).Center.X));

            StyleGeometry LStyledRect = new StyleGeometry();
            LStyledRect.geometry = LRect;
            StyleGeometry LStyledCopy = (StyleGeometry)LStyledRect.Clone();
            // Cloning gives the copy a LinearStyle of its own and a geometry of its own that has
            // the same vectors.
            Assert.IsType<LinearStyle>(LStyledCopy.style);
            Assert.NotSame(LStyledRect.style, LStyledCopy.style);
            Assert.NotSame(LRect, LStyledCopy.geometry);
            Assert.Equal(LRect.Vectors, ((RectangleGeometry)LStyledCopy.geometry).Vectors);
        }

        [Fact]
        public void Accept_CallsTheVisitMethodOfItsOwnKind()
        {
            foreach (GeometryType LType in Helpers.AllTypes())
            {
                Geometry LGeometry = Helpers.Factory.CreateGeometry(LType);
                RecordingVisitor LVisitor = new RecordingVisitor();
                // Accept must call exactly one visit method, with the geometry itself as its
                // argument.
                LGeometry.Accept(LVisitor);
                Assert.Same(LGeometry, LVisitor.Visited);
                // an icon is a rectangle to a visitor: GeometryVisitor has no icon method
                Type LExpected = LGeometry is IconGeometry ? typeof(RectangleGeometry) : LGeometry.GetType();
                Assert.Equal(LExpected, LVisitor.Kind);
            }
        }

        /// <summary>
        /// Records which visit method was called, by the type that method is named for, not the
        /// runtime type of its argument; that is how an icon shows up as RectangleGeometry.
        /// </summary>
        private class RecordingVisitor : GeometryVisitor
        {
            public Type Kind;
            public Geometry Visited;
            /// <summary>
            /// Asserting Kind is still null makes a second visit within one Accept fail the test.
            /// </summary>
            private void Hit(Type AKind, Geometry AGeometry) { Assert.Null(Kind); Kind = AKind; Visited = AGeometry; }
            public override void VisitArcGeometry(ArcGeometry AGeometry) { Hit(typeof(ArcGeometry), AGeometry); }
            public override void VisitAreaGeometries(AreaGeometries AGeometry) { Hit(typeof(AreaGeometries), AGeometry); }
            public override void VisitBoundaryGeometries(BoundaryGeometry AGeometry) { Hit(typeof(BoundaryGeometry), AGeometry); }
            public override void VisitBSplineCurve(BSplineCurve AGeometry) { Hit(typeof(BSplineCurve), AGeometry); }
            public override void VisitBSplineShape(BSplineShape AGeometry) { Hit(typeof(BSplineShape), AGeometry); }
            public override void VisitCircleGeometry(CircleGeometry AGeometry) { Hit(typeof(CircleGeometry), AGeometry); }
            public override void VisitComplexAreaGeometry(ComplexAreaGeometry AGeometry) { Hit(typeof(ComplexAreaGeometry), AGeometry); }
            public override void VisitComplexLineGeometry(ComplexLineGeometry AGeometry) { Hit(typeof(ComplexLineGeometry), AGeometry); }
            public override void VisitComplexTextGeometry(ComplexTextGeometry AGeometry) { Hit(typeof(ComplexTextGeometry), AGeometry); }
            public override void VisitEllipseGeometry(EllipseGeometry AGeometry) { Hit(typeof(EllipseGeometry), AGeometry); }
            public override void VisitParabolaFitCurve(ParabolaFitCurve AGeometry) { Hit(typeof(ParabolaFitCurve), AGeometry); }
            public override void VisitParabolaFitShape(ParabolaFitShape AGeometry) { Hit(typeof(ParabolaFitShape), AGeometry); }
            public override void VisitPointGeometry(PointGeometry AGeometry) { Hit(typeof(PointGeometry), AGeometry); }
            public override void VisitPolygonGeometry(PolygonGeometry AGeometry) { Hit(typeof(PolygonGeometry), AGeometry); }
            public override void VisitPolyLineGeometry(PolylineGeometry AGeometry) { Hit(typeof(PolylineGeometry), AGeometry); }
            public override void VisitRectangleGeometry(RectangleGeometry AGeometry) { Hit(typeof(RectangleGeometry), AGeometry); }
            public override void VisitStyleGeometries(StyleGeometries AGeometry) { Hit(typeof(StyleGeometries), AGeometry); }
            public override void VisitStyleGeometry(StyleGeometry AGeometry) { Hit(typeof(StyleGeometry), AGeometry); }
            public override void VisitTextGeometry(TextGeometry AGeometry) { Hit(typeof(TextGeometry), AGeometry); }
            public override void VisitGeometries(Geometries AGeometry) { Hit(typeof(Geometries), AGeometry); }
            public override void VisitLineGeometries(LineGeometries Value) { Hit(typeof(LineGeometries), Value); }
            public override void VisitPointGeometries(PointGeometries Value) { Hit(typeof(PointGeometries), Value); }
            public override void VisitEllipticArcGeometry(EllipticArcGeometry Value) { Hit(typeof(EllipticArcGeometry), Value); }
            public override void VisitRegionGeometry(RegionGeometry Value) { Hit(typeof(RegionGeometry), Value); }
            /// <summary>
            /// It records Geometry itself, so any kind routed to VisitOtherGeometry fails the type
            /// check in the test.
            /// </summary>
            public override void VisitOtherGeometry(Geometry Value) { Hit(typeof(Geometry), Value); }
        }
    }
}
