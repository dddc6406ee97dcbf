/*
 * Exposes AntDesign's Row grid row under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Grid;

public class STRow : Row
{
}
