/*
 * Ellipse wraps a native ellipse given by a center, a width, a height and a rotation. Construction
 * on a layer places it at an absolute longitude and latitude. Construction under a Pivot or
 * PivotAnnotation places it by bearing and distance from the parent through the relative creation
 * function. Each accessor forwards Handle to the relative_ellipse_ or ellipse_ functions according
 * to IsChild, and no values are cached on the C# side.
 */
using System;
using System.Windows;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;

namespace Enchart2dSharp.Objects.Geometries
{
    public class Ellipse : Geometry
    {
        /// <summary>
        /// rotation defaults to 0 and numPoints to 64. Rotation can be changed later with
        /// SetRotation, but numPoints has no accessor here and stays as created.
        /// </summary>
        public Ellipse(
            MapLayer layer,
            double clon, double clat, double width, double height, double rotation = 0, int numPoints = 64
        ) : base(layer,
            () => Enchart2dApi.ellipse_create_ellipse(layer.Handle, clon, clat, width, height, rotation,
                numPoints))
        {
            Type = ObjectType.Ellipse;
        }

        /// <summary>
        /// Same defaults as the layer overload, with bearing and distance from parent.Handle
        /// replacing the absolute center.
        /// </summary>
        public Ellipse(
            Pivot parent,
            double bearing, double distance, double width, double height, double rotation = 0,
            int numPoints = 64
        ) : base(parent,
            () => Enchart2dApi.relative_ellipse_create_relative_ellipse(parent.Handle, bearing, distance, width, height,
                rotation, numPoints))
        {
            Type = ObjectType.Ellipse;
        }

        public Ellipse(
            PivotAnnotation parent,
            double bearing, double distance, double width, double height, double rotation = 0,
            int numPoints = 64
        ) : base(parent,
            () => Enchart2dApi.relative_ellipse_create_relative_ellipse(parent.Handle, bearing, distance, width, height,
                rotation, numPoints))
        {
            Type = ObjectType.Ellipse;
        }

        /// <summary>
        /// Attaches to an existing native ellipse by handle and id.
        /// </summary>
        internal Ellipse(IParentNode parent, nint handle, UInt64 id) : base(parent, handle, id)
        {
            Type = ObjectType.Ellipse;
        }
        
        public void SetCenter(double lon, double lat)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_ellipse_set_center(Handle, lon, lat);
            }
            else
            {
                Enchart2dApi.ellipse_set_center(Handle, lon, lat);
            }
        }

        public Point GetCenter()
        {
            // The zeros meet the ref requirement; each branch then returns its own Point built
            // from them.
            double lon = 0, lat = 0;
            if (IsChild)
            {
                Enchart2dApi.relative_ellipse_get_center(Handle, ref lon, ref lat);
                return new Point(lon, lat);
            }

            Enchart2dApi.ellipse_get_center(Handle, ref lon, ref lat);
            return new Point(lon, lat);
        }

        /// <summary>
        /// Width and height are set by separate native calls, so resizing both takes two calls, and
        /// nothing here ties one value to the other.
        /// </summary>
        public void SetWidth(double width)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_ellipse_set_width(Handle, width);
            }
            else
            {
                Enchart2dApi.ellipse_set_width(Handle, width);
            }
        }
        
        public double GetWidth()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_ellipse_get_width(Handle);
            }

            return Enchart2dApi.ellipse_get_width(Handle);
        }
        
        public void SetHeight(double height)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_ellipse_set_height(Handle, height);
            }
            else
            {
                Enchart2dApi.ellipse_set_height(Handle, height);
            }
        }
        
        public double GetHeight()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_ellipse_get_height(Handle);
            }

            return Enchart2dApi.ellipse_get_height(Handle);
        }
        
        /// <summary>
        /// The rotation value is forwarded with no conversion or range check.
        /// </summary>
        public void SetRotation(double rotation)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_ellipse_set_rotation(Handle, rotation);
            }
            else
            {
                Enchart2dApi.ellipse_set_rotation(Handle, rotation);
            }
        }
        
        public double GetRotation()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_ellipse_get_rotation(Handle);
            }

            return Enchart2dApi.ellipse_get_rotation(Handle);
        }

    }
}
