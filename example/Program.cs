/*
 * Builds a collection holding a polygon, a text label, a region with one hole and a styled
 * polyline. It saves the collection through GeometryFactory to the file named on the command line,
 * then loads that file back. For each loaded geometry it prints the type, bounding rectangle and
 * 2D vectors, plus the label or style class where present.
 */
using System;
using System.Drawing;
using System.IO;
using TALDANEX.Entities.Geometries;

namespace TALDANEX.Entities.Geometries.Example
{
    /// <summary>
    /// 示例: 建几个图元, 存入文件, 再读回并打印
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Each row of AVectors is one point of three coordinates: x, y, z.
        /// </summary>
        private static PolygonGeometry NewPolygon(double[,] AVectors)
        {
            PolygonGeometry LPolygon = new PolygonGeometry();
            LPolygon.Vectors = AVectors;
            return LPolygon;
        }

        private static int Main(string[] AArgs)
        {
            // Exactly one argument, the file path, is required; exit code 2 signals misuse and 0
            // signals success.
            if (AArgs.Length != 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- FILE");
                return 2;
            }
            GeometryFactory LFactory = new GeometryFactory();
            Geometries LGeometries = new Geometries();

            // 多边形: 原点加相对矢量
            LGeometries.Append(NewPolygon(new double[,] { { 0, 0, 0 }, { 10, 0, 0 }, { 10, 5, 0 }, { 0, 5, 0 } }));

            TextGeometry LText = new TextGeometry();
            LText.Origin = new Point(2, 3, 0);
            LText.TextLabel = "海图标注";
            LText.Justification = TextJustType.tjLeftBottom;
            LGeometries.Append(LText);

            RegionGeometry LRegion = new RegionGeometry();
            LRegion.Exteriors.Append(NewPolygon(new double[,] { { 20, 0, 0 }, { 8, 0, 0 }, { 8, 8, 0 }, { 0, 8, 0 } }));
            LRegion.Holes.Append(NewPolygon(new double[,] { { 22, 2, 0 }, { 2, 0, 0 }, { 2, 2, 0 } }));
            LGeometries.Append(LRegion);

            PolylineGeometry LLine = new PolylineGeometry();
            LLine.Vectors = new double[,] { { 0, 20, 0 }, { 5, 5, 0 }, { 10, 0, 0 } };
            // The polyline is wrapped in a StyleGeometry rather than appended directly, and no
            // style is assigned here.
            StyleGeometry LStyled = new StyleGeometry();
            LStyled.geometry = LLine;
            LGeometries.Append(LStyled);

            // File.Create overwrites an existing file, and the same path is reopened for reading
            // only after this stream is disposed.
            using (FileStream LFile = File.Create(AArgs[0]))
                LFactory.SaveGeometry(LFile, LGeometries);

            Geometries LLoaded;
            using (FileStream LFile = File.OpenRead(AArgs[0]))
                LLoaded = (Geometries)LFactory.LoadGeometry(LFile);

            for (int i = 0; i < LLoaded.Count; i++)
            {
                Geometry LGeometry = LLoaded[i];
                LGeometry.GetMBR(out Point LLow, out Point LHigh);
                Console.WriteLine("{0} MBR [{1},{2}]-[{3},{4}]", LGeometry.GType, LLow.X, LLow.Y, LHigh.X, LHigh.Y);
                Console.Write("  vectors:");
                // Only the X and Y of each vector are printed.
                foreach (PointF LPoint in LGeometry.GetVectors())
                    Console.Write(" ({0},{1})", LPoint.X, LPoint.Y);
                Console.WriteLine();
                if (LGeometry is TextGeometry LLoadedText)
                    Console.WriteLine("  label: {0}", LLoadedText.TextLabel);
                if (LGeometry is StyleGeometry LLoadedStyled)
                    Console.WriteLine("  style: {0}", LLoadedStyled.style.GetType().Name);
            }
            return 0;
        }
    }
}
