/*
 * Three flyout view choices, each tagged with a LocalizedDescription resource key for its display
 * text.
 */
using scenter2.Helpers;

namespace scenter2.Enums;

public enum BlockFlyoutViewType
{
	[LocalizedDescription("BlockFlyoutViewType_None")]
	None,

	[LocalizedDescription("BlockFlyoutViewType_SoftwareDownload")]
	SoftwareDownload,

	[LocalizedDescription("BlockFlyoutViewType_CertificateDownload")]
	CertificateDownload,
}
