/*
 * Exposes AntDesign's Pagination under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Pagination;

public class STPagination : AntDesign.Pagination
{
}
