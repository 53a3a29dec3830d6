/*
 * Point set that works as a view over an N-by-3 array of doubles, one row per point holding X, Y
 * and Z. Indexing returns a Point that reads and writes its row in place. Clear, Delete and
 * NewItem throw when the set was created with a fixed count. Delete and NewItem build a new array
 * one row shorter or longer and copy the other rows around the changed row, treating the 2-D array
 * as the flat row-major sequence Array.Copy uses.
 */
using System;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 点集类
    /// 多个点的集合
    /// </summary>
    [Serializable]
    public class Points
    {
        // 形状是否动态
        private bool FFixedCount;
        /// <summary>
        /// 二维向量
        /// </summary>
        private double[,] FVectors;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AVectors">二维向量</param>
        /// <param name="AFixedCount">点数是否可以改变</param>
        public Points(double[,] AVectors, bool AFixedCount)
        {
            // The array is kept by reference, so writes through returned Points reach the caller's
            // array until Delete or NewItem replaces FVectors with a new one.
            FVectors = AVectors;
            FFixedCount = AFixedCount;
        }
        /// <summary>
        /// 点数
        /// </summary>
        public int Count
        {
            get { return FVectors.GetLength(0); }
        }
        /// <summary>
        /// 隐含属性,点集的数据
        /// </summary>
        public Point this[int Index]
        {
            get
            {
                if (Index < Count)
                {
                    return new Point(FVectors, Index);
                }
                else
                {
                    throw new Exception(string.Format(ErrorDef.STR_E_LIST_OUTOFBOUND, "Index"));
                }
            }
        }
        /// <summary>
        /// 将点集中的坐标值清0
        /// </summary>
        public void Clear()
        {
            if (!FFixedCount)
            {
                // Zeroes every coordinate but keeps the number of points.
                System.Array.Clear(FVectors, 0, FVectors.Length);

            }
            else
            {
                throw new Exception(string.Format(ErrorDef.STR_E_GEOMETRY_FIXPOINTCOUNT, "Points"));
            }
        }

        /// <summary>
        /// 将此Vector点删去
        /// </summary>
        /// <param name="Index">直在List中的位置</param>
        public void Delete(int Index)
        {
            if (!FFixedCount)
            {
                //判断当前Index的值在其范围内
                if (Index >= 0 && Index < Count)
                {
                    //重新定义二维数组将自动赋值为0,长度减一
                    double[,] NVector;
                    //FVector的下标
                    int UpBound = FVectors.GetUpperBound(0);
                    // Reached only for an index in range, so any other index leaves the set
                    // unchanged; UpBound is the old count minus one, which is the new row count.
                    NVector = new double[UpBound, 3];

                    //删除第一个点
                    if (Index == 0)
                    {
                        // Skips the first row's 3 doubles and copies the rest.
                        System.Array.Copy(FVectors, 3, NVector, 0, NVector.Length);
                    }
                    else if (Index == FVectors.GetUpperBound(0))            //删除最后一个点
                    {
                        System.Array.Copy(FVectors, 0, NVector, 0, NVector.Length);
                    }
                    else             //正常情况下
                    {
                        System.Array.Copy(FVectors, 0, NVector, 0, Index * 3);
                        // Example with 4 points, deleting index 1: 3 doubles (row 0) are copied
                        // first, then 6 doubles from offset 6 (rows 2 and 3) land at offset 3.
                        System.Array.Copy(FVectors, (Index + 1) * 3, NVector, Index * 3, (UpBound - Index) * 3);
                    }
                    FVectors = NVector;
                }
            }
            else
            {
                throw new Exception(string.Format(ErrorDef.STR_E_GEOMETRY_FIXPOINTCOUNT, "Index"));
            }
        }

        /// <summary>
        /// 将点向量值集合重新赋值
        /// </summary>
        /// <param name="AtIndex">新赋点在向量集合中的位置</param>
        /// <returns>在该位置返回一个点对象</returns>        
        public Point NewItem(int AtIndex)
        {
            if (!FFixedCount)
            {
                int LCount = Count;
                // AtIndex is clamped to 0..Count, so out-of-range values insert at the front or
                // append at the end.
                if (AtIndex > LCount)
                {
                    AtIndex = LCount;
                }
                if (AtIndex < 0)
                {
                    AtIndex = 0;
                }

                //创建二维的空间存放坐标数据，点集的大小一定为3，定义大小为len*3的目标二位矩阵
                int len = FVectors.GetLength(0) + 1;
                // The new array has one more row, and the inserted row stays all zeros because new
                // double arrays start at 0.
                double[,] LDouble = new double[len, 3];

                //添加的向量的位置
                if (AtIndex == 0)
                {
                    // Inserting at 0 moves every existing row down one by copying to offset 3.
                    System.Array.Copy(FVectors, 0, LDouble, 3, FVectors.Length);
                }
                else if (AtIndex == FVectors.GetLength(0))
                {
                    System.Array.Copy(FVectors, 0, LDouble, 0, FVectors.Length);
                }
                else
                {
                    System.Array.Copy(FVectors, 0, LDouble, 0, AtIndex * 3);
                    // Example with 3 points, inserting at 1: row 0's 3 doubles stay, rows 1 and 2
                    // (6 doubles) move to offset 6, and row 1 is left zero.
                    System.Array.Copy(FVectors, AtIndex * 3, LDouble, (AtIndex + 1) * 3, (len - 1 - AtIndex) * 3);
                }

                //创建新的点集,并对几何彻底的重新赋值
                FVectors = LDouble;

                //当前向量位置上的值传出
                return this[AtIndex];
            }
            else
            {
                throw new Exception(string.Format(ErrorDef.STR_E_GEOMETRY_FIXPOINTCOUNT, "AtIndex"));
            }
        }
    }
}
