/*
 * Loads the error catalog shipped as Assets/error_codes.yaml beside the application and installs
 * it as current. If the file is missing or fails to parse, the exception propagates and the
 * previous catalog stays in place.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.Storage.Streams;

namespace scenter2.Services
{
    public sealed class ErrorCatalogBootstrapper : IErrorCatalogBootstrapper
    {
        private readonly IErrorCatalogProviderAsync _provider;
        private readonly IErrorCatalogAccessor _accessor;

        public ErrorCatalogBootstrapper(IErrorCatalogProviderAsync provider, IErrorCatalogAccessor accessor)
        {
            _provider = provider;
            _accessor = accessor;
        }

        public async Task InitializeAsync(CancellationToken ct = default)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Assets", "error_codes.yaml");
            using var fs = File.OpenRead(path);

            var catalog = await _provider.LoadAsync(fs, ct);
            _accessor.Set(catalog);
        }
    }
}
