/*
 * Exposes AntDesign's ActionColumn under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Table;

public class STActionColumn : ActionColumn
{
}
