/*
 * Holds a text object with several labels and a justification, keeping its position and direction
 * in the two rows of the base class's FVectors matrix. Row 0 is the anchor point, which
 * DOGetVectors returns as a single PointF, and row 1 holds the cosine and sine that Angle reads
 * and writes. Cloning and stream save/load extend the base implementations, so the base data comes
 * first and this class's fields follow in a fixed order.
 */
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

        /// <summary>
        /// Sets up two vector rows, the ones that Angle and DOGetVectors index.
        /// </summary>
        public ComplexTextGeometry()
        {
            InitSimple(2, true);
            FLabels = new List<string>();
        }

        protected override Geometry DoClone()
        {
            ComplexTextGeometry LTextCopy = (ComplexTextGeometry)base.DoClone();
            LTextCopy.FJustification = FJustification;
            // A new list is made, so adding or removing labels on the copy leaves the original's
            // list untouched.
            LTextCopy.FLabels = new List<string>(FLabels);
            return LTextCopy;
        }

        protected override void DoLoadFromStream(Stream AStream)
        {
            base.DoLoadFromStream(AStream);
            BinaryReader LReader = new BaseEntityClass.UnicodeReader(AStream, true);
            FJustification = (TextJustType)LReader.ReadInt32();
            int LCount = LReader.ReadInt32();
            // Clearing first makes a reload replace the labels rather than add to them.
            FLabels.Clear();
            for (int i = 0; i < LCount; i++)
                FLabels.Add(LReader.ReadString());
        }
        protected override void DoSaveToStream(Stream AStream)
        {
            base.DoSaveToStream(AStream);
            BinaryWriter LWriter = new BaseEntityClass.UnicodeWriter(AStream);
            // After the base data the layout is an Int32 justification, an Int32 label count, then
            // each label as a length-prefixed string, and DoLoadFromStream must read them in the
            // same order.
            LWriter.Write((Int32)FJustification);
            LWriter.Write(FLabels.Count);
            foreach (string LLabel in FLabels)
                LWriter.Write(LLabel);
        }

        public TextJustType Justification
        {
            get { return FJustification; }
            set
            {
                // Values outside 1..9, for example 0 or 10, fall back to tjCenter.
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
