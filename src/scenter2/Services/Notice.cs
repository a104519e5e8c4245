/*
 * Immutable user-facing notice: text, severity, optional action, display duration and dedupe code.
 */
using System;
using System.Windows.Input;

namespace scenter2.Services;

public record Notice(
    string Title, string Message, NoticeSeverity Severity,
    string? ActionText = null, ICommand? Action = null,
    TimeSpan? Duration = null, string? Code = null);
