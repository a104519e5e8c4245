/*
 * Pairs a service provider with an optional product: ForProduct sets it, ForStandalone leaves it
 * null, and GetService resolves through GetRequiredService, which throws when the type is not
 * registered.
 */
using Microsoft.Extensions.DependencyInjection;
using System;

namespace scenter2.ViewModels;

public sealed class WidgetContext : IWidgetContext
{
    public ProductViewModel? Product { get; }
    private readonly IServiceProvider _sp;

    private WidgetContext(IServiceProvider sp, ProductViewModel? product)
    {
        _sp = sp;
        Product = product;
    }

    public static WidgetContext ForProduct(IServiceProvider sp, ProductViewModel product)
        => new(sp, product);

    public static WidgetContext ForStandalone(IServiceProvider sp)
        => new(sp, null);

    public T GetService<T>() => _sp.GetRequiredService<T>();
}
