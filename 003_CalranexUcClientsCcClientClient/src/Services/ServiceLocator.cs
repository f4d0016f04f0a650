/*
 * Holds the client's shared services in one process-wide object created on first access to
 * Instance. Each property stays null until startup code assigns it, as ClientApplication does in
 * InitializeServiceLocator or, for SessionService alone, in hidden launch.
 */
using Calranex.Uc.Clients.CcClient.Client.UI;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.Services
{
    public class ServiceLocator
    {
        private static ServiceLocator instance = null;

        public static ServiceLocator Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ServiceLocator();
                }

                return instance;
            }
        }

        public ISessionService SessionService { get; set; }
        public ILocalizationService Localization { get; set; }
        public SettingsService SettingsService { get; set; }
        public IWindowManager WindowManager { get; set; }
        public IConversationWindowManager ConversationWindowManager { get; set; }

        public ContextMenuControlViewModel ContextMenuControlViewModel { get; set; }
    }
}
