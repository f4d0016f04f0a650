namespace Calranex.Uc.Clients.CcClient.Client.Util.Comparers
{
	using System;
	using System.Collections;
	using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
	using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

	/// <summary>
	/// Comparer implementation which compares two presence options
	/// by derivation, presence state and custom message
	/// </summary>
	internal class PresenceOptionComparer : IComparer
	{
		/// <summary>
		/// Compares the presence of two instances of PresenceOption
		/// based on their status.
		/// </summary>
		/// <param name="x">first presence option</param>
		/// <param name="y">second presence option</param>
		/// <returns>comparison result of presence</returns>
		public int Compare(object x, object y)
		{
			int returnValue;
			PresenceOption presenceOptionX = x as PresenceOption;
			PresenceOption presenceOptionY = y as PresenceOption;

			Assertion.Assert(presenceOptionX != null, "PresenceOption object is null");
			Assertion.Assert(presenceOptionY != null, "PresenceOption object is null");

			returnValue = 0;

			// Derived options sort before non-derived ones. When both have the same derived state,
			// presence state is compared, then the custom message.
			if (presenceOptionX.Derived == presenceOptionY.Derived)
			{
				returnValue = presenceOptionX.Presence.PresenceStateCompareTo(presenceOptionY.Presence.State);
				returnValue = returnValue == 0 ? ComparePresenceCustomMessage(presenceOptionX.Presence, presenceOptionY.Presence) : returnValue;
			}
			else if (presenceOptionX.Derived)
			{
				returnValue = -1;
			}
			else
			{
				returnValue = 1;
			}

			return returnValue;
		}

		/// <summary>
		/// Compares the custom messages of two presences.
		/// </summary>
		/// <param name="x">first presence</param>
		/// <param name="y">second presence</param>
		/// <returns>comparison result</returns>
		private static int ComparePresenceCustomMessage(Presence x, Presence y)
		{
			// A null message is treated as empty, so null and "" compare equal. The variable names
			// are swapped: rhs holds x's message.
			string rhs = x.CustomMessage == null ? string.Empty : x.CustomMessage;
			string lhs = y.CustomMessage == null ? string.Empty : y.CustomMessage;

			return rhs.CompareTo(lhs);
		}
	}
}
