/*
 * Exposes AntDesign's AutoCompleteSearch under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.AutoComplete;

public class STAutoCompleteSearch : AutoCompleteSearch
{
}
