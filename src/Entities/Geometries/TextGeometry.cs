/*
 * Holds a single label with a justification, storing an anchor in row 0 of the base FVectors
 * matrix and the text direction as a cosine and sine in row 1. Save and load add the justification
 * and label after the base class's data. Cloning builds a fresh object and copies fields and
 * properties one by one rather than calling the base clone.
 */
using System;
using System.IO;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 瀑布图海岸线字符串对象
    /// </summary>
    [Serializable]
    public class TextGeometry : SimpleGeometry
    {
        public TextJustType FJustification;
        public string FLabel;
        public TextGeometry()
        {
            InitSimple(2, true);
        }
        protected override SimpleGeometry NewGeometry()
        {
            return new TextGeometry();
        }
        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitTextGeometry(this);
        }
        protected override Geometry DoClone()
        {
            // The copy gets exactly these five values; all other state comes from the new object's
            // constructor.
            TextGeometry LTextCopy = new TextGeometry();
            LTextCopy.FJustification = FJustification;
            LTextCopy.FLabel = FLabel;
            LTextCopy.Angle = Angle;
            LTextCopy.Relatived = this.Relatived;
            LTextCopy.Origin = this.Origin;
            return LTextCopy;
        }
        protected override GeometryType DoGetType()
        {
            return GeometryType.gtTextGeometry;
        }
        public double Angle
        {
            // Atan2 returns a result in -π..π, so setting 3π/2 stores cos 0 and sin -1 and reads
            // back as -π/2; setting the angle also clears the Z component of the row.
            get { return Math.Atan2(FVectors[1, 1], FVectors[1, 0]); }
            set
            {
                FVectors[1, 1] = Math.Sin(value);
                FVectors[1, 0] = Math.Cos(value);
                FVectors[1, 2] = 0;
            }
        }
        public TextJustType Justification
        {
            get { return FJustification; }
            set
            {
                // Stream loading sets FJustification directly, so this clamp applies only through
                // the property.
                if (value < TextJustType.tjCenter || value > TextJustType.tjRightCenter)
                    value = TextJustType.tjCenter;
                FJustification = value;
            }
        }
        public string TextLabel
        {
            get { return FLabel; }
            set { FLabel = value; }
        }
        protected override void DoSaveToStream(Stream AStream)
        {
            base.DoSaveToStream(AStream);
            // After the base data comes an Int32 justification, then the label as a
            // length-prefixed string.
            BinaryWriter LWriter = new TALDANEX.Entities.BaseEntityClass.UnicodeWriter(AStream);
            LWriter.Write((Int32)FJustification);
            LWriter.Write(FLabel);
        }
        protected override void DoLoadFromStream(Stream AStream)
        {
            base.DoLoadFromStream(AStream);
            // Reads in the same order that DoSaveToStream writes.
            BinaryReader LReader = new BaseEntityClass.UnicodeReader(AStream);
            FJustification = (TextJustType)LReader.ReadInt32();
            FLabel = LReader.ReadString();
        }
        protected override void DoGetMBR(out Point Low, out Point High)
        {
            GetRangByVertex(out  Low, out  High);
        }
        protected override System.Drawing.PointF[] DOGetVectors()
        {
            System.Drawing.PointF[] pf = new System.Drawing.PointF[0];
            for (int i = 0; i < this.S_GetVectors().Length; i++)
            {
                System.Array.Resize(ref pf, pf.Length + 1);
                pf[pf.Length - 1].X = this.S_GetVectors()[i].X;
                pf[pf.Length - 1].Y = this.S_GetVectors()[i].Y;
            }
            return pf;
        }
    }
}
