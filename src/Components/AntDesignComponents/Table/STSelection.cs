/*
 * Exposes AntDesign's table Selection under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Table;

public class STSelection : Selection
{
}
