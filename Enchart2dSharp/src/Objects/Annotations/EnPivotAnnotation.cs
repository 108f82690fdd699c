using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Annotations
{
    /// <summary>
    /// Groups child annotations under one native node; the managed list mirrors native children so
    /// removal and disposal can reach them. EnObject keeps that list and rebuilds the wrappers of
    /// children that already exist natively, such as after loading.
    /// </summary>
    public class EnPivotAnnotation : EnAnnotation
    {
        public override EnObjectType Type => EnObjectType.PivotAnnotation;

        public EnPivotAnnotation(EnObject parent) : base(parent, () => Enchart2dApi.pivot_annotation_create_pivot_annotation_object(parent.Handle))
        {
        }

        internal EnPivotAnnotation(IEnParentNode parent, IntPtr handle, ulong id) : base(parent, handle, id)
        {
        }
    }
}
