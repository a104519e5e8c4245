/*
 * Turns a YAML stream into an ErrorCatalog: it reads the stream to text, deserializes it as an
 * ErrorCatalogFile with camel-case key matching and unknown keys ignored, then builds the catalog.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System;
using scenter2.Models.Errors;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;


namespace scenter2.Services
{
    public sealed class ErrorCatalogProviderAsync : IErrorCatalogProviderAsync
    {
        public async Task<ErrorCatalog> LoadAsync(Stream yamlStream, CancellationToken ct = default)
        {
            // Disposing the reader also disposes yamlStream, so callers cannot reuse that stream.
            using var sr = new StreamReader(yamlStream);
            var yaml = await sr.ReadToEndAsync().ConfigureAwait(false);

            var deserializer = new DeserializerBuilder()
                .WithNamingConvention(CamelCaseNamingConvention.Instance)
                .IgnoreUnmatchedProperties()
                .Build();

            var raw = deserializer.Deserialize<ErrorCatalogFile>(yaml);
            if (raw is null) throw new InvalidDataException("YAML deserialized to null.");

            // A missing or unparseable generated_on becomes DateTimeOffset.MinValue instead of
            // failing the load.
            var generated = System.DateTimeOffset.TryParse(raw.generated_on, out var g) ? g : System.DateTimeOffset.MinValue;
            return ErrorCatalog.FromRaw(raw, generated);
        }
    }
}
