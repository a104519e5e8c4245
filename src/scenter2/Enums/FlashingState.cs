/*
 * Six states of a flashing operation, each tagged with a LocalizedDescription key that supplies
 * its display text.
 */
using scenter2.Helpers;

namespace scenter2.Enums;

public enum FlashingState
{
	[LocalizedDescription("FlashingState_Idle")]
	Idle,

	[LocalizedDescription("FlashingState_Preparing")]
	Preparing,

	[LocalizedDescription("FlashingState_Flashing")]
	Flashing,

	[LocalizedDescription("FlashingState_Completed")]
	Completed,

	[LocalizedDescription("FlashingState_Failed")]
	Failed,

	[LocalizedDescription("FlashingState_Cancelled")]
	Cancelled
}
