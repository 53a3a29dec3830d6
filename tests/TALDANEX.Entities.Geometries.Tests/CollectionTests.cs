/*
 * Tests which geometries each typed collection takes, and how collections and Points grow, shrink
 * and clear. The first test runs every collection over one table of samples and accept masks. The
 * others trace index clamping, deletion, indexer writes and Clear on PointGeometries and on
 * Points, including a Points built with a fixed count that refuses each size change.
 */
using System;
using System.Linq;
using Xunit;

namespace TALDANEX.Entities.Geometries.Tests
{
    public class CollectionTests
    {
        [Fact]
        public void Collections_TakeOnlyTheirKinds()
        {
            // samples: a point, a line, an area, a text, a style geometry, a collection of any kind
            Geometry[] LSamples = { new PointGeometry(), new PolylineGeometry(), new CircleGeometry(),
                                    new TextGeometry(), new StyleGeometry(), new Geometries() };
            (CollectionGeometry, string)[] LRules =
            {
                (new AreaGeometries(), "001000"),
                (new LineGeometries(), "010000"),
                (new ComplexLineGeometry(), "010000"),
                (new PointGeometries(), "100000"),
                (new ComplexAreaGeometry(), "011100"),
                (new StyleGeometries(), "000010"),
                (new Geometries(), "111111"),
            };
            // Character i of a mask stands for LSamples[i]; for example, "011100" says
            // ComplexAreaGeometry takes the polyline, the circle and the text and refuses the
            // rest.
            foreach ((CollectionGeometry LCollection, string LTaken) in LRules)
            {
                for (int i = 0; i < LSamples.Length; i++)
                {
                    if (LTaken[i] == '1')
                    {
                        LCollection.Append(LSamples[i]);
                        // Same, not Equal: the collection must store the appended instance itself
                        // as its last item, not a copy.
                        Assert.Same(LSamples[i], LCollection[LCollection.Count - 1]);
                    }
                    else
                    {
                        // A refused kind must fail through both Append and Insert, each with a
                        // message starting with the rejection text.
                        Assert.StartsWith("不接受", Assert.Throws<Exception>(() => LCollection.Append(LSamples[i])).Message);
                        Assert.StartsWith("不接受", Assert.Throws<Exception>(() => LCollection.Insert(0, LSamples[i])).Message);
                    }
                }
                // The final count must equal the number of '1's, such as 3 for "011100", so a
                // refused Append or Insert must not leave an item behind.
                Assert.Equal(LTaken.Count(c => c == '1'), LCollection.Count);
            }
        }

        [Fact]
        public void Collections_InsertClampsDeleteClearAndIndexer()
        {
            PointGeometry LA = new PointGeometry(), LB = new PointGeometry(), LC = new PointGeometry();
            PointGeometries LPoints = new PointGeometries();
            LPoints.Append(LA);
            // Out-of-range insert indexes clamp: -5 puts LB at the front and 99 puts LC at the
            // end, giving LB, LA, LC.
            LPoints.Insert(-5, LB);
            LPoints.Insert(99, LC);
            Assert.Equal(new Geometry[] { LB, LA, LC }, new[] { LPoints[0], LPoints[1], LPoints[2] });
            // Delete(1) removes LA, leaving LB, LC; the indexer write then replaces LB, giving LA,
            // LC.
            LPoints.Delete(1);
            LPoints[0] = LA;
            Assert.Equal(new Geometry[] { LA, LC }, new[] { LPoints[0], LPoints[1] });
            LPoints.Clear();
            // On a geometry collection Clear empties it, unlike Points.Clear below, which keeps
            // the points.
            Assert.Equal(0, LPoints.Count);
        }

        private static double[] Xs(Points APoints)
        {
            // Reads the X of each point in index order, so a list of X values shows both the order
            // and the count.
            return Enumerable.Range(0, APoints.Count).Select(i => APoints[i].X).ToArray();
        }

        [Fact]
        public void Points_NewItemDeleteClearAndIndexer()
        {
            // The false argument lets this Points change its count; the test below builds one with
            // true that refuses any change.
            Points LPoints = new Points(new double[,] { { 1, 1, 0 }, { 2, 2, 0 }, { 3, 3, 0 } }, false);
            // NewItem(1) inserts a zeroed point at index 1 and returns it, so the X written lands
            // between 1 and 2.
            LPoints.NewItem(1).X = 5;
            Assert.Equal(new double[] { 1, 5, 2, 3 }, Xs(LPoints));
            LPoints.NewItem(99);
            // Out-of-range NewItem indexes clamp like collection inserts: 99 appends and -1
            // prepends, each a point with X 0.
            LPoints.NewItem(-1);
            Assert.Equal(new double[] { 0, 1, 5, 2, 3, 0 }, Xs(LPoints));
            LPoints.Delete(0);
            LPoints.Delete(4);
            // Deletes trace 0,1,5,2,3,0 → 1,5,2,3,0 → 1,5,2,3 → 1,2,3, each index counted after
            // the previous delete.
            LPoints.Delete(1);
            Assert.Equal(new double[] { 1, 2, 3 }, Xs(LPoints));
            Assert.Equal(2, LPoints[1].Y);
            // Reading index 3 of a three-point list throws a plain Exception whose message
            // contains the out-of-range text, rather than clamping like the writes above.
            Assert.Contains("越界", Assert.Throws<Exception>(() => LPoints[3]).Message);
            LPoints.Clear();
            // Clear is expected to leave the three points in place with X zeroed, not to empty the
            // list.
            Assert.Equal(new double[] { 0, 0, 0 }, Xs(LPoints));
        }

        [Fact]
        public void Points_FixedCountRefusesToChange()
        {
            Points LPoints = new Points(new double[2, 3], true);
            Assert.EndsWith("类型不能改变点数", Assert.Throws<Exception>(() => LPoints.NewItem(0)).Message);
            Assert.EndsWith("类型不能改变点数", Assert.Throws<Exception>(() => LPoints.Delete(0)).Message);
            Assert.EndsWith("类型不能改变点数", Assert.Throws<Exception>(() => LPoints.Clear()).Message);
            // After the three refused calls the count must still be 2, so each refusal must throw
            // before changing anything.
            Assert.Equal(2, LPoints.Count);
        }
    }
}
