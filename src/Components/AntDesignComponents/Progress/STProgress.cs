/*
 * Exposes AntDesign's Progress under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Progress;

public class STProgress : AntDesign.Progress
{
}
