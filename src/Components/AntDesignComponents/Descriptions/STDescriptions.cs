/*
 * Exposes AntDesign's Descriptions under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Descriptions;

public class STDescriptions : AntDesign.Descriptions
{
}
