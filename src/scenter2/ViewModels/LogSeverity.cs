/*
 * Log levels with fixed values 0 to 4, Debug lowest and Unknown last, each tagged with a
 * localized-description resource key.
 */
using scenter2.Helpers;

namespace scenter2.ViewModels;

public enum LogSeverity
{
    [LocalizedDescription("LogSeverity_Debug")]
    Debug = 0,

    [LocalizedDescription("LogSeverity_Info")]
    Info = 1,

    [LocalizedDescription("LogSeverity_Warning")]
    Warning = 2,

    [LocalizedDescription("LogSeverity_Error")]
    Error = 3,

    [LocalizedDescription("LogSeverity_Unknown")]
    Unknown = 4,
}
