/*
 * Try-pattern lookup of a short label and a long text for a numeric code within an optional
 * module.
 */
namespace scenter2.Services;

public interface IErrorCodeService
{
    bool TryDescribe(string? module, int code, out string shortLabel, out string longText);
}
