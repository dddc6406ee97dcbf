/*
 * Exposes AntDesign's AutoComplete, passing TOption straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.AutoComplete;

public class STAutoComplete<TOption> : AutoComplete<TOption>
{
}
