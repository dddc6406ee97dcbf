namespace Galbelix.Blazor.Components.AntDesignComponents.Card
{
    /// <summary>
    /// A plain class with no base component and no members.
    /// </summary>
    public class STCardLoading
    {
    }
}
