/*
 * Exposes AntDesign's Empty under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Empty;

public class STEmpty : AntDesign.Empty
{
}
