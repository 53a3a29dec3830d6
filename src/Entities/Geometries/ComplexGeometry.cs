/*
 * Base for composite geometries, with empty save, load and visitor overrides that subclasses
 * replace as needed.
 */
using System;
using System.IO;
namespace TALDANEX.Entities.Geometries
{
    [Serializable]
    public abstract class ComplexGeometry : Geometry
    {
        protected override void DoSaveToStream(Stream AStream)
        {

        }

        protected override void DoLoadFromStream(Stream AStream)
        {

        }
        protected override   void  DoAccept(GeometryVisitor AVisitor)
        {
 
        }
    }
}
