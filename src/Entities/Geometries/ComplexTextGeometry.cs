using System;
using System.Collections.Generic;
using System.IO;

namespace TALDANEX.Entities.Geometries
{
    /// <summary>
    /// 海洋图复杂字符串类
    /// </summary>
    [Serializable]
    public class ComplexTextGeometry : SimpleGeometry
    {
        public TextJustType FJustification;
        public List<string> FLabels;

        public string FLabelsIntf;

        public ComplexTextGeometry()
        {
            InitSimple(2, true);
            FLabels = new List<string>();
        }

        protected override Geometry DoClone()
        {
            ComplexTextGeometry lTextCopy = (ComplexTextGeometry)base.DoClone();
            lTextCopy.FJustification = FJustification;
            lTextCopy.FLabels = new List<string>(FLabels);
            return lTextCopy;
        }

        protected override void DoLoadFromStream(Stream AStream)
        {
            base.DoLoadFromStream(AStream);
            BinaryReader lReader = new BaseEntityClass.UnicodeReader(AStream, true);
            FJustification = (TextJustType)lReader.ReadInt32();
            int lCount = lReader.ReadInt32();
            FLabels.Clear();
            for (int i = 0; i < lCount; i++)
                FLabels.Add(lReader.ReadString());
        }
        protected override void DoSaveToStream(Stream AStream)
        {
            base.DoSaveToStream(AStream);
            BinaryWriter lWriter = new BaseEntityClass.UnicodeWriter(AStream);
            lWriter.Write((Int32)FJustification);
            lWriter.Write(FLabels.Count);
            foreach (string lLabel in FLabels)
                lWriter.Write(lLabel);
        }

        public TextJustType Justification
        {
            get { return FJustification; }
            set
            {
                if (value < TextJustType.tjCenter || value > TextJustType.tjRightCenter)
                    value = TextJustType.tjCenter;
                FJustification = value;
            }
        }
        public List<string> TextLabels
        {
            get { return FLabels; }
        }
        public double Angle
        {
            get { return Math.Atan2(FVectors[1, 1], FVectors[1, 0]); }
            set
            {
                FVectors[1, 1] = Math.Sin(value);
                FVectors[1, 0] = Math.Cos(value);
                FVectors[1, 2] = 0;
            }
        }

        protected override SimpleGeometry NewGeometry()
        {
            return new ComplexTextGeometry();
        }
        protected override GeometryType DoGetType()
        {
            return GeometryType.gtComplexTextGeometry;
        }

        protected override void DoAccept(GeometryVisitor AVisitor)
        {
            AVisitor.VisitComplexTextGeometry(this);
        }

        protected override void DoGetMBR(out Point Low, out Point High)
        {
            GetRangByVertex(out  Low, out  High);
        }
        protected override System.Drawing.PointF[] DOGetVectors()
        {
            System.Drawing.PointF[] pf = new System.Drawing.PointF[1];
            pf[0].X = (float)FVectors[0, 0];
            pf[0].Y = (float)FVectors[0, 1];
            return pf;
        }
    }
}
