/*
 * Keeps one process-wide object that mirrors the conversation manager's attempt-video-with-handset
 * flag and stores it as the OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO config value. The constructor
 * wraps that property in a PropertyChangeNotifier and subscribes a handler that sends changes made
 * elsewhere through this class's setter. The setter writes the flag to the conversation manager
 * and the config option, detaching its own handler for the write and reattaching it afterwards.
 * Dispose detaches the handler and disposes the notifier.
 */
using System;
using System.Reflection;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// Config Helper for video and misc patterns: singleton, uses change notifications
    /// </summary>
    public class VideoConfigHelper : ConfigHelper, IVideoConfigHelper
    {
        /// <summary>
        /// logger
        /// </summary>
        protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
       
        /// Singleton
        private static VideoConfigHelper singleton;
        /// <summary>
        /// Locked in Instance so that concurrent first calls create only one helper, and with it
        /// only one notifier subscription.
        /// </summary>
        private static readonly object singletonLock = new object();

        /// <summary>
        /// register for attributed changes
        /// </summary>
        private PropertyChangeNotifier registeredNotifier;

        /// <summary>
        /// listening to the attribute change
        /// </summary>
        private EventHandler eventHandler;


        private VideoConfigHelper()
        {
            // Kept in a field so that the setter and Dispose detach the same handler that was
            // attached here.
            eventHandler = new EventHandler(AttemptVideoWithHandsetChanged);
            
            registeredNotifier = new PropertyChangeNotifier(ServicesClient.Instance.ConversationManager, ConversationManager.AttemptVideoWithHandsetCallsProperty);
            registeredNotifier.ValueChanged += eventHandler;
        }

        private void AttemptVideoWithHandsetChanged(object sender, EventArgs e)
        {
            var propertyChangeNotifier = (PropertyChangeNotifier) sender;
            // Going through the setter instead of the backing field also updates the config
            // option, so a change made elsewhere is persisted too.
            AttemptVideoWithHandsetAndSoftPhone = (bool)propertyChangeNotifier.Value;
        }

        /// <summary>
        /// Return the singleton
        /// </summary>
        public static IVideoConfigHelper Instance
        {
            get
            {
                lock(singletonLock)
                {
                    if (singleton == null)
                    {
                        singleton = new VideoConfigHelper();
                    }
                    return singleton;
                }
            }
        }

        /// <summary>
        /// AttemptVideoWithHandsetAndSoftPhone
        /// </summary>
        public bool AttemptVideoWithHandsetAndSoftPhone
        {
            get { return ServicesClient.Instance.ConversationManager.AttemptVideoWithHandsetCalls; }
            set
            {
                // Detaching first stops the assignment below from raising ValueChanged back into
                // AttemptVideoWithHandsetChanged and re-entering this setter.
                removeChangeListener();
                ServicesClient.Instance.ConversationManager.AttemptVideoWithHandsetCalls = value;
                if(value)
                {
                    ConfigHelper.Instance.SetValue("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO", "True");
                }
                else
                {
                    ConfigHelper.Instance.SetValue("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO", "False");
                }
                addChangeListener();
            }
        }

        /// <summary>
        /// Removes the registeredChanged listener for the AttemptVideoWithHandsetAndSoftPhone attribute.
        /// </summary>
        private void removeChangeListener()
        {
            registeredNotifier.ValueChanged -= eventHandler;
        }

        /// <summary>
        /// Adds the registeredChanged listener for the AttemptVideoWithHandsetAndSoftPhone attribute.
        /// </summary>
        private void addChangeListener()
        {
            registeredNotifier.ValueChanged += eventHandler;
        }

        /// <summary>
        /// Dispose the singleton
        /// </summary>
        public void Dispose()
        {
            // The handler is removed before the notifier is disposed, so no further change
            // notifications reach this object.
            removeChangeListener();
            registeredNotifier.Dispose();
        }
    }
}
