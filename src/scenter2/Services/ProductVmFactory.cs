/*
 * Builds a ProductViewModel for one device. Create packs the identity, naming and serial-port
 * settings into a new Product model. It then has the dependency injection container construct the
 * view model, passing the model and the save callback as explicit arguments and resolving any
 * other constructor parameters from the service provider.
 */
using Microsoft.Extensions.DependencyInjection;
using scenter2.Models;
using scenter2.ViewModels;
using System;

namespace scenter2.Services;

public sealed class ProductVmFactory : IProductVmFactory
{
    private readonly IServiceProvider _sp;
    public ProductVmFactory(IServiceProvider sp) => _sp = sp;

    public ProductViewModel Create(
        string id,
        string? labeledName,             // ColibriO | ColibriW (labeled from port/scan)
        string deviceName,
        string? githubProductName,       // Colibri | Colibri-O | Colibri-W | Colibri-WV2 | null
        string? portName,
        int baudRate, int dataBits, int parity, int stopBits, bool flowControl, string? serialInfo,
        ProductCapabilities? capabilities,
        Action? requestSave)
    {
        var model = new Product
        {
            PersistentId = id,
            // store BOTH
            LabeledName = labeledName,       // what we guessed from port/scan
            Name = deviceName,               // what the device reported
            GithubProductName = githubProductName,

            PortName = portName,
            BaudRate = baudRate,
            DataBits = dataBits,
            Parity = parity,
            StopBits = stopBits,
            FlowControl = flowControl,
            SerialInfo = serialInfo,
            Capabilities = capabilities
        };

        // ActivatorUtilities matches explicit arguments to constructor parameters by type; any
        // parameter without a matching argument must be registered in _sp, or creation throws.
        return ActivatorUtilities.CreateInstance<ProductViewModel>(_sp, model, requestSave);
    }
}
