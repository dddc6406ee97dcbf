/*
 * Exposes AntDesign's CarouselSlick under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Carousel;

public class STCarouselSlick : CarouselSlick
{
}
