/*
 * Exposes AntDesign's EmptySimpleImg under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Empty;

public class STEmptySimpleImage : EmptySimpleImg
{
}
