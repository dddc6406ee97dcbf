/*
 * Exposes AntDesign's Rate under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Rate;

public class STRate : AntDesign.Rate
{
}
