/*
 * Base for geometry wrappers that decides whether an object is positioned relative to a parent or
 * absolutely on the map.
 */
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;

namespace Enchart2dSharp.Objects.Core
{
    public abstract class Geometry : Object
    {
        #region Protected members
        /// <summary>
        /// True for any parent other than a MapLayer, such as a Pivot or PivotAnnotation;
        /// subclasses use it to choose the relative native functions.
        /// </summary>
        protected bool IsChild => this.Parent is not MapLayer;
        #endregion

        #region Public methods
        public CoordinateType CoordinateType => IsChild ? CoordinateType.Relative : CoordinateType.Absolute;
        #endregion

        #region Constructor
        protected Geometry(IParentNode parent, Func<enchart2d_object_info_t> initialize) : base(parent, initialize) { }
        protected Geometry(IParentNode parent, nint handle, ulong id) : base(parent, handle, id) { }
        #endregion
    }
}
