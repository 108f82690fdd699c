/*
 * Wraps a native simple line constraint between a from object and a to object, placed on a map
 * layer or under a parent object. Creation goes through the base initializer lambda, which calls
 * the layer or object native create function. The endpoints, inherited from
 * EnBinaryConstraintObject, can be read and changed afterwards with SetFrom, SetTo, GetFrom and
 * GetTo.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Constraint
{
    /// <summary>
    /// 简单线约束对象
    /// </summary>
    public sealed class EnConstraintLine : EnBinaryConstraintObject
    {
        public override EnObjectType Type => EnObjectType.ConstraintLine;

        /// <summary>
        /// 创建简单线约束对象
        /// </summary>
        /// <param name="layer">地图图层</param>
        public EnConstraintLine(EnMapLayer layer) : base(layer, () =>
        {
            // Without endpoints, both the from and to ids are passed as 0.
            return Enchart2dApi.constraint_line_create_constraint_line_layer(layer.Handle, 0, 0);
        })
        {

        }

        /// <summary>
        /// 创建简单线约束对象
        /// </summary>
        /// <param name="parent">父对象</param>
        public EnConstraintLine(EnObject parent) : base(parent, () =>
        {
            return Enchart2dApi.constraint_line_create_constraint_line_object(parent.Handle, 0, 0);
        })
        {

        }

        /// <summary>
        /// 创建简单线约束对象
        /// </summary>
        /// <param name="layer">地图图层</param>
        /// <param name="from">起点</param>
        /// <param name="to">终点</param>
        public EnConstraintLine(EnMapLayer layer, EnObject from, EnObject to) : base(layer, () =>
        {
            // Only the ids of from and to cross to the native side, and they are read when the
            // initializer runs.
            return Enchart2dApi.constraint_line_create_constraint_line_layer(layer.Handle, from.Id, to.Id);
        })
        {

        }

        /// <summary>
        /// 创建简单线约束对象
        /// </summary>
        /// <param name="parent">父对象</param>
        /// <param name="from">起点</param>
        /// <param name="to">终点</param>
        public EnConstraintLine(EnObject parent, EnObject from, EnObject to) : base(parent, () =>
        {
            return Enchart2dApi.constraint_line_create_constraint_line_object(parent.Handle, from.Id, to.Id);
        })
        {
            
        }

        /// <summary>
        /// Wraps an already existing native constraint by handle and id without calling a create
        /// function.
        /// </summary>
        internal EnConstraintLine(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
        {
            
        }
    }
}
