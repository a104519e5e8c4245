/*
 * Checks the controller's serial-link lifecycle against ModuleFixture modules: the connect
 * sequence, exclusive port leasing, baud-rate and COM-port changes, resets, and behaviour once the
 * module stops answering or the port is closed. Tests run command objects' ExecuteAsync on a
 * connected ProductController, then compare against values the fixture module exposes, such as
 * SoftwareVersion, ActiveBaudRate and Config. Reset tests arm WaitForEventAsync for +STARTUP
 * before issuing ResetCommand, so the event cannot be missed.
 */
using scenter2.Commands;
using scenter2.Exceptions;

namespace scenter2.Tests;

/// <summary>Connect, disconnect, baud rate, COM port, reset — against the module stand-in.</summary>
public class ConnectionTests : IDisposable
{
    private readonly ModuleFixture _f = new();

    public void Dispose() => _f.Dispose();

    [Fact]
    public async Task Connect_runs_the_device_info_sequence()
    {
        var controller = await _f.ConnectAsync();   // ATE0, AT+USYEE=1

        Assert.Equal(_f.Module.SoftwareVersion, await new GetSoftwareVersionCommand().ExecuteAsync(controller));
        Assert.Equal(_f.Module.SerialNumber, await new GetSerialInfoCommand().ExecuteAsync(controller));

        // The read starts before the raw write, so it is already waiting when the reply comes. The
        // count of 4 is the length of OK plus CR LF.
        var reply = controller.ReadBinaryAsync(4);                   // a binary read gets the reply's bytes as they come
        // The carriage return is part of the raw payload itself.
        await controller.Scm.SendTransparentRawAsync("AT\r"u8.ToArray());
        Assert.Equal("OK\r\n"u8.ToArray(), await reply.WaitAsync(TimeSpan.FromSeconds(5)));
    }

    [Fact]
    public async Task Disconnect_releases_the_port_that_another_product_could_not_lease()
    {
        var first = await _f.ConnectAsync();
        var second = _f.NewController();

        // The first controller still holds the port, so this open fails, with an IOException as
        // the inner exception.
        var refused = await second.OpenPortAsync(_f.AppPort);
        Assert.False(refused.IsSuccess);
        Assert.IsType<IOException>(refused.Exception?.InnerException);

        await first.CloseAsync();
        Assert.False(first.IsOpen);
        // Once the first controller has closed, the same port opens and answers.
        Assert.True((await second.OpenPortAsync(_f.AppPort)).IsSuccess);
        Assert.Contains("OK", await second.SendCommandAsync("AT"));
    }

    [Fact]
    public async Task Baud_change_switches_both_sides_and_is_stored()
    {
        var controller = await _f.ConnectAsync();

        // Checked on the controller, its Shim and the module, because a change on only one side
        // would leave the two ends at different rates.
        var result = await controller.ChangeSerialParameters(460800, false);

        Assert.True(result.IsSuccess, result.Exception?.ToString());
        Assert.Equal(460800, controller.BaudRate);
        Assert.Equal(460800, controller.Shim.BaudRate);
        Assert.Equal(460800, _f.Module.ActiveBaudRate);
        var startup = controller.WaitForEventAsync("+STARTUP", TimeSpan.FromSeconds(5));
        Assert.True(await new ResetCommand().ExecuteAsync(controller));
        await startup;
        Assert.Equal(460800, _f.Module.ActiveBaudRate);   // AT&W stored it
    }

    [Fact]
    public async Task Com_port_change_points_the_product_at_the_other_module()
    {
        var controller = await _f.ConnectAsync();
        // A second module with its own port and serial number.
        var (other, otherPort) = _f.AddModule();

        Assert.True((await controller.ChangeComPortAsync(otherPort)).IsSuccess);
        Assert.False(controller.IsOpen);                   // stays closed until the next connect
        Assert.True((await _f.NewController().OpenPortAsync(_f.AppPort)).IsSuccess);   // old port released

        Assert.True((await controller.OpenPortAsync(otherPort)).IsSuccess);
        // Only the port is opened here, so echo is turned off explicitly before the serial number,
        // which must be the second module's, is read back.
        Assert.True(await new SetEchoCommand(false).ExecuteAsync(controller));
        Assert.Equal(other.SerialNumber, await new GetSerialInfoCommand().ExecuteAsync(controller));
    }

    [Fact]
    public async Task Reset_brings_startup_and_keeps_only_stored_settings()
    {
        var controller = await _f.ConnectAsync();
        Assert.True(await new PersistCommand().ExecuteAsync(controller));          // echo off stored
        Assert.True(await new SetEchoCommand(true).ExecuteAsync(controller));      // not stored

        var startup = controller.WaitForEventAsync("+STARTUP", TimeSpan.FromSeconds(5));
        Assert.True(await new ResetCommand().ExecuteAsync(controller));
        await startup;
        // The reset dropped the unsaved echo-on and reloaded the stored 0.
        Assert.Equal("0", _f.Module.Config["echo"]);

        Assert.True(await new FactoryResetCommand().ExecuteAsync(controller));
        // Config shows stored values, so the factory default of 1 appears only after
        // PersistCommand writes it.
        Assert.True(await new PersistCommand().ExecuteAsync(controller));
        Assert.Equal("1", _f.Module.Config["echo"]);                               // factory default
    }

    [Fact]
    public async Task Unanswered_command_times_out_and_closed_port_answers_error()
    {
        var controller = await _f.ConnectAsync();
        _f.Module.Dispose();                                                       // module gone

        // With no reply, the call throws a DeviceException with the Timeout code instead of
        // returning. The 300 ms limit keeps the test short.
        var ex = await Assert.ThrowsAsync<DeviceException>(() => controller.SendCommandAsync("AT", 300));
        Assert.Equal(DeviceErrorCode.Timeout, ex.Code);

        await controller.CloseAsync();
        // After CloseAsync the call returns a single ERROR line instead of throwing.
        Assert.Equal(["ERROR"], await controller.SendCommandAsync("AT"));
    }
}
