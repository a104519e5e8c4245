/*
 * Async get and set of string values by key; a read may return null.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;

namespace scenter2.Helpers;

public interface IKeyValueStore
{
    Task<string?> GetStringAsync(string key);
    Task SetStringAsync(string key, string value);
}
