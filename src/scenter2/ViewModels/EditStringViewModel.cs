/*
 * Holds the text being edited along with optional placeholder and hint strings. The text counts as
 * valid only when it has at least one non-whitespace character.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Diagnostics.CodeAnalysis;
using WinRT;

#nullable enable

namespace scenter2.ViewModels;

public partial class EditStringViewModel : ObservableObject {
    public bool IsValid => !string.IsNullOrWhiteSpace(Content);

    /// <summary>
    /// Changing Content also raises a change notification for IsValid, so anything bound to IsValid
    /// re-reads it. For example, setting "  " makes IsValid false.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsValid))]
    private string content = string.Empty;

    [ObservableProperty] private string? placeholder;
    [ObservableProperty] private string? hint;
}
