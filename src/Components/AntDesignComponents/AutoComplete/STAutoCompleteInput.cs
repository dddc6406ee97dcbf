/*
 * Exposes AntDesign's AutoCompleteInput, passing TValue straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.AutoComplete
{
    public class STAutoCompleteInput<TValue> : AutoCompleteInput<TValue>
    {
    }
}
