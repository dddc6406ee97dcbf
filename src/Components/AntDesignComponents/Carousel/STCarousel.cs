/*
 * Exposes AntDesign's Carousel under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Carousel;

public class STCarousel : AntDesign.Carousel
{
}
