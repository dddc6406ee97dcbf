/*
 * Exposes AntDesign's AutoCompleteOption under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.AutoComplete;

public class STAutoCompleteOption : AutoCompleteOption
{
}
