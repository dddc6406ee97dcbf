/*
 * Converts an object to another type by round-tripping it through JSON.
 */
using Newtonsoft.Json;

namespace Galbelix.Blazor.Extensions;

public static class ObjectExtensions
{
    public static T ConvertObject<T>(this object obj)
    {
        return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
    }
}
