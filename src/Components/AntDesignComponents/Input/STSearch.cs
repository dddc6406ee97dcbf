/*
 * Exposes AntDesign's Search input under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Input;

public class STSearch: Search
{
}
