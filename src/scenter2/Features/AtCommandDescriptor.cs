/*
 * Immutable record bundling a command's name, texts and full model; ToString shows Name only.
 */
using scenter2.Models.Api;

namespace scenter2.Features
{
public sealed record AtCommandDescriptor(
        string Name,
        string Brief,
        string Desc,
        AtCommand Full)
{
        public override string ToString() => Name;
}
}
