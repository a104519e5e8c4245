/*
 * Mirrors a script feature's lines as observable line models and exposes loading, running,
 * stopping, pausing, resuming and stepping as commands. LoadScript rebuilds Lines from the
 * feature, and after that the feature's LineStatusChanged events update the matching line by its
 * index. IsRunning and IsPaused are set by the commands, and Completed also clears IsRunning.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Script;

namespace scenter2.ViewModels;

public partial class ScriptLineViewModel : ObservableObject
{
    public int Index { get; }
    public string Text { get; }
    public bool IsLabel { get; }
    /// <summary>
    /// Only Status can change after construction; the other values are copied from the ScriptLine
    /// once.
    /// </summary>
    [ObservableProperty] private ScriptLineStatus status;

    public ScriptLineViewModel(ScriptLine line)
    {
        Index = line.Index;
        Text = line.Text;
        Status = line.Status;
        IsLabel = line.IsLabel;
    }
}

public partial class ScriptFeatureViewModel : ObservableObject
{
    private readonly ScriptFeature _feature;
    public ObservableCollection<ScriptLineViewModel> Lines { get; } = new();

    [ObservableProperty] private bool isRunning;
    [ObservableProperty] private bool isPaused;

    public ScriptFeatureViewModel(ScriptFeature feature)
    {
        _feature = feature;
        _feature.LineStatusChanged += (i, s) =>
        {
            // Status updates whose index falls outside Lines are ignored, for example index 3
            // while only 2 lines are loaded, or any index before a script is loaded.
            if (i >= 0 && i < Lines.Count) Lines[i].Status = s;
        };

        _feature.Completed += () =>
        {
            IsRunning = false;
        };
    }

    [RelayCommand]
    public void LoadScript(string text)
    {
        // Clearing first stops lines from a previous script staying in the list next to the new
        // ones.
        Lines.Clear();
        _feature.LoadScript(text);
        foreach (var l in _feature.Lines)
            Lines.Add(new ScriptLineViewModel(l));
    }

    [RelayCommand]
    public async Task RunAsync()
    {
        IsRunning = true;
        IsPaused = false;
        try { await _feature.RunAsync(); }
        catch (OperationCanceledException) { } // Stop
    }

    [RelayCommand]
    public void Stop()
    {
        _feature.Stop();
        IsRunning = false;
    }

    [RelayCommand]
    public void Pause()
    {
        _feature.Pause();
        IsPaused = true;
    }

    [RelayCommand]
    public void Resume()
    {
        _feature.Resume();
        IsPaused = false;
    }

    /// <summary>
    /// Stepping leaves IsRunning and IsPaused as they are.
    /// </summary>
    [RelayCommand]
    public Task StepAsync()
    {
        return _feature.StepAsync();
    }
}
