/*
 * Abstract root of all geometries. GetMBR, GetVectors, Accept, Clone and GType each forward to one
 * protected Do method that a subclass overrides. SaveToStream writes the int32 type tag before the
 * subclass data. LoadFromStream reads and checks that tag before handing over to DoLoadFromStream,
 * so the instance must already be of the stored type.
 */
using System;
using System.Drawing;
using System.IO;
using TALDANEX.Entities.BaseEntityClass;
using TALDANEX.Entities.Styles;

namespace TALDANEX.Entities.Geometries
{
    #region Geometry类

    [Serializable]
    public abstract class Geometry:EntityObject
    {
        #region 抽象方法
        /// <summary>
        /// 获取MBR
        /// </summary>
        /// <param name="Low"></param>
        /// <param name="High"></param>
        protected abstract void DoGetMBR(out Point Low, out Point High);
        /// <summary>
        /// 获取矢量数据
        /// </summary>
        /// <returns></returns>
        protected abstract PointF[] DOGetVectors();
        /// <summary>
        /// 复制图元
        /// </summary>
        protected abstract Geometry DoClone();

        protected abstract void DoSaveToStream(Stream AStream);
        protected abstract void DoLoadFromStream(Stream AStream);

        protected abstract GeometryType DoGetType();

        protected abstract void DoAccept(GeometryVisitor AVisitor);
        #endregion

        #region 公共方法
        public void GetMBR(out Point Low, out Point High)
        {
            DoGetMBR(out Low, out High);
        }
        //获取矢量点数据
        public PointF[] GetVectors()
        {
            return DOGetVectors();
        }
        public void Accept(GeometryVisitor AVisitor)
        {
            DoAccept(AVisitor);
        }
        public Geometry Clone()
        {
            return DoClone();
        }
        #endregion

        #region 公共属性
        //获取图元类型
        public GeometryType GType
        {
            get
            {
                // Recomputed from DoGetType on every read; this value is also the tag written to
                // streams and the key that GetGeometryTopoType switches on.
                return this.DoGetType();
            }
        }
        #endregion
        #region 重载 EntityObject
        public override ObjectTypeEnum ObjectType
        {
            get
            {
                return ObjectTypeEnum.otGeometry;
            }
        }
        public override void SaveToStream(Stream AStream)
        {
            // The writer wraps the caller's stream and is not disposed, so the stream stays open
            // for DoSaveToStream to write after the tag.
            BinaryWriter LWriter = new BinaryWriter(AStream);
            LWriter.Write((int)GType);
            DoSaveToStream(AStream);
        }
        public override void LoadFromStream(Stream AStream)
        {
           
            BinaryReader LReader = new BinaryReader(AStream);
            GeometryType LGeometryType = (GeometryType)LReader.ReadInt32();
            // A mismatched tag throws before any subclass data is read.
            if (LGeometryType != GType)
                throw new Exception(" STG_E_READFAULT");
            DoLoadFromStream(AStream);
        }
          public override string GetTypeName()
        {
            // Returns the runtime type's full name, so each subclass reports its own class.
            return this.GetType().ToString();
        }
        #endregion
    

    }
    #endregion
}
