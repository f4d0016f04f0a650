using System.Reflection;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
   /// <summary>
   /// Helper class for configuration. Serves as a facade for the ServicesClient Configuration
   /// members.
   /// </summary>
   public class ConfigHelper : DependencyObject
   {
      // The key referenced for turning Contact Photos on or off
      // in the client
      public const string SHOW_CONTACT_PHOTOS = "ShowContactPhotos";

      // The default value for showing contact photos in the client
      public const bool DEFAULT_SHOW_CONTACT_PHOTOS = true;

      /// <summary>
      /// A read-only container for all the keys that are relevant for any client configuration.
      /// </summary>
      public class Key
      {
         /// <summary>
         /// Determines whether to display a warning message when the user is closing an Active Conversation.
         /// Parameter : True or False
         /// </summary>
         public const string WARN_CLOSING_ACTIVE_CONVERSATION = "WARN_CLOSING_ACTIVE_CONVERSATION";

         /// <summary>
         /// Determines whether to automatically log into the server after the client application is launched.
         /// Parameter : True or False
         /// </summary>
         public const string AUTOMATIC_LOGIN = "AUTO_LOGIN";


         /// <summary>
         /// Determines the last video device that was saved in the Option Window
         /// Parameter : Any Video Device friendly name that is saved
         /// </summary>
         public const string SELECTED_VIDEO_DEVICE = "SelectedVideoDevice";

         /// <summary>
         /// Determines the last audio input device that was saved in the Option Window
         /// Parameter : Any Audio Input Device friendly name that is saved
         /// </summary>
         public const string SELECTED_AUDIO_INPUT_DEVICE = "SelectedAudioInputDevice";

         /// <summary>
         /// Determines the last audio output device that was saved in the Option Window
         /// </summary>
         public const string SELECTED_AUDIO_OUTPUT_DEVICE = "SelectedAudioOutputDevice";

         /// <summary>
         /// Determines the last audio ringer device that was saved in the Option Window
         /// </summary>
         public const string SELECTED_AUDIO_RINGER_DEVICE = "SelectedAudioRingerDevice";

         /// <summary>
         /// Determines whether to always use TUI for leaving voicemail to contacts;
         /// otherwise, only use TUI when needed.
         /// </summary>
         public const string ALWAYS_USE_TUI_VOICEMAIL = "ALWAYS_USE_TUI_VOICEMAIL";

         /// <summary>
         /// Determines whether new contact conversations should be created with "Video Preferred"
         /// as video preferences.
         /// Parameter : True or False
         /// </summary>
         public const string OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO = "OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO";

         /// <summary>
         /// Determines whether new incoming audio conversations should be created with  "Video Preferred"
         /// as video preferences.
         /// Parameter : True or False
         /// </summary>
         public const string OPTION_WINDOW_ANSWER_CALL_WITH_VIDEO = "OPTION_WINDOW_ANSWER_CALL_WITH_VIDEO";

         /// <summary>
         /// Determines whether the client needs to prompt the user for what to do when the delete button
         /// or delete menu behavior is triggered
         /// Parameter : True or False
         /// </summary>
         public const string SHOW_DELETE_DIALOG = "SHOW_DELETE_DIALOG";

         /// <summary>
         /// Determines whether the local video is shown in the video window.
         /// Parameter : True or False
         /// </summary>
         public const string LOCAL_VIDEO_DISPLAY_SETTING = "LOCAL_VIDEO_DISPLAY_SETTING";

         /// <summary>
         /// Determines whether contact information should be shown in a graphical pop-up on incoming calls
         /// Parameter : True or False
         /// </summary>
         public const string SHOW_CONTACT_POPUP = "SHOW_CONTACT_POPUP";

         /// <summary>
         /// Determines whether the contact information of self should be shown in a graphical pop-up on login
         /// Parameter : True or False
         /// </summary>
         public const string SHOW_OWN_CONTACT_POPUP = "SHOW_OWN_CONTACT_POPUP";

         /// <summary>
         /// Determines whether the client must automatically login, when toggling from "Phone Only" to "Phone + Login"
         /// because of the auto-login supporting feature available in "My Info" Section of Options Window
         /// Parameter : True or False
         /// </summary>
         public const string AUTO_LOGIN_CHECKED = "AUTO_LOGIN_CHECKED";

         ///<summary>
         ///Determines whether the bubble containing information about account &amp; password has to be shown on launching the application.
         ///If the application was launched earlier, this parameter would have been set to False and bubble would not be shown again.
         ///</summary>
         public const string SHOW_ACCOUNT_CRED_BUBBLE = "SHOW_ACCOUNT_CRED_BUBBLE";

         ///<summary>
         ///Determines the last logged in user account.
         ///1. If a different user account information is entered, the previous account id will be replaced by this user id.
         ///2. If the logged in user sets local client info for potentially a different user account, additional entry is created to
         ///   contain the details of the additionally entered user.
         ///   If the same user information is entered, this parameter is updated accordingly.
         ///3. This parameter will have user ids separated by *, If multiple instances of wpfcommondemo exists, and if different users are logged
         ///   into those applications.
         ///</summary>
         public const string LAST_LOGGED_IN_USER = "LAST_LOGGED_IN_USER";


         ///<summary>
         ///Determines whether new tab should be opened automatically when a conversation is accepted.
         ///</summary>
         public const string OPEN_IE_ON_ACCEPT_CONVERSATION = "OPEN_IE_ON_ACCEPT_CONVERSATION";

         ///<summary>
         /// Determines whether a contact's external phone number should be called by default, or a speed-dial
         /// modal should be displayed when a user chooses to call that contact.
         /// Parameter: True or False
         ///</summary>
         public const string ALWAYS_CALL_DEFAULT_NUMBER = "ALWAYS_CALL_DEFAULT_NUMBER";

         //Determines the audio start option. Audio only, Audio and video , or Start without any media
         public const string MEDIA_START_OPTION = "MEDIA_START_OPTION";
      }

      /// <summary>
      /// String forms stored in the configuration; TRUE and FALSE must match what the comparisons
      /// in this class test for, since values are compared with ordinal or culture string compare,
      /// not parsed.
      /// </summary>
      public class Value
      {
         public const string EMPTY = "";
         public const string TRUE = "True";
         public const string FALSE = "False";
      }

      private static readonly ILog log =
         LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

      /// <summary>
      /// Created lazily under singletonLock by Instance; the default construction path never sets
      /// up the video-preference notifier until the first config access runs Initialize.
      /// </summary>
      private static ConfigHelper singleton;
      private static readonly object singletonLock = new object();
      private static readonly object initializeLock = new object();

      private PropertyChangeNotifier setEnableVideoPrefNotifier;

      /// <summary>
      /// Static, so it is shared by every ConfigHelper instance; once any instance has pushed
      /// defaults, later instances skip PushDefaults and never create their own notifier.
      /// </summary>
      private static bool initialized = false;

      //This is dependency property for voicemail
      private static readonly DependencyPropertyKey ShowVoicemailHistoryListPropertyKey = DependencyProperty.RegisterReadOnly(
              "ShowVoicemailHistoryList",
              typeof(bool),
              typeof(ConfigHelper),
              new UIPropertyMetadata(false));

      // Dependency property to view voicemail in the same contact history list
      public static readonly DependencyProperty ShowVoicemailHistoryListProperty = ShowVoicemailHistoryListPropertyKey.DependencyProperty;

      // ShowVoicemailHistoryList in the same list as contact history items
      public bool ShowVoicemailHistoryList
      {
         get { return (bool)GetValue(ShowVoicemailHistoryListProperty); }
         set { SetValue(ShowVoicemailHistoryListPropertyKey, value); }
      }

      /// <summary>
      /// Gets the singleton instance.
      /// </summary>
      public static ConfigHelper Instance
      {
         get
         {
            // The lock makes the null check and creation one step, so two threads asking at once
            // still get the same instance.
            lock (singletonLock)
            {
               if (singleton == null)
               {
                  singleton = new ConfigHelper();
               }
               return singleton;
            }
         }
      }

      /// <summary>
      /// Drops the notifier subscription when the instance is collected, so the capability object
      /// stops calling back into it.
      /// </summary>
      ~ConfigHelper()
      {
         DisposeNotifier();
      }

      /// <summary>
      /// Gets or sets IsShowContactPhotosProperty
      /// </summary>
      public static DependencyProperty IsShowContactPhotosProperty =
        DependencyProperty.Register("IsShowContactPhotos",
                                    typeof(bool),
                                    typeof(ConfigHelper),
                                    new PropertyMetadata(DEFAULT_SHOW_CONTACT_PHOTOS,
                                                         new PropertyChangedCallback(OnShowPhotosChanged)));

      /// <summary>
      /// Gets or sets a value indicating IsShowContactPhotos.
      /// </summary>
      public bool IsShowContactPhotos
      {
         get { return (bool)GetValue(IsShowContactPhotosProperty); }
         set { SetValue(IsShowContactPhotosProperty, value); }
      }

      /// <summary>
      /// When changed this callback updates the config value for
      /// SHOW_CONTACT_PHOTOS in the ServicesClient.
      /// </summary>
      private static void OnShowPhotosChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
      {
         // The callback is static and shared, so the sender is cast back to find which instance
         // changed.
         ConfigHelper confighelper = sender as ConfigHelper;

         if (confighelper != null)
         {
            try
            {
               bool isShow = (bool)args.NewValue;

               if (isShow)
               {
                  confighelper.SetValue(SHOW_CONTACT_PHOTOS, "True");
               }
               else
               {
                  confighelper.SetValue(SHOW_CONTACT_PHOTOS, "False");
               }
            }
            catch (System.InvalidCastException)
            {
               // A non-bool new value stores the empty string rather than leaving the previous
               // "True" or "False" in place.
               confighelper.SetValue(SHOW_CONTACT_PHOTOS, "");
            }
         }
      }

      /// <summary>
      /// Gets a string value from the configuration based on the key.
      /// </summary>
      /// <param name="key">The key for the value being requested.</param>
      /// <returns>A string value or null if the key is not found.</returns>
      public string GetValue(string key)
      {
         // Every read first ensures defaults exist, so a key set by PushDefaults is never reported
         // missing on first access.
         log.Info("Getting configuration value for [" + key + "]");

         if (!initialized)
         {
            Initialize();
         }

         if (ServicesClient.Instance.Config.ContainsKey(key))
         {
            log.Debug("Returning configuration value for [" + key + "], value ["
                         + ServicesClient.Instance.Config[key] + "]");
            return ServicesClient.Instance.Config[key];
         }
         else
         {
            log.Debug("No value found for config value");
            // Null means the key is absent; a stored empty string is returned as is, so callers
            // must tell the two apart.
            return null;
         }
      }

      /// <summary>
      /// Sets a string value of the configuration based on the key and new value.
      /// </summary>
      /// <param name="key">The key for the value being set.</param>
      public void SetValue(string key, string value)
      {
         if (!initialized)
         {
            Initialize();
         }

         // Ordinal comparison: only the exact key string triggers the voicemail list toggle.
         if (string.Compare(Key.ALWAYS_USE_TUI_VOICEMAIL, key) == 0)
         {
            // Only the exact string "True" hides voicemail from the history list; any other value,
            // including "true" or null, shows it.
            if ((Value.TRUE.Equals(value)))
            {
               //remove Voicemail from the list
               ShowVoicemailHistoryList = false;
            }
            else
            {
               //add Voicemail to the list 
               ShowVoicemailHistoryList = true;
            }
         }

         log.Info("Setting config key [" + key + "] to value [" + value + "]");
         // Writes straight through; the stored value is not validated against Value.TRUE or
         // Value.FALSE.
         ServicesClient.Instance.Config[key] = value;
      }

      /// <summary>
      /// checks if the value passed is same as the value of configuration setting with passed key
      /// </summary>
      /// <param name="key">key for which value is checked</param>
      /// <param name="value">value to test</param>
      /// <returns>true if value of configuration is same as the value passed</returns>
      public bool ValueEquals(string key, string value)
      {
         log.Info("Comparing key [" + key + "] to value [" + value + "] with value in configuration");
         if (!initialized)
         {
            Initialize();
         }

         if (ServicesClient.Instance.Config.ContainsKey(key))
         {
            string currentValue = ServicesClient.Instance.Config[key];

            log.Info("Value is different the same? [" + (currentValue.CompareTo(value) == 0) + "]");
            // CompareTo is culture-sensitive, so this can differ from an ordinal equality check
            // for some strings.
            return currentValue.CompareTo(value) == 0;
         }
         else
         {
            log.Info("Value is different");
            // A missing key never equals anything, even when value is null.
            return false;
         }
      }

      /// <summary>
      /// Initializes a new instance of the ConfigHelper.
      /// </summary>
      protected void Initialize()
      {
         log.Info("initializing config helper");

         // Double-checked: the outer flag test in callers skips the lock once set, and the inner
         // test stops two threads both pushing defaults.
         lock (initializeLock)
         {
            if (!initialized)
            {
               PushDefaults();
               // Set after PushDefaults so a concurrent caller waiting on the lock does not see
               // the flag before defaults are written.
               initialized = ServicesClient.Instance.ConversationManager != null;
            }
         }
         log.Info("config helper initialized");
      }

      /// <summary>
      /// Sets all values that are needed for the client to run. Overwritten values
      /// are not reset.
      /// </summary>
      protected virtual void PushDefaults()
      {
         log.Info("About to push config defaults");
         string key = Key.WARN_CLOSING_ACTIVE_CONVERSATION;
         if (!ServicesClient.Instance.Config.ContainsKey(key))
         {
            ServicesClient.Instance.Config[key] = ConfigHelper.Value.TRUE;
         }

         key = Key.SHOW_DELETE_DIALOG;
         if (!ServicesClient.Instance.Config.ContainsKey(key))
         {
            ServicesClient.Instance.Config[key] = ConfigHelper.Value.TRUE;
         }

         key = Key.AUTOMATIC_LOGIN;
         if (!ServicesClient.Instance.Config.ContainsKey(key))
         {
            ServicesClient.Instance.Config[key] = ConfigHelper.Value.FALSE;
         }

         key = Key.LOCAL_VIDEO_DISPLAY_SETTING;
         if (!ServicesClient.Instance.Config.ContainsKey(key))
         {
            ServicesClient.Instance.Config[key] = ConfigHelper.Value.TRUE;
         }

         key = Key.SHOW_CONTACT_POPUP;
         if (!ServicesClient.Instance.Config.ContainsKey(key))
         {
            ServicesClient.Instance.Config[key] = ConfigHelper.Value.TRUE;
         }

         key = Key.SHOW_OWN_CONTACT_POPUP;
         if (!ServicesClient.Instance.Config.ContainsKey(key))
         {
            ServicesClient.Instance.Config[key] = ConfigHelper.Value.TRUE;
         }

         key = Key.AUTO_LOGIN_CHECKED;
         if (!ServicesClient.Instance.Config.ContainsKey(key))
         {
            ServicesClient.Instance.Config[key] = ConfigHelper.Value.TRUE;
         }

         key = Key.SHOW_ACCOUNT_CRED_BUBBLE;
         if (!ServicesClient.Instance.Config.ContainsKey(key))
         {
            ServicesClient.Instance.Config[key] = ConfigHelper.Value.TRUE;
         }

         key = Key.LAST_LOGGED_IN_USER;
         if (!ServicesClient.Instance.Config.ContainsKey(key))
         {
            // The literal text "NULL" is stored, not a null reference, so GetValue returns a
            // non-null string for this key.
            ServicesClient.Instance.Config[key] = "NULL";
         }

         key = Key.ALWAYS_USE_TUI_VOICEMAIL;
         if (!ServicesClient.Instance.Config.ContainsKey(key))
         {
            // Starts as TRUE and flips to FALSE only if a Voicemail service is listed as Available
            // when defaults are first pushed; later service changes do not revisit this.
            ServicesClient.Instance.Config[key] = ConfigHelper.Value.TRUE;

            foreach (ServiceInformation info in ServicesClient.Instance.ServicesInformation)
            {
               if (info.ServiceName == ServiceName.VoiceMailService
                   && info.ServiceState == ServiceState.Enabled)
               {
                  ServicesClient.Instance.Config[key] = ConfigHelper.Value.FALSE;
                  // Set directly rather than through SetValue, which would call Initialize again
                  // while initialization is still running.
                  ShowVoicemailHistoryList = true;
                  break;
               }
            }
         }

         ShowVoicemailHistoryList = !ConfigHelper.Value.TRUE.Equals(ServicesClient.Instance.Config[Key.ALWAYS_USE_TUI_VOICEMAIL]);

         key = Key.ALWAYS_CALL_DEFAULT_NUMBER;
         if (!ServicesClient.Instance.Config.ContainsKey(key))
         {
            ServicesClient.Instance.Config[key] = ConfigHelper.Value.FALSE;
         }

         if (ServicesClient.Instance.ConversationManager != null)
         {
            key = Key.OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO;
            // Forced to FALSE on every initialization when the capability is off, overriding a
            // stored TRUE, unlike the other keys.
            if (!ServicesClient.Instance.Config.ContainsKey(key)
                 ||
                 !ServicesClient.Instance.ConversationManager.Capabilities.SetEnableVideoPreferences)
            {
               ServicesClient.Instance.Config[key] = ConfigHelper.Value.FALSE;
            }

            // Releases any earlier notifier first so repeated pushes do not leave several handlers
            // firing.
            DisposeNotifier();
            setEnableVideoPrefNotifier = new PropertyChangeNotifier(
                                                                     ServicesClient.Instance.ConversationManager.Capabilities,
                                                                     ConversationManagerCapabilities.SetEnableVideoPreferencesProperty);
            setEnableVideoPrefNotifier.ValueChanged += new System.EventHandler(setEnableVideoPrefNotifierValueChanged);
         }
         else
         {
            // Skipping here leaves the video-call key unset and no notifier attached; initialized
            // stays false, so this branch is retried on a later config access.
            log.Error("The ServicesClient ConversationManager is null. This can happen when the client is just logging out but has not yet finished!");
         }

         key = ConfigHelper.Key.MEDIA_START_OPTION;
         if (!ServicesClient.Instance.Config.ContainsKey(key))
         {
            // Default media start option when none is stored.
            ServicesClient.Instance.Config[key] = "AUDIOONLY";
         }

         log.Info("Default config values created");
      }

      /// <summary>
      /// Runs when SetEnableVideoPreferences changes; only a change to false is acted on, forcing
      /// the initiate-with-video option off. A change back to true leaves it FALSE.
      /// </summary>
      void setEnableVideoPrefNotifierValueChanged(object sender, System.EventArgs e)
      {
         if (!ServicesClient.Instance.ConversationManager.Capabilities.SetEnableVideoPreferences)
         {
            ServicesClient.Instance.Config[ConfigHelper.Key.OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO] = ConfigHelper.Value.FALSE;
         }
      }

      private void DisposeNotifier()
      {
         if (setEnableVideoPrefNotifier != null)
         {
            // A new delegate over the same method and target compares equal, so this removes the
            // handler added in PushDefaults.
            setEnableVideoPrefNotifier.ValueChanged -= new System.EventHandler(setEnableVideoPrefNotifierValueChanged);
            setEnableVideoPrefNotifier.Dispose();
            setEnableVideoPrefNotifier = null;
         }
      }
   }
}
