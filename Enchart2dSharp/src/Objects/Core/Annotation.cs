/*
 * Base for annotation wrappers, whose methods forward translation, rotation and the coordinate
 * reference system of each to the native annotation behind Handle. The two public constructors
 * pass a native create callback on to Object, and the protected one wraps an existing handle and
 * id.
 */
using Enchart2dSharp.Defines;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Geometries;

namespace Enchart2dSharp.Objects.Core
{
    public abstract class Annotation : Object
    {
        #region Constructor
        public Annotation(Pivot parent, Func<enchart2d_object_info_t> initialize) : base(parent, initialize) { }
        public Annotation(PivotAnnotation parent, Func<enchart2d_object_info_t> initialize) : base(parent, initialize) { }
        protected Annotation(IParentNode parent, nint handle, ulong id) : base(parent, handle, id) { }
        #endregion

        #region Public methods
        public void SetTranslation(float x, float y)
        {
            Enchart2dApi.annotation_set_translation(Handle, x, y);
        }

        public System.Windows.Point GetTranslation()
        {
            double x = 0;
            double y = 0;
            // The native call fills x and y through refs; both start at 0 and are returned
            // together as a WPF Point.
            Enchart2dApi.annotation_get_translation(Handle, ref x, ref y);
            return new System.Windows.Point(x, y);
        }

        public void SetRotation(double rotation)
        {
            Enchart2dApi.annotation_set_rotation(Handle, rotation);
        }

        public double GetRotation(double rotation)
        {
            return Enchart2dApi.annotation_get_rotation(Handle);
        }

        public void SetTranslationCRS(CRSType type)
        {
            // CRSType is sent as a byte, and the getters cast the returned byte back to CRSType
            // without checking that it names a defined member.
            Enchart2dApi.annotation_set_translation_crs(Handle, (byte)type);
        }

        public CRSType GetTranslationCRS()
        {
            return (CRSType)Enchart2dApi.annotation_get_translation_crs(Handle);
        }

        public void SetRotationCRS(CRSType type)
        {
            Enchart2dApi.annotation_set_rotation_crs(Handle, (byte)type);
        }

        public CRSType GetRotationCRS()
        {
            return (CRSType)Enchart2dApi.annotation_get_rotation_crs(Handle);
        }
        #endregion
    }
}
