using Enchart2dSharp.Defines;
using Enchart2dSharp.Objects.Core;
using Enchart2dSharp.Objects.Geometries;
using System.Windows;

namespace Enchart2dSharp.Objects.Annotations
{
    /// <summary>
    /// Draws a named symbol, attached either to a pivot or to a pivot annotation.
    /// </summary>
    public class SymbolAnnotation : Annotation
    {
        public SymbolAnnotation(Pivot parent, string key) : base(parent, () => Enchart2dApi.symbol_annotation_create_symbol_annotation(parent.Handle, key))
        {
            Type = ObjectType.SymbolAnnotation;
        }

        public SymbolAnnotation(PivotAnnotation parent, string key) : base(parent, () => Enchart2dApi.symbol_annotation_create_symbol_annotation(parent.Handle, key))
        {
            Type = ObjectType.SymbolAnnotation;
        }

        internal SymbolAnnotation(IParentNode parent, IntPtr handle,ulong id) : base(parent, handle, id)
        {
            Type = ObjectType.SymbolAnnotation;
        }

        public bool SetImage(string key)
        {
            // A native result of zero means success; any other value returns false.
            return Enchart2dApi.symbol_annotation_set_symbol(Handle, key) == 0;
        }

        public void SetScale(float x, float y)
        {
            Enchart2dApi.symbol_annotation_set_scale(Handle, x, y);
        }

        /// <summary>
        /// Reads the scale back from native code as two floats, so values pass through single
        /// precision.
        /// </summary>
        public Point GetScale()
        {
            float x = 0, y = 0;
            Enchart2dApi.symbol_annotation_get_scale(Handle, ref x, ref y);
            return new Point(x, y);
        }

    }
}
