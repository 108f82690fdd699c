/*
 * Arc wraps a native arc object. Each constructor hands a creation call to the Geometry base, and
 * every accessor forwards to the native API through the object's Handle. Construction on a
 * MapLayer places the arc at an absolute longitude and latitude. Construction under a Pivot or
 * PivotAnnotation instead places it by bearing and distance from parent.Handle, using the
 * relative_arc functions. Each getter and setter checks IsChild to choose between the
 * relative_arc_ and arc_ function families, so both kinds of arc share this one C# type.
 */
using System;
using System.Windows;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;

namespace Enchart2dSharp.Objects.Geometries
{
    /// <summary>
    /// The arc's values live in the native object, not in this class, so each getter reads the
    /// current native value.
    /// </summary>
    public class Arc : Geometry
    {
        /// <summary>
        /// Creates a top-level arc on the layer. The lambda captures the arguments and layer.Handle
        /// and is given to the base constructor rather than being called here.
        /// </summary>
        public Arc(
            MapLayer layer,
            double lon,
            double lat,
            double radius,
            double startBearing,
            double sweepAngle
        ) : base(layer, () => Enchart2dApi.arc_create_arc(layer.Handle, lon, lat, radius, startBearing, sweepAngle))
        {
            Type = ObjectType.Arc;
        }

        /// <summary>
        /// Bearing and distance locate the arc from parent.Handle, while radius, start bearing and
        /// sweep angle describe the arc itself.
        /// </summary>
        public Arc(
            Pivot parent,
            double bearing,
            double distance,
            double radius,
            double startBearing,
            double sweepAngle
        ) : base(parent,
            () => Enchart2dApi.relative_arc_create_relative_arc(parent.Handle, bearing, distance, radius, startBearing,
                sweepAngle))
        {
            Type = ObjectType.Arc;
        }

        /// <summary>
        /// Same as the Pivot overload but takes a PivotAnnotation parent; both call the same
        /// relative creation function.
        /// </summary>
        public Arc(
            PivotAnnotation parent,
            double bearing,
            double distance,
            double radius,
            double startBearing,
            double sweepAngle
        ) : base(parent,
            () => Enchart2dApi.relative_arc_create_relative_arc(parent.Handle, bearing, distance, radius, startBearing,
                sweepAngle))
        {
            Type = ObjectType.Arc;
        }

        /// <summary>
        /// Wraps a native arc that already exists, given its handle and id, so no creation call is
        /// made.
        /// </summary>
        internal Arc(IParentNode parent, nint handle, UInt64 id) : base(parent, handle, id)
        {
            Type = ObjectType.Arc;
        }

        public void SetCenter(double lon, double lat)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_arc_set_center(Handle, lon, lat);
            }
            else
            {
                Enchart2dApi.arc_set_center(Handle, lon, lat);
            }
        }

        public Point GetCenter()
        {
            // C# requires ref arguments to be assigned first. If the native call writes nothing,
            // these zeros are what the returned Point holds.
            double lon = 0, lat = 0;
            if (IsChild)
            {
                Enchart2dApi.relative_arc_get_center(Handle, ref lon, ref lat);
            }
            else
            {
                Enchart2dApi.arc_get_center(Handle, ref lon, ref lat);
            }

            return new Point(lon, lat);
        }

        /// <summary>
        /// Radius, start bearing and sweep angle are forwarded as given, with no range or sign
        /// check on this side.
        /// </summary>
        public void SetRadius(double radius)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_arc_set_radius(Handle, radius);
            }
            else
            {
                Enchart2dApi.arc_set_radius(Handle, radius);
            }
        }

        public double GetRadius()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_arc_get_radius(Handle);
            }

            return Enchart2dApi.arc_get_radius(Handle);
        }

        public void SetStartBearing(double startBearing)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_arc_set_start_bearing(Handle, startBearing);
            }
            else
            {
                Enchart2dApi.arc_set_start_bearing(Handle, startBearing);
            }
        }

        public double GetStartBearing()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_arc_get_start_bearing(Handle);
            }

            return Enchart2dApi.arc_get_start_bearing(Handle);
        }

        public void SetSweepAngle(double sweepAngle)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_arc_set_sweep_angle(Handle, sweepAngle);
            }
            else
            {
                Enchart2dApi.arc_set_sweep_angle(Handle, sweepAngle);
            }
        }

        public double GetSweepAngle()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_arc_get_sweep_angle(Handle);
            }

            return Enchart2dApi.arc_get_sweep_angle(Handle);
        }
    }
}
