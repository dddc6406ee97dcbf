/*
 * Exposes AntDesign's PaginationOptions under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Pagination;

public class STPaginationOptions : PaginationOptions
{
}
