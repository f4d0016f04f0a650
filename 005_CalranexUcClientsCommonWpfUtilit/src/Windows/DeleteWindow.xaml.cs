/*
 * Asks the user to confirm a delete, showing three text rows and a checkbox that turns this
 * confirmation off through a configuration value. Delete returns DialogResult true and Cancel
 * returns false.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using log4net;

using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    /// <summary>
    /// Interaction logic for DeleteWindow.xaml
    /// </summary>
    public partial class DeleteWindow : CustomWindow
    {
        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public DeleteWindow(string deleteDescription1, string deleteDescription2, string deleteDescription3)
        {
            InitializeComponent();

            // If there is no override message for delete window, use default message.
            // otherwise, use this message.
            if ( deleteDescription1 == null )
            {
                log.Debug("Use default delete message.");
                // If the resource is missing or is not a string, the as cast yields null and row
                // one is left empty.
                MessageTextBlockRowOne.Text = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.DeleteDialog.ConfirmDeleteMessage") as string;
            }
            else
            {
                log.Debug("Use customized delete message.");
                MessageTextBlockRowOne.Text = deleteDescription1;
            }

            // Rows two and three are assigned unconditionally, so a null argument leaves them
            // empty.
            MessageTextBlockRowTwo.Text = deleteDescription2;
            MessageTextBlockRowThree.Text = deleteDescription3;
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(ButtonDelete);
            // Leaving Handled false lets the Loaded event keep routing to other listeners.
            e.Handled = false;
        }

        void OnButtonDeleteClick(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so it is compared with true and the indeterminate null
            // state counts as unchecked. The setting is written only on Delete, so cancelling
            // never turns the dialog off.
            if (CheckBoxDoNotShow.IsChecked==true)
            {
                ConfigHelper.Instance.SetValue("SHOW_DELETE_DIALOG","False");
            }
            DialogResult = true;
            Close();
        }

        void OnButtonCancelClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
