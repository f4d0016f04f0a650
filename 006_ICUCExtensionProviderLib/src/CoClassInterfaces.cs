using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	/// <summary>
	/// Coclass interfaces: each carries the IID of its default interface, and CoClass lets
	/// managed code write new X() to create the XClass object.
	/// </summary>
	[ComImport]
	[Guid("88583C8F-3075-4F4C-86D6-95CABD86D9DF")]
	[CoClass(typeof(ContactGroupClass))]
	public interface ContactGroup : IContactGroup, _IContactGroupEvents_Event
	{
	}

	/// <summary>
	/// Handlers added to Conversation events go through _IConversationEvents_Event, which advises a
	/// sink on the created object's connection point.
	/// </summary>
	[ComImport]
	[Guid("A42E55C1-7748-44D5-80FA-E52F9CCDA65E")]
	[CoClass(typeof(ConversationClass))]
	public interface Conversation : IConversation, _IConversationEvents_Event
	{
	}

	[ComImport]
	[Guid("48F91EF1-DBF2-40AE-8E47-68542379F93F")]
	[CoClass(typeof(EventListenerManagerClass))]
	public interface EventListenerManager : IEventListenerManager, _IEventListenerManagerEvents_Event
	{
	}

	[ComImport]
	[Guid("D5ADD1A1-2DB5-4528-A392-CAE045E24F34")]
	[CoClass(typeof(IMAndPresenceClass))]
	public interface IMAndPresence : IIMAndPresence, _IIMAndPresenceEvents_Event
	{
	}

	/// <summary>
	/// Log, ProviderManagement and the RecentCallHistory types inherit no _Event interface, so they
	/// expose no events to subscribe to.
	/// </summary>
	[ComImport]
	[Guid("B0B5FAA8-DBFF-429D-AD8C-EA299B9CBF3E")]
	[CoClass(typeof(LogClass))]
	public interface Log : ILog
	{
	}

	[ComImport]
	[Guid("0F4BAEF6-9396-4B59-BF39-8814F06F0EA1")]
	[CoClass(typeof(PhoneClass))]
	public interface Phone : IPhone, _IPhoneEvents_Event
	{
	}

	[ComImport]
	[Guid("66BA3AC2-E25F-47E0-9587-D09230E08D9C")]
	[CoClass(typeof(ProviderManagementClass))]
	public interface ProviderManagement : IProviderManagement
	{
	}

	[ComImport]
	[Guid("E72BC253-8749-458B-AE58-A72FC9F71955")]
	[CoClass(typeof(RecentCallHistoryClass))]
	public interface RecentCallHistory : IRecentCallHistory
	{
	}

	[ComImport]
	[Guid("4FE71583-7800-4E89-8107-A7DF574A496F")]
	[CoClass(typeof(RecentCallHistoryRecordClass))]
	public interface RecentCallHistoryRecord : IRecentCallHistoryRecord
	{
	}

	[ComImport]
	[Guid("25803974-73E6-4165-B799-E3E24D2F5B7A")]
	[CoClass(typeof(RecentCallHistoryRecordsClass))]
	public interface RecentCallHistoryRecords : IRecentCallHistoryRecords
	{
	}

	/// <summary>
	/// The lower-case names are used as they stand; callers write new contactGroups() and new
	/// contacts() to create the matching classes.
	/// </summary>
	[ComImport]
	[Guid("7C758E69-A925-42E6-8BD1-CA7EA27676CF")]
	[CoClass(typeof(contactGroupsClass))]
	public interface contactGroups : IContactGroups, _IContactGroupsEvents_Event
	{
	}

	[ComImport]
	[Guid("EEC5CE10-45CD-4BFD-86E4-5A2F6ACE7E0A")]
	[CoClass(typeof(contactsClass))]
	public interface contacts : IContacts, _IContactsEvents_Event
	{
	}
}
