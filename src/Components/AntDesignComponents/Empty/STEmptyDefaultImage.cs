/*
 * Exposes AntDesign's EmptyDefaultImg under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Empty;

public class STEmptyDefaultImage : EmptyDefaultImg
{
}
