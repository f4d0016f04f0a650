namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
	using System;
	using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

	/// <summary>
	/// Holds the context information when a merge target item is clicked. Available now in history list only.
	/// </summary>
	public class MergeMenuClickEventArgs : EventArgs
	{
		/// <summary>
		/// Creates a new instance of MergeMenuClickEventArgs.
		/// </summary>
		/// <param name="theConversation">The target conversation</param>
		public MergeMenuClickEventArgs(Conversation theConversation)
		{
			this.theTargetConversation = theConversation;
		}

		/// <summary>
		/// Set only by the constructor, so the target conversation is fixed once the arguments are
		/// created.
		/// </summary>
		public Conversation theTargetConversation
		{
			get;
			private set;
		}
	}
}
