// Module stand-in: the system commands (echo, extended errors, identity, store, reboot, factory reset, UART).
namespace ModuleSimulator;

public sealed partial class SimulatedModule
{
    /// <summary>Reported by AT+GMR; a flashed image may change it.</summary>
    public string SoftwareVersion { get; set; } = "3.1.0-001";

    /// <summary>Reported by AT+GSN.</summary>
    public string SerialNumber { get; set; } = "SIM" + Guid.NewGuid().ToString("N")[..12].ToUpperInvariant();

    private void RegisterSystemCommands()
    {
        Default("echo", "1");
        Default("errors.extended", "0");
        Default("uart.baud", "115200");
        Default("uart.flow", "0");

        Commands[""] = _ => { };
        Commands["E"] = c => Config["echo"] = Flag(c.Arg(0));
        Commands["+USYEE"] = c =>
        {
            if (c.IsRead) Send($"+USYEE:{Config["errors.extended"]}");
            else Config["errors.extended"] = Flag(c.Arg(0));
        };
        Commands["+GMR"] = _ => Send($"\"{SoftwareVersion}\"");
        Commands["+GSN"] = _ => Send($"\"{SerialNumber}\"");
        Commands["&W"] = _ => _stored = new(Config);
        Commands["+CPWROFF"] = c => c.Then = Reboot;
        Commands["+USYFR"] = _ => Config = new(_defaults);
        Commands["+USYUS"] = c =>
        {
            if (c.IsRead)
            {
                Send($"+USYUS:{Config["uart.baud"]},{Config["uart.flow"]}");
                return;
            }
            int baud = c.Int(0);
            if (baud < 9600 || baud > 4_000_000) throw new AtException(AtError.InvalidParameter);
            Config["uart.baud"] = baud.ToString();
            Config["uart.flow"] = Flag(c.Arg(1));
            if (c.Args.Count > 2 && c.Int(2) == 1)
                c.Then = () => RestartUart(baud);        // change right after the OK; else at the next boot
        };
    }

    private static string Flag(string value) =>
        value is "0" or "1" ? value : throw new AtException(AtError.InvalidParameter);
}
