/*
 * Exposes AntDesign's Skeleton under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Skeleton;

public class STSkeleton : AntDesign.Skeleton
{
}
