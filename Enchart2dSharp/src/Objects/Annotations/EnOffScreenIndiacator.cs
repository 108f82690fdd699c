using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Base;
using Enchart2dSharp.Objects.Geographic;
using Enchart2dSharp.Objects.Relative;

namespace Enchart2dSharp.Objects.Annotations
{
    /// <summary>
    /// Represents an annotation that visually indicates the off-screen position of a geographic or relative pivot point
    /// within a map layer.
    /// </summary>
    /// <remarks>EnOffScreenIndiacator is used to display an indicator when the specified
    /// EnPivot, EnRelativePivot, or EnPivotAnnotation object is positioned outside the visible area of the map.
    /// This helps users identify locations of interest that are not currently in view. The indicator can be enabled,
    /// customized, and managed using the provided methods. This class is typically used in scenarios such as highlighting
    /// the position of navigation targets or other pivot objects that may be outside the current
    /// viewport.</remarks>
    public class EnOffScreenIndiacator : EnAnnotation
    {
        /// <summary>
        /// Gets the object type associated with the off-screen indicator.
        /// </summary>
        public override EnObjectType Type => EnObjectType.OffScreenIndicator;


        /// <summary>
        /// Initializes a new instance of the EnOffScreenIndiacator class for the specified pivot object.
        /// </summary>
        /// <param name="parent">The pivot object associated with this off-screen indicator. Cannot be null.</param>
        public EnOffScreenIndiacator(EnPivot parent)
               : base(parent, () => Enchart2dApi.off_screen_indicator_create_off_screen_indicator_object(parent.Handle))
        {
        }

        /// <summary>
        /// Initializes a new instance of the EnOffScreenIndiacator class that is associated with the specified relative
        /// pivot.
        /// </summary>
        /// <param name="parent">The relative pivot to which this off-screen indicator is attached. Cannot be null.</param>
        public EnOffScreenIndiacator(EnRelativePivot parent)
               : base(parent, () => Enchart2dApi.off_screen_indicator_create_off_screen_indicator_object(parent.Handle))
        {
        }

        /// <summary>
        /// Initializes a new instance of the EnOffScreenIndiacator class that is associated with the specified pivot
        /// annotation.
        /// </summary>
        /// <param name="parent">The pivot annotation to which this off-screen indicator will be attached. Cannot be null.</param>
        public EnOffScreenIndiacator(EnPivotAnnotation parent)
               : base(parent, () => Enchart2dApi.off_screen_indicator_create_off_screen_indicator_object(parent.Handle))
        {
        }

        /// <summary>
        /// Initializes a new instance of the EnOffScreenIndiacator class using the specified parent node, native handle,
        /// and unique identifier.
        /// </summary>
        /// <param name="parent">The parent node to which this indicator belongs. Cannot be null.</param>
        /// <param name="handle">The native handle that references the underlying graphical object associated with this indicator.</param>
        /// <param name="id">A unique identifier for this indicator instance.</param>
        internal EnOffScreenIndiacator(IEnParentNode parent, nint handle, ulong id)
            : base(parent, handle, id)
        {
        }

        /// <summary>
        /// Sets whether the off-screen indicator is enabled.
        /// </summary>
        /// <param name="enabled">true to enable the indicator; false to disable it.</param>
        public void SetEnabled(bool enabled)
        {
            // The bool is encoded as 1 for true and 0 for false.
            Enchart2dApi.off_screen_indicator_set_enabled(Handle, enabled ? 1 : 0);
        }

        /// <summary>
        /// Gets a value indicating whether the feature is currently enabled.
        /// </summary>
        /// <returns>true if the feature is enabled; otherwise, false.</returns>
        public bool GetEnabled()
        {
            // Read back in the setter's encoding: a nonzero native result is true.
            return Enchart2dApi.off_screen_indicator_get_enabled(Handle) != 0;
        }

        /// <summary>
        /// Sets the padding around the edges of the off-screen indicator, in screen coordinates.
        /// </summary>
        /// <param name="padding">An EnLTRB structure that specifies the padding to apply to the left, top, right, and bottom edges.</param>
        public void SetPadding(EnLTRB padding)
        {
            // The EnLTRB is passed as four values in left, top, right, bottom order.
            Enchart2dApi.off_screen_indicator_set_padding(Handle, padding.Left, padding.Top, padding.Right, padding.Bottom);
        }

        /// <summary>
        /// Retrieves the current padding settings associated with the native resource.
        /// </summary>
        /// <returns>An EnLTRB structure containing the left, top, right, and bottom padding values, in screen coordinates.</returns>
        public EnLTRB GetPadding()
        {
            // The values start at zero, so a call that writes nothing yields zero padding.
            double left = 0;
            double top = 0;
            double right = 0;
            double bottom = 0;

            Enchart2dApi.off_screen_indicator_get_padding(Handle, ref left, ref top, ref right, ref bottom);
            return new EnLTRB(left, top, right, bottom);
        }

        /// <summary>
        /// Determines whether the pivot point is currently outside the visible extent of the map.
        /// </summary>
        /// <returns>true if the pivot point is off-screen and will trigger the indicator; otherwise, false.</returns>
        public bool GetActive()
        {
            // As with the other getters, a nonzero native result maps to true.
            return Enchart2dApi.off_screen_indicator_get_active(Handle) != 0;
        }
    }
}
