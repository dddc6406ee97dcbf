/*
 * Exposes AntDesign's Transfer under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Transfer;

public class STTransfer : AntDesign.Transfer
{
}
