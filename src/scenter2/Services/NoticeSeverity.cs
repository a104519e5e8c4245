/*
 * Five notice levels ordered by value, from Info (0) to Critical (4).
 */
namespace scenter2.Services
{
    public enum NoticeSeverity
    {
        Info,
        Success,
        Warning,
        Error,
        Critical
    }
}
