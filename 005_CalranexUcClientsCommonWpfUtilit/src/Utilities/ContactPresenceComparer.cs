/*
 * Untyped IComparer for Contact objects. It casts both arguments with as and asserts they are
 * non-null. It then orders them by PresenceStateCompareTo between the first presence and the
 * second's state.
 */
using System.Collections;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
   public class ContactPresenceComparer : IComparer
   {
      public int Compare(object x, object y)
      {
         Contact contact1 = x as Contact;
         Contact contact2 = y as Contact;

         Assertion.Assert(contact1 != null, "Contact object is null");
         Assertion.Assert(contact2 != null, "Contact object is null");

         return contact1.Presence.PresenceStateCompareTo(contact2.Presence.State);
      }
   }
}
