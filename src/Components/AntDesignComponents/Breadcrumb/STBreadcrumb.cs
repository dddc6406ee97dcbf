/*
 * Exposes AntDesign's Breadcrumb under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Breadcrumb;

public class STBreadcrumb : AntDesign.Breadcrumb
{
}
