/*
 * Exposes AntDesign's Affix under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Affix;

public class STAffix : AntDesign.Affix
{
}
