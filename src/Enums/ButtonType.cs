/*
 * Three button kinds, each tagged through HTMLAttribute with a lowercase string: button, submit or
 * reset.
 */
using Galbelix.Blazor.Attributes;

namespace Galbelix.Blazor.Enums
{
    public enum ButtonType
    {
        [HTMLAttribute("button")]
        Button,

        [HTMLAttribute("submit")]
        Submit,

        [HTMLAttribute("reset")]
        Reset
    }
}
