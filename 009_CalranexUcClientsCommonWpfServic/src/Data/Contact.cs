/*
 * Wraps one contact-service record in a WPF Freezable whose fields are dependency properties, so
 * bound UI sees each change. Constructors and the internal Update overloads fill those properties
 * from adaptor contact, summary or presence records, then rebuild the phone lists,
 * DefaultPhoneNumber and presence defaults in a fixed order. Coerce callbacks reject local edits
 * unless the contact is an editable copy and the contact manager grants the matching capability.
 * Change callbacks keep the phone list in step and send preferred-type and blocked changes to the
 * service adaptor. Editing runs through GetCopyForEditing then Save, or through EditContact with a
 * NewContact, and Retain/Release decide when queued cache removals reach the ContactManager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Threading;

using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
   using AdaptorClientPreferredNumberType = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.PreferredNumberType;
   using AdaptorPhoneInfo = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.PhoneInfo;
   using AdaptorAdditionalPersonalData = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.AdditionalPersonalData;

   using AdaptorCallbackPreferredNumberType = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.PreferredNumberType;

/// <summary>
/// A class that represents a contact from the contact manager
/// </summary>
[Serializable]
public class Contact : Freezable
{
   /// <summary>
   /// Owning services client. The coerce and change callbacks read client.LocalUpdate and
   /// client.ContactManager.Capabilities through it. Every constructor except the parameterless one
   /// assigns it.
   /// </summary>
   internal ServicesClient client;

   /// <summary>
   /// Indicates whether or not this contact has valid state or is a "dummy" created for
   /// the purpose of initiating a call
   /// </summary>
   internal bool isDummy = false;

   /// <summary>
   /// Only used when the contact is being added to contact groups from the client. Allows
   /// for the creation of contact group callbacks specifically for that group.
   /// </summary>
   internal ContactGroup requestedGroup;

   /// <summary>
   /// The source of the contact
   /// </summary>
   public ContactSource Source
   {
      // Defaults to ContactSource.Directory from the property metadata. Both full Update overloads
      // overwrite it from the parity of LastName's length.
      get { return (ContactSource)GetValue(SourceProperty); }
      set { SetValue(SourceProperty, value); }
   }

   /// <summary>
   /// The contact id, which is unique to this contact
   /// </summary>
   public string ContactId
   {
      // Backed by a read-only dependency property, so only this class can write it, through
      // ContactIdPropertyKey. A null id marks a contact that has no server record yet. Once the id
      // is set, Update rejects records carrying a different id.
      get { return (string)GetValue(ContactIdProperty); }
      protected set { SetValue(ContactIdPropertyKey, value); }
   }

   /// <summary>
   /// The contacts user logon name, of the form "userName"
   /// </summary>
   public string UserLogonName
   {
      get { return (string)GetValue(UserLogonNameProperty); }
      set { SetValue(UserLogonNameProperty, value); }
   }

   /// <summary>
   /// The default phone number that should be used for this contact. The default phone number
   /// is always one of the PhoneNumbers objects in the PhoneNumbers collection, indicating
   /// what phone number should be used when no specific phone number association existed
   /// </summary>
   public PhoneNumber DefaultPhoneNumber
   {
      // Set while the phone lists are rebuilt. UpdateStandardPhoneNumbers leaves it on the last
      // standard number added, so Business beats Mobile, Other and Home. Custom numbers fill it
      // only while it is still null. UpdatePreferredPhoneNumber then replaces it with the
      // preferred entry.
      get { return (PhoneNumber)GetValue(DefaultPhoneNumberProperty); }
      protected set { SetValue(DefaultPhoneNumberPropertyKey, value); }
   }

   /// <summary>
   /// The contacts preferred phone number, will always match on of the phone numbers
   /// in the PhoneNumbers objet
   /// </summary>
   public string PreferredPhoneNumber
   {
      // Written only from adaptor data in Update or copied in GetCopyForEditing. It is null when
      // the adaptor record carries no preferred number.
      get { return (string)GetValue(PreferredPhoneNumberProperty); }
      protected set { SetValue(PreferredPhoneNumberPropertyKey, value); }
   }

   /// <summary>
   /// The type of phone number that this contacts preference has selected
   /// </summary>
   public PhoneType PreferredPhoneNumberType
   {
      // OnPreferredPhoneNumberTypeCoerced checks each local write: it must target the client's own
      // user contact, and the type must already exist in the phone list.
      // OnPreferredPhoneNumberTypeChanged then sends the new type to the service.
      get { return (PhoneType)GetValue(PreferredPhoneNumberTypeProperty); }
      set { SetValue(PreferredPhoneNumberTypeProperty, value); }
   }

   /// <summary>
   /// The contact's office phone
   /// </summary>
   public string BusinessPhone
   {
      // Each standard phone property has a change callback that calls SyncPhoneNumber. Writing a
      // number adds or updates the PhoneNumber entry of that type, and writing null or empty
      // removes it.
      get { return (string)GetValue(BusinessPhoneProperty); }
      set { SetValue(BusinessPhoneProperty, value); }
   }

   /// <summary>
   /// The contact's home phone
   /// </summary>
   public string HomePhone
   {
      get { return (string)GetValue(HomePhoneProperty); }
      set { SetValue(HomePhoneProperty, value); }
   }

   /// <summary>
   /// The contact's mobile phone
   /// </summary>
   public string MobilePhone
   {
      get { return (string)GetValue(MobilePhoneProperty); }
      set { SetValue(MobilePhoneProperty, value); }
   }

   /// <summary>
   /// Another number associated with this contact
   /// </summary>
   public string OtherPhone
   {
      get { return (string)GetValue(OtherPhoneProperty); }
      set { SetValue(OtherPhoneProperty, value); }
   }

   /// <summary>
   /// The contact's email address
   /// </summary>
   public string EmailAddress
   {
      get { return (string)GetValue(EmailAddressProperty); }
      set { SetValue(EmailAddressProperty, value); }
   }

   /// <summary>
   /// The contact's street address
   /// </summary>
   public string StreetAddress
   {
      // StreetAddress and the other address, name, title, company and photo fields use
      // OnPropertyCoerced, so a local edit needs the EditAllContactFields capability.
      get { return (string)GetValue(StreetAddressProperty); }
      set { SetValue(StreetAddressProperty, value); }
   }

   /// <summary>
   /// Contact's location of the form "ATLANTA"
   /// </summary>
   public string Location
   {
      get { return (string)GetValue(LocationProperty); }
      set { SetValue(LocationProperty, value); }
   }

   /// <summary>
   /// Contact's state, of the form "GA"
   /// </summary>
   public string State
   {
      get { return (string)GetValue(StateProperty); }
      set { SetValue(StateProperty, value); }
   }

   /// <summary>
   /// The contact's postal code
   /// </summary>
   public string PostalCode
   {
      get { return (string)GetValue(PostalCodeProperty); }
      set { SetValue(PostalCodeProperty, value); }
   }

   /// <summary>
   /// The contact's country
   /// </summary>
   public string Country
   {
      get { return (string)GetValue(CountryProperty); }
      set { SetValue(CountryProperty, value); }
   }

   /// <summary>
   /// The contact's title
   /// </summary>
   public string Title
   {
      get { return (string)GetValue(TitleProperty); }
      set { SetValue(TitleProperty, value); }
   }

   /// <summary>
   /// The contact's first name
   /// </summary>
   public string FirstName
   {
      get { return (string)GetValue(FirstNameProperty); }
      set { SetValue(FirstNameProperty, value); }
   }

   /// <summary>
   /// The contact's last name
   /// </summary>
   public string LastName
   {
      get { return (string)GetValue(LastNameProperty); }
      set { SetValue(LastNameProperty, value); }
   }

   /// <summary>
   /// The contact's middle name
   /// </summary>
   public string MiddleName
   {
      get { return (string)GetValue(MiddleNameProperty); }
      set { SetValue(MiddleNameProperty, value); }
   }

   /// <summary>
   /// The contact's nick name
   /// </summary>
   public string Alias
   {
      // Alias and Uri are coerced by OnBasicPropertyCoerced, so a local edit needs only the
      // EditContactAlias capability, not EditAllContactFields.
      get { return (string)GetValue(AliasProperty); }
      set { SetValue(AliasProperty, value); }
   }

   /// <summary>
   /// The contact's display name
   /// </summary>
   public string DisplayName
   {
      get { return (string)GetValue(DisplayNameProperty); }
      set { SetValue(DisplayNameProperty, value); }
   }

   /// <summary>
   /// The contact's company name
   /// </summary>
   public string CompanyName
   {
      get { return (string)GetValue(CompanyNameProperty); }
      set { SetValue(CompanyNameProperty, value); }
   }

   /// <summary>
   /// The contact's sip uri
   /// </summary>
   public string Uri
   {
      get { return (string)GetValue(UriProperty); }
      set { SetValue(UriProperty, value); }
   }

   /// <summary>
   /// The contact's current default photo uri, is the same as PersonalPhotoUri
   /// if it is set, otherwise it is the same as the LdapPhotoUri
   /// </summary>
   public string PhotoUri
   {
      // SynchronizePhotoUriWithPersonalUri recomputes it after each adaptor update, so a direct
      // write lasts only until the next update.
      get { return (string)GetValue(PhotoUriProperty); }
      set { SetValue(PhotoUriProperty, value); }
   }

   /// <summary>
   /// The contact's stored personal photo asset uri
   /// </summary>
   public string PersonalPhotoUri
   {
      get { return (string)GetValue(PersonalPhotoUriProperty); }
      set { SetValue(PersonalPhotoUriProperty, value); }
   }

   /// <summary>
   /// The contact's ldap photo asset uri
   /// </summary>
   public string LdapPhotoUri
   {
      get { return (string)GetValue(LdapPhotoUriProperty); }
      set { SetValue(LdapPhotoUriProperty, value); }
   }

   /// <summary>
   /// The type of contact this contact object is. Can be either personal, directory, or federated
   /// </summary>
   public ContactType Type
   {
      // Mapped from the adaptor contact type by Convert, which throws ArgumentException for any
      // value outside the four known members.
      get { return (ContactType)GetValue(TypeProperty); }
      internal set { SetValue(TypePropertyKey, value); }
   }

   /// <summary>
   /// Indicates whether this contact is a copy of the original which can be modified to create
   /// a new contact or to edit an existing contact
   /// </summary>
   public bool IsCopy
   {
      // True for contacts built by the public constructor, by the dummy constructors that take a
      // client, and by GetCopyForEditing. Merge raises it temporarily. Save, AddCustomPhoneNumber,
      // DeletePhoneNumber and local property edits all depend on it.
      get { return (bool)GetValue(IsCopyProperty); }
      private set { SetValue(IsCopyPropertyKey, value); }
   }

   /// <summary>
   /// Indicates whether this contact is blocked or not
   /// </summary>
   public bool Blocked
   {
      // A write while client.LocalUpdate is true runs OnBlockedPropertyChanged, which calls Block
      // to send the new state to the service.
      get { return (bool)GetValue(BlockedProperty); }
      set { SetValue(BlockedProperty, value); }
   }

   /// <summary>
   /// Holds every phone entry of the contact: standard numbers, custom labelled numbers, and a
   /// fallback entry for a preferred number that matched nothing. customPhoneNumbers holds some of
   /// the same PhoneNumber instances, so a removal has to touch both lists.
   /// </summary>
   private SortableObservableCollection<PhoneNumber> phoneNumbers
      = new SortableObservableCollection<PhoneNumber>();

   /// <summary>
   /// Readonly, observable list of phone numbers for this contact. To add, delete or change
   /// the phone numbers the methods on the Contact object must be called. The collection
   /// will change whenever the contact is updated though
   /// </summary>
   public ReadOnlyObservableCollection<PhoneNumber> PhoneNumbers
   {
      get 
      {
         // The wrapper is created on first access and kept, so every caller gets the same
         // instance, and it reflects later changes to the underlying list.
         if (readOnlyPhoneNumbers == null)
         {
            readOnlyPhoneNumbers = new ReadOnlyObservableCollection<PhoneNumber>(phoneNumbers);
         }

         return readOnlyPhoneNumbers;
      }
   }

   /// <summary>
   /// Labelled numbers taken from additionalPersonalData. Both adaptor conversions send these as
   /// phones, and Equals and Merge compare against them.
   /// </summary>
   private ObservableCollection<PhoneNumber> customPhoneNumbers
      = new ObservableCollection<PhoneNumber>();

   /// <summary>
   /// Readover, observable list of contact's custom phone numbers. To add or delete custom
   /// phone numbers the methods on the Contact object must be called. The collection will
   /// change whenever the contact is updated though
   /// </summary>
   public ReadOnlyObservableCollection<PhoneNumber> CustomPhoneNumbers
   {
      get
      {
         if (readOnlyCustomPhoneNumbers == null)
         {
            // Same lazy, single-instance wrapper as PhoneNumbers, over the custom list only.
            readOnlyCustomPhoneNumbers = new ReadOnlyObservableCollection<PhoneNumber>(customPhoneNumbers);
         }

         return readOnlyCustomPhoneNumbers;
      }
   }

   /// <summary>
   /// The contact's presence object
   /// </summary>
   public Presence Presence
   {
      // Assigned once by each constructor that takes a client. Later updates change the existing
      // Presence object instead of replacing it.
      get { return (Presence)GetValue(PresenceProperty); }
      internal set { SetValue(PresencePropertyKey, value); }
   }

   /// <summary>
   /// The contact's capabilities
   /// </summary>
   public ContactCapabilities Capabilities
   {
      get { return (ContactCapabilities)GetValue(CapabilitiesProperty); }
      private set { SetValue(CapabilitiesPropertyKey, value); }
   }

   #region Constructors

   /// <summary>
   /// Constructor is internal for testing and for use from this assembly only. Contact objects
   /// should not be created directly, but should be retrieved from the ContactManager.
   /// </summary>
   /// <param name="adaptorContact"></param>
   internal Contact(ServiceAdaptors.ServiceClients.ContactService.Contact adaptorContact, ServicesClient client)
   {
      this.client = client;

      // Presence and Capabilities must exist before Update runs, because Update ends with
      // UpdateDefaultPresenceStates and Capabilities.Update.
      Presence = new Presence();
      Capabilities = new ContactCapabilities();
      
      Update(adaptorContact);
   }

   internal Contact(ServiceAdaptors.CallbackListeners.ContactService.Contact adaptorContact, ServicesClient client)
   {
      this.client = client;

      Presence = new Presence();
      Capabilities = new ContactCapabilities();

      Update(adaptorContact);
   }

   internal Contact(ServiceAdaptors.CallbackListeners.ContactService.ContactSummary adaptorContact, ServicesClient client)
   {
      this.client = client;

      Presence = new Presence();
      Capabilities = new ContactCapabilities();

      Update(adaptorContact);
   }

   /// <summary>
   /// Fills only the id. A later Update with the same contactId fills the other fields, while a
   /// record with a different id is rejected.
   /// </summary>
   internal Contact(string contactId, ServicesClient client)
   {
      this.client = client;

      Presence = new Presence();
      Capabilities = new ContactCapabilities();

      // Goes through the private key setter, which skips the coerce callbacks because ContactId
      // has none.
      ContactId = contactId;
   }

   /// <summary>
   /// This constructor is used only when the user wishes to create a new contact that is not
   /// connected to a backing contact. The user must create the contact object with this API
   /// and then set all the properties he wishes before saving the contact.
   /// </summary>
   [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
   public Contact(ServicesClient client)
   {
      // IsCopy true with a null ContactId is what makes Save create a new record rather than edit
      // one.
      this.client = client;

      Presence = new Presence();
      Capabilities = new ContactCapabilities();

      IsCopy = true;
      ContactId = null;
   }

   /// <summary>
   /// Internal constructor to create dummy contacts for making contactless calls. These
   /// contacts have no state other than a phone number that a call can be made with.
   /// </summary>
   internal Contact()
   {
      // Leaves client, Presence and Capabilities unset. CreateInstanceCore also builds contacts
      // through this constructor.
      isDummy = true;
   }

   /// <summary>
   /// Internal constructor for creating dummy contact
   /// </summary>
   /// <param name="displayName"></param>
   /// <param name="phoneType"></param>
   /// <param name="number"></param>
   internal Contact(String displayName, PhoneType phoneType, String number, ServicesClient client)
   {
      this.client = client;
      isDummy = true;
      // IsCopy and isDummy are set before the phone is assigned, so the phone change callback
      // creates an editable entry.
      IsCopy = true;

      // Only the number for the given type is stored; a PhoneType outside the four standard ones
      // leaves every phone empty. The property write triggers SyncPhoneNumber, so the number also
      // appears in PhoneNumbers and becomes DefaultPhoneNumber.
      client.RunNonLocalUpdate(() =>
      {
         DisplayName = displayName;

         if (phoneType == PhoneType.BUSINESS)
         {
            BusinessPhone = number;
         }
         else if (phoneType == PhoneType.HOME)
         {
            HomePhone = number;
         }
         else if (phoneType == PhoneType.MOBILE)
         {
            MobilePhone = number;
         }
         else if (phoneType == PhoneType.OTHER)
         {
            OtherPhone = number;
         }
      });
   }

   /// <summary>
   /// Internal constructor for creating dummy calls
   /// </summary>
   /// <param name="displayName"></param>
   /// <param name="userLogonName"></param>   
   internal Contact(String displayName, String userLogonName, ServicesClient client)
   {
      this.client = client;
      isDummy = true;
      IsCopy = true;

      // Sets only a display name and logon name. No phone entry is created, so DefaultPhoneNumber
      // stays null.
      client.RunNonLocalUpdate(() =>
      {
         DisplayName = displayName;
         UserLogonName = userLogonName;
      });
   }

   #endregion Constructors

   /// <summary>
   /// Example: when no resource is found, CombineNames("Ann", "Lee") gives "Ann Lee". A found
   /// format string gets the given name or alias as {0} and the surname as {1}.
   /// </summary>
   private string CombineNames(string givenNameOrAlias, string surName)
   {
       string finalName = string.Empty;

       // Try to get a localized fromat string from the resource dictionary. 
       // The client app that loads Services.Client.dll (e.g. UcCommunicator) will
       // have a resource dictionary which provides the string for the actaul
       // locale of that installation.
       string nameFormat = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfServicesClient.Data.Contact.Strings.FirstNameLastNameOrdering");
       if (!string.IsNullOrEmpty(nameFormat))
       {
           finalName = string.Format(nameFormat, givenNameOrAlias, surName);
       }
       // If there was no localized string from the UI, then default to the US 
       // "[FirstName] Last name" format.
       else
       {
           // Appends to an empty string, so the result is the two parts joined by one space. A
           // null part contributes nothing, so ("Ann", null) would give "Ann ".
           finalName += givenNameOrAlias + " " + surName;
       }

       return finalName;
   }

   /// <summary>
   /// Gets the friendly name of the contact, an empty string if none of the expected
   /// properties are available
   /// </summary>
   /// <returns>The string representation of this contact</returns>
   public string GetContactFriendlyName()
   {
      // Name parts are tried in this order: DisplayName, then Alias with LastName, then FirstName
      // with LastName, then Alias alone, then FirstName alone; the "alone" cases apply only when
      // LastName is empty. Example: Alias "Bo", FirstName "Robert", LastName "Lee" gives
      // CombineNames("Bo", "Lee"), so Alias beats FirstName.
      string name = string.Empty;

      if (!string.IsNullOrEmpty(DisplayName))
      {
         name = DisplayName;
      }
      else if (!string.IsNullOrEmpty(Alias) && !string.IsNullOrEmpty(LastName))
      {
         name = this.CombineNames(Alias, LastName);
      }
      else if (!string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(LastName))
      {
         name = this.CombineNames(FirstName, LastName);
      }
      else if (!string.IsNullOrEmpty(Alias) && string.IsNullOrEmpty(LastName))
      {
         name = Alias;
      }
      else if (!string.IsNullOrEmpty(FirstName) && string.IsNullOrEmpty(LastName))
      {
         name = FirstName;
      }

      // Identifiers are used only when no name rule produced text, in the order Uri,
      // UserLogonName, EmailAddress, default phone number. A contact with only LastName set also
      // falls through to here. If all are empty, the result stays empty, never null.
      if (string.IsNullOrEmpty(name))
      {
         if (!string.IsNullOrEmpty(Uri))
         {
            name = Uri;
         }
         else if (!string.IsNullOrEmpty(UserLogonName))
         {
            name = UserLogonName;
         }
         else if (!string.IsNullOrEmpty(EmailAddress))
         {
            name = EmailAddress;
         }
         else if (DefaultPhoneNumber != null && !string.IsNullOrEmpty(DefaultPhoneNumber.Number))
         {
            name = DefaultPhoneNumber.Number;
         }
      }

      return name;
   }

   /// <summary>
   /// Returns true if the names in this contact and the names til the supplied contact match
   /// </summary>
   /// <param name="contact">the callback contact to compare to</param>
   /// <returns>true if the contact names match, otherwise false</returns>
   public bool IsNamesEqual(ServiceAdaptors.CallbackListeners.ContactService.Contact contact)
   {
      // Uses == on strings, so letter case matters and null differs from empty, unlike the Differ
      // comparison used by Equals(NewContact). MiddleName is not compared.
      return contact != null
         && this.FirstName == contact.firstName
         && this.LastName == contact.lastName
         && this.DisplayName == contact.displayName
         && this.Alias == contact.nickname
         && this.UserLogonName == contact.userLogonName
         && this.Uri == contact.sipUri;
   }

   public void OverridePresence(CustomPresenceUpdate presence)
   {
      // Presence may be overridden locally only while the client's presence function is not
      // Started. Once it is started, the method throws ServicesClientException and leaves Presence
      // untouched.
      var func = this.client.Functions;

      if (func.Presence.State != ServicesClientFunctionState.Started)
      {
         log.Debug("Updating prsence for contact " + this.Uri + " with presence state " + presence.State);
         
         this.Presence.Update(presence);
         
         log.Debug("Completed Updating prsence");
      }
      else
      {
         throw new ServicesClientException(
            "The Presence services is already started, cannot overide presence states");
      }
   }

   internal void Update(ServiceAdaptors.CallbackListeners.ContactService.ContactPresence adaptorContactPresence)
   {
      // The id check runs before Presence is touched. Unlike the other overloads, this one never
      // assigns ContactId, so a contact with a null id keeps it null.
      if (ContactId != null && !ContactId.Equals(adaptorContactPresence.contactId))
      {
         throw new ArgumentException("Attempt to update a contact with contact presence containing a different ContactId is not permitted");
      }

      // Defaults are applied after the incoming presence. For a contact with a Uri, an Unknown
      // state then shows as Unavailable, and an Unknown or Online IM state shows as Offline.
      Presence.Update(adaptorContactPresence.presence);

      UpdateDefaultPresenceStates();
   }

   internal void Update(ServiceAdaptors.CallbackListeners.ContactService.ContactSummary adaptorContact)
   {
      // A null ContactId accepts any record and takes that record's id. A set id that does not
      // match throws ArgumentException before any property changes.
      if (ContactId != null && !ContactId.Equals(adaptorContact.contactId))
      {
         throw new ArgumentException("Attempt to update a contact with a contact containing a different ContactId is not permitted");
      }

      client.RunNonLocalUpdate( () =>
         {
            ContactId = adaptorContact.contactId;
            // A summary carries only id, name, uri and photo. The name goes into Alias, and all
            // other properties keep their earlier values.
            Alias = adaptorContact.name;
            Uri = adaptorContact.uri;
            LdapPhotoUri = adaptorContact.photoUri;

            // PhotoUri is re-derived after LdapPhotoUri changes, so a personal photo that is
            // already set still wins.
            SynchronizePhotoUriWithPersonalUri();
         } );

      UpdateDefaultPresenceStates();
   }

   internal void Update(ServiceAdaptors.ServiceClients.ContactService.Contact adaptorContact)
   {
      if (ContactId != null && !ContactId.Equals(adaptorContact.contactId))
      {
         throw new ArgumentException("Attempt to update a contact with a contact containing a different ContactId is not permitted");
      }

      // All assignments run inside one RunNonLocalUpdate call. The standard phone properties are
      // written first. UpdateStandardPhoneNumbers later rebuilds phoneNumbers from them from
      // scratch, and only then are custom and preferred entries appended.
      client.RunNonLocalUpdate(() =>
      {
         ContactId = adaptorContact.contactId;
         UserLogonName = adaptorContact.userLogonName;
         Title = adaptorContact.title;
         FirstName = adaptorContact.firstName;
         LastName = adaptorContact.lastName;
         DisplayName = adaptorContact.displayName;
         BusinessPhone = adaptorContact.businessPhone;
         HomePhone = adaptorContact.homePhone;
         MobilePhone = adaptorContact.mobilePhone;
         OtherPhone = adaptorContact.otherPhone;
         EmailAddress = adaptorContact.emailAddress;
         CompanyName = adaptorContact.companyName;
         StreetAddress = adaptorContact.streetAddress;
         Location = adaptorContact.location;
         State = adaptorContact.state;
         PostalCode = adaptorContact.postalCode;
         Country = adaptorContact.country;
         Uri = adaptorContact.sipUri;
         LdapPhotoUri = adaptorContact.photoUri;
         // Convert throws for an unknown adaptor type. That stops the update with the properties
         // above already written.
         Type = Contact.Convert(adaptorContact.contactType);
         Blocked = adaptorContact.blocked;

         if (adaptorContact.preferredNumber != null)
         {
            // Convert picks the overload for the service client's PreferredNumberType. Any type
            // besides BUSINESS, HOME or MOBILE becomes UNKNOWN.
            PreferredPhoneNumberType = Convert(adaptorContact.preferredNumber.type);
            PreferredPhoneNumber = adaptorContact.preferredNumber.number;
         }
         else
         {
            // Without a preferred number, the type resets to UNKNOWN and the number to null.
            // UpdatePreferredPhoneNumber then does nothing, and DefaultPhoneNumber comes from the
            // phone lists alone.
            PreferredPhoneNumberType = PhoneType.UNKNOWN;
            PreferredPhoneNumber = null;
         }

         // Hack to get a mix results of Source = DIRECTORY or RECENT on Search. 
         if ((LastName ?? string.Empty).Length % 2 == 0)
         {
            // Chosen by the parity of LastName's length: "Lee" (3) gives Directory, while "Khan"
            // (4) or a null LastName (0) gives Recent.
            Source = ContactSource.Recent;
         }
         else
         {
            Source = ContactSource.Directory;
         }

         // Rebuilding from scratch discards the entries SyncPhoneNumber added while the phone
         // properties were being assigned above. Each standard number therefore appears once.
         UpdateStandardPhoneNumbers();
         // Cleared separately because UpdateStandardPhoneNumbers clears only phoneNumbers. Without
         // this, custom entries from the previous update would stay in the custom list.
         customPhoneNumbers.Clear();
         // Alias and the personal photo are refreshed only when additionalPersonalData is present.
         // Otherwise they keep their previous values, and no custom numbers are added.
         if (adaptorContact.additionalPersonalData != null)
         {
            Alias = adaptorContact.nickname;
            PersonalPhotoUri = adaptorContact.additionalPersonalData.photoUri;
            UpdateCustomPhoneNumbers(adaptorContact.additionalPersonalData.phones);
         }

         // The order is required. The preferred search scans the rebuilt phoneNumbers, photo sync
         // needs PersonalPhotoUri already set, and the presence defaults read PhoneNumbers.Count.
         UpdatePreferredPhoneNumber();
         SynchronizePhotoUriWithPersonalUri();
         UpdateDefaultPresenceStates();

         // Capabilities is updated in place and receives this contact along with the adaptor
         // capabilities.
         Capabilities.Update(adaptorContact.capabilities, this);
      });
   }

   internal void Update(ServiceAdaptors.CallbackListeners.ContactService.Contact adaptorContact)
   {
      if (ContactId != null && !ContactId.Equals(adaptorContact.contactId))
      {
         throw new ArgumentException("Attempt to update a contact with a contact containing a different ContactId is not permitted");
      }

      // Same sequence as the service-client overload, applied to the callback listener's record
      // type. The preferred type goes through the callback Convert overload.
      client.RunNonLocalUpdate(() =>
      {
         ContactId = adaptorContact.contactId;
         UserLogonName = adaptorContact.userLogonName;
         Title = adaptorContact.title;
         FirstName = adaptorContact.firstName;
         LastName = adaptorContact.lastName;
         DisplayName = adaptorContact.displayName;
         BusinessPhone = adaptorContact.businessPhone;
         HomePhone = adaptorContact.homePhone;
         MobilePhone = adaptorContact.mobilePhone;
         OtherPhone = adaptorContact.otherPhone;
         EmailAddress = adaptorContact.emailAddress;
         CompanyName = adaptorContact.companyName;
         StreetAddress = adaptorContact.streetAddress;
         Location = adaptorContact.location;
         State = adaptorContact.state;
         PostalCode = adaptorContact.postalCode;
         Country = adaptorContact.country;
         Uri = adaptorContact.sipUri;
         LdapPhotoUri = adaptorContact.photoUri;
         Type = Contact.Convert(adaptorContact.contactType);
         Blocked = adaptorContact.blocked;

         if (adaptorContact.preferredNumber != null)
         {
            PreferredPhoneNumberType = Convert(adaptorContact.preferredNumber.type);
            PreferredPhoneNumber = adaptorContact.preferredNumber.number;
         }
         else
         {
            PreferredPhoneNumberType = PhoneType.UNKNOWN;
            PreferredPhoneNumber = null;
         }

         // Hack to get a mix results of Source = DIRECTORY or RECENT on Search. 
         if ((LastName ?? string.Empty).Length % 2 == 0)
         {
            Source = ContactSource.Recent;
         }
         else
         {
            Source = ContactSource.Directory;
         }

         UpdateStandardPhoneNumbers();
         customPhoneNumbers.Clear();
         if (adaptorContact.additionalPersonalData != null)
         {
            Alias = adaptorContact.nickname;
            PersonalPhotoUri = adaptorContact.additionalPersonalData.photoUri;
            UpdateCustomPhoneNumbers(adaptorContact.additionalPersonalData.phones);
         }

         UpdatePreferredPhoneNumber();
         SynchronizePhotoUriWithPersonalUri();
         UpdateDefaultPresenceStates();

         Capabilities.Update(adaptorContact.capabilities, this);
      });
   }
   
   /// <summary>
   /// Example: with PersonalPhotoUri empty and LdapPhotoUri "x", PhotoUri becomes "x". With both
   /// empty, PhotoUri becomes null rather than empty.
   /// </summary>
   private void SynchronizePhotoUriWithPersonalUri()
   {
      if (!string.IsNullOrEmpty(PersonalPhotoUri))
      {
         PhotoUri = PersonalPhotoUri;
      }
      else if (!string.IsNullOrEmpty(LdapPhotoUri))
      {
         PhotoUri = LdapPhotoUri;
      }
      else
      {
         PhotoUri = null;
      }
   }

   /// <summary>
   /// Fills in defaults for contacts with a SIP uri. An Unknown presence becomes Unavailable, and
   /// an IM state that is Unknown or Online becomes Offline until real presence arrives.
   /// HasPhone is only ever set to true here, never cleared.
   /// </summary>
   private void UpdateDefaultPresenceStates()
   {
      // A contact without a Uri keeps whatever presence and IM states it already had.
      if (!String.IsNullOrEmpty(Uri))
      {
         if (Presence.State == PresenceState.Unknown)
         {
            Presence.State = PresenceState.Unavailable;
         }
         if (Presence.InstantMessagingState == IMState.Unknown
         || Presence.InstantMessagingState == IMState.Online)
         {
            Presence.InstantMessagingState = IMState.Offline;
         }
      }

      if (PhoneNumbers.Count > 0
      && !Presence.HasPhone)
      {
         Presence.HasPhone = true;
      }
   }

   /// <summary>
   /// Entries with a null or empty number are skipped. Each kept entry goes into both lists as the
   /// same object and is editable only on a copy with EditAllContactFields. Example: phones
   /// [("Lab","123"), ("Fax","")] adds one entry.
   /// </summary>
   private void UpdateCustomPhoneNumbers(ServiceAdaptors.CallbackListeners.ContactService.PhoneInfo[] adaptorPhones)
   {
      if (adaptorPhones != null)
      {
         foreach (var adaptorPhone in adaptorPhones)
         {
            if (!String.IsNullOrEmpty(adaptorPhone.number))
            {
               var phoneNumber = new PhoneNumber(this, adaptorPhone.label, adaptorPhone.number,
                  IsCopy && client.ContactManager.Capabilities.EditAllContactFields);
               phoneNumbers.Add(phoneNumber);
               customPhoneNumbers.Add(phoneNumber);
               if (DefaultPhoneNumber == null)
               {
                  DefaultPhoneNumber = phoneNumber;
               }
            }
         }
      }
   }

   /// <summary>
   /// Same logic as the callback overload, for the service client's PhoneInfo type.
   /// </summary>
   private void UpdateCustomPhoneNumbers(ServiceAdaptors.ServiceClients.ContactService.PhoneInfo[] adaptorPhones)
   {
      if (adaptorPhones != null)
      {
         foreach (var adaptorPhone in adaptorPhones)
         {
            if (!String.IsNullOrEmpty(adaptorPhone.number))
            {
               var phoneNumber = new PhoneNumber(this, adaptorPhone.label, adaptorPhone.number,
                  IsCopy && client.ContactManager.Capabilities.EditAllContactFields);
               phoneNumbers.Add(phoneNumber);
               customPhoneNumbers.Add(phoneNumber);
               if (DefaultPhoneNumber == null)
               {
                  DefaultPhoneNumber = phoneNumber;
               }
            }
         }
      }
   }

   /// <summary>
   /// Matches on both type and number, and the first match is flagged Preferred. Example: preferred
   /// MOBILE "555" reuses a MOBILE "555" entry. If "555" exists only as HOME, a new UNKNOWN-type,
   /// non-editable entry is appended to phoneNumbers, but not to customPhoneNumbers. Either way it
   /// becomes DefaultPhoneNumber.
   /// </summary>
   private void UpdatePreferredPhoneNumber()
   {
      if (!string.IsNullOrEmpty(PreferredPhoneNumber))
      {
         PhoneNumber preferredPhone = null;

         foreach (var phoneNumber in phoneNumbers)
         {
            if (PreferredPhoneNumberType == phoneNumber.Type
            && PreferredPhoneNumber.Equals(phoneNumber.Number))
            {
               preferredPhone = phoneNumber;
               break;
            }
         }

         if (preferredPhone == null)
         {
            preferredPhone = new PhoneNumber(this, PhoneType.UNKNOWN, PreferredPhoneNumber, false);
            phoneNumbers.Add(preferredPhone);
         }

         preferredPhone.Preferred = true;
         DefaultPhoneNumber = preferredPhone;
      }
   }

   /// <summary>
   /// Clears phoneNumbers and DefaultPhoneNumber, then appends the standard numbers in the order
   /// Home, Other, Mobile, Business, each replacing DefaultPhoneNumber. Example: with Home and
   /// Mobile set, the list is [HOME, MOBILE] and Mobile is the default. customPhoneNumbers is left
   /// alone.
   /// </summary>
   private void UpdateStandardPhoneNumbers()
   {
      phoneNumbers.Clear();
      DefaultPhoneNumber = null;

      if (!string.IsNullOrEmpty(HomePhone))
      {
         var phoneNumber = new PhoneNumber(
            this, PhoneType.HOME,
            HomePhone,
            IsCopy && client.ContactManager.Capabilities.EditAllContactFields);

         phoneNumbers.Add(phoneNumber);
         DefaultPhoneNumber = phoneNumber;
      }
      if (!string.IsNullOrEmpty(OtherPhone))
      {
         var phoneNumber = new PhoneNumber(
            this, PhoneType.OTHER,
            OtherPhone,
            IsCopy && client.ContactManager.Capabilities.EditAllContactFields);

         phoneNumbers.Add(phoneNumber);
         DefaultPhoneNumber = phoneNumber;
      }
      if (!string.IsNullOrEmpty(MobilePhone))
      {
         var phoneNumber = new PhoneNumber(
            this, PhoneType.MOBILE,
            MobilePhone,
            IsCopy && client.ContactManager.Capabilities.EditAllContactFields);

         phoneNumbers.Add(phoneNumber);
         DefaultPhoneNumber = phoneNumber;
      }
      if (!string.IsNullOrEmpty(BusinessPhone))
      {
         var phoneNumber = new PhoneNumber(
            this, PhoneType.BUSINESS,
            BusinessPhone,
            IsCopy && client.ContactManager.Capabilities.EditAllContactFields);

         phoneNumbers.Add(phoneNumber);
         DefaultPhoneNumber = phoneNumber;
      }
   }

   /// <summary>
   /// Throws ArgumentException for any adaptor value other than the four listed, which aborts the
   /// calling Update.
   /// </summary>
   internal static ContactType Convert(ServiceAdaptors.ServiceClients.ContactService.ContactType adaptorContactType)
   {
      switch (adaptorContactType)
      {
         case Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactType.PERSONAL:
            return ContactType.Personal;
         case Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactType.FEDERATED:
            return ContactType.Federated;
         case Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactType.DIRECTORY:
            return ContactType.Directory;
         case Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactType.UNKNOWN:
            return ContactType.Unknown;
         default:
            throw new ArgumentException("Unsupported adaptor contact type");
      }
   }

   /// <summary>
   /// Same mapping for the callback listener's contact type, with the same exception for unlisted
   /// values.
   /// </summary>
   internal static ContactType Convert(ServiceAdaptors.CallbackListeners.ContactService.ContactType adaptorContactType)
   {
      switch (adaptorContactType)
      {
         case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactType.PERSONAL:
            return ContactType.Personal;
         case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactType.FEDERATED:
            return ContactType.Federated;
         case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactType.DIRECTORY:
            return ContactType.Directory;
         case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactType.UNKNOWN:
            return ContactType.Unknown;
         default:
            throw new ArgumentException("Unsupported adaptor contact type");
      }
   }

   /// <summary>
   /// Maps only BUSINESS, HOME and MOBILE. OTHER and UNKNOWN both become the adaptor's UNKNOWN, so
   /// an OTHER preference sent to the service comes back as UNKNOWN.
   /// </summary>
   internal static AdaptorClientPreferredNumberType Convert(PhoneType type)
   {
      switch (type)
      {
         case PhoneType.BUSINESS:
            return ServiceAdaptors.ServiceClients.ContactService.PreferredNumberType.BUSINESS;
         case PhoneType.HOME:
            return ServiceAdaptors.ServiceClients.ContactService.PreferredNumberType.HOME;
         case PhoneType.MOBILE:
            return ServiceAdaptors.ServiceClients.ContactService.PreferredNumberType.MOBILE;
         default:
            return ServiceAdaptors.ServiceClients.ContactService.PreferredNumberType.UNKNOWN;
      }
   }

   /// <summary>
   /// Reverse mapping. Any adaptor value besides the three listed becomes PhoneType.UNKNOWN instead
   /// of throwing.
   /// </summary>
   internal static PhoneType Convert(AdaptorClientPreferredNumberType adaptorType)
   {
      switch (adaptorType)
      {
         case ServiceAdaptors.ServiceClients.ContactService.PreferredNumberType.BUSINESS:
            return PhoneType.BUSINESS;
         case ServiceAdaptors.ServiceClients.ContactService.PreferredNumberType.HOME:
            return PhoneType.HOME;
         case ServiceAdaptors.ServiceClients.ContactService.PreferredNumberType.MOBILE:
            return PhoneType.MOBILE;
         default:
            return PhoneType.UNKNOWN;
      }
   }

   /// <summary>
   /// Same reverse mapping for the callback listener's PreferredNumberType.
   /// </summary>
   internal static PhoneType Convert(AdaptorCallbackPreferredNumberType adaptorType)
   {
      switch (adaptorType)
      {
         case ServiceAdaptors.CallbackListeners.ContactService.PreferredNumberType.BUSINESS:
            return PhoneType.BUSINESS;
         case ServiceAdaptors.CallbackListeners.ContactService.PreferredNumberType.HOME:
            return PhoneType.HOME;
         case ServiceAdaptors.CallbackListeners.ContactService.PreferredNumberType.MOBILE:
            return PhoneType.MOBILE;
         default:
            return PhoneType.UNKNOWN;
      }
   }

   /// <summary>
   /// Multi-line dump with one field per line. MiddleName, Title, CompanyName, the photo URIs and
   /// the custom numbers are not included.
   /// </summary>
   public override string ToString()
   {
      var builder = new StringBuilder();
      builder.AppendLine("-- Contact --");
      builder.AppendLine("ContactId: " + ContactId);
      builder.AppendLine("UserLogonName: " + UserLogonName);
      builder.AppendLine("FirstName: " + FirstName);
      builder.AppendLine("LastName: " + LastName);
      builder.AppendLine("NickName: " + Alias);
      builder.AppendLine("DisplayName: " + DisplayName);
      builder.AppendLine("BusinessPhone: " + BusinessPhone);
      builder.AppendLine("HomePhone: " + HomePhone);
      builder.AppendLine("MobilePhone: " + MobilePhone);
      builder.AppendLine("OtherPhone: " + OtherPhone);
      builder.AppendLine("EmailAddress: " + EmailAddress);
      builder.AppendLine("Address: " + StreetAddress);
      builder.AppendLine("Location: " + Location);
      builder.AppendLine("State: " + State);
      builder.AppendLine("PostalCode: " + PostalCode);
      builder.AppendLine("Country: " + Country);
      builder.AppendLine("Uri: " + Uri);
      builder.AppendLine("Source: " + Source);
      return builder.ToString();
   }

   /// <summary>
   /// One-line form with only the id and display name.
   /// </summary>
   public string ToShortString()
   {
      return "ContactId:" + ContactId + " DisplayName:" + DisplayName;
   }

   /// <summary>
   /// Treats null and empty as equal, and compares non-empty values after trimming and
   /// lower-casing. Examples: (null, "") gives false, (" Ann ", "ann") gives false, ("Ann", "Anne")
   /// gives true.
   /// </summary>
   private static bool Differ(string value1, string value2)
   {
      if (value1 == value2)
      {
         return false;
      }
      if (string.IsNullOrEmpty(value1) && string.IsNullOrEmpty(value2))
      {
         return false;
      }
      if (string.IsNullOrEmpty(value1) && !string.IsNullOrEmpty(value2))
      {
         return true;
      }
      if (!string.IsNullOrEmpty(value1) && string.IsNullOrEmpty(value2))
      {
         return true;
      }
      if (!value1.Trim().ToLower().Equals(value2.Trim().ToLower()))
      {
         return true;
      }
      return false;
   }

   /// <summary>
   /// Compares the editable fields through Differ, so case and surrounding spaces are ignored.
   /// UserLogonName, Uri, LdapPhotoUri, Blocked and the preferred number are not compared. This is
   /// an overload, not an override of object.Equals.
   /// </summary>
   public bool Equals(NewContact newContact)
   {
      if (newContact == null)
      {
         return false;
      }
      if (Differ(newContact.BusinessPhone, this.BusinessPhone))
      {
         return false;
      }
      if (Differ(newContact.HomePhone, this.HomePhone))
      {
         return false;
      }
      if (Differ(newContact.MobilePhone, this.MobilePhone))
      {
         return false;
      }
      if (Differ(newContact.OtherPhone, this.OtherPhone))
      {
         return false;
      }
      if (Differ(newContact.DisplayName, this.DisplayName))
      {
         return false;
      }
      if (Differ(newContact.Alias, this.Alias))
      {
         return false;
      }
      if (Differ(newContact.Title, this.Title))
      {
         return false;
      }
      if (Differ(newContact.FirstName, this.FirstName))
      {
         return false;
      }
      if (Differ(newContact.MiddleName, this.MiddleName))
      {
         return false;
      }
      if (Differ(newContact.LastName, this.LastName))
      {
         return false;
      }
      if (Differ(newContact.EmailAddress, this.EmailAddress))
      {
         return false;
      }
      if (Differ(newContact.PhotoUri, this.PhotoUri))
      {
         return false;
      }
      if (Differ(newContact.PersonalPhotoUri, this.PersonalPhotoUri))
      {
         return false;
      }
      if (Differ(newContact.Location, this.Location))
      {
         return false;
      }
      if (Differ(newContact.StreetAddress, this.StreetAddress))
      {
         return false;
      }
      if (Differ(newContact.PostalCode, this.PostalCode))
      {
         return false;
      }
      if (Differ(newContact.State, this.State))
      {
         return false;
      }
      if (Differ(newContact.Country, this.Country))
      {
         return false;
      }
      if (Differ(newContact.CompanyName, this.CompanyName))
      {
         return false;
      }
      // The counts must match first. After that, each custom number needs a NewContact pair with
      // exactly the same label and number that no earlier number has already claimed.
      if (this.customPhoneNumbers.Count != newContact.AdditionalPhoneNumbers.Count)
      {
         return false;
      }
      // KeyValuePair compares by value, so a pair already in checkedPhones blocks any identical
      // pair as well. Example: local [A, A] against new [A, B] fails on the second A.
      var checkedPhones = new List<KeyValuePair<string, string>>();
      foreach (var phoneNumber in this.customPhoneNumbers)
      {
         var phoneFound = false;
         foreach (var keyvalue in newContact.AdditionalPhoneNumbers)
         {
            if (keyvalue.Key == phoneNumber.Label && keyvalue.Value == phoneNumber.Number && !checkedPhones.Contains(keyvalue))
            {
               phoneFound = true;
               checkedPhones.Add(keyvalue);
            }
         }
         if (!phoneFound)
         {
            return false;
         }
      }
      return true;
   }

   /// <summary>
   /// EditContact calls this right after handing the server edit to the dispatcher, so local
   /// properties take the new values at once. IsCopy is forced true and every phone is made
   /// editable so the coerce checks and the custom-phone methods accept the writes. Both are
   /// restored at the end.
   /// </summary>
   private void Merge(NewContact newContact, bool phoneNumbersOnly)
   {
      if (newContact == null)
      {
         return;
      }

      log.Debug("Merging into " + ContactId + " a NewContact: " + newContact.ToString());

      var originalIsCopyValue = IsCopy;
      IsCopy = true;
      foreach (var phoneNumber in this.phoneNumbers)
      {
         phoneNumber.SetEditable(true);
      }
      // Standard numbers are written only when Differ reports a change, so their SyncPhoneNumber
      // callbacks fire only for real changes.
      if (Differ(newContact.BusinessPhone, this.BusinessPhone))
      {
         this.BusinessPhone = newContact.BusinessPhone;
      }
      if (Differ(newContact.HomePhone, this.HomePhone))
      {
         this.HomePhone = newContact.HomePhone;
      }
      if (Differ(newContact.MobilePhone, this.MobilePhone))
      {
         this.MobilePhone = newContact.MobilePhone;
      }
      if (Differ(newContact.OtherPhone, this.OtherPhone))
      {
         this.OtherPhone = newContact.OtherPhone;
      }
      // Custom numbers are reconciled in three passes. Pairs already present are kept. Unmatched
      // pairs first overwrite leftover existing entries in order. Only then are extra pairs added
      // or leftover entries deleted. Example: existing [(Lab,1), (Fax,2)] with new [(Lab,1),
      // (Cell,3)] keeps (Lab,1) and rewrites (Fax,2) into (Cell,3) in place.
      var keyValuesProcessed = new List<KeyValuePair<string, string>>();
      // Starts as a copy of the custom list, so removing matched entries from it does not disturb
      // the loop over customPhoneNumbers.
      var remainingOriginalPhoneNumbers = new List<PhoneNumber>(this.customPhoneNumbers);
      var keyValuesToMove = new List<KeyValuePair<string, string>>();
      foreach (var keyvalue in newContact.AdditionalPhoneNumbers)
      {
         var phoneFound = false;
         foreach (var phoneNumber in this.customPhoneNumbers)
         {
            if (keyvalue.Key == phoneNumber.Label && keyvalue.Value == phoneNumber.Number && !keyValuesProcessed.Contains(keyvalue))
            {
               phoneFound = true;
               keyValuesProcessed.Add(keyvalue);
               remainingOriginalPhoneNumbers.Remove(phoneNumber);
            }
         }
         if (!phoneFound)
         {
            keyValuesToMove.Add(keyvalue);
         }
      }
      var keyValuesToAdd = new List<KeyValuePair<string, string>>();
      foreach (var keyvalue in keyValuesToMove)
      {
         if (remainingOriginalPhoneNumbers.Count >= 1)
         {
            //Change first remaining phonenumber rather than delete and add new one.
            remainingOriginalPhoneNumbers[0].Label = keyvalue.Key;
            remainingOriginalPhoneNumbers[0].Number = keyvalue.Value;
            remainingOriginalPhoneNumbers.Remove(remainingOriginalPhoneNumbers[0]);
         }
         else
         {
            keyValuesToAdd.Add(keyvalue);
         }
      }
      //Add rest of new numbers
      foreach (var keyvalue in keyValuesToAdd)
      {
         // AddCustomPhoneNumber checks EditAllContactFields; EditContact confirmed that capability
         // before calling Merge. Each new entry is appended to both lists.
         this.AddCustomPhoneNumber(keyvalue.Key, keyvalue.Value);
      }

      //Remove rest of old numbers
      foreach (var old in remainingOriginalPhoneNumbers)
      {
         this.DeletePhoneNumber(old);
      }

      // With phoneNumbersOnly, only the phone fields above change, which matches the
      // EditContactPhoneNumbers call made by EditContact.
      if (!phoneNumbersOnly)
      {
         if (Differ(newContact.DisplayName, this.DisplayName))
         {
            this.DisplayName = newContact.DisplayName;
         }
         if (Differ(newContact.Alias, this.Alias))
         {
            this.Alias = newContact.Alias;
         }
         if (Differ(newContact.Title, this.Title))
         {
            this.Title = newContact.Title;
         }
         if (Differ(newContact.FirstName, this.FirstName))
         {
            this.FirstName = newContact.FirstName;
         }
         if (Differ(newContact.MiddleName, this.MiddleName))
         {
            this.MiddleName = newContact.MiddleName;
         }
         if (Differ(newContact.LastName, this.LastName))
         {
            this.LastName = newContact.LastName;
         }
         if (Differ(newContact.EmailAddress, this.EmailAddress))
         {
            this.EmailAddress = newContact.EmailAddress;
         }
         if (Differ(newContact.PhotoUri, this.PhotoUri))
         {
            this.PhotoUri = newContact.PhotoUri;
         }
         if (Differ(newContact.PersonalPhotoUri, this.PersonalPhotoUri))
         {
            this.PersonalPhotoUri = newContact.PersonalPhotoUri;
         }
         if (Differ(newContact.Location, this.Location))
         {
            this.Location = newContact.Location;
         }
         if (Differ(newContact.StreetAddress, this.StreetAddress))
         {
            this.StreetAddress = newContact.StreetAddress;
         }
         if (Differ(newContact.PostalCode, this.PostalCode))
         {
            this.PostalCode = newContact.PostalCode;
         }
         if (Differ(newContact.State, this.State))
         {
            this.State = newContact.State;
         }
         if (Differ(newContact.Country, this.Country))
         {
            this.Country = newContact.Country;
         }
         if (Differ(newContact.CompanyName, this.CompanyName))
         {
            this.CompanyName = newContact.CompanyName;
         }
      }
      // Restoring after all writes also resets the phones added during the merge, which were
      // created editable.
      IsCopy = originalIsCopyValue;
      foreach (var phoneNumber in this.phoneNumbers)
      {
         phoneNumber.SetEditable(originalIsCopyValue);
      }
   }

   /// <summary>
   /// Sends a response to the contact to allow a subscription request.
   /// </summary>
   public void AllowSubscriptionRequest()
   {
      SendSubscriptionResponse(ServiceAdaptors.ServiceClients.PresenceService.SubscriptionResponse.ALLOW);
   }

   /// <summary>
   /// Sends a response to the contact to deny a subscription request.
   /// </summary>
   public void DenySubscriptionRequest()
   {
      SendSubscriptionResponse(ServiceAdaptors.ServiceClients.PresenceService.SubscriptionResponse.DENY);
   }

   /// <summary>
   /// Allows the watcher to ignore a contact's subscription request. Result in the watcher not receiving notifications.
   /// </summary>
   public void IgnoreSubscriptionRequest()
   {
      SendSubscriptionResponse(ServiceAdaptors.ServiceClients.PresenceService.SubscriptionResponse.IGNORE);
   }

   /// <summary>
   /// Sends a response to the contact based on a request.
   /// </summary>
   /// <param name="response"></param>
   private void SendSubscriptionResponse(ServiceAdaptors.ServiceClients.PresenceService.SubscriptionResponse response)
   {
      // Read on the calling thread, because dependency properties need dispatcher access and the
      // delegate runs through RunWithoutAccess.
      var contactId = this.ContactId;

      Dispatcher.RunWithoutAccess(() =>
      {
         try
         {
            client.host.PresenceAdaptor.RespondToSubscriptionRequest(
               contactId,
               response);
         }
         catch (ServiceAdaptors.Exceptions.AdaptorException adaptorException)
         {
            // Adaptor failures are not rethrown. They are only recorded on the client as an Error
            // of type SetPrivacyListFailed, added with dispatcher access.
            Dispatcher.RunWithAccess(() => client.AddError(
                                              new Error(
                                                 ErrorType.SetPrivacyListFailed,
                                                 adaptorException)));
         }
      });
   }

   /// <summary>
   /// Adds Groups that this Contact belongs to and Add to provided list
   /// </summary>
   /// <param name="listGroups"></param>
   internal void AddMemberGroupsToList(IList<ContactGroup> listGroups)
   {
      // Appends each group not already in the list, so calling this for several contacts builds a
      // list of distinct groups.
      IList<ContactGroup> memberGroups = this.GetGroups();
      foreach (var group in memberGroups)
      {
         if (!listGroups.Contains(group))
         {
            listGroups.Add(group);
         }
      }
   }

   /// <summary>
   /// Gets a list of groups that this contact is currently a member of. Returns an empty list
   /// if the contact is not a member of any groups, or of a type that cannot be a member of groups
   /// </summary>
   /// <returns>Returns list of groups that this contact is a member of or empty list if not in any group</returns>
   public IList<ContactGroup> GetGroups()
   {
      // Scans every group in the contact manager and tests membership with Contains on its
      // Contacts. A contact in no group gets an empty list, never null.
      var retGroup = new List<ContactGroup>();
      foreach (var group in client.ContactManager.contactGroups)
      {
         if (group.Contacts.Contains(this))
         {
            retGroup.Add(group);
         }
      }
      return retGroup;
   }

   public void SortPhoneNumbers<TKey>(Func<PhoneNumber, TKey> keySelector, IComparer<TKey> comparer)
   {
      // Delegates to phoneNumbers.Sort with the caller's key selector and comparer.
      // customPhoneNumbers is a separate list and keeps its own order.
      phoneNumbers.Sort(keySelector, comparer);
   }

   private static object OnPreferredPhoneNumberTypeCoerced(DependencyObject obj, object value)
   {
      // The checks run only for local writes, and the value passes through unchanged; rejection is
      // by exception, which reaches the property setter. ReferenceEquals means only the exact
      // ClientUser instance qualifies, not a copy of it. Example: setting MOBILE with no MOBILE
      // entry throws, while UNKNOWN skips the phone check.
      var contact = obj as Contact;

      var allowValue = value;

      if (contact.client.LocalUpdate)
      {
         if (!ReferenceEquals(contact, contact.client.ClientUser))
         {
            throw new InvalidOperationException(
               "Only your own contacts preferred number can be set");
         }

         if ((PhoneType)value != PhoneType.UNKNOWN)
         {
            bool foundMatch = false;

            foreach (var phone in contact.phoneNumbers)
            {
               if (phone.Type == (PhoneType)value)
               {
                  foundMatch = true;
                  break;
               }
            }

            if (!foundMatch)
            {
               throw new InvalidOperationException(
                  "You must set a phone number of this type before setting"
                  + " it as preferred");
            }
         }
      }

      return allowValue;
   }

   private static void OnPreferredPhoneNumberTypeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
   {
      // For a local change, the new value is converted on the dispatcher thread and then sent
      // through SetPreferredNumberType. If the adaptor throws, an Error is added and the old value
      // is written back inside RunNonLocalUpdate, the same wrapper the adaptor updates use.
      var contact = obj as Contact;

      if (contact.client.LocalUpdate)
      {

         var newValue = Contact.Convert(contact.PreferredPhoneNumberType);

         contact.Dispatcher.RunWithoutAccess(
            delegate
            {
               try
               {
                  contact.client.host.ContactAdaptor.SetPreferredNumberType(newValue);
               }
               catch (ServiceAdaptors.Exceptions.AdaptorException adaptorException)
               {
                  contact.Dispatcher.RunWithAccess(
                     delegate
                     {
                        contact.client.AddError(
                           new Error(
                              ErrorType.SetPreferredNumberTypeFailed,
                              adaptorException));

                        contact.client.RunNonLocalUpdate(
                           () =>
                              contact.PreferredPhoneNumberType = (PhoneType)args.OldValue);
                     });
               }
            });
      }
   }

   private static object OnPropertyCoerced(DependencyObject obj, object value)
   {
      // Dummy contacts count as having the capability. The actual checks are in
      // VerifyUpdateAllowed, and the value is returned unchanged when no exception is thrown.
      var contact = obj as Contact;

      contact.VerifyUpdateAllowed(contact.isDummy || contact.client.ContactManager.Capabilities.EditAllContactFields);

      return value; // Allow changes to take place.
   }

   private static object OnBasicPropertyCoerced(DependencyObject obj, object value)
   {
      var contact = obj as Contact;

      contact.VerifyUpdateAllowed(contact.isDummy || contact.client.ContactManager.Capabilities.EditContactAlias);

      return value; // Allow changes to take place.
   }

   private void VerifyUpdateAllowed(bool propertyEditCapability)
   {
      // Non-local writes and dummy contacts skip both checks. A non-copy fails first with "not
      // editable", even if the capability is also missing.
      if (!isDummy && this.client.LocalUpdate)
      {
         if (!IsCopy)
         {
            throw new InvalidOperationException("This Contact Object is not editable");
         }

         if (!propertyEditCapability)
         {
            throw new InvalidOperationException("The specified property on the Contact cannot be modified");
         }
      }
   }

   /// <summary>
   /// Does nothing; the registrations that name it get no extra behaviour on change.
   /// </summary>
   static private void OnPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
   {
   }

   private static void OnBusinessPhoneChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
   {
      // The four phone change callbacks differ only in type and property. The edit flag passed on
      // is what a newly created PhoneNumber gets when the contact is a copy.
      var contact = obj as Contact;

      contact.SyncPhoneNumber(PhoneType.BUSINESS,
         ((Contact)obj).BusinessPhone, contact.isDummy || contact.client.ContactManager.Capabilities.EditAllContactFields);
   }

   private static void OnMobilePhoneChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
   {
      var contact = obj as Contact;

      contact.SyncPhoneNumber(PhoneType.MOBILE,
         ((Contact)obj).MobilePhone, contact.isDummy || contact.client.ContactManager.Capabilities.EditAllContactFields);
   }

   private static void OnHomePhoneChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
   {
      var contact = obj as Contact;

      contact.SyncPhoneNumber(PhoneType.HOME,
         ((Contact)obj).HomePhone, contact.isDummy || contact.client.ContactManager.Capabilities.EditAllContactFields);
   }

   private static void OnOtherPhoneChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
   {
      var contact = obj as Contact;

      contact.SyncPhoneNumber(PhoneType.OTHER,
         ((Contact)obj).OtherPhone, contact.isDummy || contact.client.ContactManager.Capabilities.EditAllContactFields);
   }

   private static void OnBlockedPropertyChanged(DependencyObject obj,
                                                DependencyPropertyChangedEventArgs args)
   {
      var contact = obj as Contact;

      // Only local changes reach the service. Adaptor-driven writes of Blocked do not call Block.
      if (contact.client.LocalUpdate)
      {
         contact.Block();
      }
   }

   private PhoneNumber GetPhoneNumber(PhoneType type)
   {
      // Returns the first entry of the given type, or null. The fallback preferred entry has type
      // UNKNOWN, so a search for a standard type does not find it.
      foreach (var phoneNumber in this.PhoneNumbers)
      {
         if (phoneNumber.Type == type)
         {
            return phoneNumber;
         }
      }
      return null;
   }

   private void SyncPhoneNumber(PhoneType type, string number, bool editCap)
   {
      // Example: MobilePhone going from null to "555" with no MOBILE entry adds one, which becomes
      // DefaultPhoneNumber only if none exists. MobilePhone going back to null sets that entry's
      // number to null and removes it from phoneNumbers.
      var phone = this.GetPhoneNumber(type);

      if (!string.IsNullOrEmpty(number))
      {
         if (phone != null)
         {
            phone.Number = number;

         } else {

            var newPhone = new PhoneNumber(this, type, number,
               IsCopy ? editCap : false);
            this.phoneNumbers.Add(newPhone);
            if (this.DefaultPhoneNumber == null)
            {
               this.DefaultPhoneNumber = newPhone;
            }
         }
      }
      else if (phone != null)
      {
         phone.Number = number;
         this.phoneNumbers.Remove(phone);
      }
   }

   /// <summary>
   /// Gets an editable copy of this contact
   /// </summary>
   /// <returns>A copy of this contact which can be edited to create a new conact or edit the original</returns>
   public Contact GetCopyForEditing()
   {
      // The public constructor already makes the copy editable with a null id. Copying ContactId
      // afterwards is what sends Save on the copy down the edit route. The phone lists are rebuilt
      // after all fields are set, in the same order Update uses.
      var copy = new Contact(client);

      client.RunNonLocalUpdate(() =>
      {
         copy.IsCopy = true;
         copy.ContactId = ContactId;
         copy.UserLogonName = UserLogonName;
         copy.Title = Title;
         copy.FirstName = FirstName;
         copy.LastName = LastName;
         copy.DisplayName = DisplayName;
         copy.BusinessPhone = BusinessPhone;
         copy.HomePhone = HomePhone;
         copy.MobilePhone = MobilePhone;
         copy.OtherPhone = OtherPhone;
         copy.EmailAddress = EmailAddress;
         copy.CompanyName = CompanyName;
         copy.StreetAddress = StreetAddress;
         copy.Location = Location;
         copy.State = State;
         copy.PostalCode = PostalCode;
         copy.Country = Country;
         copy.Uri = Uri;
         copy.PhotoUri = PhotoUri;
         copy.LdapPhotoUri = LdapPhotoUri;
         copy.Type = Type;
         copy.Source = Source;

         copy.Alias = Alias;
         copy.PersonalPhotoUri = PersonalPhotoUri;
         // Presence and Capabilities are handed over as the same instances, so the copy and the
         // original share presence and capability state.
         copy.Presence = Presence;
         copy.Capabilities = Capabilities;
         copy.Blocked = Blocked;

         copy.PreferredPhoneNumberType = PreferredPhoneNumberType;
         copy.PreferredPhoneNumber = PreferredPhoneNumber;

         copy.UpdateStandardPhoneNumbers();
         // Custom numbers are copied explicitly, because UpdateStandardPhoneNumbers covers only
         // the four standard properties.
         copy.CopyCustomNumbers(this);
         copy.UpdatePreferredPhoneNumber();
      });

      return copy;
   }

   private void CopyCustomNumbers(Contact original)
   {
      // Creates new PhoneNumber objects rather than sharing the original's. Their editability
      // follows this.IsCopy alone, without the capability check used elsewhere.
      foreach (var pn in original.CustomPhoneNumbers)
      {
         var phoneNumber = new PhoneNumber(this, pn.Label, pn.Number, this.IsCopy);
         phoneNumbers.Add(phoneNumber);
         customPhoneNumbers.Add(phoneNumber);
         if (DefaultPhoneNumber == null)
         {
            DefaultPhoneNumber = phoneNumber;
         }
      }
   }

   /// <summary>
   /// Adds a new phone number to this contact
   /// </summary>
   /// <param name="label">the phone number label</param>
   /// <param name="number">the phone number</param>
   /// <returns>The phone number object containing the contact id, number and label</returns>
   public PhoneNumber AddCustomPhoneNumber(string label, string number)
   {
      // Allowed on an editable copy that has EditAllContactFields, or on a dummy; otherwise it
      // throws. The new entry is editable and appended to both lists. The number is not checked
      // for being empty or a duplicate.
      if (this.IsCopy && (isDummy || client.ContactManager.Capabilities.EditAllContactFields))
      {
         var phoneNumber = new PhoneNumber(this, label, number, true);
         phoneNumbers.Add(phoneNumber);
         customPhoneNumbers.Add(phoneNumber);
         if (DefaultPhoneNumber == null)
         {
            DefaultPhoneNumber = phoneNumber;
         }
         return phoneNumber;
      }

      throw new InvalidOperationException("This Contact Object is not editable");
   }

   /// <summary>
   /// Deletes a phone number from this contact
   /// </summary>
   /// <param name="phoneNumber">the phone number to delete from the contact</param>
   public void DeletePhoneNumber(PhoneNumber phoneNumber)
   {
      // When the rule is not met, it returns without effect or exception, unlike
      // AddCustomPhoneNumber. For a standard entry, clearing the matching property triggers
      // SyncPhoneNumber, which finds no entry of that type left and does nothing more.
      if (this.IsCopy && (isDummy || client.ContactManager.Capabilities.EditAllContactFields))
      {
         phoneNumbers.Remove(phoneNumber);
         customPhoneNumbers.Remove(phoneNumber);

         //We need to set the standard business numbers to null if the user deleted them from UI
         if (phoneNumber.Type == PhoneType.BUSINESS)
         {
            BusinessPhone = null;
         }
         else if (phoneNumber.Type == PhoneType.HOME)
         {
            HomePhone = null;
         }
         else if (phoneNumber.Type == PhoneType.MOBILE)
         {
            MobilePhone = null;
         }
         else if (phoneNumber.Type == PhoneType.OTHER)
         {
            OtherPhone = null;
         }
      }
   }

   /// <summary>
   /// Saves this contact if it is editable, otherwise does nothing. This method will create an
   /// edited copy of an existing contact or save a copy of a newly created contact
   /// </summary>
   /// <returns>contact object which is the newly saved contact with all changes</returns>
   public Contact Save()
   {
      return this.Save(false);
   }

   /// <summary>
   /// Saves this contact if it is editable, otherwise does nothing. This method will create an
   /// edited copy of an existing contact or save a copy of a newly created contact
   /// </summary>
   /// <param name="immediately">Boolean(true/false) for whether the callback should be received immediately</param>
   /// <returns>contact object which is the newly saved contact with all changes</returns>
   public virtual Contact Save(bool immediately)
   {
      // Only copies can be saved; any other contact throws InvalidOperationException. A copy with
      // an id edits the server record, and one without an id creates a new record.
      if (this.IsCopy)
      {

         if (!string.IsNullOrEmpty(ContactId))
         {
            // Returns the cached contact for that id as it is now. The NewContact is built on the
            // calling thread before dispatch, and an edit failure reaches the caller only as an
            // EditContactFailed error on the client.
            var contact = client.ContactManager.GetContactByContactId(ContactId);

            var contactId = this.ContactId;
            var newContact = ConvertToAdaptorNewContact();

            Dispatcher.RunWithoutAccess(() =>
            {
               try
               {
                  client.host.ContactAdaptor.EditContact(
                     contactId,
                     newContact);
               }
               catch (ServiceAdaptors.Exceptions.AdaptorException adaptorException)
               {
                  Dispatcher.RunWithAccess(() =>
                  { 
                     client.AddError(
                        new Error ( 
                           ErrorType.EditContactFailed,
                           adaptorException));
                  });
               }
            });

            return contact;
         }
         else
         {
            Contact returnContact = null;

            try
            {
               // The create call runs on the calling thread. The returned id is looked up with the
               // immediately flag. A null id or an adaptor failure yields null, and a failure also
               // adds a CreateNewContactFailed error.
               string contactId = this.client.host.ContactAdaptor.CreateNewContact(this.ConvertToAdaptorNewContact());
               if (contactId != null)
               {
                  returnContact = client.ContactManager.GetContactByContactId(contactId, immediately);
               }
            }
            catch (ServiceAdaptors.Exceptions.AdaptorException adaptorException)
            {
               Dispatcher.RunWithAccess(() => client.AddError(
                 new Error(
                    ErrorType.CreateNewContactFailed,
                    adaptorException)));
            }
            return returnContact;
         }
      }
      else
      {
         throw new InvalidOperationException("This Contact Object is not editable");
      }
   }

   /// <summary>
   /// This method allows for id based editing of a contact. It ignores all properties
   /// that have not changed between the given new contact and this contact.
   /// </summary>
   /// <param name="newContact"></param>
   public void EditContact(NewContact newContact)
   {
      this.EditContact(newContact, false);
   }

   /// <summary>
   /// This method allows for id based editing of a contact. It ignores all properties
   /// that have not changed between the given new contact and this contact.
   /// </summary>
   /// <param name="newContact"></param>
   /// <param name="phoneNumbersOnly">If true newContact only phones will be used</param>
   public void EditContact(NewContact newContact, bool phoneNumbersOnly)
   {
      if (newContact == null)
      {
         log.Error("Unable to edit a contact with a null NewContact!");
         return;
      }
      // Sends an edit only when the contact has an id, the manager allows editing all fields, and
      // Equals reports a difference; every other case is only logged. Example: a NewContact that
      // differs only in the letter case of FirstName counts as equal, and nothing is sent.
      if (!string.IsNullOrEmpty(this.ContactId)
      && this.client.ContactManager.Capabilities.EditAllContactFields
      && !Equals(newContact))
      {
         log.Info("Editing the contact with id: " + ContactId);
         
         // Captured before dispatch, because the delegate cannot read the dependency property.
         var contactId = this.ContactId;

         Dispatcher.RunWithoutAccess(() =>
         {
            try
            {
               if (phoneNumbersOnly)
               {
                  client.host.ContactAdaptor.EditContactPhoneNumbers(
                     contactId,
                     newContact.ConvertToAdaptorNewContact());
               }
               else
               {
                  client.host.ContactAdaptor.EditContact(
                     contactId,
                     newContact.ConvertToAdaptorNewContact());
               }
            }
            catch (ServiceAdaptors.Exceptions.AdaptorException adaptorException)
            {
               Dispatcher.RunWithAccess(() => client.AddError(
                                                 new Error(
                                                    ErrorType.EditContactFailed,
                                                    adaptorException)));
            }
         });
         // Merge is not undone if the adaptor call throws; the failure only adds an
         // EditContactFailed error.
         this.Merge(newContact, phoneNumbersOnly);
      }
      else if (string.IsNullOrEmpty(this.ContactId))
      {
         log.Error("Unable to edit a contact without a contact id!");
      }
      else if (!client.ContactManager.Capabilities.EditAllContactFields)
      {
         log.Error("Unable to edit a contact without the capability!");
      }
      else
      {
         log.Debug("The contact and new contact are equal! Edit is not necessary!");
      }
   }

   /// <summary>
   /// Saves this contact and adds it to the specified contact group when the save completes.
   /// Has no effect if the for any reason the contact is not saved
   /// </summary>
   /// <param name="group"></param>
   /// <returns></returns>
   public Contact SaveAndAddToGroup(ContactGroup group)
   {
      return this.SaveAndAddToGroup(group, false);
   }

   /// <summary>
   /// Saves this contact and adds it to the specified contact group when the save completes.
   /// Has no effect if the for any reason the contact is not saved
   /// </summary>
   /// <param name="group"></param>
   /// <param name="callbackOnAddition"></param>
   /// <returns></returns>
   public Contact SaveAndAddToGroup(ContactGroup group, bool callbackOnAddition)
   {
      // Calls Save with immediately false. A null result, such as a failed create, skips the group
      // add, so group is dereferenced only when a contact was returned.
      var saved = this.Save();
      if (saved != null)
      {
         group.AddContact(saved, callbackOnAddition);
      }

      return saved;
   }

   internal void Block()
   {
      // The id and Blocked value are captured before dispatch. The adaptor takes an array of ids,
      // here of length one.
      var contactIds = new[] { this.ContactId };
      var blockedState = Blocked;

      Dispatcher.RunWithoutAccess(() =>
      {
         try
         {
            client.host.ContactAdaptor.BlockContact(contactIds, blockedState);
         }
         catch (ServiceAdaptors.Exceptions.AdaptorException adaptorException)
         {
            Dispatcher.RunWithAccess(() => client.AddError(
                                              new Error(
                                                 ErrorType.BlockContactFailed,
                                                 adaptorException)));
         }
      });
   }

   internal ServiceAdaptors.ServiceClients.ContactService.Contact ConvertToAdaptorContact()
   {
      // Differs from ConvertToAdaptorNewContact: it includes ContactId, the combined PhotoUri and
      // Blocked, and always sets a phones array, which is empty when there are no custom numbers.
      // It omits UserLogonName.
      var adaptorContact = new ServiceAdaptors.ServiceClients.ContactService.Contact();

      adaptorContact.contactId = ContactId;
      adaptorContact.emailAddress = EmailAddress;
      adaptorContact.photoUri = PhotoUri;
      adaptorContact.title = Title;
      adaptorContact.sipUri = Uri;
      adaptorContact.blocked = Blocked;
      adaptorContact.displayName = DisplayName;
      adaptorContact.firstName = FirstName;
      adaptorContact.lastName = LastName;
      adaptorContact.nickname = Alias;
      adaptorContact.businessPhone = BusinessPhone;
      adaptorContact.mobilePhone = MobilePhone;
      adaptorContact.homePhone = HomePhone;
      adaptorContact.otherPhone = OtherPhone;
      adaptorContact.location = Location;
      adaptorContact.streetAddress = StreetAddress;
      adaptorContact.state = State;
      adaptorContact.postalCode = PostalCode;
      adaptorContact.country = Country;
      adaptorContact.companyName = CompanyName;

      adaptorContact.additionalPersonalData = new AdaptorAdditionalPersonalData();
      adaptorContact.additionalPersonalData.photoUri = PersonalPhotoUri;

      var phones = new List<AdaptorPhoneInfo>(customPhoneNumbers.Count);
      AdaptorPhoneInfo addPhone = null;
      foreach (var phone in customPhoneNumbers)
      {
         addPhone = new AdaptorPhoneInfo();
         addPhone.label = phone.Label;
         addPhone.number = phone.Number;
         phones.Add(addPhone);
      }

      adaptorContact.additionalPersonalData.phones = phones.ToArray();

      return adaptorContact;
   }

   internal ServiceAdaptors.ServiceClients.ContactService.NewContact ConvertToAdaptorNewContact()
   {
      // Sends LdapPhotoUri as photoUri and the personal photo separately. It has no id or Blocked
      // field.
      var adaptorNewContact = new ServiceAdaptors.ServiceClients.ContactService.NewContact();

      adaptorNewContact.userLogonName = UserLogonName;
      adaptorNewContact.title = Title;
      adaptorNewContact.firstName = FirstName;
      adaptorNewContact.lastName = LastName;
      adaptorNewContact.displayName = DisplayName;
      adaptorNewContact.businessPhone = BusinessPhone;
      adaptorNewContact.homePhone = HomePhone;
      adaptorNewContact.mobilePhone = MobilePhone;
      adaptorNewContact.otherPhone = OtherPhone;
      adaptorNewContact.emailAddress = EmailAddress;
      adaptorNewContact.companyName = CompanyName;
      adaptorNewContact.streetAddress = StreetAddress;
      adaptorNewContact.location = Location;
      adaptorNewContact.state = State;
      adaptorNewContact.postalCode = PostalCode;
      adaptorNewContact.country = Country;
      adaptorNewContact.sipUri = Uri;
      adaptorNewContact.photoUri = LdapPhotoUri;

      adaptorNewContact.additionalPersonalData = new AdaptorAdditionalPersonalData();

      adaptorNewContact.nickname = Alias;
      adaptorNewContact.additionalPersonalData.photoUri = PersonalPhotoUri;

      //only set if the contact has custom phone numbers
      if (this.CustomPhoneNumbers.Count > 0)
      {
         // With no custom numbers, phones stays unset on the new additionalPersonalData object.
         var phones = new List<AdaptorPhoneInfo>();

         AdaptorPhoneInfo addPhone;
         foreach (var phone in this.CustomPhoneNumbers)
         {
            addPhone = new AdaptorPhoneInfo();
            addPhone.label = phone.Label;
            addPhone.number = phone.Number;
            phones.Add(addPhone);
         }
         adaptorNewContact.additionalPersonalData.phones = phones.ToArray();
      }

      return adaptorNewContact;
   }

   /// <summary>
   /// If you do not want a contact persisted you can remove it explicitly from
   /// the contact manager cache
   /// </summary>
   public void RemoveFromCache()
   {
      // Passes a one-element list, so the contact manager removes this contact once.
      this.client.ContactManager.RemoveContactsFromCache(new List<Contact>() { this });
   }

   internal void QueueRemovalFromCache()
   {
      // Records one removal that Release carries out once retainCount drops to zero.
      queuedCacheRemovalCount++;
      if (log.IsDebugEnabled)
      {
         log.Debug(ContactId + "-" + DisplayName + " is retained so increasing"
         +" qued removals to " +queuedCacheRemovalCount);
      }
   }

   /// <summary>
   /// Returns true if the contact is currently being retained in cache by virtue of
   /// presence watching or subscription requests, otherwise false.
   /// </summary>
   /// <returns></returns>
   public bool IsRetained()
   {
      return retainCount > 0;
   }

   /// <summary>
   /// Retains the contact in the cache so that it is not paged out. Each call to Retain
   /// should be matched with a corresponding call to release.
   /// </summary>
   public void Retain()
   {
      // Each increment must be matched by one Release before queued removals can run.
      retainCount++;
      if (log.IsDebugEnabled)
      {
         log.Debug(ContactId + "-" + DisplayName +" retain incremented to "+retainCount);
      }
   }

   /// <summary>
   /// Releases one retention on the contact.
   /// </summary>
   public void Release()
   {
      // Extra calls at zero are ignored, so the count never goes negative. Example: retain twice,
      // queue two removals, then release twice; the second release sends a list containing this
      // contact twice to RemoveContactsFromCache and resets the queue.
      if (retainCount > 0)
      {
         retainCount--;
         if (log.IsDebugEnabled)
         {
            log.Debug(ContactId + "-" + DisplayName + " retain decremented to " + retainCount);
         }

         if (retainCount == 0 && queuedCacheRemovalCount > 0)
         {
            var removeContacts = new List<Contact>();
            for (var i = 0; i < queuedCacheRemovalCount; ++i)
            {
               removeContacts.Add(this);
            }
            queuedCacheRemovalCount = 0;
            if (log.IsDebugEnabled)
            {
               log.Debug(ContactId + "-" + DisplayName + " being  removed on release " 
                  + removeContacts.Count + " times");
            }
            client.ContactManager.RemoveContactsFromCache(removeContacts);
         }
      }
   }

   /// <summary>
   /// Requests to watch the presence of this contact. Always watch for a conact before
   /// displaying the contacts presence information. When finished use this API again to
   /// unwatch the contact
   /// </summary>
   public void WatchPresence(bool watch)
   {
      // Wraps this contact in a one-element list; the same call with false stops watching.
      this.client.ContactManager.WatchPresence(new List<Contact>() { this }, watch);
   }

   #region Freezable Implementation

   /// <summary>
   /// A Freezable clone starts from the parameterless constructor, so the clone is a dummy with no
   /// client. The base class copies dependency property values, but plain fields such as the phone
   /// lists and counters are not copied.
   /// </summary>
   protected override Freezable CreateInstanceCore()
   {
      return new Contact();
   }

   #endregion Freezable Implementation

   #region DependencyProperty Definitions

   /// <summary>
   /// Source has no callbacks, so it can be written on any contact without edit checks.
   /// </summary>
   public static readonly DependencyProperty SourceProperty
         = DependencyProperty.Register(
               "Source",
               typeof(ContactSource),
               typeof(Contact),
               new UIPropertyMetadata(ContactSource.Directory));

   /// <summary>
   /// Static logger shared by all contacts, named after the declaring type found through
   /// reflection.
   /// </summary>
   private readonly static log4net.ILog log
      = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

   /// <summary>
   /// The key is private so only this class can set ContactId. The public DependencyProperty is for
   /// reading and binding.
   /// </summary>
   private static readonly DependencyPropertyKey ContactIdPropertyKey =
      DependencyProperty.RegisterReadOnly("ContactId", typeof(string), typeof(Contact), new UIPropertyMetadata(null));

   public static readonly DependencyProperty ContactIdProperty = ContactIdPropertyKey.DependencyProperty;

   public static readonly DependencyProperty UserLogonNameProperty
         = DependencyProperty.Register(
               "UserLogonName",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null));

   private static readonly DependencyPropertyKey DefaultPhoneNumberPropertyKey
      = DependencyProperty.RegisterReadOnly("DefaultPhoneNumber", typeof(PhoneNumber), typeof(Contact), new UIPropertyMetadata(null));

   public static readonly DependencyProperty DefaultPhoneNumberProperty
      = DefaultPhoneNumberPropertyKey.DependencyProperty;

   private static readonly DependencyPropertyKey PreferredPhoneNumberPropertyKey
      = DependencyProperty.RegisterReadOnly("PreferredPhoneNumber", typeof(string), typeof(Contact), new UIPropertyMetadata(null));

   public static readonly DependencyProperty PreferredPhoneNumberProperty
      = PreferredPhoneNumberPropertyKey.DependencyProperty;

   /// <summary>
   /// WPF runs the coerce callback before storing a value, and runs the change callback only when
   /// the effective value actually changes.
   /// </summary>
   public static readonly DependencyProperty PreferredPhoneNumberTypeProperty
      = DependencyProperty.Register(
            "PreferredPhoneNumberType",
            typeof(PhoneType),
            typeof(Contact),
            new UIPropertyMetadata(
               PhoneType.UNKNOWN,
               OnPreferredPhoneNumberTypeChanged,
               OnPreferredPhoneNumberTypeCoerced));

   /// <summary>
   /// The standard phone properties use OnPropertyCoerced, so their edits need
   /// EditAllContactFields. Each also has its own phone-sync change callback.
   /// </summary>
   public static readonly DependencyProperty BusinessPhoneProperty
         = DependencyProperty.Register(
               "BusinessPhone",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(
                  null, 
                  OnBusinessPhoneChanged,
                  OnPropertyCoerced));

   public static readonly DependencyProperty HomePhoneProperty
         = DependencyProperty.Register(
               "HomePhone",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(
                  null, 
                  OnHomePhoneChanged,
                  OnPropertyCoerced));

   public static readonly DependencyProperty MobilePhoneProperty
         = DependencyProperty.Register(
               "MobilePhone",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(
                  null, 
                  OnMobilePhoneChanged,
                  OnPropertyCoerced));

   public static readonly DependencyProperty OtherPhoneProperty
         = DependencyProperty.Register(
               "OtherPhone",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(
                 null, 
                 OnOtherPhoneChanged, 
                 OnPropertyCoerced));

   public static readonly DependencyProperty EmailAddressProperty
         = DependencyProperty.Register(
               "EmailAddress",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   /// <summary>
   /// Kept private, so outside code reaches StreetAddress only through its CLR property; the
   /// registration itself still applies.
   /// </summary>
   private static readonly DependencyProperty StreetAddressProperty
         = DependencyProperty.Register(
               "StreetAddress",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   private static readonly DependencyProperty LocationProperty
         = DependencyProperty.Register(
               "Location",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   private static readonly DependencyProperty StateProperty
         = DependencyProperty.Register(
               "State",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   private static readonly DependencyProperty PostalCodeProperty
         = DependencyProperty.Register(
               "PostalCode",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   private static readonly DependencyProperty CountryProperty
         = DependencyProperty.Register(
               "Country",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   private static readonly DependencyProperty TitleProperty
         = DependencyProperty.Register(
               "Title",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   public static readonly DependencyProperty FirstNameProperty
         = DependencyProperty.Register(
               "FirstName",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   public static readonly DependencyProperty LastNameProperty
         = DependencyProperty.Register(
               "LastName",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   private static readonly DependencyProperty MiddleNameProperty
         = DependencyProperty.Register(
               "MiddleName",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   /// <summary>
   /// Uses the basic coerce callback, the one governed by EditContactAlias.
   /// </summary>
   public static readonly DependencyProperty AliasProperty
         = DependencyProperty.Register(
               "Alias",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnBasicPropertyCoerced));

   public static readonly DependencyProperty DisplayNameProperty
         = DependencyProperty.Register(
               "DisplayName",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   private static readonly DependencyProperty CompanyNameProperty
         = DependencyProperty.Register(
               "CompanyName",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   /// <summary>
   /// Uses the basic coerce callback, like Alias.
   /// </summary>
   public static readonly DependencyProperty UriProperty
         = DependencyProperty.Register(
               "Uri",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(
                  null, 
                  OnPropertyChanged,
                  OnBasicPropertyCoerced));

   private static readonly DependencyProperty PhotoUriProperty
         = DependencyProperty.Register(
               "PhotoUri",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   private static readonly DependencyProperty PersonalPhotoUriProperty
         = DependencyProperty.Register(
               "PersonalPhotoUri",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   public static readonly DependencyProperty LdapPhotoUriProperty
         = DependencyProperty.Register(
               "LdapPhotoUri",
               typeof(String),
               typeof(Contact),
               new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

   private static readonly DependencyPropertyKey TypePropertyKey
         = DependencyProperty.RegisterReadOnly(
               "Type",
               typeof(ContactType),
               typeof(Contact),
               new UIPropertyMetadata(ContactType.Unknown));

   public static readonly DependencyProperty TypeProperty
      = TypePropertyKey.DependencyProperty;

   private static readonly DependencyPropertyKey IsCopyPropertyKey
         = DependencyProperty.RegisterReadOnly(
               "IsCopy",
               typeof(Boolean),
               typeof(Contact),
               new UIPropertyMetadata(false));

   public static readonly DependencyProperty IsCopyProperty
      = IsCopyPropertyKey.DependencyProperty;

   /// <summary>
   /// Has no coerce callback, so a local write is not checked for IsCopy or a capability before
   /// OnBlockedPropertyChanged runs.
   /// </summary>
   private static readonly DependencyProperty BlockedProperty
         = DependencyProperty.Register(
               "Blocked",
               typeof(Boolean),
               typeof(Contact),
               new UIPropertyMetadata(
                  false,
                  OnBlockedPropertyChanged));

   /// <summary>
   /// Read-only to callers. Set by the constructors that take a client, and replaced on copies by
   /// GetCopyForEditing.
   /// </summary>
   private static readonly DependencyPropertyKey PresencePropertyKey
      = DependencyProperty.RegisterReadOnly(
            "Presence",
            typeof(Presence),
            typeof(Contact),
            new UIPropertyMetadata(null));

   public static readonly DependencyProperty PresenceProperty = PresencePropertyKey.DependencyProperty;

   private static readonly DependencyPropertyKey CapabilitiesPropertyKey
      = DependencyProperty.RegisterReadOnly(
            "Capabilities",
            typeof(ContactCapabilities),
            typeof(Contact),
            new UIPropertyMetadata(null));

   public static readonly DependencyProperty CapabilitiesProperty = CapabilitiesPropertyKey.DependencyProperty;

   #endregion DependencyProperty Definitions

   /// <summary>
   /// Created on first access of PhoneNumbers and CustomPhoneNumbers.
   /// </summary>
   private ReadOnlyObservableCollection<PhoneNumber> readOnlyPhoneNumbers;
   private ReadOnlyObservableCollection<PhoneNumber> readOnlyCustomPhoneNumbers;

   /// <summary>
   /// Number of outstanding Retain calls; IsRetained reports whether it is above zero.
   /// </summary>
   private int retainCount;

   /// <summary>
   /// Removals requested while the contact was retained. Release flushes them when retainCount
   /// reaches zero.
   /// </summary>
   private int queuedCacheRemovalCount;
}

}
