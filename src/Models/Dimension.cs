namespace Galbelix.Blazor.Models;

/// <summary>
/// A width and a height in pixels, as the browser reports them.
/// </summary>
public class Dimension
{
    public int Width { get; set; }

    public int Height { get; set; }
}
