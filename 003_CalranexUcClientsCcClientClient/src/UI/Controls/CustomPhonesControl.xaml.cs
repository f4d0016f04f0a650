/*
 * Code-behind for a control with up to six phone entries that passes edits to the
 * BaseContactDetailsViewModel held in its DataContext. When a combo box selection changes, the
 * box's name is mapped to a phone index from 0 to 5, and the selected item's text goes with that
 * index to ProcessSelectedItem. Any text box change flips UpdateTrigger so anything bound to it
 * sees a change. A bindable width property sizes the phone text box column.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for CustomPhonesControl.xaml
    /// </summary>
    public partial class CustomPhonesControl : UserControl
    {
        /// <summary>
        /// No metadata is given, so the width starts at default(double), 0.0, until it is set or
        /// bound.
        /// </summary>
        public static readonly DependencyProperty PhoneTextBoxColumnWidthProperty =
            DependencyProperty.Register(
            "PhoneTextBoxColumnWidth", typeof(double), typeof(CustomPhonesControl));

        public CustomPhonesControl()
        {
            InitializeComponent();
        }

        public double PhoneTextBoxColumnWidth
        {
            get { return (double)GetValue(PhoneTextBoxColumnWidthProperty); }
            set { SetValue(PhoneTextBoxColumnWidthProperty, value); }
        }

        public void ComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox senderComboBox = sender as ComboBox;
            Assertion.Assert(sender.GetType() == typeof(ComboBox), "value passed in must be a combobox");
            Assertion.Assert(sender != null, "value passed in cannot be null");

            // Acts only when an item is selected and the box has a name, since the name chooses
            // the phone slot.
            if (senderComboBox.SelectedItem != null && senderComboBox.Name != null)
            {
                int comboBoxIndex = GetComboBoxIndex(senderComboBox.Name);
                // Names other than the six known ones give -1 and are ignored.
                if (comboBoxIndex != -1)
                {
                    (this.DataContext as BaseContactDetailsViewModel).ProcessSelectedItem(senderComboBox.SelectedItem.ToString(), comboBoxIndex);
                }
            }
        }

        /// <summary>
        /// Inverts UpdateTrigger on every text change; only the change matters, not whether it ends
        /// up true or false.
        /// </summary>
        private void TextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            (this.DataContext as BaseContactDetailsViewModel).UpdateTrigger = !(this.DataContext as BaseContactDetailsViewModel).UpdateTrigger;
        }

        /// <summary>
        /// Maps the fixed names Phone1ComboBox through Phone6ComboBox to 0 through 5, so
        /// "Phone3ComboBox" gives 2; any other name falls through to -1.
        /// </summary>
        private static int GetComboBoxIndex(String comboBoxName)
        {
            if (comboBoxName == "Phone1ComboBox")
            {
                return 0;
            }
            else if (comboBoxName == "Phone2ComboBox")
            {
                return 1;
            }
            else if (comboBoxName == "Phone3ComboBox")
            {
                return 2;
            }
            else if (comboBoxName == "Phone4ComboBox")
            {
                return 3;
            }
            else if (comboBoxName == "Phone5ComboBox")
            {
                return 4;
            }
            else if (comboBoxName == "Phone6ComboBox")
            {
                return 5;
            }
            return -1;
        }
    }
}
