/*
 * Donut wraps a native object defined by a center, an outer radius and an inner radius, with no
 * bearing or sweep. Construction on a layer takes an absolute longitude and latitude. Construction
 * under a Pivot or PivotAnnotation takes a bearing and distance from the parent and calls the
 * relative creation function. All accessors forward through Handle and choose between the
 * relative_donut_ and donut_ functions by IsChild, keeping no state in C#.
 */
using System;
using System.Windows;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;

namespace Enchart2dSharp.Objects.Geometries
{
    public class Donut : Geometry
    {
        /// <summary>
        /// outer_radius precedes inner_radius in every constructor and native call. Swapping them
        /// at a call site is not detected here.
        /// </summary>
        public Donut(
            MapLayer layer,
            double lon, double lat, double outer_radius, double inner_radius
        ) : base(layer,
            () => Enchart2dApi.donut_create_donut(layer.Handle, lon, lat, outer_radius, inner_radius))
        {
            Type = ObjectType.Donut;
        }

        public Donut(
            Pivot parent,
            double bearing, double distance, double outer_radius, double inner_radius
        ) : base(parent,
            () => Enchart2dApi.relative_donut_create_relative_donut(parent.Handle, bearing, distance, outer_radius,
                inner_radius))
        {
            Type = ObjectType.Donut;
        }
        
        /// <summary>
        /// Identical to the Pivot overload except for the parent type.
        /// </summary>
        public Donut(
            PivotAnnotation parent,
            double bearing, double distance, double outer_radius, double inner_radius
        ) : base(parent,
            () => Enchart2dApi.relative_donut_create_relative_donut(parent.Handle, bearing, distance, outer_radius,
                inner_radius))
        {
            Type = ObjectType.Donut;
        }

        /// <summary>
        /// Attaches to an existing native donut by handle and id.
        /// </summary>
        internal Donut(IParentNode parent, nint handle, UInt64 id) : base(parent, handle, id)
        {
            Type = ObjectType.Donut;
        }
        
        public void SetCenter(double lon, double lat)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_donut_set_center(Handle, lon, lat);
            }
            else
            {
                Enchart2dApi.donut_set_center(Handle, lon, lat);
            }
        }

        public Point GetCenter()
        {
            // The defaults satisfy the ref rule and are returned if the native call leaves them
            // untouched.
            double lon = 0, lat = 0;
            if (IsChild)
            {
                Enchart2dApi.relative_donut_get_center(Handle, ref lon, ref lat);
            }
            else
            {
                Enchart2dApi.donut_get_center(Handle, ref lon, ref lat);
            }

            return new Point(lon, lat);
        }

        /// <summary>
        /// The two radius setters are independent, so nothing here keeps the inner radius below the
        /// outer one across calls.
        /// </summary>
        public void SetOuterRadius(double outerRadius)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_donut_set_outer_radius(Handle, outerRadius);
            }
            else
            {
                Enchart2dApi.donut_set_outer_radius(Handle, outerRadius);
            }
        }

        public double GetOuterRadius()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_donut_get_outer_radius(Handle);
            }

            return Enchart2dApi.donut_get_outer_radius(Handle);
        }

        public void SetInnerRadius(double innerRadius)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_donut_set_inner_radius(Handle, innerRadius);
            }
            else
            {
                Enchart2dApi.donut_set_inner_radius(Handle, innerRadius);
            }
        }

        public double GetInnerRadius()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_donut_get_inner_radius(Handle);
            }

            return Enchart2dApi.donut_get_inner_radius(Handle);
        }
    }
}
