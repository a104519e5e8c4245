/*
 * Runs a small line-based script against a serial command manager. ScriptParser turns the text
 * into one ScriptLine per input line plus a case-insensitive label table. ScriptFeature builds a
 * ScriptContext holding labels, variables and the instruction pointer. ScriptExecutor then walks
 * the lines, runs each instruction and reports per-line status through events that ScriptFeature
 * re-raises. Blank, comment, label and unrecognised lines carry no instruction and are reported as
 * Skipped; LoadScript must come before RunAsync or StepAsync, which otherwise do nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Script;

public sealed class ScriptFeature
{
    private readonly ScriptParser _parser;
    private readonly ISerialCommandManager _serial;
    /// <summary>
    /// Cancellation source of the latest run; StepAsync uses its token too, so Stop also cancels a
    /// step in progress.
    /// </summary>
    private CancellationTokenSource? _cts;
    private ScriptExecutor? _executor;

    public event Action<int, ScriptLineStatus>? LineStatusChanged;
    public event Action? Completed;

    public IReadOnlyList<ScriptLine> Lines { get; private set; } = Array.Empty<ScriptLine>();

    public ScriptFeature(ISerialCommandManager serial, IScriptTime time)
    {
        _serial = serial;
        _parser = new ScriptParser(time);
    }

    /// <summary>
    /// Each load builds a fresh context, so variables and LastError from an earlier script do not
    /// carry over; the labels are copied into the context's own case-insensitive table.
    /// </summary>
    public void LoadScript(string text)
    {
        var (lines, labels) = _parser.Parse(text);
        var context = new ScriptContext(_serial);
        foreach (var kv in labels) context.Labels[kv.Key] = kv.Value;
        Lines = lines;
        _executor = new ScriptExecutor(Lines, context);
        // Lambdas forward the executor's events, so subscribers of this class keep their handlers
        // across reloads.
        _executor.LineStatusChanged += (i, s) => LineStatusChanged?.Invoke(i, s);
        _executor.Completed += () => Completed?.Invoke();
    }

    public Task RunAsync()
    {
        if (_executor is null) return Task.CompletedTask;
        // The previous run is cancelled before its source is replaced, so starting again stops the
        // old loop at its next cancellation check.
        _cts?.Cancel(); _cts?.Dispose();
        _cts = new CancellationTokenSource();
        return _executor.RunAsync(_cts.Token);
    }

    public void Stop() => _cts?.Cancel();

    public void Pause() => _executor?.Pause();
    public void Resume() => _executor?.Resume();
    /// <summary>
    /// Without a prior RunAsync there is no source, and the step runs with CancellationToken.None.
    /// </summary>
    public Task StepAsync() => _executor?.StepAsync(_cts?.Token ?? CancellationToken.None) ?? Task.CompletedTask;
}


public sealed class AtCommandInstruction : IScriptInstruction
{
    public string Command { get; }
    public AtCommandInstruction(string command) => Command = command;
    public async Task ExecuteAsync(ScriptContext context, CancellationToken cancellationToken)
    {
        // Send via the serial command manager and wait for the final result
        await context.SerialManager.SendCommandAsync(Command, 5000, cancellationToken);
    }
}


public sealed class IfGotoInstruction : IScriptInstruction
{
    public string Variable { get; }
    public string ExpectedValue { get; }
    public string TargetLabel { get; }
    public IfGotoInstruction(string variable, string expectedValue, string targetLabel)
    { Variable = variable; ExpectedValue = expectedValue; TargetLabel = targetLabel; }

    public Task ExecuteAsync(ScriptContext context, CancellationToken cancellationToken)
    {
        var value = context.GetVariable(Variable);
        // The comparison is an exact, case-sensitive string match. An unset variable yields null
        // and never matches, and an unknown label makes the instruction a no-op.
        if (value == ExpectedValue && context.Labels.TryGetValue(TargetLabel, out int target))
        {
            // Move IP to line before target so that the executor's increment lands at target
            context.InstructionPointer = target - 1;
        }
        return Task.CompletedTask;
    }
}

// Context with label table and variables
public sealed class ScriptContext
{
    public ISerialCommandManager SerialManager { get; }
    public Dictionary<string, int> Labels { get; } = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Variable names use the default comparer and so are case-sensitive, unlike Labels.
    /// </summary>
    private readonly Dictionary<string, string> _vars = new();
    /// <summary>
    /// Instructions may overwrite this to jump; the executor reads it back after each instruction.
    /// </summary>
    public int InstructionPointer { get; set; }
    public string? LastError { get; set; }

    public ScriptContext(ISerialCommandManager serialManager)
    {
        SerialManager = serialManager;
    }

    public string? GetVariable(string name) => _vars.TryGetValue(name, out var v) ? v : null;
    public void SetVariable(string name, string value) => _vars[name] = value;
}

// Executor with pause/resume and single-step
public sealed class ScriptExecutor
{
    private readonly IReadOnlyList<ScriptLine> _lines;
    private readonly ScriptContext _context;

    /// <summary>
    /// Index of the next line to run; it persists across StepAsync calls but each RunAsync resets
    /// it to 0.
    /// </summary>
    private int _ip;
    private bool _isPaused;

    public event Action<int, ScriptLineStatus>? LineStatusChanged;
    public event Action? Completed;

    private readonly object _gate = new();

    public ScriptExecutor(IReadOnlyList<ScriptLine> lines, ScriptContext context)
    {
        _lines = lines;
        _context = context;
        _ip = 0;
    }

    public void Pause() { lock (_gate) _isPaused = true; }
    public void Resume() { lock (_gate) _isPaused = false; }
    public bool IsPaused { get { lock (_gate) return _isPaused; } }

    public async Task RunAsync(CancellationToken ct)
    {
        _ip = 0;
        while (_ip < _lines.Count)
        {
            ct.ThrowIfCancellationRequested();
            // While paused, the loop polls every 50 ms; a cancel during the wait throws from
            // Task.Delay without changing any line status.
            while (IsPaused) { await Task.Delay(50, ct); }
            // Published before the instruction runs, so a jump is computed relative to the current
            // line.
            _context.InstructionPointer = _ip;

            var line = _lines[_ip];
            if (line.Instruction is null || line.IsLabel)
            {
                Update(line, ScriptLineStatus.Skipped);
            }
            else
            {
                try
                {
                    Update(line, ScriptLineStatus.Running);
                    await line.Instruction.ExecuteAsync(_context, ct);
                    Update(line, ScriptLineStatus.Succeeded);
                }
                catch (OperationCanceledException) { Update(line, ScriptLineStatus.Skipped); throw; }
                catch (Exception ex)
                {
                    line.Error = ex.Message;
                    _context.LastError = ex.Message;
                    Update(line, ScriptLineStatus.Failed);
                    // A failing line ends the run, and Completed is still raised below;
                    // cancellation instead rethrows and never reaches Completed.
                    break;
                }
                // Respect GOTO jumps
                _ip = _context.InstructionPointer;
            }
            // Worked jump: a label line at index 2 makes IF set the pointer to 1, _ip becomes 1
            // and then 2 here, the label line is skipped, and execution continues at index 3.
            _ip++;
        }
        Completed?.Invoke();
    }

    private void Update(ScriptLine line, ScriptLineStatus status)
    {
        line.Status = status;
        LineStatusChanged?.Invoke(line.Index, status);
    }

    // Single step: execute one instruction and stop
    public async Task StepAsync(CancellationToken ct)
    {
        // Pausing makes a concurrently running RunAsync wait in its poll loop until Resume is
        // called.
        Pause(); // don't let background loop run while stepping
        if (_ip >= _lines.Count) return;
        var line = _lines[_ip];
        if (line.Instruction is null || line.IsLabel)
        {
            Update(line, ScriptLineStatus.Skipped);
            _ip++;
            return;
        }
        try
        {
            _context.InstructionPointer = _ip;
            Update(line, ScriptLineStatus.Running);
            await line.Instruction.ExecuteAsync(_context, ct);
            Update(line, ScriptLineStatus.Succeeded);
            // Advances from the possibly changed pointer; on failure _ip stays put, so the next
            // step retries the same line.
            _ip = _context.InstructionPointer + 1;
        }
        catch (Exception ex)
        {
            // Unlike RunAsync, this also catches cancellation, which marks the line Failed.
            line.Error = ex.Message;
            _context.LastError = ex.Message;
            Update(line, ScriptLineStatus.Failed);
        }
    }
}

public sealed class ScriptLine
{
    public ScriptLine(int index, string text, IScriptInstruction? instruction)
    {
        Index = index;
        Text = text;
        Instruction = instruction;
    }
    public int Index { get; }
    public string Text { get; }
    public IScriptInstruction? Instruction { get; }

    public ScriptLineStatus Status { get; set; }
    public string? Error { get; set; }
    /// <summary>
    /// Set by the parser for ":name" lines, which also carry no instruction.
    /// </summary>
    public bool IsLabel { get; set; }
}

public sealed class ScriptParser
{
    private readonly IScriptTime _time;

    public ScriptParser(IScriptTime time)
    {
        _time = time;
    }

    public (List<ScriptLine> Lines, Dictionary<string, int> Labels) Parse(string script)
    {
        var lines = new List<ScriptLine>();
        var labels = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        // Windows line endings are normalised first, and every raw line, blank ones included,
        // yields a ScriptLine, so Index equals the zero-based source line.
        var raw = script.Replace("\r\n", "\n").Split('\n');

        foreach (var rawLine in raw)
        {
            var text = rawLine.Trim();
            IScriptInstruction? instr = null;
            bool isLabel = false;

            // Empty and #-prefixed lines still get a ScriptLine below, just with no instruction.
            if (!string.IsNullOrWhiteSpace(text) && !text.StartsWith("#"))
            {
                if (text.StartsWith(":"))
                {
                    var label = text[1..].Trim();
                    // lines.Count is the index the label line itself receives below, so jumps land
                    // on the label line, which the executor skips; a repeated label keeps its last
                    // position.
                    labels[label] = lines.Count; // index is the next instruction index
                    isLabel = true;              // ignored at execution
                }
                else if (text.StartsWith("AT+", StringComparison.OrdinalIgnoreCase) ||
                         text.Equals("AT", StringComparison.OrdinalIgnoreCase))
                {
                    instr = new AtCommandInstruction(text);
                }
                else if (text.StartsWith("SET ", StringComparison.OrdinalIgnoreCase))
                {
                    // SET name = value
                    var m = System.Text.RegularExpressions.Regex.Match(text, @"^SET\s+([A-Za-z_][A-Za-z0-9_]*)\s*=\s*(.*)$");
                    // The pattern is case-sensitive, so "set x = 1" passes the prefix check but
                    // not the match and gets no instruction. The value is everything after "=",
                    // e.g. "SET x = 5" stores "5".
                    if (m.Success) instr = new SetVarInstruction(m.Groups[1].Value, m.Groups[2].Value);
                }
                else if (text.StartsWith("WAIT ", StringComparison.OrdinalIgnoreCase))
                {
                    // The text after "WAIT " must parse as an int, e.g. "WAIT 250" gives 250;
                    // anything else leaves the line without an instruction.
                    if (int.TryParse(text[5..].Trim(), out int sleepMs))
                        instr = new WaitInstruction(sleepMs, _time);
                }
                else if (text.StartsWith("IF ", StringComparison.OrdinalIgnoreCase))
                {
                    // IF VAR == value GOTO Label
                    var m = System.Text.RegularExpressions.Regex.Match(
                        text, @"^IF\s+([A-Za-z_][A-Za-z0-9_]*)\s*==\s*([^\s]+)\s+GOTO\s+([A-Za-z_][A-Za-z0-9_]*)$",
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    // The value group is [^\s]+, so values cannot contain whitespace, e.g. "IF
                    // state == OK GOTO done".
                    if (m.Success)
                        instr = new IfGotoInstruction(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value);
                }
            }

            // Text keeps the untrimmed raw line, while parsing used the trimmed copy.
            var line = new ScriptLine(lines.Count, rawLine, instr) { IsLabel = isLabel };
            lines.Add(line);
        }
        return (lines, labels);
    }
}

public sealed class SetVarInstruction : IScriptInstruction
{
    public string Name { get; }
    public string Value { get; }
    public SetVarInstruction(string name, string value) { Name = name; Value = value; }
    public Task ExecuteAsync(ScriptContext context, CancellationToken cancellationToken)
    {
        // Overwrites any earlier value stored under the same name.
        context.SetVariable(Name, Value);
        return Task.CompletedTask;
    }
}

public sealed class WaitInstruction : IScriptInstruction
{
    public int Milliseconds { get; }
    private readonly IScriptTime _time;

    public WaitInstruction(int ms, IScriptTime time) { Milliseconds = ms; _time = time; }
    public async Task ExecuteAsync(ScriptContext context, CancellationToken cancellationToken)
    {
        await _time.DelayAsync(Milliseconds, cancellationToken);
    }
}
