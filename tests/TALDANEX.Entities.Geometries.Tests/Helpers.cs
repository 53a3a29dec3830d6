/*
 * Shared helpers for the geometry tests: one factory, a save-then-load round trip, a builder for
 * simple shapes from x,y pairs, assertions for bounding boxes and flattened vertices, and the list
 * of all geometry kinds.
 */
using System;
using System.Drawing;
using System.IO;
using TALDANEX.Entities.Geometries;
using Xunit;

namespace TALDANEX.Entities.Geometries.Tests
{
    internal static class Helpers
    {
        /// <summary>
        /// One factory instance serves every test, so the tests rely on it keeping no state that
        /// one call leaves for the next.
        /// </summary>
        public static readonly GeometryFactory Factory = new GeometryFactory();

        /// <summary>Saves through GeometryFactory and loads back; the whole stream must be read.</summary>
        public static Geometry RoundTrip(Geometry AGeometry)
        {
            MemoryStream LStream = new MemoryStream();
            Factory.SaveGeometry(LStream, AGeometry);
            LStream.Position = 0;
            Geometry LResult = Factory.LoadGeometry(LStream);
            // The load must stop exactly where the save ended; reading too few or too many bytes
            // fails here even if every field looks right.
            Assert.Equal(LStream.Length, LStream.Position);
            return LResult;
        }

        /// <summary>A shape of the given kind, origin then relative vectors from (x, y) pairs.</summary>
        public static T Shape<T>(params double[] AXY) where T : SimpleGeometry, new()
        {
            // Pairs are taken whole: 5 values give 2 rows and the last value is ignored; every Z
            // stays 0.
            double[,] LVectors = new double[AXY.Length / 2, 3];
            for (int i = 0; i < AXY.Length / 2; i++)
            {
                LVectors[i, 0] = AXY[2 * i];
                LVectors[i, 1] = AXY[2 * i + 1];
            }
            T LShape = new T();
            // Goes through the Vectors setter, so a kind with a fixed point count may not keep
            // every row.
            LShape.Vectors = LVectors;
            return LShape;
        }

        public static void AssertMBR(Geometry AGeometry, double ALowX, double ALowY, double AHighX, double AHighY)
        {
            AGeometry.GetMBR(out Point LLow, out Point LHigh);
            // All four bounds are compared as one array, so a failure shows every value at once.
            Assert.Equal(new[] { ALowX, ALowY, AHighX, AHighY }, new[] { LLow.X, LLow.Y, LHigh.X, LHigh.Y });
        }

        public static void AssertVectors(Geometry AGeometry, params float[] AXY)
        {
            // Vertices come back as PointF, so the expected values are floats and are compared
            // exactly after conversion.
            PointF[] LVectors = AGeometry.GetVectors();
            float[] LActual = new float[LVectors.Length * 2];
            for (int i = 0; i < LVectors.Length; i++)
            {
                LActual[2 * i] = LVectors[i].X;
                LActual[2 * i + 1] = LVectors[i].Y;
            }
            Assert.Equal(AXY, LActual);
        }

        public static GeometryType[] AllTypes()
        {
            // Every GeometryType value, sorted by value.
            return (GeometryType[])Enum.GetValues(typeof(GeometryType));
        }
    }
}
