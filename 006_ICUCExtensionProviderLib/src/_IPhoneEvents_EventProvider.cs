/*
 * Holds the state for subscribing to the phone event interface of a COM object through its
 * connection point. The constructor keeps the container, and Init finds the connection point and
 * starts an empty sink helper list.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ICUCExtensionProviderLib
{
	internal sealed partial class _IPhoneEvents_EventProvider : _IPhoneEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Looks up the connection point for the interface ID built from the 16 bytes below. A
		/// failing lookup throws a COMException before either field is set.
		/// </summary>
		private void Init()
		{
			IConnectionPoint retVal = null;
			Guid obj = new Guid(new byte[]
			{
				60,
				126,
				138,
				152,
				215,
				84,
				34,
				65,
				161,
				37,
				241,
				246,
				147,
				195,
				32,
				145
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref obj, out retVal);
			this.m_ConnectionPoint = (IConnectionPoint)retVal;
			this.m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// The cast throws InvalidCastException if container lacks IConnectionPointContainer.
		/// </summary>
		public _IPhoneEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}
		public void Dispose()
		{
			// Reflection invokes the most derived Finalize, and SuppressFinalize then prevents a
			// second run by the collector.
			typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
