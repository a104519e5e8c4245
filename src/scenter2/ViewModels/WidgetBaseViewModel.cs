using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Media;
using scenter2.Enums;
using System;

namespace scenter2.ViewModels;

public abstract partial class WidgetBaseViewModel : ObservableObject
{
    // ---- Layout ----
    [ObservableProperty] private double x;
    [ObservableProperty] private double y;
    [ObservableProperty] private double width;
    [ObservableProperty] private double height;
    [ObservableProperty] private int zIndex;

    // ---- Title bar ----
    [ObservableProperty] private bool isOpen = true;
    [ObservableProperty] private bool isStatusActive; // status indicator/control in the title bar

    /// <summary>
    /// Shown until a subclass or caller sets a title.
    /// </summary>
    [ObservableProperty] private string title = "Untitled Widget";
    /// <summary>
    /// Fallback colour for widgets that don't override ProductColor.
    /// </summary>
    public virtual SolidColorBrush ProductColor { get; } = new(Microsoft.UI.Colors.Gray);

    public abstract WidgetKind Kind { get; }             // e.g., UserCommands
    /// <summary>
    /// Derived from Kind, so two widgets of the same kind share an Id unless overridden.
    /// </summary>
    public virtual string Id => Kind.ToString();

    public virtual string? StatusText => null;           // optional small summary in title bar

    public virtual string WidgetLabel => Title;

    /// <summary>
    /// Raised by the generated CloseCommand from Close().
    /// </summary>
    public event EventHandler? CloseRequested;

    // Create a title-bar close command
    [RelayCommand]
    private void Close()
        => CloseRequested?.Invoke(this, EventArgs.Empty);

    // Provide a hook for your window shell to set
    public Action? RequestClose { get; set; }


}
