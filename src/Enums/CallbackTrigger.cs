/*
 * Two trigger choices for a callback; OnChange is first, so default(CallbackTrigger) is OnChange.
 */
namespace Galbelix.Blazor.Enums
{
    public enum CallbackTrigger
    {
        OnChange,
        OnInput
    }
}
