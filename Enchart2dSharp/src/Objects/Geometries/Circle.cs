/*
 * Circle wraps a native circle given by a center and a radius. Construction on a layer uses an
 * absolute center, while construction under a Pivot or PivotAnnotation uses a bearing and distance
 * from the parent. Each accessor picks the relative_circle_ or circle_ function by IsChild,
 * passing Handle.
 */
using System;
using System.Windows;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;

namespace Enchart2dSharp.Objects.Geometries
{
    public class Circle : Geometry
    {
        /// <summary>
        /// numPoints defaults to 64 and is passed only at creation. This class has no setter or
        /// getter for it, so it cannot be changed afterwards through this type.
        /// </summary>
        public Circle(
            MapLayer layer,
            double clon, double clat, double radius, int numPoints = 64
        ) : base(layer,
            () => Enchart2dApi.circle_create_circle(layer.Handle, clon, clat, radius, numPoints))
        {
            Type = ObjectType.Circle;
        }

        /// <summary>
        /// Pivot and PivotAnnotation overloads differ only in parent type; both call
        /// relative_circle_create_relative_circle with parent.Handle.
        /// </summary>
        public Circle(
            Pivot parent,
            double bearing, double distance, double radius, int numPoints = 64
        ) : base(parent,
            () => Enchart2dApi.relative_circle_create_relative_circle(parent.Handle, bearing, distance, radius,
                numPoints))
        {
            Type = ObjectType.Circle;
        }

        public Circle(
            PivotAnnotation parent,
            double bearing, double distance, double radius, int numPoints = 64
        ) : base(parent,
            () => Enchart2dApi.relative_circle_create_relative_circle(parent.Handle, bearing, distance, radius,
                numPoints))
        {
            Type = ObjectType.Circle;
        }

        /// <summary>
        /// Wraps an existing native circle by handle and id.
        /// </summary>
        internal Circle(IParentNode parent, nint handle, UInt64 id) : base(parent, handle, id)
        {
            Type = ObjectType.Circle;
        }

        public void SetCenter(double lon, double lat)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_circle_set_center(Handle, lon, lat);
            }
            else
            {
                Enchart2dApi.circle_set_center(Handle, lon, lat);
            }
        }
        
        public Point GetCenter()
        {
            // Each branch returns its own Point, but both start from the zero defaults, which
            // stand if the native call writes nothing.
            double lon = 0, lat = 0;
            if (IsChild)
            {
                Enchart2dApi.relative_circle_get_center(Handle, ref lon, ref lat);
                return new Point(lon, lat);
            }

            Enchart2dApi.circle_get_center(Handle, ref lon, ref lat);
            return new Point(lon, lat);
        }

        /// <summary>
        /// The radius is forwarded unchanged, so zero or negative values are not rejected here.
        /// </summary>
        public void SetRadius(double radius)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_circle_set_radius(Handle, radius);
            }
            else
            {
                Enchart2dApi.circle_set_radius(Handle, radius);
            }
        }
        
        public double GetRadius()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_circle_get_radius(Handle);
            }

            return Enchart2dApi.circle_get_radius(Handle);
        }

    }
}
