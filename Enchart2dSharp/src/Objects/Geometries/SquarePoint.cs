/*
 * Wraps a native square point that is either placed on a map layer by longitude and latitude or
 * attached to a Pivot or PivotAnnotation by bearing and distance. Each accessor tests IsChild and
 * calls the relative_ native function for child points and the plain one for layer points, so one
 * wrapper serves both kinds.
 */
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;
using GeometryImpl = Enchart2dSharp.Objects.Core.Geometry;

namespace Enchart2dSharp.Objects.Geometries
{
    public class SquarePoint : GeometryImpl
    {
        /// <summary>
        /// Absolute point: the layer is the parent, so IsChild is false and later calls use the
        /// square_point functions.
        /// </summary>
        public SquarePoint(MapLayer layer, double lon, double lat, float size)
            : base(layer, () =>
            {
                return Enchart2dApi.square_point_create_square_point(
                    layer.Handle,
                    lon,
                    lat,
                    size);
            })
        {
            // Type is set after the base constructor returns, so the lazy Paint sees SquarePoint
            // when first read.
            this.Type = ObjectType.SquarePoint;
        }

        /// <summary>
        /// Relative point: placed by bearing and distance from the pivot, while SetCoordinate later
        /// moves it by an x/y offset instead.
        /// </summary>
        public SquarePoint(Pivot parent, double bearing, double distance, float size)
            : base(parent, () =>
            {
                return Enchart2dApi.relative_square_point_create_relative_square_point(
                    parent.Handle,
                    bearing,
                    distance,
                    size);
            })
        {
            this.Type = ObjectType.SquarePoint;
        }

        public SquarePoint(PivotAnnotation parent, double bearing, double distance, float size)
            : base(parent, () =>
            {
                return Enchart2dApi.relative_square_point_create_relative_square_point(
                    parent.Handle,
                    bearing,
                    distance,
                    size);
            })
        {
            this.Type = ObjectType.SquarePoint;
        }

        /// <summary>
        /// Wraps an existing native handle, as CreateFromNative does; the base constructor has
        /// already read Type from the native object, and when reached from CreateFromNative this
        /// sets the same value.
        /// </summary>
        internal SquarePoint(IParentNode parent, nint handle, ulong id)
            : base(parent, handle, id)
        {
            this.Type = ObjectType.SquarePoint;
        }

        /// <summary>
        /// The meaning of x/y depends on IsChild: an offset from the parent for a child, a
        /// map coordinate otherwise. Callers must pass values that match the parent kind.
        /// </summary>
        public void SetCoordinate(double x, double y)
        {
            if (this.IsChild)
            {
                Enchart2dApi.relative_square_point_set_offset(Handle, x, y);
            }
            else Enchart2dApi.square_point_set_coordinate(Handle, x, y);
        }

        public System.Windows.Point GetCoordinate()
        {
            double x = 0, y = 0;
            // The x/y pair is an offset or a coordinate according to the same IsChild test that
            // SetCoordinate uses.
            if (this.IsChild)
            {
                Enchart2dApi.relative_square_point_get_offset
                    (Handle, ref x, ref y);
            }
            else Enchart2dApi.square_point_get_coordinate
                    (Handle, ref x, ref y);
            return new System.Windows.Point(x, y);
        }

        public void SetSize(float size)
        {
            if (this.IsChild)
            {
                Enchart2dApi.relative_square_point_set_size(Handle, size);
            }
            else Enchart2dApi.square_point_set_size(Handle, size);
        }

        public float GetSize()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_square_point_get_size(Handle);
            }
            else return Enchart2dApi.square_point_get_size(Handle);
        }
    }
}
