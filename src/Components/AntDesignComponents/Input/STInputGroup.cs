/*
 * Exposes AntDesign's InputGroup under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Input;

public class STInputGroup : InputGroup
{
}
