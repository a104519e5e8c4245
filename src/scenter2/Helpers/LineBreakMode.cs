/*
 * Line-ending choices with fixed numeric values 0 to 3, each tagged with a localized-description
 * resource key.
 */
using scenter2.Helpers;

namespace scenter2.Helpers;

public enum LineBreakMode
{
    [LocalizedDescription("LineBreakMode_Auto")]
    Auto = 0,

    [LocalizedDescription("LineBreakMode_CRLF")]
    CRLF = 1,

    [LocalizedDescription("LineBreakMode_CR")]
    CR = 2,

    [LocalizedDescription("LineBreakMode_LF")]
    LF = 3
}
