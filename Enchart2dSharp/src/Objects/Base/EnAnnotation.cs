using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Annotations;

namespace Enchart2dSharp.Objects.Base
{
    /// <summary>
    /// Provides a base class for annotation objects that support spatial transformation and coordinate reference
    /// systems within EnchartSharp charts.
    /// </summary>
    /// <remarks>EnAnnotation defines common operations for annotation objects, including setting and
    /// retrieving translation and rotation and the coordinate reference systems they are expressed in. Derived
    /// classes represent specific annotation types, such as text, canvas, or symbolic annotations, and inherit the
    /// ability to position and orient themselves according to different coordinate reference systems. This class is
    /// typically used internally by the library and extended by specialized annotation types.</remarks>
    public abstract class EnAnnotation : EnObject
    {
        /// <summary>
        /// The initializer creates the native annotation and returns its handle and id.
        /// </summary>
        internal EnAnnotation(IEnParentNode parent, Func<enchart2d_object_info_t> initialize)
            : base(parent, initialize)
        {
        }

        /// <summary>
        /// Wraps an existing native annotation. EnObject rebuilds its children.
        /// </summary>
        internal EnAnnotation(IEnParentNode parent, nint handle, ulong id)
            : base(parent, handle, id)
        {
        }

        /// <summary>
        /// Sets the translation to be applied to the annotation.
        /// </summary>
        /// <remarks>The translation will remain in effect until it is changed again by a subsequent
        /// call.</remarks>
        /// <param name="xy">An EnXY structure that specifies the new translation to apply.</param>
        public void SetTranslation(EnXY xy)
        {
            // The EnXY is split into its x and y parts for the native call.
            Enchart2dApi.annotation_set_translation(this.Handle, xy.X, xy.Y);
        }

        /// <summary>
        /// Retrieves the current translation offset of the annotation.
        /// </summary>
        /// <returns>An <see cref="EnXY"/> structure that represents the translation in the x and y directions.</returns>
        public EnXY GetTranslation()
        {
            // These start at zero and hold the values the native call writes. If the call writes
            // nothing, (0, 0) is returned.
            double x = 0;
            double y = 0;
            Enchart2dApi.annotation_get_translation(this.Handle, ref x, ref y);
            return new EnXY(x, y);
        }

        /// <summary>
        /// Sets the rotation angle of the annotation.
        /// </summary>
        /// <param name="rotation">The rotation angle to apply.</param>
        public void SetRotation(double rotation)
        {
            Enchart2dApi.annotation_set_rotation(this.Handle, rotation);
        }

        /// <summary>
        /// Retrieves the rotation angle of the annotation.
        /// </summary>
        /// <returns>The current rotation angle.</returns>
        public double GetRotation()
        {
            return Enchart2dApi.annotation_get_rotation(this.Handle);
        }

        /// <summary>
        /// Sets the coordinate reference system for translating map data.
        /// </summary>
        /// <param name="type">The coordinate reference system type to use for translations. Specifies how map coordinates are interpreted.</param>
        public void SetTranslationCRS(EnCRSType type)
        {
            // The enum is passed as a byte, so EnCRSType values must fit in the range 0–255.
            Enchart2dApi.annotation_set_translation_crs(this.Handle, (byte)type);
        }

        /// <summary>
        /// Retrieves the coordinate reference system used for translating object coordinates.
        /// </summary>
        /// <returns>An <see cref="EnCRSType"/> value that specifies the current coordinate reference system for translations.</returns>
        public EnCRSType GetTranslationCRS()
        {
            // The byte is cast straight back to the enum. A value with no defined member is
            // returned without any check.
            return ((EnCRSType)Enchart2dApi.annotation_get_translation_crs(this.Handle));
        }

        /// <summary>
        /// Sets the coordinate reference system to use for rotating the scene.
        /// </summary>
        /// <param name="type">The coordinate reference system type to apply for rotation. Must be a valid value of EnCRSType.</param>
        public void SetRotationCRS(EnCRSType type)
        {
            // Same byte encoding as the translation CRS.
            Enchart2dApi.annotation_set_rotation_crs(this.Handle, (byte)type);
        }

        /// <summary>
        /// Retrieves the coordinate reference system used for rotating geographic features.
        /// </summary>
        /// <returns>An <see cref="EnCRSType"/> value that specifies the current coordinate reference system for rotation.</returns>
        public EnCRSType GetRotationCRS()
        {
            // Cast back without validation, as in GetTranslationCRS.
            return ((EnCRSType)Enchart2dApi.annotation_get_rotation_crs(this.Handle));
        }
    }
}
