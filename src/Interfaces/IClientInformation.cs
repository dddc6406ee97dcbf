/*
 * Contract for holding client information as a settable dictionary of string keys to string
 * values.
 */
using System.Collections.Generic;

namespace Galbelix.Blazor.Interfaces
{
    public interface IClientInformation
    {
        public Dictionary<string, string> Entries { get; set; }
    }
}
