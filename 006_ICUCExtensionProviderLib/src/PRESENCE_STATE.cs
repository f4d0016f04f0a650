/*
 * Presence codes shared with the COM component run from 1 to 13 with no zero member, so
 * default(PRESENCE_STATE) is 0 and names no state.
 */
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	[Guid("72CA429C-D434-470C-8474-307D1FE6FC82")]
	public enum PRESENCE_STATE
	{
		PRESENCE_STATE_AVAILABLE = 1,
		PRESENCE_STATE_BUSY,
		PRESENCE_STATE_DONOTDISTURB,
		PRESENCE_STATE_AWAY,
		PRESENCE_STATE_UNAVAILABLE,
		PRESENCE_STATE_UNKNOWN,
		PRESENCE_STATE_PHONE_OFFHOOK,
		PRESENCE_STATE_PHONE_ONHOOK,
		PRESENCE_STATE_PHONE_STATE_UNKNOWN,
		PRESENCE_STATE_IM_NONE,
		PRESENCE_STATE_IM_OFFLINE,
		PRESENCE_STATE_IM_ONLINE,
		PRESENCE_STATE_IM_STATE_UNKNOWN
	}
}
