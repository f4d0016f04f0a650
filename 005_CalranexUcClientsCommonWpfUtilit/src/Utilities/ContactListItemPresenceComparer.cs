/*
 * Untyped comparer for contact-list items. It casts both arguments to ContactListItem and asserts
 * neither is null. It then orders them by PresenceStateCompareTo on their contacts' presence.
 */
using System.Collections;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
   public class ContactListItemPresenceComparer : IComparer
   {
      public int Compare(object x, object y)
      {
         ContactListItem contact1 = x as ContactListItem;
         ContactListItem contact2 = y as ContactListItem;

         Assertion.Assert(contact1 != null, "Contact object is null");
         Assertion.Assert(contact2 != null, "Contact object is null");

         return contact1.Contact.Presence.PresenceStateCompareTo(contact2.Contact.Presence.State);
      }
   }
}
