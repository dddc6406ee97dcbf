/*
 * Exposes AntDesign's SkeletonElement under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Skeleton
{
    public class STSkeletonElement : SkeletonElement
    {
    }
}
