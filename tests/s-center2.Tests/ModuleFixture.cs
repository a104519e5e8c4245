using System.Diagnostics;
using Microsoft.Extensions.DependencyInjection;
using ModuleSimulator;
using scenter2.Coms;

namespace scenter2.Tests;

/// <summary>
/// A socat pty pair with the module stand-in on one end; the app side opens the other end through the
/// serial parts that App.ConfigureServices registers.
/// </summary>
public sealed class ModuleFixture : IDisposable
{
    /// <summary>
    /// Each socat process is kept with both link paths, so Dispose can kill it and delete the
    /// links.
    /// </summary>
    private readonly List<(Process Socat, string[] Links)> _pairs = [];
    private readonly List<SimulatedModule> _modules = [];

    public ServiceProvider Services { get; }
    public SimulatedModule Module { get; }
    public string AppPort { get; }

    public ModuleFixture()
    {
        var services = new ServiceCollection();
        services.AddSingleton<IDispatcherService, DispatcherService>();
        services.AddSingleton<ISerialPortRegistry, SerialPortRegistry>();
        services.AddTransient<ISerialPortShim, LeasedSerialPortShim>();
        services.AddTransient(sp =>
            new SerialCommandManagerFactory((shim, port, baud) => new SerialCommandManager(shim, port, baud)));
        services.AddTransient<ProductController>();
        services.AddSingleton<IErrorCatalogProviderAsync, ErrorCatalogProviderAsync>();
        services.AddSingleton<IErrorCatalogAccessor, ErrorCatalogAccessor>();
        services.AddSingleton<IErrorCatalogReloader, ErrorCatalogReloader>();
        services.AddSingleton<IErrorCodeService, ErrorCodeService>();
        // The provider disposes the disposable services it created, including the transient
        // ProductControllers.
        Services = services.BuildServiceProvider();

        (Module, AppPort) = AddModule();
    }

    /// <summary>Another pty pair with its own module stand-in (e.g. for a COM port change).</summary>
    public (SimulatedModule Module, string AppPort) AddModule()
    {
        var (app, mod) = AddPtyPair();
        var module = new SimulatedModule(mod);
        module.Start();
        _modules.Add(module);
        return (module, app);
    }

    /// <summary>A socat pty pair: the app's end and the module's end (e.g. for a debug-log port).</summary>
    public (string App, string Mod) AddPtyPair()
    {
        // Eight hex digits of a GUID keep the /tmp link names apart between fixtures that run at
        // the same time.
        var id = Guid.NewGuid().ToString("N")[..8];
        string app = $"/tmp/ttyS-APP-{id}", mod = $"/tmp/ttyS-MOD-{id}";
        var socat = Process.Start(new ProcessStartInfo("socat",
            $"pty,raw,echo=0,link={app} pty,raw,echo=0,link={mod}") { RedirectStandardError = true })!;
        _pairs.Add((socat, [app, mod]));

        var sw = Stopwatch.StartNew();
        // socat creates the links after it starts. Poll every 20 ms and give up after 5 s.
        while (!(File.Exists(app) && File.Exists(mod)))
        {
            if (sw.ElapsedMilliseconds > 5000) throw new TimeoutException("socat did not create the pty pair.");
            Thread.Sleep(20);
        }
        return (app, mod);
    }

    /// <summary>A ProductController as DI builds it (the provider disposes it with the fixture).</summary>
    public ProductController NewController() => Services.GetRequiredService<ProductController>();

    /// <summary>A controller with the port open and the device-info sequence's first two steps done.</summary>
    public async Task<ProductController> ConnectAsync()
    {
        var controller = NewController();
        var result = await controller.OpenPortAsync(AppPort);
        Assert.True(result.IsSuccess, result.Error);
        // With echo off, replies hold no echoed command. With extended errors on, failures come
        // back as "ERROR:<n>", which the tests parse.
        Assert.True(await new Commands.SetEchoCommand(false).ExecuteAsync(controller));
        Assert.True(await new Commands.SetExtendedErrorsCommand(true).ExecuteAsync(controller));
        return controller;
    }

    public void Dispose()
    {
        // The provider goes first, so controllers close their ports before the modules and ptys
        // disappear.
        Services.Dispose();
        foreach (var m in _modules) m.Dispose();
        foreach (var (socat, links) in _pairs)
        {
            // Kill throws InvalidOperationException once the process has exited. It is ignored so
            // the remaining pairs are still cleaned up.
            try { socat.Kill(); socat.WaitForExit(2000); } catch (InvalidOperationException) { }
            foreach (var l in links) File.Delete(l);
        }
    }
}
