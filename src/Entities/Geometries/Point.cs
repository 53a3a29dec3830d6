using System;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 点类
    /// 该类是一个基本类,所有类只要是包含了点方法的都可以采用该类
    /// </summary>
    [Serializable]
    public class Point
    {
        /// <summary>
        /// 行号
        /// </summary>
        private int m_Index;
        /// <summary>
        /// 初始化数据,为0
        /// </summary>
        private double[,] FVector = new double[1, 3];
        /// <summary>
        /// 构造函数,取二维向量中的一行
        /// </summary>
        /// <param name="AVector">二维向量</param>
        /// <param name="Index">行数值</param>
        public Point(double[,] AVector, int Index)
        {
            // Keeps a reference to AVector, not a copy. This point is a live view of row Index,
            // and its setters write into the owner's array. Index is not checked here.
            FVector = AVector;
            m_Index = Index;
        }

        /// <summary>
        /// 构造函数,坐标为0
        /// </summary>
        public Point()
        {
            // Standalone point with its own 1×3 array, all zero.
            FVector = new double[1, 3];
            m_Index = 0;
        }


        /// <summary>
        /// 构造函数,给定坐标
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public Point(double x, double y, double z)
        {
            FVector = new double[1, 3];
            m_Index = 0;
            this.X = x;
            this.Y = y;
            this.Z = z;
        }
     

        /// <summary>
        /// 点的X属性
        /// </summary>
        public double X
        {
            // Columns 0, 1 and 2 hold X, Y and Z of row m_Index; e.g. index 2 reads AVector[2, 0].
            get { return FVector[m_Index, 0]; }
            set { FVector[m_Index, 0] = value;}
        }
        /// <summary>
        /// 点的Y属性
        /// </summary>
        public double Y
        {
            get{  return FVector[m_Index, 1];}
            set { FVector[m_Index, 1] = value; }
        }
        /// <summary>
        /// 点的Z属性
        /// </summary>
        public double Z
        {
            get { return FVector[m_Index,2]; }
            set { FVector[m_Index,2] = value; }
        }
    }
}
