/*
 * Exposes AntDesign's ListItemMeta under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.List;

public class STListItemMeta : ListItemMeta
{
}
