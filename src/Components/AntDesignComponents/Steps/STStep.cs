/*
 * Exposes AntDesign's Step under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Steps;

public class STStep : Step
{
}
