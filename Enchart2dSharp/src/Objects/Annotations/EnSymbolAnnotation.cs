using Enchart2dSharp.Extension;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Annotations
{
    /// <summary>
    /// Draws a named symbol, attached either to a pivot or to a pivot annotation.
    /// </summary>
    public class EnSymbolAnnotation : EnAnnotation
    {
        public override EnObjectType Type => EnObjectType.SymbolAnnotation;

        /// <summary>
        /// The parent is a pivot or a pivot annotation. The key goes to native code as UTF-8 with a
        /// trailing zero byte.
        /// </summary>
        public EnSymbolAnnotation(EnObject parent, string key) : base(parent, () => Enchart2dApi.symbol_annotation_create_symbol_annotation_object(parent.Handle, key.ToNativeUtf8()))
        {
        }

        internal EnSymbolAnnotation(IEnParentNode parent, IntPtr handle,ulong id) : base(parent, handle, id)
        {
        }

        public bool SetImage(string key)
        {
            // A native result of zero means success; any other value returns false.
            return Enchart2dApi.symbol_annotation_set_symbol(Handle, key.ToNativeUtf8()) == 0;
        }

        public void SetScale(float x, float y)
        {
            Enchart2dApi.symbol_annotation_set_scale(Handle, x, y);
        }

        /// <summary>
        /// Reads the scale back from native code as two floats, so values pass through single
        /// precision.
        /// </summary>
        public EnXY GetScale()
        {
            float x = 0, y = 0;
            Enchart2dApi.symbol_annotation_get_scale(Handle, ref x, ref y);
            return new EnXY(x, y);
        }

    }
}
