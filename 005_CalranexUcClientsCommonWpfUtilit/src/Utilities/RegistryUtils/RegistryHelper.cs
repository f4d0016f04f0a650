/*
 * Wraps Microsoft.Win32 registry access for four root hives in static calls that catch the
 * expected registry exceptions and return null or false instead, storing the cause in one shared
 * error code that LastRegError exposes. Each method turns the base key selector into
 * Registry.CurrentUser, LocalMachine, ClassesRoot or Users through its own switch. The typed
 * getters and setters lead into ReadSubKeyValue and WriteSubKeyValue. Those open keys through
 * OpenSubKey or CreateSubKey with logging suppressed and close them in finally blocks, so the
 * outer method logs the code the inner call stored. MoveOrCopySubKey is built from the existence
 * check, enumeration, read, write and tree-delete calls. Most calls set or clear the single static
 * code, so it must be read right after the call it is meant to describe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using Microsoft.Win32;
using System.Security;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils
{
    /// <summary>
    /// All members are static. The only mutable state is the last error code, which every caller
    /// shares.
    /// </summary>
    public class RegistryHelper
    {
        /// <summary>
        /// One logger for the whole class, obtained for the type that declares this initializer, so
        /// all messages from these methods follow that logger's level settings.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Internal registry error codes
        /// </summary>
        public enum RegErrorCodes
        {
            /// <summary>
            /// NoError is what ClearLastError stores after a successful operation. Every other
            /// member is stored by SetLastError, either from a validation branch or from a catch
            /// block below.
            /// </summary>
            NoError,
            NullSubKeyName,
            EmptySubKeyName,
            NoCreateOpenKeyPermissions,
            NoOpenKeyPermissions,
            NoReadKeyPermissions,
            NoCreateModifyKeyPermissions,
            NoDeleteKeyPermissions,
            NoDeleteValuePermissions,
            ClosedKeyAccessDenied,
            InsufficentAccessRights,
            /// <summary>
            /// Stored for an IOException by CreateSubKey, OpenSubKey, SetBooleanValue and
            /// DeleteSubKeyTree. WriteSubKeyValue maps the same exception type to
            /// RootLevelNodeAccessDenied instead.
            /// </summary>
            IOError,
            /// <summary>
            /// Stored when OpenSubKey gets null back, when DeleteSubKey gets an ArgumentException,
            /// and when MoveOrCopySubKey finds no source key.
            /// </summary>
            KeyNotFound,
            UnsupportedDataType,
            RootLevelNodeAccessDenied,
            RootHiveDeletionDenied,
            /// <summary>
            /// Stored when ReadSubKeyValue reads null data, and when DeleteSubKeyValue gets an
            /// ArgumentException for the value name.
            /// </summary>
            ValueNameNotFound,
            /// <summary>
            /// Stored for any IOException in the read-side paths (value reads, the value existence
            /// check and both enumerations), whatever caused the IO failure.
            /// </summary>
            KeyMarkedForDeletion,
            KeyHasChildSubkeys,
            CreateSubKeyFailed,
            InvalidBaseKeySpecified,
        }

        /// <summary>
        /// Stores the last error code (if any) encountered during a registry operation
        /// </summary>
        private static RegErrorCodes lastRegError;

        /// <summary>
        /// Utility method to create/open a subkey
        /// Returns the RegistryKey object representing the subkey
        /// Note the caller of this method must close the RegistryKey object when it is no
        /// longer needed since that will trigger a flush of the object to disk.
        /// </summary>
        /// <param name="baseKey"></param>
        /// <param name="subKeyName"></param>
        /// <returns></returns>
        public static RegistryKey CreateSubKey(RegistryBaseKey baseKey, string subKeyName)
        {
            // Passes false for bSuppressLogging, so the debug and error messages of the
            // three-argument form are written.
            return (CreateSubKey(baseKey, subKeyName, false));
        }

        /// <summary>
        /// Utility method to create/open a subkey
        /// Returns the RegistryKey object representing the subkey
        /// Note the caller of this method must close the RegistryKey object when it is no
        /// longer needed since that will trigger a flush of the object to disk.
        /// </summary>
        /// <param name="baseKey"></param>
        /// <param name="subKeyName"></param>
        /// <param name="bSuppressLogging"></param>
        /// <returns></returns>
        public static RegistryKey CreateSubKey(RegistryBaseKey baseKey, string subKeyName, bool bSuppressLogging)
        {
            // Stays null on each failure path. Callers test the result for null and then read
            // LastRegError for the reason.
            RegistryKey regKey = null;

            try
            {
                // WriteSubKeyValue, SetBooleanValue and MoveOrCopySubKey call this form with
                // suppression on. That lets each of them write one message of its own that quotes
                // the code stored here.
                if (!bSuppressLogging)
                    log.DebugFormat("Creating/Opening registry subkey: {0}...", LogRegistryKey(baseKey, subKeyName, null));

                // Null and empty names are rejected before any registry call is made. Only the
                // exact empty string counts as empty; a name made of spaces goes on to the
                // registry call.
                if (subKeyName != null)
                {
                    if (!(String.Empty.Equals(subKeyName)))
                    {
                        switch (baseKey)
                        {
                            case RegistryBaseKey.HKEY_CURRENT_USER:
                                // First asks for a key that is read/write across its whole
                                // subtree; if that yields null, a second attempt uses the default
                                // permission check. The other three hives repeat the same two-step
                                // pattern.
                                regKey = Registry.CurrentUser.CreateSubKey(subKeyName, RegistryKeyPermissionCheck.ReadWriteSubTree);
                                if (regKey == null)
                                    regKey = Registry.CurrentUser.CreateSubKey(subKeyName);
                                
                                break;
                            case RegistryBaseKey.HKEY_LOCAL_MACHINE:
                                regKey = Registry.LocalMachine.CreateSubKey(subKeyName, RegistryKeyPermissionCheck.ReadWriteSubTree);
                                if (regKey == null)
                                    regKey = Registry.LocalMachine.CreateSubKey(subKeyName);

                                break;
                            case RegistryBaseKey.HKEY_CLASSES_ROOT:
                                regKey = Registry.ClassesRoot.CreateSubKey(subKeyName, RegistryKeyPermissionCheck.ReadWriteSubTree);
                                if (regKey == null)
                                    regKey = Registry.ClassesRoot.CreateSubKey(subKeyName);

                                break;
                            case RegistryBaseKey.HKEY_USERS:
                                regKey = Registry.Users.CreateSubKey(subKeyName, RegistryKeyPermissionCheck.ReadWriteSubTree);
                                if (regKey == null)
                                    regKey = Registry.Users.CreateSubKey(subKeyName);

                                break;

                            // Reached for a base key value that none of the four cases handle.
                            // regKey stays null, so the null branch below also runs, and the
                            // stored code ends as CreateSubKeyFailed.
                            default:
                                if (!bSuppressLogging)
                                    log.ErrorFormat("An unknown registry base key [{0}] was specified.", baseKey.ToString());
                                SetLastError(RegErrorCodes.InvalidBaseKeySpecified);
                                break;
                        }

                        // A non-null key clears any code left by an earlier call, so every
                        // successful return of this method leaves NoError.
                        if (regKey != null)
                            ClearLastError();
                        else
                        {
                            if (!bSuppressLogging)
                                log.Error("Failed to create/open the specified registry subkey.");
                            SetLastError(RegErrorCodes.CreateSubKeyFailed);
                        }

                    }
                    else
                    {
                        if (!bSuppressLogging)
                            log.Warn("An empty subkey name was specified... Access request to root hive ignored...");
                        SetLastError(RegErrorCodes.EmptySubKeyName);
                    }
                }
                else
                {
                    if (!bSuppressLogging)
                        log.Error("A null subkey name was specified");
                    SetLastError(RegErrorCodes.NullSubKeyName);
                }
            }
            catch (ArgumentNullException)
            {
                if (!bSuppressLogging)
                    log.Error("A null subkey name was specified");
                SetLastError(RegErrorCodes.NullSubKeyName);
            }
            catch (SecurityException)
            {
                if (!bSuppressLogging)
                    log.Error("The user does not have the permissions required to create or open the registry key.");
                SetLastError(RegErrorCodes.NoCreateOpenKeyPermissions);
            }
            catch (ObjectDisposedException)
            {
                if (!bSuppressLogging)
                    log.Error("The current RegistryKey object is closed. Closed keys cannot be accessed.");
                SetLastError(RegErrorCodes.ClosedKeyAccessDenied);
            }
            catch (UnauthorizedAccessException)
            {
                if (!bSuppressLogging)
                    log.Error("The current RegistryKey object cannot be written to; for example, it was not opened as a writable key, or the user does not have the required access rights.");
                SetLastError(RegErrorCodes.InsufficentAccessRights);
            }
            catch (IOException e)
            {
                if (!bSuppressLogging)
                    log.Error("IO exception: " + e);
                SetLastError(RegErrorCodes.IOError);
            }

            // A non-null key is owned by the caller. Inside this class, WriteSubKeyValue and
            // SetBooleanValue close it in finally, and MoveOrCopySubKey closes it at once after
            // only checking that the destination exists.
            return (regKey);
        }

        /// <summary>
        /// Same as the four-argument form, with messages enabled.
        /// </summary>
        public static RegistryKey OpenSubKey(RegistryBaseKey baseKey, string subKeyName, bool bWriteable)
        {
            return (OpenSubKey(baseKey, subKeyName, bWriteable, false));
        }

        /// <summary>
        /// Opens an existing subkey without creating it; bWriteable chooses read-only or read/write
        /// access. A null return means the key is missing, the hive selector is not handled, or one
        /// of the caught exceptions occurred, and LastRegError tells which.
        /// </summary>
        public static RegistryKey OpenSubKey(RegistryBaseKey baseKey, string subKeyName, bool bWriteable, bool bSuppressLogging)
        {
            RegistryKey regKey = null;

            try
            {
                if (!bSuppressLogging)
                    log.DebugFormat("Opening registry subkey: {0} with {1} access...", LogRegistryKey(baseKey, subKeyName, null), bWriteable ? "Read/Write" : "Read Only");

                // Uses the same null and empty checks as CreateSubKey, so neither kind of name
                // reaches the registry API.
                if (subKeyName != null)
                {
                    if (!(String.Empty.Equals(subKeyName)))
                    {
                        switch (baseKey)
                        {
                            case RegistryBaseKey.HKEY_CURRENT_USER:
                                // The registry call returns null rather than throwing when the
                                // subkey does not exist. The KeyNotFound branch below relies on
                                // that null.
                                regKey = Registry.CurrentUser.OpenSubKey(subKeyName, bWriteable);
                                break;
                            case RegistryBaseKey.HKEY_LOCAL_MACHINE:
                                regKey = Registry.LocalMachine.OpenSubKey(subKeyName, bWriteable);
                                break;
                            case RegistryBaseKey.HKEY_CLASSES_ROOT:
                                regKey = Registry.ClassesRoot.OpenSubKey(subKeyName, bWriteable);
                                break;
                            case RegistryBaseKey.HKEY_USERS:
                                regKey = Registry.Users.OpenSubKey(subKeyName, bWriteable);
                                break;
                            // For an unhandled base key the null branch below also runs, so the
                            // stored code ends as KeyNotFound rather than InvalidBaseKeySpecified.
                            default:
                                if (!bSuppressLogging)
                                    log.ErrorFormat("An unknown registry base key [{0}] was specified.", baseKey.ToString());
                                SetLastError(RegErrorCodes.InvalidBaseKeySpecified);
                                break;
                        }

                        // Success clears the shared code. DoesSubKeyExist and both enumerations
                        // call in here with logging suppressed and look only at whether a key came
                        // back.
                        if (regKey != null)
                            ClearLastError();
                        else
                        {
                            if (!bSuppressLogging)
                                log.Error("Failed to open the specified registry subkey.");
                            SetLastError(RegErrorCodes.KeyNotFound);
                        }
                    }
                    else
                    {
                        if (!bSuppressLogging)
                            log.Warn("An empty subkey name was specified... Access request to root hive ignored...");
                        SetLastError(RegErrorCodes.EmptySubKeyName);
                    }
                }
                else
                {
                    if (!bSuppressLogging)
                        log.Error("A null subkey name was specified");
                    SetLastError(RegErrorCodes.NullSubKeyName);
                }

            }
            catch (ArgumentNullException)
            {
                if (!bSuppressLogging)
                    log.Error("A null subkey name was specified");
                SetLastError(RegErrorCodes.NullSubKeyName);
            }
            catch (ObjectDisposedException)
            {
                if (!bSuppressLogging)
                    log.Error("The current RegistryKey object is closed. Closed keys cannot be accessed.");
                SetLastError(RegErrorCodes.ClosedKeyAccessDenied);
            }
            catch (SecurityException)
            {
                if (!bSuppressLogging)
                    log.Error("The user does not have the permissions required to read the registry key.");
                SetLastError(RegErrorCodes.NoOpenKeyPermissions);
            }
            catch (IOException e)
            {
                if (!bSuppressLogging)
                    log.Error("IO exception: " + e);
                SetLastError(RegErrorCodes.IOError);
            }

            // Ownership of a non-null key passes to the caller. Every caller in this class closes
            // it, either in a finally block or right after use.
            return (regKey);
        }

        /// <summary>
        /// The shorter overloads pass RegistryValueKind.Unknown, logging enabled, or both. With
        /// Unknown, the registry API infers the stored type from the .NET type of valueData; for
        /// example, an int becomes a DWORD and a string becomes a string value.
        /// </summary>
        public static bool WriteSubKeyValue(RegistryBaseKey baseKey, string subKeyName, string valueName, object valueData)
        {
            return (WriteSubKeyValue(baseKey, subKeyName, valueName, valueData, RegistryValueKind.Unknown, false));
        }

        public static bool WriteSubKeyValue(RegistryBaseKey baseKey, string subKeyName, string valueName, object valueData, bool bSuppressLogging)
        {
            return (WriteSubKeyValue(baseKey, subKeyName, valueName, valueData, RegistryValueKind.Unknown, bSuppressLogging));
        }

        public static bool WriteSubKeyValue(RegistryBaseKey baseKey, string subKeyName, string valueName, object valueData, RegistryValueKind valueKind)
        {
            return (WriteSubKeyValue(baseKey, subKeyName, valueName, valueData, valueKind, false));
        }

        /// <summary>
        /// Creates the subkey if it is absent, writes one value, and closes the key in finally.
        /// Returns true only when SetValue completed. On false, LastRegError holds either the code
        /// from the inner CreateSubKey or the one from this method's own handlers.
        /// </summary>
        public static bool WriteSubKeyValue(RegistryBaseKey baseKey, string subKeyName, string valueName, object valueData, RegistryValueKind valueKind, bool bSuppressLogging)
        {
            bool bWriteSucceeded = false;
            RegistryKey regKey = null;

            try
            {
                if (!bSuppressLogging)
                    log.DebugFormat("Writing registry subkey value: {0}...", LogRegistryKey(baseKey, subKeyName, valueName));

                // Logging is suppressed in the inner call so that a failure is reported once, by
                // the else branch below, with the inner error code in the message.
                regKey = CreateSubKey(baseKey, subKeyName, true);

                if (regKey != null)
                {
                    // A null or empty valueName writes the key's default value. Data whose type
                    // does not fit valueKind raises ArgumentException, which is recorded below as
                    // UnsupportedDataType.
                    regKey.SetValue(valueName, valueData, valueKind);
                    ClearLastError();
                    bWriteSucceeded = true;
                }
                else
                {
                    // No new code is stored here. The code set inside CreateSubKey is kept and
                    // quoted in the message.
                    if ((lastRegError != RegErrorCodes.NoError) && !bSuppressLogging)
                        log.ErrorFormat("Failed to create/open registry subkey {0} for writing because of the following error: {1}...", LogRegistryKey(baseKey, subKeyName, null), lastRegError.ToString());
                }

            }
            catch (ArgumentNullException)
            {
                // CreateSubKey has already screened the subkey name, so this handler is reached
                // when SetValue gets null valueData. This catch must stay above the
                // ArgumentException one, because ArgumentNullException derives from it and a later
                // placement would not compile.
                if (!bSuppressLogging)
                    log.Error("A null subkey name was specified");
                SetLastError(RegErrorCodes.NullSubKeyName);
            }
            catch (ArgumentException)
            {
                if (!bSuppressLogging)
                    log.ErrorFormat("Value is an unsupported data type [{0}]", valueData != null ? valueData.GetType().ToString() : "UnknownType");
                SetLastError(RegErrorCodes.UnsupportedDataType);
            }
            catch (ObjectDisposedException)
            {
                if (!bSuppressLogging)
                    log.Error("The current RegistryKey object is closed. Closed keys cannot be accessed.");
                SetLastError(RegErrorCodes.ClosedKeyAccessDenied);
            }
            catch (UnauthorizedAccessException)
            {
                if (!bSuppressLogging)
                    log.Error("The RegistryKey is read-only, and cannot be written to; for example, the key has not been opened with write access.");
                SetLastError(RegErrorCodes.InsufficentAccessRights);
            }
            catch (SecurityException)
            {
                if (!bSuppressLogging)
                    log.Error("The user does not have the permissions required to create or modify registry keys.");
                SetLastError(RegErrorCodes.NoCreateModifyKeyPermissions);
            }
            catch (IOException e)
            {
                // Every IOException that reaches this method is recorded as
                // RootLevelNodeAccessDenied, whatever its cause. CreateSubKey handles its own IO
                // failures and returns null, so those never arrive here.
                if (!bSuppressLogging)
                    log.Error("The RegistryKey object represents a root-level node, and the operating system is Windows 2000, Windows XP, or Windows Server 2003. IO Exception " + e);
                SetLastError(RegErrorCodes.RootLevelNodeAccessDenied);
            }
            finally
            {
                // The key from CreateSubKey is owned by this method, so it is closed whether the
                // write succeeded, failed or threw.
                if (regKey != null)
                    regKey.Close();
            }

            return (bWriteSucceeded);
        }

        /// <summary>
        /// An alias for WriteSubKeyValue, with the value type inferred from the data.
        /// </summary>
        public static bool SetValue(RegistryBaseKey baseKey, string subKeyName, string valueName, object valueData)
        {
            return (SetValue(baseKey, subKeyName, valueName, valueData, false));
        }

        public static bool SetValue(RegistryBaseKey baseKey, string subKeyName, string valueName, object valueData, bool bSuppressLogging)
        {
            return (WriteSubKeyValue(baseKey, subKeyName, valueName, valueData, bSuppressLogging));
        }

        public static bool SetBooleanValue(RegistryBaseKey baseKey, string subKeyName, string valueName, bool bValue)
        {
            return (SetBooleanValue(baseKey, subKeyName, valueName, bValue, false));
        }

        /// <summary>
        /// Method to set a boolean into a REG_DWORD value or REG_SZ value while maintaining 
        /// the original registry value type
        /// </summary>
        /// <param name="baseKey"></param>
        /// <param name="subKeyName"></param>
        /// <param name="valueName"></param>
        /// <param name="bValue"></param>
        /// <param name="bSuppressLogging"></param>
        /// <returns></returns>
        public static bool SetBooleanValue(RegistryBaseKey baseKey, string subKeyName, string valueName, bool bValue, bool bSuppressLogging)
        {
            // Reads the existing value first so that its type is kept. A DWORD gets 1 or 0 as
            // Int32, a string gets "1" or "0", and a missing value is created as a DWORD. For
            // example, an existing string "yes" set to false becomes "0" and stays a string.
            bool bWriteSucceeded = false;
            RegistryKey regKey = null;

            try
            {
                if (!bSuppressLogging)
                    log.DebugFormat("Writing registry subkey value: {0}...", LogRegistryKey(baseKey, subKeyName, valueName));

                // Opened through CreateSubKey, so the write works even when the subkey does not
                // exist yet; in that case the GetValue below returns null and the DWORD path is
                // taken.
                regKey = CreateSubKey(baseKey, subKeyName, true);

                if (regKey != null)
                {
                    RegistryValueKind valueKind = RegistryValueKind.Unknown;
                    object valueData = regKey.GetValue(valueName);

                    if (valueData != null)
                    {
                        // Only the DWORD and string kinds are kept. Any other existing kind, such
                        // as binary or QWORD, maps to Unknown, so neither write branch runs, the
                        // method returns false, and the stored value is left as it was.
                        RegistryValueKind queryValueKind = regKey.GetValueKind(valueName);
                        switch (queryValueKind)
                        {
                            case RegistryValueKind.DWord:
                                valueKind = RegistryValueKind.DWord;
                                break;
                            case RegistryValueKind.String:
                                valueKind = RegistryValueKind.String;
                                break;
                            default:
                                valueKind = RegistryValueKind.Unknown;
                                break;
                        }
                    }
                    else
                    {
                        // Setting the value as a REG_DWORD (metro persistent storage style)
                        valueKind = RegistryValueKind.DWord;
                    }

                    // Both branches store the same truth value in the existing form.
                    // GetBooleanValue reads either form back, because MakeIntegerFromRegistryValue
                    // accepts both an int and a numeric string.
                    if (valueKind == RegistryValueKind.DWord)
                    {
                        if (bValue)
                            regKey.SetValue(valueName, (Int32)1, valueKind);
                        else
                            regKey.SetValue(valueName, (Int32)0, valueKind);

                        ClearLastError();
                        bWriteSucceeded = true;
                    }
                    else if (valueKind == RegistryValueKind.String)
                    {
                        if (bValue)
                            regKey.SetValue(valueName, "1", valueKind);
                        else
                            regKey.SetValue(valueName, "0", valueKind);

                        ClearLastError();
                        bWriteSucceeded = true;
                    }
                }
                else
                {
                    if ((lastRegError != RegErrorCodes.NoError) && !bSuppressLogging)
                        log.ErrorFormat("Failed to create/open registry subkey for writing {0} because of the following error {1}...", LogRegistryKey(baseKey, subKeyName, null), lastRegError.ToString());
                }

            }
            catch (ArgumentNullException)
            {
                if (!bSuppressLogging)
                    log.Error("A null subkey name was specified");
                SetLastError(RegErrorCodes.NullSubKeyName);
            }
            catch (ArgumentException)
            {
                if (!bSuppressLogging)
                    log.Error("Value is an unsupported data type");
                SetLastError(RegErrorCodes.UnsupportedDataType);
            }
            catch (SecurityException)
            {
                if (!bSuppressLogging)
                {
                    log.Error("The user does not have the permissions required to create or open the registry key.");
                    SetLastError(RegErrorCodes.NoCreateOpenKeyPermissions);
                }
            }
            catch (ObjectDisposedException)
            {
                if (!bSuppressLogging)
                    log.Error("The current RegistryKey object is closed. Closed keys cannot be accessed.");
                SetLastError(RegErrorCodes.ClosedKeyAccessDenied);
            }
            catch (UnauthorizedAccessException)
            {
                if (!bSuppressLogging)
                    log.Error("The current RegistryKey object cannot be written to; for example, it was not opened as a writable key, or the user does not have the required access rights.");
                SetLastError(RegErrorCodes.InsufficentAccessRights);
            }
            catch (IOException e)
            {
                if (!bSuppressLogging)
                    log.Error("IO exception: " + e);
                SetLastError(RegErrorCodes.IOError);
            }
            finally
            {
                // Closed here just as in WriteSubKeyValue, which also covers the paths where
                // nothing was written.
                if (regKey != null)
                    regKey.Close();
            }

            return (bWriteSucceeded);
        }

        public static bool SetIntegerValue(RegistryBaseKey baseKey, string subKeyName, string valueName, int intValue)
        {
            return (SetIntegerValue(baseKey, subKeyName, valueName, intValue, false));
        }

        /// <summary>
        /// Forces the DWORD kind, so the int replaces any existing value of that name as a 32-bit
        /// value, whatever type the old value had.
        /// </summary>
        public static bool SetIntegerValue(RegistryBaseKey baseKey, string subKeyName, string valueName, int intValue, bool bSuppressLogging)
        {
            return (WriteSubKeyValue(baseKey, subKeyName, valueName, intValue, RegistryValueKind.DWord, bSuppressLogging));
        }

        public static bool SetStringValue(RegistryBaseKey baseKey, string subKeyName, string valueName, string strValue)
        {
            return (SetStringValue(baseKey, subKeyName, valueName, strValue, false));
        }

        /// <summary>
        /// Forces the string kind rather than letting the type be inferred from the data.
        /// </summary>
        public static bool SetStringValue(RegistryBaseKey baseKey, string subKeyName, string valueName, string strValue, bool bSuppressLogging)
        {
            return (WriteSubKeyValue(baseKey, subKeyName, valueName, strValue, RegistryValueKind.String, bSuppressLogging));
        }

        public static object ReadSubKeyValue(RegistryBaseKey baseKey, string subKeyName, string valueName)
        {
            return (ReadSubKeyValue(baseKey, subKeyName, valueName, false));
        }

        /// <summary>
        /// Opens the subkey read-only, fetches one value and closes the key. Returns the raw boxed
        /// data (int for a DWORD, string for a string value, and so on). Returns null when the key
        /// cannot be opened, the value is absent, or a caught exception occurs; LastRegError tells
        /// these cases apart.
        /// </summary>
        public static object ReadSubKeyValue(RegistryBaseKey baseKey, string subKeyName, string valueName, bool bSuppressLogging)
        {
            RegistryKey regKey = null;
            object valueData = null;

            try
            {
                if (!bSuppressLogging)
                    log.DebugFormat("Reading registry subkey value: {0}...", LogRegistryKey(baseKey, subKeyName, valueName));

                // Unlike the write path, this passes the caller's bSuppressLogging on, so with
                // logging enabled both OpenSubKey and this method log a failed open.
                regKey = OpenSubKey(baseKey, subKeyName, false, bSuppressLogging);

                if (regKey != null)
                {
                    // GetValue returns null for a name that does not exist rather than throwing,
                    // which is why a null result here is treated as ValueNameNotFound.
                    valueData = regKey.GetValue(valueName);

                    if (valueData != null)
                        ClearLastError();
                    else
                    {
                        if (!bSuppressLogging)
                            log.WarnFormat("Registry Value [{0}] was not found under the subkey [{1}], returning null.", valueName, LogRegistryKey(baseKey, subKeyName, null));
                        SetLastError(RegErrorCodes.ValueNameNotFound);
                    }
                }
                else
                {
                    // The code stored by OpenSubKey, such as KeyNotFound or NullSubKeyName, is
                    // kept unchanged.
                    if ((lastRegError != RegErrorCodes.NoError) && !bSuppressLogging)
                        log.ErrorFormat("Failed to open registry subkey {0} for reading because of the following error: {1}...", LogRegistryKey(baseKey, subKeyName, null), lastRegError.ToString());
                }
            }
            catch (SecurityException)
            {
                if (!bSuppressLogging)
                    log.Error("The user does not have the permissions required to read from the registry key. ");
                SetLastError(RegErrorCodes.NoReadKeyPermissions);
            }
            catch (ObjectDisposedException)
            {
                if (!bSuppressLogging)
                    log.Error("The current RegistryKey object is closed. Closed keys cannot be accessed.");
                SetLastError(RegErrorCodes.ClosedKeyAccessDenied);
            }
            catch (IOException)
            {
                if (!bSuppressLogging)
                    log.Error("The RegistryKey that contains the specified value has been marked for deletion. ");
                SetLastError(RegErrorCodes.KeyMarkedForDeletion);
            }
            catch (UnauthorizedAccessException)
            {
                if (!bSuppressLogging)
                    log.Warn("The user does not have the necessary registry rights.");
                SetLastError(RegErrorCodes.InsufficentAccessRights);
            }
            finally
            {
                // The key is read-only and owned by this method, so it is closed before the value
                // is returned.
                if (regKey != null)
                    regKey.Close();
            }

            return (valueData);
        }

        public static object GetValue(RegistryBaseKey baseKey, string subKeyName, string valueName)
        {
            return (GetValue(baseKey, subKeyName, valueName, false));
        }

        /// <summary>
        /// An alias that forwards to ReadSubKeyValue unchanged.
        /// </summary>
        public static object GetValue(RegistryBaseKey baseKey, string subKeyName, string valueName, bool bSuppressLogging)
        {
            return (ReadSubKeyValue(baseKey, subKeyName, valueName, bSuppressLogging));
        }

        public static bool? GetBooleanValue(RegistryBaseKey baseKey, string subKeyName, string valueName)
        {
            return (GetBooleanValue(baseKey, subKeyName, valueName, false));
        }

        /// <summary>
        /// Builds on GetIntegerValue: 0 becomes false, any other integer becomes true, and null
        /// (missing, unreadable or non-numeric data) stays null. For example, a DWORD 1 or a string
        /// "5" gives true, while a string "true" gives null because it does not parse as an
        /// integer.
        /// </summary>
        public static bool? GetBooleanValue(RegistryBaseKey baseKey, string subKeyName, string valueName, bool bSuppressLogging)
        {
            bool? boolValue = null;
            int? intValue = GetIntegerValue(baseKey, subKeyName, valueName, bSuppressLogging);
            if (intValue != null)
            {
                if (intValue == 0)
                    boolValue = false;
                else
                    boolValue = true;
            }

            return (boolValue);
        }

        public static int? GetIntegerValue(RegistryBaseKey baseKey, string subKeyName, string valueName)
        {
            return (GetIntegerValue(baseKey, subKeyName, valueName, false));
        }

        /// <summary>
        /// Reads the raw data and converts it with MakeIntegerFromRegistryValue, so both DWORD data
        /// and numeric strings yield a number. A value that exists but does not convert gives null
        /// while LastRegError stays NoError, so that code alone does not separate this case from
        /// success.
        /// </summary>
        public static int? GetIntegerValue(RegistryBaseKey baseKey, string subKeyName, string valueName, bool bSuppressLogging)
        {
            int? intValue = null;
            object objectValue = ReadSubKeyValue(baseKey, subKeyName, valueName, bSuppressLogging);
            if (objectValue != null)
                intValue = MakeIntegerFromRegistryValue(objectValue); 

            return (intValue);
        }

        public static string GetStringValue(RegistryBaseKey baseKey, string subKeyName, string valueName)
        {
            return (GetStringValue(baseKey, subKeyName, valueName, false));
        }

        /// <summary>
        /// Returns only data that is already a string. DWORD data is not turned into text, and a
        /// multi-string array is not joined; both give null.
        /// </summary>
        public static string GetStringValue(RegistryBaseKey baseKey, string subKeyName, string valueName, bool bSuppressLogging)
        {
            string strValue = null;
            object objectValue = ReadSubKeyValue(baseKey, subKeyName, valueName, bSuppressLogging);
            if (objectValue != null && objectValue is string)
                strValue = objectValue.ToString();

            return (strValue);
        }

        public static string[] EnumSubKeyNames(RegistryBaseKey baseKey, string subKeyName)
        {
            return (EnumSubKeyNames(baseKey, subKeyName, false));
        }

        /// <summary>
        /// Lists the immediate child subkey names of one key. Returns null when the key cannot be
        /// opened or a caught exception occurs, and an empty array for a key without children, so
        /// callers such as MoveOrCopySubKey test for null, not for length.
        /// </summary>
        public static string[] EnumSubKeyNames(RegistryBaseKey baseKey, string subKeyName, bool bSuppressLogging)
        {
            RegistryKey regKey = null;
            string[] subKeyNames = null;

            try
            {
                if (!bSuppressLogging)
                    log.DebugFormat("Enumerating all child subkey names under the registry subkey: {0}...", LogRegistryKey(baseKey, subKeyName, null));

                // The open is silent whatever bSuppressLogging says. A failure is reported once,
                // in the else branch below, with the code OpenSubKey stored.
                regKey = OpenSubKey(baseKey, subKeyName, false, true);

                if (regKey != null)
                {
                    // Only one level is returned, and the names are relative to subKeyName, which
                    // is why MoveOrCopySubKey joins them to the parent path with a backslash.
                    subKeyNames = regKey.GetSubKeyNames();

                    if (!bSuppressLogging)
                        log.DebugFormat("Enumeration of child subkey names was successful. {0} subkeys were found.", subKeyNames.Length);

                    ClearLastError();
                }
                else
                {
                    if ((lastRegError != RegErrorCodes.NoError) && !bSuppressLogging)
                        log.ErrorFormat("Failed to open registry subkey {0} for enumeration because of the following error: {1}...", LogRegistryKey(baseKey, subKeyName, null), lastRegError.ToString());
                }
            }
            catch (SecurityException)
            {
                if (!bSuppressLogging)
                    log.Error("The user does not have the permissions required to read from the registry key.");

                SetLastError(RegErrorCodes.NoReadKeyPermissions);
            }
            catch (ObjectDisposedException)
            {
                if (!bSuppressLogging)
                    log.Error("The current RegistryKey object is closed. Closed keys cannot be accessed.");
                SetLastError(RegErrorCodes.ClosedKeyAccessDenied);
            }
            catch (UnauthorizedAccessException)
            {
                if (!bSuppressLogging)
                    log.Error("The user does not have the necessary registry rights.");
                SetLastError(RegErrorCodes.InsufficentAccessRights);
            }
            catch (IOException)
            {
                if (!bSuppressLogging)
                    log.Error("A system error occurred; for example, the current key has been deleted.");
                SetLastError(RegErrorCodes.KeyMarkedForDeletion);
            }
            finally
            {
                if (regKey != null)
                    regKey.Close();
            }

            return (subKeyNames);
        }

        public static string[] EnumSubKeyValueNames(RegistryBaseKey baseKey, string subKeyName)
        {
            return (EnumSubKeyValueNames(baseKey, subKeyName, false));
        }

        /// <summary>
        /// Same shape as EnumSubKeyNames, but lists the key's value names. Null signals failure,
        /// and an empty array means a key without values.
        /// </summary>
        public static string[] EnumSubKeyValueNames(RegistryBaseKey baseKey, string subKeyName, bool bSuppressLogging)
        {
            RegistryKey regKey = null;
            string[] valueNames = null;

            try
            {
                if (!bSuppressLogging)
                    log.DebugFormat("Enumerating all subkey value names under the registry subkey: {0}...", LogRegistryKey(baseKey, subKeyName, null));

                regKey = OpenSubKey(baseKey, subKeyName, false, true);

                if (regKey != null)
                {
                    // Each returned name can be passed straight to ReadSubKeyValue for the same
                    // subkey; EnumSubKeyValues and MoveOrCopySubKey both do exactly that.
                    valueNames = regKey.GetValueNames();

                    if(!bSuppressLogging)
                        log.DebugFormat("Enumeration of subkey value names was successful. {0} value names were found.", valueNames.Length);

                    ClearLastError();
                }
                else
                {
                    if ((lastRegError != RegErrorCodes.NoError) && !bSuppressLogging)
                        log.ErrorFormat("Failed to open registry subkey {0} for enumeration because of the following error: {1}...", LogRegistryKey(baseKey, subKeyName, null), lastRegError.ToString());
                }
            }
            catch (SecurityException)
            {
                if (!bSuppressLogging)
                    log.Error("The user does not have the permissions required to read from the registry key.");
                SetLastError(RegErrorCodes.NoReadKeyPermissions);
            }
            catch (ObjectDisposedException)
            {
                if (!bSuppressLogging)
                    log.Error("The current RegistryKey object is closed. Closed keys cannot be accessed.");
                SetLastError(RegErrorCodes.ClosedKeyAccessDenied);
            }
            catch (UnauthorizedAccessException)
            {
                if (!bSuppressLogging)
                    log.Error("The user does not have the necessary registry rights.");
                SetLastError(RegErrorCodes.InsufficentAccessRights);
            }
            catch (IOException)
            {
                if (!bSuppressLogging)
                    log.Error("A system error occurred; for example, the current key has been deleted.");
                SetLastError(RegErrorCodes.KeyMarkedForDeletion);
            }
            finally
            {
                if (regKey != null)
                    regKey.Close();
            }

            return (valueNames);
        }

        public static IDictionary<string, object> EnumSubKeyValues(RegistryBaseKey baseKey, string subKeyName)
        {
            return (EnumSubKeyValues(baseKey, subKeyName, false));
        }

        /// <summary>
        /// Builds a name-to-data map by listing the value names and then reading each value through
        /// ReadSubKeyValue, which opens and closes the subkey once per value. The map is null only
        /// when the name listing fails. Values whose read returns null are left out rather than
        /// stored as null entries.
        /// </summary>
        public static IDictionary<string, object> EnumSubKeyValues(RegistryBaseKey baseKey, string subKeyName, bool bSuppressLogging)
        {
            IDictionary<string, object> subKeyValues = null;
            
            if (!bSuppressLogging)
                log.DebugFormat("Enumerating all subkey values under the registry subkey: {0}...", LogRegistryKey(baseKey, subKeyName, null));

            // Called with logging suppressed. The code it stores is what the else branch below
            // quotes.
            string[] valueNames = EnumSubKeyValueNames(baseKey, subKeyName, true);

            if (valueNames != null)
            {
                subKeyValues = new Dictionary<string, object>();
                object valueData;

                foreach (string valueName in valueNames)
                {
                    if (valueName != null)
                    {
                        // Each read reopens the key, so a value deleted between the listing and
                        // the read simply comes back null and is skipped.
                        valueData = ReadSubKeyValue(baseKey, subKeyName, valueName, true);
                        if (valueData != null)
                            subKeyValues.Add(valueName, valueData);
                    }
                }

                if(!bSuppressLogging)
                    log.DebugFormat("Enumeration of subkey value names and value data was successful. {0} values were found.", subKeyValues.Count);

                // Clearing here replaces any ValueNameNotFound left by a skipped value, so after a
                // non-null result LastRegError is NoError even if some values were dropped.
                ClearLastError();
            }
            else
            {
                if ((lastRegError != RegErrorCodes.NoError) && !bSuppressLogging)
                    log.ErrorFormat("Failed to enumerate subkey value names under subkey {0} because of the following error: {1}...", LogRegistryKey(baseKey, subKeyName, null), lastRegError.ToString());
            }

            return (subKeyValues);
        }

        public static bool DeleteSubKey(RegistryBaseKey baseKey, string subKeyName)
        {
            return (DeleteSubKey(baseKey, subKeyName, false));
        }

        /// <summary>
        /// Deletes one subkey that has no child subkeys, and reports success only when the registry
        /// call returns without throwing. A missing key or a key with children throws and becomes
        /// KeyNotFound or KeyHasChildSubkeys; DeleteSubKeyTree is the variant that removes children
        /// too.
        /// </summary>
        public static bool DeleteSubKey(RegistryBaseKey baseKey, string subKeyName, bool bSuppressLogging)
        {
            bool bDeleteSucceeded = false;

            try
            {
                if (!bSuppressLogging)
                    log.DebugFormat("Deleting registry subkey: {0}...", LogRegistryKey(baseKey, subKeyName, null));

                if (subKeyName != null)
                {
                    if (!(String.Empty.Equals(subKeyName)))
                    {
                        switch (baseKey)
                        {
                            case RegistryBaseKey.HKEY_CURRENT_USER:
                                // The true argument makes a missing subkey throw ArgumentException
                                // instead of being ignored; the handler below maps that to
                                // KeyNotFound.
                                Registry.CurrentUser.DeleteSubKey(subKeyName, true);
                                bDeleteSucceeded = true;
                                break;
                            case RegistryBaseKey.HKEY_LOCAL_MACHINE:
                                Registry.LocalMachine.DeleteSubKey(subKeyName, true);
                                bDeleteSucceeded = true;
                                break;
                            case RegistryBaseKey.HKEY_CLASSES_ROOT:
                                Registry.ClassesRoot.DeleteSubKey(subKeyName, true);
                                bDeleteSucceeded = true;
                                break;
                            case RegistryBaseKey.HKEY_USERS:
                                Registry.Users.DeleteSubKey(subKeyName, true);
                                bDeleteSucceeded = true;
                                break;
                            // An unhandled base key leaves bDeleteSucceeded false, with
                            // InvalidBaseKeySpecified stored.
                            default:
                                if (!bSuppressLogging)
                                    log.ErrorFormat("An unknown registry base key [{0}] was specified.", baseKey.ToString());
                                SetLastError(RegErrorCodes.InvalidBaseKeySpecified);
                                break;

                        }

                        if(bDeleteSucceeded)
                            ClearLastError();
                    }
                    else
                    {
                        if (!bSuppressLogging)
                            log.Warn("An empty subkey name was specified... Access request to root hive ignored...");
                        SetLastError(RegErrorCodes.EmptySubKeyName);
                    }
                }
                else
                {
                    if (!bSuppressLogging)
                        log.Error("A null subkey name was specified");
                    SetLastError(RegErrorCodes.NullSubKeyName);
                }

            }
            catch (ArgumentNullException)
            {
                if (!bSuppressLogging)
                    log.Error("A null subkey name was specified");
                SetLastError(RegErrorCodes.NullSubKeyName);
            }          
            catch (SecurityException)
            {
                if (!bSuppressLogging)
                    log.Error("The user does not have the permissions required to delete the key...");
                SetLastError(RegErrorCodes.NoDeleteKeyPermissions);
            }
            catch (ObjectDisposedException)
            {
                if (!bSuppressLogging)
                    log.Error("The current RegistryKey object is closed. Closed keys cannot be accessed.");
                SetLastError(RegErrorCodes.ClosedKeyAccessDenied);
            }
            catch (InvalidOperationException)
            {
                // The registry API raises this when the subkey still has children; the key is left
                // in place.
                if (!bSuppressLogging)
                    log.Error("The subkey has child subkeys...");
                SetLastError(RegErrorCodes.KeyHasChildSubkeys);
            }
            catch (ArgumentException)
            {
                // Must follow the ArgumentNullException handler, because that type derives from
                // ArgumentException. Because of the throw flag above, this handler is reached
                // mainly for a missing subkey.
                if (!bSuppressLogging)
                    log.Error("The subkey parameter does not specify a valid registry key...");
                SetLastError(RegErrorCodes.KeyNotFound);
            }
            catch (UnauthorizedAccessException)
            {
                if (!bSuppressLogging)
                    log.Error("The user does not have the necessary registry rights");
                SetLastError(RegErrorCodes.InsufficentAccessRights);
            }

            return (bDeleteSucceeded);
        }

        public static bool DeleteSubKeyTree(RegistryBaseKey baseKey, string subKeyName)
        {
            return (DeleteSubKeyTree(baseKey, subKeyName, false));
        }
     
        /// <summary>
        /// Removes a subkey together with all of its descendants, and returns true only when the
        /// registry call completes. A missing subkey raises ArgumentException, which is stored as
        /// RootHiveDeletionDenied, the same code used for an attempt on a hive root.
        /// </summary>
        public static bool DeleteSubKeyTree(RegistryBaseKey baseKey, string subKeyName, bool bSuppressLogging)
        {
            bool bDeleteSucceeded = false;

            try
            {
                if (!bSuppressLogging)
                    log.DebugFormat("Deleting registry subkey tree: {0}...", LogRegistryKey(baseKey, subKeyName, null));

                if (subKeyName != null)
                {
                    if (!(String.Empty.Equals(subKeyName)))
                    {
                        switch(baseKey)
                        {
                            case RegistryBaseKey.HKEY_CURRENT_USER:
                                Registry.CurrentUser.DeleteSubKeyTree(subKeyName);
                                bDeleteSucceeded = true;
                                break;
                            case RegistryBaseKey.HKEY_LOCAL_MACHINE:
                                Registry.LocalMachine.DeleteSubKeyTree(subKeyName);
                                bDeleteSucceeded = true;
                                break;
                            case RegistryBaseKey.HKEY_CLASSES_ROOT:
                                Registry.ClassesRoot.DeleteSubKeyTree(subKeyName);
                                bDeleteSucceeded = true;
                                break;
                            case RegistryBaseKey.HKEY_USERS:
                                Registry.Users.DeleteSubKeyTree(subKeyName);
                                bDeleteSucceeded = true;
                                break;
                            default:
                                if (!bSuppressLogging)
                                    log.ErrorFormat("An unknown registry base key [{0}] was specified.", baseKey.ToString());
                                break;
                        }

                        if(bDeleteSucceeded)
                            ClearLastError();
                    }
                    else
                    {
                        if (!bSuppressLogging)
                            log.Warn("An empty subkey name was specified... Access request to root hive ignored...");
                        SetLastError(RegErrorCodes.EmptySubKeyName);
                    }
                }
                else
                {
                    if (!bSuppressLogging)
                        log.Error("A null subkey name was specified");
                    SetLastError(RegErrorCodes.NullSubKeyName);
                }

            }
            catch (ArgumentNullException)
            {
                if (!bSuppressLogging)
                    log.Error("A null subkey name was specified");
                SetLastError(RegErrorCodes.NullSubKeyName);
            }
            catch (ArgumentException)
            {
                if (!bSuppressLogging)
                    log.ErrorFormat("Deletion of a root hive is attempted. Or, subkey does not specify a valid registry subkey. ");
                SetLastError(RegErrorCodes.RootHiveDeletionDenied);
            }
            catch (IOException)
            {
                if (!bSuppressLogging)
                    log.Error("An I/O error has occurred.");
                SetLastError(RegErrorCodes.IOError);
            }
            catch (SecurityException)
            {
                if (!bSuppressLogging)
                    log.Error("The user does not have the permissions required to delete the key. ");
                SetLastError(RegErrorCodes.NoDeleteKeyPermissions);
            }
            catch (ObjectDisposedException)
            {
                if (!bSuppressLogging)
                    log.Error("The current RegistryKey object is closed. Closed keys cannot be accessed.");
                SetLastError(RegErrorCodes.ClosedKeyAccessDenied);
            }
            catch (UnauthorizedAccessException)
            {
                if (!bSuppressLogging)
                    log.Error("The user does not have the necessary registry rights.");
                SetLastError(RegErrorCodes.InsufficentAccessRights);
            }

            return (bDeleteSucceeded);
        }

        public static bool DeleteSubKeyValue(RegistryBaseKey baseKey, string subKeyName, string valueName)
        {
            return (DeleteSubKeyValue(baseKey, subKeyName, valueName, false));
        }

        /// <summary>
        /// Opens the subkey writable without creating it, removes one value and closes the key.
        /// Success needs both an existing subkey and an existing value. A missing subkey leaves the
        /// KeyNotFound code from OpenSubKey, and a missing value makes DeleteValue throw
        /// ArgumentException, stored as ValueNameNotFound.
        /// </summary>
        public static bool DeleteSubKeyValue(RegistryBaseKey baseKey, string subKeyName, string valueName, bool bSuppressLogging)
        {
            bool bDeleteSucceeded = false;
            RegistryKey regKey = null;

            try
            {
                if (!bSuppressLogging)
                    log.DebugFormat("Deleting registry subkey value: {0}...", LogRegistryKey(baseKey, subKeyName, valueName));

                // The writable open is required by DeleteValue; a read-only key would throw
                // UnauthorizedAccessException, recorded below as InsufficentAccessRights.
                regKey = OpenSubKey(baseKey, subKeyName, true, true);
                if (regKey != null)
                {
                    regKey.DeleteValue(valueName);
                    ClearLastError();
                    bDeleteSucceeded = true;
                }
                else
                {
                    if ((lastRegError != RegErrorCodes.NoError) && !bSuppressLogging)
                        log.ErrorFormat("Failed to open registry subkey {0} for deletion because of the following error: {1}...", LogRegistryKey(baseKey, subKeyName, null), lastRegError.ToString());
                }

            }
            catch (ArgumentException)
            {
                if (!bSuppressLogging)
                    log.Error("Value name is not a valid reference to a value.");
                SetLastError(RegErrorCodes.ValueNameNotFound);
            }
            catch (SecurityException)
            {
                if (!bSuppressLogging)
                    log.Error("The user does not have the permissions required to delete the value. ");
                SetLastError(RegErrorCodes.NoDeleteValuePermissions);
            }
            catch (ObjectDisposedException)
            {
                if (!bSuppressLogging)
                    log.Error("The current RegistryKey object is closed. Closed keys cannot be accessed.");
                SetLastError(RegErrorCodes.ClosedKeyAccessDenied);
            }
            catch (UnauthorizedAccessException)
            {
                if (!bSuppressLogging)
                    log.Error("The RegistryKey being manipulated is read-only. ");
                SetLastError(RegErrorCodes.InsufficentAccessRights);
            }
            finally
            {
                if (regKey != null)
                    regKey.Close();
            }

            return (bDeleteSucceeded);
        }

        public static bool MoveOrCopySubKey(RegistryBaseKey srcBaseKey, string srcSubKeyName, RegistryBaseKey destBaseKey, string destSubKeyName, bool deleteOriginal)
        {
            return (MoveOrCopySubKey(srcBaseKey, srcSubKeyName, destBaseKey, destSubKeyName, deleteOriginal, false));
        }

        /// <summary>
        /// Copies the direct values of a source subkey to a destination, creating the destination
        /// if needed. With deleteOriginal, it also moves every child subkey recursively and then
        /// deletes the source tree. Returns true only if the destination could be created, the
        /// names could be listed, and every value that was read was written.
        /// </summary>
        public static bool MoveOrCopySubKey(RegistryBaseKey srcBaseKey, string srcSubKeyName, RegistryBaseKey destBaseKey, string destSubKeyName, bool deleteOriginal, bool bSuppressLogging)
        {
            bool bSucceeded = false;
            // DoesSubKeyExist opens and closes the source silently. A false result leads to
            // KeyNotFound being stored, even when the open failed for another reason.
            if (DoesSubKeyExist(srcBaseKey, srcSubKeyName))
            {
                // An existing destination is reused, and its current values stay unless a source
                // value of the same name overwrites them. The handle is closed at once, because
                // each later write reopens the key through WriteSubKeyValue.
                RegistryKey destRegKey = CreateSubKey(destBaseKey, destSubKeyName, true);
                if (destRegKey != null)
                {
                    destRegKey.Close();

                    // This passes the caller's flag, unlike the silent create above, so the
                    // enumeration logs its own failure.
                    string[] valueNames = EnumSubKeyValueNames(srcBaseKey, srcSubKeyName, bSuppressLogging);
                    if (valueNames != null)
                    {
                        object valueData;
                        bool bAllCopied = true;
                        // The values directly under the source are copied here. Child subkeys are
                        // moved, with all their subkeys, only when deleteOriginal is set, before the source
                        // tree is removed.
                        foreach (string valueName in valueNames)
                        {
                            if (valueName != null)
                            {
                                valueData = ReadSubKeyValue(srcBaseKey, srcSubKeyName, valueName, bSuppressLogging);
                                if (valueData != null)
                                {
                                    // A value that fails to copy does not stop the loop, but it
                                    // keeps the source and makes the method return false.
                                    if (!WriteSubKeyValue(destBaseKey, destSubKeyName, valueName, valueData, bSuppressLogging))
                                        bAllCopied = false;
                                }

                            }
                        }

                        if (deleteOriginal)
                        {
                            // Child names are listed only when moving. A listing failure marks the
                            // move as incomplete, so the source is kept.
                            string[] childNames = EnumSubKeyNames(srcBaseKey, srcSubKeyName, bSuppressLogging);
                            if (childNames == null)
                                bAllCopied = false;
                            else
                            {
                                foreach (string childName in childNames)
                                {
                                    // Trace: moving A with child B to D first copies A's values to
                                    // D, then calls itself for A\B and D\B with deleteOriginal
                                    // true, which copies B's values and deletes A\B. Only after
                                    // that is A removed. A failure in one child keeps A, although
                                    // children already moved are gone from it.
                                    if (!MoveOrCopySubKey(srcBaseKey, srcSubKeyName + "\\" + childName, destBaseKey, destSubKeyName + "\\" + childName, true, bSuppressLogging))
                                        bAllCopied = false;
                                }
                            }

                            // The source tree is deleted only when all values and children were
                            // copied. The result of DeleteSubKeyTree does not change the return
                            // value.
                            if (bAllCopied)
                                DeleteSubKeyTree(srcBaseKey, srcSubKeyName, bSuppressLogging);
                        }

                        bSucceeded = bAllCopied;
                    }
                    else
                    {
                        if (!bSuppressLogging)
                            log.Error("Failed to enumerate the source subkey's value names");
                    }
                }
                else
                {
                    if (!bSuppressLogging)
                        log.ErrorFormat("Failed to create destination subkey [{0}].", LogRegistryKey(destBaseKey, destSubKeyName, null));
                    SetLastError(RegErrorCodes.CreateSubKeyFailed);
                }
            }
            else
            {
                if (!bSuppressLogging)
                    log.Error("Source subkey was not found");
                SetLastError(RegErrorCodes.KeyNotFound);
            }

            return (bSucceeded);
        }

        /// <summary>
        /// True only when OpenSubKey returns a key. A missing key, a permission failure or an
        /// unhandled base key all give false, with the reason in LastRegError. The key is opened
        /// read-only and without logging, then closed at once.
        /// </summary>
        public static bool DoesSubKeyExist(RegistryBaseKey baseKey, string subKeyName)
        {
            bool bDoesExist = false;
            RegistryKey regKey = OpenSubKey(baseKey, subKeyName, false, true);

            if (regKey != null)
            {
                bDoesExist = true;
                regKey.Close();
            }

            return (bDoesExist);
        }

        /// <summary>
        /// Opens the subkey read-only and checks whether GetValue returns data for the name. It has
        /// no bSuppressLogging parameter, so its handlers always log. A missing value gives false,
        /// with the code left as NoError from the successful open; a missing subkey gives false
        /// with KeyNotFound.
        /// </summary>
        public static bool DoesSubKeyValueExist(RegistryBaseKey baseKey, string subKeyName, string valueName)
        {
            RegistryKey regKey = null;
            bool bDoesExist = false;

            try
            {
                regKey = OpenSubKey(baseKey, subKeyName, false, true);

                if (regKey != null)
                {
                    if (regKey.GetValue(valueName) != null)
                        bDoesExist = true;
                }
            }
            catch (SecurityException)
            {
                log.Error("The user does not have the permissions required to read from the registry key. ");
                SetLastError(RegErrorCodes.NoReadKeyPermissions);
            }
            catch (ObjectDisposedException)
            {
                log.Error("The current RegistryKey object is closed. Closed keys cannot be accessed.");
                SetLastError(RegErrorCodes.ClosedKeyAccessDenied);
            }
            catch (IOException)
            {
                log.Error("The RegistryKey that contains the specified value has been marked for deletion. ");
                SetLastError(RegErrorCodes.KeyMarkedForDeletion);
            }
            catch (UnauthorizedAccessException)
            {
                log.Warn("The user does not have the necessary registry rights.");
                SetLastError(RegErrorCodes.InsufficentAccessRights);
            }
            finally
            {
                if (regKey != null)
                    regKey.Close();
            }

            return (bDoesExist);
        }

        /// <summary>
        /// Converts raw registry data to an int. A string is parsed with Int32.TryParse and a boxed
        /// int is unboxed. Anything else, such as a long from a QWORD or a byte array, gives null,
        /// as does any string that does not parse. Examples: "42" gives 42, "4.2" and "" give null,
        /// and a DWORD read back as the int 7 gives 7.
        /// </summary>
        public static int? MakeIntegerFromRegistryValue(object registryValue)
        {
            int? actualInt = null;

            if (registryValue != null)
            {
                if (registryValue is string)
                {
                    string valueStr = registryValue.ToString();
                    int intValue = 0;
                    if (Int32.TryParse(valueStr, out intValue))
                        actualInt = intValue;
                }
                else if (registryValue is int)
                {
                    actualInt = (int)registryValue;
                }
            }

            return (actualInt);
        }

        /// <summary>
        /// Maps the base key selector to the framework's root key object and gives null for any
        /// other value; it uses the same four cases that the public methods spell out per hive.
        /// </summary>
        private static RegistryKey GetNativeRegistryKey(RegistryBaseKey baseKey)
        {
            RegistryKey registryKey = null;
            switch (baseKey)
            {
                case RegistryBaseKey.HKEY_CURRENT_USER:
                    registryKey = Registry.CurrentUser;
                    break;
                case RegistryBaseKey.HKEY_LOCAL_MACHINE:
                    registryKey = Registry.LocalMachine;
                    break;
                case RegistryBaseKey.HKEY_CLASSES_ROOT:
                    registryKey = Registry.ClassesRoot;
                    break;
                case RegistryBaseKey.HKEY_USERS:
                    registryKey = Registry.Users;
                    break;
            }

            return (registryKey);
        }

        // This is just a formatting method to help clearly disambiguate the registry key being operated on
        private static string LogRegistryKey(RegistryBaseKey baseKey, string subKeyName, string valueName)
        {
            // For a base key whose text is HKEY_CURRENT_USER, subKeyName Software\App and
            // valueName Mode, the result is [HKEY_CURRENT_USER\Software\App\]   <Mode>. With both
            // names null it is [HKEY_CURRENT_USER\].
            string keyStr = "[" + baseKey.ToString() + "\\";
            if (subKeyName != null)
                keyStr += subKeyName + "\\";

            keyStr += "]";

            if (valueName != null)
                keyStr += "   <" + valueName + ">";

            return (keyStr);
        }

        /// <summary>
        /// A read-only view of the shared code. It describes only the most recent helper call,
        /// because every method writes the same static field, so read it immediately after the call
        /// of interest. After a wrapper such as GetBooleanValue, the code comes from the inner
        /// ReadSubKeyValue.
        /// </summary>
        public static RegErrorCodes LastRegError
        {
            get { return (RegistryHelper.lastRegError); }
        }

        private static void SetLastError(RegErrorCodes errorCode)
        {
            lastRegError = errorCode;
        }

        /// <summary>
        /// Called only on success paths, so a success replaces whatever failure code an earlier
        /// call left.
        /// </summary>
        private static void ClearLastError()
        {
            lastRegError = RegErrorCodes.NoError;
        }
    }
}
