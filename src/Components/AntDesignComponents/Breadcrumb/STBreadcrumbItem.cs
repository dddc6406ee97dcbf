/*
 * Exposes AntDesign's BreadcrumbItem under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Breadcrumb;

public class STBreadcrumbItem : BreadcrumbItem
{
}
