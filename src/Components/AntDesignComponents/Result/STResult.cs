/*
 * Exposes AntDesign's Result under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Result;

public class STResult : AntDesign.Result
{
}
