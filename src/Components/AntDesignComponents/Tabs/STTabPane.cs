/*
 * Exposes AntDesign's TabPane under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Tabs;

public class STTabPane : TabPane
{
}
