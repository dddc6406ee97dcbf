/*
 * Exposes AntDesign's Steps under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Steps;

public class STSteps : AntDesign.Steps
{
}
