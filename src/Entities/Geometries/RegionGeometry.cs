/*
 * A region built from two AreaGeometries collections, one for outer rings and one for holes, both
 * created empty by the constructor. Saving, loading and cloning handle the exteriors first and the
 * holes second. The bounding box and drawing points combine both collections.
 */
using System;
using System.Drawing;
using System.IO;
namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 区域几何类
    /// </summary>
    [Serializable]
    public class RegionGeometry : ComplexGeometry
    {
        /// <summary>
        /// Both are exposed read-only through properties, but the collections themselves can be
        /// filled through Append and Insert, which admit only area-type items.
        /// </summary>
        protected CollectionGeometry FHoles;
        protected CollectionGeometry FExteriors;
        /// <summary>
        /// 用于创建一个区域几何类的实例
        /// </summary>
        public RegionGeometry()
        {
            FHoles = new AreaGeometries();
            FExteriors = new AreaGeometries();
        }
        #region 公共属性
        //外环
        public CollectionGeometry Exteriors
        {
            get
            {
                return FExteriors;
            }
        }
        //孔
        public CollectionGeometry Holes
        {
            get
            {
                return FHoles;
            }
        }
        #endregion
        #region 重载
        //保存数据
        protected override void DoSaveToStream(Stream AStream)
        {
            // Each collection writes its own type tag and item list, so loading must read them
            // back in this same order.
            FExteriors.SaveToStream(AStream);
            FHoles.SaveToStream(AStream);
        }
        //读取数据
        protected override void DoLoadFromStream(Stream AStream)
        {
            // Items are appended to whatever the collections already hold, so loading into a
            // region that has members adds to them.
            FExteriors.LoadFromStream(AStream);
            FHoles.LoadFromStream(AStream);
        }
        protected override Geometry DoClone()
        {
            RegionGeometry LRegion = new RegionGeometry();
            // The clones replace the new instance's empty collections. AreaGeometries clones to
            // another AreaGeometries, so the cast yields a non-null collection.
            LRegion.FExteriors = FExteriors.Clone() as CollectionGeometry;
            LRegion.FHoles = FHoles.Clone() as CollectionGeometry;
            return LRegion;
        }

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitRegionGeometry(this);
        }

        protected override GeometryType DoGetType()
        {
            return GeometryType.gtRegionGeometry;
        }

        /// <summary>
        /// The seed box comes from the first hole if there is one, else from the first exterior, so
        /// a region with neither throws. Both loops then widen the box over every member.
        /// </summary>
        protected override void DoGetMBR(out Point Low, out Point High)
        {
            (FHoles.Count > 0 ? FHoles[0] : FExteriors[0]).GetMBR(out Low, out High);
            double XMin = Low.X;
            double YMin = Low.Y; ;
            double XMac = High.X;
            double YMac = High.Y;
            for (int i = 0; i < FHoles.Count; i++)
            {
                FHoles[i].GetMBR(out Low, out High);
                XMin = Math.Min(Low.X, XMin);
                YMin = Math.Min(Low.Y, YMin);
                XMac = Math.Max(High.X, XMac);
                YMac = Math.Max(High.Y, YMac);
            }
            for (int i = 0; i < FExteriors.Count; i++)
            {
                FExteriors[i].GetMBR(out Low, out High);
                XMin = Math.Min(Low.X, XMin);
                YMin = Math.Min(Low.Y, YMin);
                XMac = Math.Max(High.X, XMac);
                YMac = Math.Max(High.Y, YMac);
            }
            Low.X = XMin;
            Low.Y = YMin;
            High.X = XMac;
            High.Y = YMac;
        }

        protected override PointF[] DOGetVectors()
        {
            PointF[] v = new PointF[0];

            // Exterior points come first, then hole points, each in list order, with no marker
            // between rings.
            for (int i = 0; i < FExteriors.Count; i++)
            {
                for (int j = 0; j < FExteriors[i].GetVectors().Length; j++)
                {
                    Array.Resize<PointF>(ref v, v.Length + 1);
                    v[v.Length - 1].X = FExteriors[i].GetVectors()[j].X;
                    v[v.Length - 1].Y = FExteriors[i].GetVectors()[j].Y;
                }
            }
            for (int i = 0; i < FHoles.Count; i++)
            {
                for (int j = 0; j < FHoles[i].GetVectors().Length; j++)
                {
                    Array.Resize<PointF>(ref v, v.Length + 1);
                    v[v.Length - 1].X = FHoles[i].GetVectors()[j].X;
                    v[v.Length - 1].Y = FHoles[i].GetVectors()[j].Y;
                }
            }
            return v;
        }
        #endregion
    }
}
