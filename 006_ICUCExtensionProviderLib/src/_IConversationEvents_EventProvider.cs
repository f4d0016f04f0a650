/*
 * Lets .NET code subscribe delegates to four conversation events of a COM object through its
 * connection point. The constructor keeps the container, and the first add of any event calls Init
 * to find the connection point and create the helper list. Each add advises one new
 * _IConversationEvents_SinkHelper and stores its cookie and the single delegate it carries. Each
 * remove unadvises the first helper holding an equal delegate for that event, and it releases the
 * connection point once the last helper is gone. All accessors lock on the instance, so the list
 * and both fields change only under that lock.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace ICUCExtensionProviderLib
{
	internal sealed partial class _IConversationEvents_EventProvider : _IConversationEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Shared by the helpers of all four events. It is null before the first add and again
		/// after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null until the first add. It is set back to null after the last remove, which tells add
		/// to run Init again.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Runs only under the instance lock while m_ConnectionPoint is null. It finds the point
		/// for the interface ID built from the 16 bytes below. If that fails, the resulting
		/// COMException leaves both fields unchanged.
		/// </summary>
		private void Init()
		{
			IConnectionPoint retVal = null;
			Guid obj = new Guid(new byte[]
			{
				200,
				212,
				132,
				4,
				86,
				10,
				208,
				65,
				147,
				150,
				168,
				177,
				153,
				106,
				247,
				104
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref obj, out retVal);
			this.m_ConnectionPoint = (IConnectionPoint)retVal;
			this.m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// Every accessor below follows the same add and remove scheme; they differ only in which
		/// delegate field of the helper they set or match.
		/// </summary>
		public event _IConversationEvents_OnConversationStartedEventHandler OnConversationStarted
		{
			add
			{
				// Locking on this serialises the accessors of all four events, because they share
				// the list and the connection point.
				Monitor.Enter(this);
				try
				{
					// True on the first add and after the last remove, so a fresh connection point
					// is looked up each time.
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					// One helper per handler, so two handlers mean two Advise calls and two
					// cookies.
					_IConversationEvents_SinkHelper iConversationEvents_SinkHelper = new _IConversationEvents_SinkHelper();
					int cookie = 0;
					// The cookie identifies this one advise. It is stored on the helper because
					// Unadvise in remove needs it.
					this.m_ConnectionPoint.Advise(iConversationEvents_SinkHelper, out cookie);
					iConversationEvents_SinkHelper.m_dwCookie = cookie;
					iConversationEvents_SinkHelper.m_OnConversationStartedDelegate = value;
					// The helper is added only after Advise succeeds. If Advise throws, nothing is
					// stored.
					this.m_aEventSinkHelpers.Add(iConversationEvents_SinkHelper);
				}
				finally
				{
					// Runs even when Init or Advise throws, so the lock is never left held.
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					// Null before any add or after the last remove; in that case remove does
					// nothing.
					if (this.m_aEventSinkHelpers != null)
					{
						// count is taken before RemoveAt. This stays consistent because the loop
						// breaks right after the one removal.
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IConversationEvents_SinkHelper iConversationEvents_SinkHelper = (_IConversationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Delegate.Equals matches the same target and method. Only the first
							// match is removed, so a handler added twice needs two removes.
							if (iConversationEvents_SinkHelper.m_OnConversationStartedDelegate != null && iConversationEvents_SinkHelper.m_OnConversationStartedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iConversationEvents_SinkHelper.m_dwCookie);
								// count is the size before removal, so count 1 means the list is
								// now empty. Example: one handler on Started and one on Ended
								// gives count 2. Removing Started keeps the point, and removing
								// Ended then sees count 1 and releases it.
								if (count <= 1)
								{
									// Releases the runtime wrapper of the connection point.
									// Nulling both fields makes the next add call Init again.
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// The same scheme as OnConversationStarted, matched on m_OnConversationEndedDelegate. A
		/// remaining helper of another event keeps the shared connection point alive.
		/// </summary>
		public event _IConversationEvents_OnConversationEndedEventHandler OnConversationEnded
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IConversationEvents_SinkHelper iConversationEvents_SinkHelper = new _IConversationEvents_SinkHelper();
					int cookie = 0;
					this.m_ConnectionPoint.Advise(iConversationEvents_SinkHelper, out cookie);
					iConversationEvents_SinkHelper.m_dwCookie = cookie;
					iConversationEvents_SinkHelper.m_OnConversationEndedDelegate = value;
					this.m_aEventSinkHelpers.Add(iConversationEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IConversationEvents_SinkHelper iConversationEvents_SinkHelper = (_IConversationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iConversationEvents_SinkHelper.m_OnConversationEndedDelegate != null && iConversationEvents_SinkHelper.m_OnConversationEndedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iConversationEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// The same scheme, storing and matching m_OnConversationContactAddedDelegate.
		/// </summary>
		public event _IConversationEvents_OnConversationContactAddedEventHandler OnConversationContactAdded
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IConversationEvents_SinkHelper iConversationEvents_SinkHelper = new _IConversationEvents_SinkHelper();
					int cookie = 0;
					this.m_ConnectionPoint.Advise(iConversationEvents_SinkHelper, out cookie);
					iConversationEvents_SinkHelper.m_dwCookie = cookie;
					iConversationEvents_SinkHelper.m_OnConversationContactAddedDelegate = value;
					this.m_aEventSinkHelpers.Add(iConversationEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IConversationEvents_SinkHelper iConversationEvents_SinkHelper = (_IConversationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iConversationEvents_SinkHelper.m_OnConversationContactAddedDelegate != null && iConversationEvents_SinkHelper.m_OnConversationContactAddedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iConversationEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// The same scheme, storing and matching m_OnConversationContactRemovedDelegate.
		/// </summary>
		public event _IConversationEvents_OnConversationContactRemovedEventHandler OnConversationContactRemoved
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					_IConversationEvents_SinkHelper iConversationEvents_SinkHelper = new _IConversationEvents_SinkHelper();
					int cookie = 0;
					this.m_ConnectionPoint.Advise(iConversationEvents_SinkHelper, out cookie);
					iConversationEvents_SinkHelper.m_dwCookie = cookie;
					iConversationEvents_SinkHelper.m_OnConversationContactRemovedDelegate = value;
					this.m_aEventSinkHelpers.Add(iConversationEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IConversationEvents_SinkHelper iConversationEvents_SinkHelper = (_IConversationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iConversationEvents_SinkHelper.m_OnConversationContactRemovedDelegate != null && iConversationEvents_SinkHelper.m_OnConversationContactRemovedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iConversationEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}
		/// <summary>
		/// The cast throws InvalidCastException if container lacks IConnectionPointContainer. No
		/// connection point is looked up until the first add.
		/// </summary>
		public _IConversationEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}
		public void Dispose()
		{
			// Invokes Finalize through reflection, which dispatches to the most derived override.
			// SuppressFinalize then prevents a second run by the collector.
			typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
