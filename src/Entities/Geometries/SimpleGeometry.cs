/*
 * Base for geometries stored as a table of rows with three double columns. Row 0 is an absolute
 * origin and each later row is an offset from it: S_GetVectors and GetRangByVertex add row 0 to
 * every other row, and subclasses build their drawing points and bounding boxes on these. When the
 * row count is fixed, CopyVectors and stream loading throw on a different count, while the Vectors
 * setter leaves the table as it is. The stream form is an int32 row count followed by three
 * doubles per row.
 */
using System;
using System.IO;
using System.Drawing;


namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 最简几何类
    /// </summary>
    [Serializable]
    public abstract class SimpleGeometry : Geometry
    {
        protected Points FPoints;
        /// <summary>
        /// Row-major N×3 table; InitSimple allocates it, and the properties, copies and loads read
        /// or replace it.
        /// </summary>
        protected double[,] FVectors;
        //是否受外部引用的影响
        private bool m_IsRelatived = true;
        /// <summary>
        /// When true, copies, loads and the Vectors setter must keep the row count that InitSimple
        /// set.
        /// </summary>
        protected bool FFixedPointCount;
        public SimpleGeometry()
        {
        }
        protected abstract SimpleGeometry NewGeometry();
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="PointCount"></param>
        /// <param name="AFixCount"></param>
        public void InitSimple(int PointCount, bool AFixCount)
        {
            FVectors = new double[PointCount, 3];
            FFixedPointCount = AFixCount;
            // CopyVectors, DoLoadFromStream and the Vectors setter replace FVectors without
            // constructing a new Points.
            FPoints = new Points(FVectors, FFixedPointCount);
        }
        /// <summary>
        /// 复制坐标点
        /// </summary>
        /// <param name="AVectors"></param>
        protected void CopyVectors(double[,] AVectors)
        {
             // Size counts elements, not rows, so a 2×3 source gives 6; with a fixed count it must
             // equal the current element total.
             int Size = AVectors.Length;
            //如果没有变点
            if ((!this.FFixedPointCount) || (Size == FVectors.Length))
            {
                FVectors = new double[AVectors.GetUpperBound(0) + 1, 3];
                // Array.Copy treats both arrays as flat row-major runs, so rows line up only when
                // the source has three columns.
                Array.Copy(AVectors , FVectors, Size);
            }
            else
            {
                throw new Exception(string.Format(ErrorDef.STR_E_GEOMETRY_TYPENOTACCEPT, nameof(SimpleGeometry)));
            }


        }

        protected override void DoSaveToStream(Stream AStream)
        { 
            
            int LSize = FVectors.GetLength(0);
            BinaryWriter LWriter = new BinaryWriter(AStream);
            // Layout: int32 row count, then X, Y and Z as doubles for each row, 24 bytes per row.
            LWriter.Write(LSize);
            for (int i = 0; i < LSize; i++)
            {
                LWriter.Write(FVectors[i, 0]);
                LWriter.Write(FVectors[i, 1]);
                LWriter.Write(FVectors[i, 2]);
            }
        }

        protected override void DoLoadFromStream(Stream AStream)
        {
            int LSize;
            int LOldSize = FVectors.GetUpperBound(0) + 1;
            BinaryReader LReader = new BinaryReader(AStream);
            LSize = LReader.ReadInt32();
            // Rejects a negative count, and on seekable streams a count needing more bytes than
            // remain: 3 rows need 72 bytes.
            if (LSize < 0 || (AStream.CanSeek && (long)LSize * 3 * sizeof(double) > AStream.Length - AStream.Position))
                throw new Exception(" STG_E_READFAULT");
            FVectors = new double[LSize, 3];
            for (int i = 0; i < LSize; i++)
            {
                FVectors[i, 0] = LReader.ReadDouble();
                FVectors[i, 1] = LReader.ReadDouble();
                FVectors[i, 2] = LReader.ReadDouble();
            }
            // This check runs after FVectors has been replaced, so when it throws the instance
            // already holds the loaded rows.
            if ((LOldSize != LSize) && FFixedPointCount)
                throw new Exception(string.Format(ErrorDef.STR_E_GEOMETRY_FIXPOINTCOUNT, nameof(SimpleGeometry)));
        }

        protected override Geometry DoClone()
        {
            SimpleGeometry LGeometry = NewGeometry();
            LGeometry.CopyVectors(FVectors);
            return LGeometry;
        }

        #region 公共属性
        /// <summary>
        /// 原点
        /// </summary>
        public Point Origin
        {
            get
            {
                return new Point(FVectors, 0);
            }
            set
            {
                FVectors[0, 0] = value.X;
                FVectors[0, 1] = value.Y;
                FVectors[0, 2] = value.Z;
            }
        }
        /// <summary>
        /// 坐标点数据
        /// </summary>
        public double[,] Vectors
        {
            get
            {
                return FVectors;
            }
            set
            {
                int Size = value.Length;
                int LRowCount = value.GetUpperBound(0) + 1;
                // With a fixed count and a different element total, the assignment is ignored
                // without an error, unlike CopyVectors, which throws.
                if ((!this.FFixedPointCount) || (Size == FVectors.Length))
                {
                    FVectors = new double[LRowCount, 3];
                    Array.Copy(value, FVectors, value.Length);
                }
            }
        }
        /// <summary>
        /// 是否受外部引用的影响
        /// </summary>
        public bool Relatived
        {
            get
            {
                return m_IsRelatived;
            }
            set
            {
                m_IsRelatived = value;
            }
        }
        #endregion

        /// <summary>
        /// 根据顶点计算范围
        /// </summary>
        /// <param name="Low"></param>
        /// <param name="High"></param>
        public void GetRangByVertex(out Point Low, out Point High)
        {
            Point LLow = new Point();
            Point LHigh = new Point();
            LLow.X = FVectors[0, 0];
            LLow.Y = FVectors[0, 1];
            LHigh.X = FVectors[0, 0];
            LHigh.Y = FVectors[0, 1];
            Low = LLow;
            High = LHigh;
            double X = FVectors[0, 0];
            double Y = FVectors[0, 1];
            // Example: rows (10, 20), (3, -1) and (-2, 5) give points (10, 20), (13, 19) and (8,
            // 25), and a box from (8, 19) to (13, 25). Z is not used, and a table with no rows
            // throws on reading row 0 above.
            for (int i = 0; i < FVectors.Length / 3; i++)
            {
                if (i > 0)
                {
                    X = FVectors[i, 0] + FVectors[0, 0];
                    Y = FVectors[i, 1] + FVectors[0, 1];
                }
                Low.X = Math.Min(Low.X, X);
                Low.Y = Math.Min(Low.Y, Y);
                High.X = Math.Max(High.X, X);
                High.Y = Math.Max(High.Y, Y);
            }
        }

        /// <summary>
        /// 获取相对原点换算后的矢量点
        /// </summary>
        /// <returns></returns>
        public PointF[] S_GetVectors()
        {
            PointF[] v = new PointF[0];
            // Row 0 is emitted as it is, each later row is offset by row 0, and all values are
            // narrowed to float.
            for (int i = 0; i < FVectors.Length / 3; i++)
            {
                Array.Resize<PointF>(ref v, v.Length + 1);
                if (i == 0)
                {
                    v[v.Length - 1].X = (float)FVectors[0, 0];
                    v[v.Length - 1].Y = (float)FVectors[0, 1];
                }
                else
                {
                    v[v.Length - 1].X = (float)(FVectors[0, 0] + FVectors[i, 0]);
                    v[v.Length - 1].Y = (float)(FVectors[0, 1] + FVectors[i, 1]);
                }
            }
            return v;
        }
    }
}
