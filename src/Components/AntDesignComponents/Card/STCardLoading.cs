using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Card
{
    /// <summary>
    /// Exposes the AntDesign CardLoading under this library's name unchanged.
    /// </summary>
    public class STCardLoading : CardLoading
    {
    }
}
