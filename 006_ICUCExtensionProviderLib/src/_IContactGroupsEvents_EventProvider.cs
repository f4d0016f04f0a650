/*
 * Holds the state for subscribing to the contact groups event interface of a COM object through
 * its connection point. The constructor keeps the container, and Init later looks up the
 * connection point and starts an empty list of sink helpers.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ICUCExtensionProviderLib
{
	internal sealed partial class _IContactGroupsEvents_EventProvider : _IContactGroupsEvents_Event, IDisposable
	{
		/// <summary>
		/// Cast in the constructor; Init asks it for the connection point.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Looks up the connection point for the interface ID built from the 16 bytes below;
		/// Guid(byte[]) requires exactly 16. A failing HRESULT surfaces as a COMException before
		/// any field is set.
		/// </summary>
		private void Init()
		{
			IConnectionPoint retVal = null;
			Guid obj = new Guid(new byte[]
			{
				249,
				179,
				99,
				51,
				205,
				206,
				220,
				73,
				152,
				63,
				247,
				243,
				227,
				2,
				92,
				89
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref obj, out retVal);
			this.m_ConnectionPoint = (IConnectionPoint)retVal;
			// Starts empty and holds one sink helper per advised handler.
			this.m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// The cast throws InvalidCastException if container lacks IConnectionPointContainer. No
		/// connection point is looked up here.
		/// </summary>
		public _IContactGroupsEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}
		public void Dispose()
		{
			// Invokes Finalize through reflection, which dispatches to the most derived override.
			// SuppressFinalize then stops the collector from running it again.
			typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
