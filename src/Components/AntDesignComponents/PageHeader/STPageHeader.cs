/*
 * Exposes AntDesign's PageHeader under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.PageHeader;

public class STPageHeader : AntDesign.PageHeader
{
}
