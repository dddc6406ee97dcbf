/*
 * Exposes AntDesign's Tabs under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Tabs;

public class STTabs : AntDesign.Tabs
{
}
