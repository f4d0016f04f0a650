using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Placed in the change-number menu: when that menu opens, it lists the phone numbers of the
    /// current participant's contact as menu items bound to the ChangeDefaultNumberCommand.
    /// </summary>
    public class ChangeDefaultNumberList : Separator
    {
        public static readonly DependencyProperty CurrentSelectedParticipantProperty =
            DependencyProperty.Register(
                    "CurrentSelectedParticipant",
                    typeof(Participant),
                    typeof(ChangeDefaultNumberList),
                    new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// The menu items this list added to its parent menu.
        /// </summary>
        private readonly List<MenuItem> numberMenuItems = new List<MenuItem>();

        /// <summary>
        /// The parent menu item.
        /// </summary>
        private MenuItem changeNumberMenu;

        public ChangeDefaultNumberList()
        {
            // The parent menu is only known once we are loaded, so hook it up then.
            this.Loaded += (s, e) => this.HookChangeNumberMenu();
        }

        /// <summary>
        /// Gets or sets the participant whose numbers are offered.
        /// </summary>
        public Participant CurrentSelectedParticipant
        {
            get { return (Participant)GetValue(CurrentSelectedParticipantProperty); }
            set { SetValue(CurrentSelectedParticipantProperty, value); }
        }

        private void HookChangeNumberMenu()
        {
            MenuItem parentItem = this.Parent as MenuItem;
            if (parentItem != null && parentItem != this.changeNumberMenu)
            {
                if (this.changeNumberMenu != null)
                {
                    this.changeNumberMenu.SubmenuOpened -= this.OnChangeNumberSubMenuOpened;
                }

                this.changeNumberMenu = parentItem;
                this.changeNumberMenu.SubmenuOpened += this.OnChangeNumberSubMenuOpened;
                // The first opening raises SubmenuOpened before this control is loaded.
                if (this.changeNumberMenu.IsSubmenuOpen)
                {
                    this.OnChangeNumberSubMenuOpened(this.changeNumberMenu, null);
                }
            }
        }

        private void OnChangeNumberSubMenuOpened(object sender, RoutedEventArgs e)
        {
            foreach (MenuItem item in this.numberMenuItems)
            {
                this.changeNumberMenu.Items.Remove(item);
            }

            this.numberMenuItems.Clear();

            Participant participant = this.CurrentSelectedParticipant;
            if (participant == null || participant.Contact == null)
            {
                return;
            }

            int index = this.changeNumberMenu.Items.IndexOf(this);
            foreach (PhoneNumber phoneNumber in participant.Contact.PhoneNumbers)
            {
                ParticipantNumberOption option = new ParticipantNumberOption();
                option.theDialString = phoneNumber.Number;

                MenuItem item = new MenuItem();
                item.Header = phoneNumber.Number;
                item.Command = ParticipantCommands.ChangeDefaultNumberCommand;
                item.CommandParameter = new ParticipantChangeNumberCommandParameter(participant, option, null, "ChangeDefaultNumberList");

                this.changeNumberMenu.Items.Insert(++index, item);
                this.numberMenuItems.Add(item);
            }
        }
    }
}
