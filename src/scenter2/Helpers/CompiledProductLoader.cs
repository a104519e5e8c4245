using System.IO;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;
using YamlDotNet.Core;
using scenter2.Helpers;
using scenter2.Models.Api;
using scenter2.Models.Github;


namespace scenter2.Helpers;
public static class CompiledProductLoader
{
    /// <summary>
    /// Returns null only for a YamlException; a missing or unreadable file throws from ReadAllText,
    /// which sits outside the try.
    /// </summary>
    public static CompiledProduct? Load(string path)
    {
        var yaml = File.ReadAllText(path);

        var deserializer = new DeserializerBuilder()
            .WithNamingConvention(UnderscoredNamingConvention.Instance)
            .IgnoreUnmatchedProperties()
            .Build();

        try
        {
            var product = deserializer.Deserialize<CompiledProduct>(yaml);

            // Force any issue NOW instead of during UI bind/enumeration
            if (product is not null)
            {
                // touching the structure is usually enough to materialize
                _ = product.CommandGroups;
            }

            return product;
        }
        catch (YamlException ex)
        {
            // Peel any inner parse errors
            var inner = ex.InnerException?.Message ?? "no inner exception";
            
            return null;
        }
    }
}
