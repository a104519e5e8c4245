/*
 * Replaces the current error catalog with one loaded from a YAML file at a path the caller
 * chooses, using the same provider and accessor pattern as startup loading. A failed open or parse
 * leaves the old catalog active.
 */
using System;
using System.IO; using System.Threading; using System.Threading.Tasks;

namespace scenter2.Services;
public sealed class ErrorCatalogReloader : IErrorCatalogReloader
{
    private readonly IErrorCatalogProviderAsync _provider;
    private readonly IErrorCatalogAccessor _accessor;
    public ErrorCatalogReloader(IErrorCatalogProviderAsync provider, IErrorCatalogAccessor accessor)
    { _provider = provider; _accessor = accessor; }

    public async Task LoadFromYamlFileAsync(string yamlPath, CancellationToken ct = default)
    {
        using var fs = File.OpenRead(yamlPath);
        var cat = await _provider.LoadAsync(fs, ct).ConfigureAwait(false);
        _accessor.Set(cat);
    }
}
