/*
 * Picks the text shown for a contact by falling back through its alias, display name, first and
 * last name, and URI, ending in a localized "unknown" resource. GetDisplayName applies that order
 * directly. GetSearchResultsDisplayName first tries to return whichever of the first three names
 * contains every word of a search term, then uses the same fallback. Name joining and term
 * matching are shared through private helpers.
 */
using System;
using System.Globalization;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
   public static class ContactDisplayNameSelector
   {
      #region Display name order
      /// <summary>
      /// Gets the display name for the given User.
      /// </summary>
      /// <remarks>This relies on the display name order to be set already.</remarks>
      /// <param name="user">A user.</param>
      /// <returns>The selected display name.</returns>
      public static string GetDisplayName(Contact user)
      {
         // Passes returnUnknown as true, so a missing user or a contact with no usable fields
         // yields the localized unknown text instead of null.
         return GetDisplayName(user, true);
      }

      /// <summary>
      /// With returnUnknown false, callers receive null rather than an empty string when there is
      /// no user, or no name field or URI.
      /// </summary>
      public static string GetDisplayName(Contact user, bool returnUnknown)
      {
         String displayName = string.Empty;

         if (null == user)
         {
            if (returnUnknown)
            {
               displayName = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.UnknownContactName").ToString().Trim();
            }
            else
            {
               return null;
            }
         }
         else
         {
            // Precedence is Alias, then DisplayName, then first and last name, then Uri; a field
            // counts only when it is neither null nor empty.
            if (!(String.IsNullOrEmpty(user.Alias)))
            {
               displayName = user.Alias;
            }
            else
               if (!(String.IsNullOrEmpty(user.DisplayName)))
               {
                  displayName = user.DisplayName;
               }
               else
                  if (!(String.IsNullOrEmpty(user.FirstName)) || !(String.IsNullOrEmpty(user.LastName)))
                  {
                     // Uses a single space only when both parts exist: "Ana" and "Ruiz" give "Ana
                     // Ruiz", "Ana" alone gives "Ana", "Ruiz" alone gives "Ruiz".
                     if (!(String.IsNullOrEmpty(user.FirstName)))
                     {
                        displayName = user.FirstName;

                        if (!(String.IsNullOrEmpty(user.LastName)))
                        {
                           displayName = displayName + " ";
                        }
                     }

                     if (!(String.IsNullOrEmpty(user.LastName)))
                     {
                        displayName = displayName + user.LastName;
                     }
                  }
                  else
                     if (!(string.IsNullOrEmpty(user.Uri)))
                     {
                        displayName = user.Uri;
                     }
                     else
                        if (returnUnknown)
                        {
                           displayName = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.UnknownContactName").ToString().Trim();
                        }
                        else
                        {
                           return null;
                        }
         }
         return displayName;
      }
      #endregion

      #region Search Display Name
      /// <summary>
      /// In predictive mode, returns the first of alias, display name or first-last name that
      /// contains every search word. Otherwise, or when nothing matches, it returns the plain
      /// fallback name, which here ends in the unknown resource and never in null. searchTerm is
      /// only read in predictive mode.
      /// </summary>
      public static string GetSearchResultsDisplayName(Contact user, string searchTerm, bool isPredictive)
      {
         Assertion.Assert(user != null, "Contact object is null");

         String displayName = string.Empty;

         if (!(String.IsNullOrEmpty(user.Alias)))
         {
            // The conditional short-circuits, so in non-predictive mode no matching is attempted
            // and each check falls through to the plain fallback below.
            if (isPredictive ? DisplayNameContainsSearchTerm(user.Alias, searchTerm) : false)
            {
               displayName = user.Alias;
               return displayName;
            }
         }

         if (!(String.IsNullOrEmpty(user.DisplayName)))
         {
            if (isPredictive ? DisplayNameContainsSearchTerm(user.DisplayName, searchTerm) : false)
            {
               displayName = user.DisplayName;
               return displayName;
            }
         }

         if (!(String.IsNullOrEmpty(user.FirstName)) || !(String.IsNullOrEmpty(user.LastName)))
         {
            if (isPredictive ? DisplayNameContainsSearchTerm(ContactDisplayNameSelector.FirstnameLastname(user), searchTerm) : false)
            {
               displayName = ContactDisplayNameSelector.FirstnameLastname(user);
               return displayName;
            }
         }

         // Same precedence as GetDisplayName, but without a returnUnknown option the last step
         // always looks up the unknown resource.
         if (!(String.IsNullOrEmpty(user.Alias)))
         {
            displayName = user.Alias;
         }
         else
            if (!(String.IsNullOrEmpty(user.DisplayName)))
            {
               displayName = user.DisplayName;
            }
            else
               if (!(String.IsNullOrEmpty(user.FirstName)) || !(String.IsNullOrEmpty(user.LastName)))
               {
                  displayName = ContactDisplayNameSelector.FirstnameLastname(user);
               }
               else
                  if (!string.IsNullOrEmpty(user.Uri))
                  {
                     displayName = user.Uri;
                  }
                  else
                  {
                     displayName = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.UnknownContactName").ToString().Trim();
                  }
         return displayName;
      }

      /// <summary>
      /// Joins first and last name with one space only when both are non-empty, so a missing part
      /// never leaves a stray space.
      /// </summary>
      private static string FirstnameLastname(Contact user)
      {
         string displayName = string.Empty;
         if (!(String.IsNullOrEmpty(user.FirstName)))
         {
            displayName = user.FirstName;

            if (!(String.IsNullOrEmpty(user.LastName)))
            {
               displayName = displayName + " ";
            }
         }

         if (!(String.IsNullOrEmpty(user.LastName)))
         {
            displayName = displayName + user.LastName;
         }
         return displayName;
      }
      #endregion
      /// <summary>
      /// Splits the search on commas, hyphens and spaces, dropping empty pieces. Every piece must
      /// appear in the name, comparing both after lowercasing in the current culture. For "Ana
      /// Ruiz", "ruiz-an" gives "ruiz" and "an", both found, so the result is true; "ana lopez"
      /// fails on "lopez".
      /// </summary>
      private static bool DisplayNameContainsSearchTerm(string displayName, string searchTerm)
      {
         string[] searchTerms = searchTerm.Split(new Char[] { ',', '-', ' ' },
                                                  StringSplitOptions.RemoveEmptyEntries);
         bool result = false;
         // Returns false at the first missing word; a search made only of separators yields no
         // words, so the result stays false.
         foreach (String term in searchTerms)
         {
            if (term.Length > 0)
            {
               int index = displayName.ToLower(CultureInfo.CurrentCulture)
                              .IndexOf(term.ToLower(CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
               if (index != -1)
               {
                  result = true;
               }
               else
               {
                  result = false;
                  return result;
               }
            }
         }
         return result;
      }
   }
}
