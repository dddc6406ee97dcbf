/*
 * Exposes AntDesign's Modal under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Modal;

public class STModal : AntDesign.Modal
{
}
