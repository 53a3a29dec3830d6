/*
 * Base for geometries that hold an ordered list of child geometries. Append and Insert pass each
 * item through the subclass's ItemCheck, which the area and line collections build on
 * GetGeometryTopoType to restrict children by topology. Cloning and loading both rebuild the list
 * through Append, so the same check applies to copied and read items. The stream layout is an
 * int32 item count followed by each child written by GeometryFactory.SaveGeometry.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 集合图元类
    /// </summary>
    [Serializable]
    public abstract class CollectionGeometry : Geometry
    {
        /// <summary>
        /// 几何图元的拓扑类型枚举
        /// </summary>
        protected enum GeometryTopoType { gttPoint, gttLine, gttArea, gttText, gttNone,gttStyle }
        /// <summary>
        /// Children in insertion order; subclasses loop over this list directly.
        /// </summary>
        protected List<Geometry> FList = new List<Geometry>();
        /// <summary>
        /// 用于创建一个集合图元类的实例
        /// </summary>
        protected CollectionGeometry()
        {
        }
        /// <summary>
        /// 取得图元的拓扑类型
        /// </summary>
        /// <param name="AGeometry">指定的图元类</param>
        /// <returns></returns>
        protected GeometryTopoType GetGeometryTopoType(Geometry AGeometry)
        {
            // Maps each concrete type to a topology class. PointGeometries, plain Geometries and
            // StyleGeometries give gttNone, so no topology-checking collection accepts them, while
            // AreaGeometries and LineGeometries map to their own class and can be nested. Example:
            // gtCircleGeometry gives gttArea and passes the AreaGeometries check, while
            // gtPolylineGeometry gives gttLine and is rejected there.
            switch (AGeometry.GType)
            {
                case GeometryType.gtArcGeometry:
                    return GeometryTopoType.gttLine;
                case GeometryType.gtAreaGeometries:
                    return GeometryTopoType.gttArea;
                case GeometryType.gtBoundaryGeometry:
                    return GeometryTopoType.gttArea;
                case GeometryType.gtBSplineCurve:
                    return GeometryTopoType.gttLine;
                case GeometryType.gtBSplineShape:
                    return GeometryTopoType.gttArea;
                case GeometryType.gtCircleGeometry:
                    return GeometryTopoType.gttArea;
                case GeometryType.gtComplexAreaGeometry:
                    return GeometryTopoType.gttArea;
                case GeometryType.gtComplexLineGeometry:
                    return GeometryTopoType.gttLine;
                case GeometryType.gtComplexTextGeometry:
                    return GeometryTopoType.gttText;
                case GeometryType.gtEllipseGeometry:
                    return GeometryTopoType.gttArea;
                case GeometryType.gtEllipticArcGeometry:
                    return GeometryTopoType.gttLine;
                case GeometryType.gtGeometries:
                    return GeometryTopoType.gttNone;
                case GeometryType.gtLineGeometries:
                    return GeometryTopoType.gttLine;
                case GeometryType.gtParabolaFitCurve:
                    return GeometryTopoType.gttLine;
                case GeometryType.gtParabolaFitShape:
                    return GeometryTopoType.gttArea;
                case GeometryType.gtPointGeometries:
                    return GeometryTopoType.gttNone;
                case GeometryType.gtPointGeometry:
                    return GeometryTopoType.gttPoint;
                case GeometryType.gtPolygonGeometry:
                    return GeometryTopoType.gttArea;
                case GeometryType.gtPolylineGeometry:
                    return GeometryTopoType.gttLine;
                case GeometryType.gtRectangleGeometry:
                    return GeometryTopoType.gttArea;
                case GeometryType.gtRegionGeometry:
                    return GeometryTopoType.gttArea;
                case GeometryType.gtStyleGeometries:
                    return GeometryTopoType.gttNone;
                case GeometryType.gtStyleGeometry:
                    return GeometryTopoType.gttStyle;
                case GeometryType.gtTextGeometry:
                    return GeometryTopoType.gttText;
                default:
                    return GeometryTopoType.gttNone;
            }
        }

        #region 公共属性
        /// <summary>
        /// 图元类的数量
        /// </summary>
        public int Count
        {
            get
            {
                return FList.Count;
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 向集合末尾添加一个图元类
        /// </summary>
        /// <param name="AItem">要添加进来的图元</param>
        public  void Append(Geometry AItem)
        {
             // Throws instead of adding when ItemCheck rejects the item; the message names the
             // parameter.
             if (ItemCheck(AItem))
                 FList.Add(AItem);
             else
                 throw new Exception(string.Format(ErrorDef.STR_E_GEOMETRY_TYPENOTACCEPT, nameof(AItem)));
        }
        /// <summary>
        /// 清除集合中的所有数据
        /// </summary>
        public void Clear()
        {
            FList.Clear();
        }
        /// <summary>
        /// 删除指定位置的图元类
        /// </summary>
        /// <param name="AIndex">指定的索引</param>
        public void Delete(int AIndex)
        {
            // No clamping here, unlike Insert, so an out-of-range index throws from the list.
            FList.RemoveAt(AIndex);
        }
        /// <summary>
        /// 获取或者设置指定位置的图元类
        /// </summary>
        /// <param name="Aindex">图元的索引</param>
        /// <returns></returns>
        public Geometry this[int Aindex]
        {
            get
            {
                return FList[Aindex];
            }
            set
            {
                // The setter stores the value without calling ItemCheck, unlike Append and Insert.
                FList[Aindex]=value;
            }
        }
        /// <summary>
        /// 根据索引插入图元类
        /// </summary>
        /// <param name="Aindex">图元类的索引</param>
        /// <param name="AItem">要插入的图元类</param>
        public void Insert(int Aindex, Geometry AItem)
        {
            // Out-of-range indexes are clamped rather than rejected: with 2 items, -3 inserts at 0
            // and 5 inserts at 2, the end.
            if (Aindex < 0) //如果Index参数小于0
            {
                Aindex = 0;
            }
            else if (Aindex > FList.Count) //如果Index参数大于任何有效索引
            {
                Aindex = FList.Count;
            }
            if (ItemCheck(AItem))
                FList.Insert(Aindex, AItem);
            else
                throw new Exception(string.Format(ErrorDef.STR_E_GEOMETRY_TYPENOTACCEPT, nameof(AItem)+"."+nameof(AItem.GType)));
        }
        #endregion
        /// <summary>
        /// 判断数据是否符合要求，子类重写
        /// </summary>
        protected abstract bool ItemCheck(Geometry AItem);
        /// <summary>
        /// 创建一个类型实例，子类重写
        /// </summary>
        /// <returns></returns>
        protected abstract CollectionGeometry NewGeometry();
        protected override Geometry DoClone()
        {
           // Each child is cloned and added through Append, so the new instance's ItemCheck
           // rechecks it, and the copy holds the clones rather than this list's children.
           CollectionGeometry LGeometry = NewGeometry();
           for (int i = 0; i < FList.Count;i++)
                LGeometry.Append(FList[i].Clone());
            return LGeometry;
        }
        protected override void DoSaveToStream(Stream AStream)
        {
            int LCount = Count;
            // Layout: int32 count, then each child through the factory. DoLoadFromStream reads it
            // back in the same order.
            BinaryWriter LWriter = new BinaryWriter(AStream);
            LWriter.Write(LCount);
            GeometryFactory LFactory = new GeometryFactory();
            for (int i = 0; i < LCount; i++)
                LFactory.SaveGeometry(AStream,this[i]);
        }

        protected override void DoLoadFromStream(Stream AStream)
        {
            BinaryReader LReader = new BinaryReader(AStream);
            int LCount = LReader.ReadInt32();
             GeometryFactory LFactory = new GeometryFactory();
            // Loaded items are appended after any items already in the list. Each one passes
            // through ItemCheck, so a child of the wrong topology makes the load throw part way
            // through.
            for (int i = 0; i < LCount;i++ )
                 Append(LFactory.LoadGeometry(AStream));
        }
    }
}
