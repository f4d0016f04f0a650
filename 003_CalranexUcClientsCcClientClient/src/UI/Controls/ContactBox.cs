/*
 * Builds a contact row entirely in code: a three-column grid holding the presence icon, the name
 * and presence text, and the photo and start-conversation part, wrapped in a border. The Contact,
 * Group and selection properties and the tooltip contact card come from ContactBoxBase, so this
 * class adds only layout and styling. Its Style follows the show-contact-photos setting through a
 * binding.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
 
    public class ContactBox : ContactBoxBase
    {
        /// <summary>
        /// Both statics are shared by every ContactBox and are set once, before the first instance
        /// is built, so the styles resource is looked up only once and not per row.
        /// </summary>
        private static IValueConverter styleConverter = new BooleanToStyleConverter();
        private static object stylesArray = ServiceLocator.Instance.Localization.GetResource("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ContactBox.Styles");

        /// <summary>
        /// Protected so derived boxes can reach the three child parts; each box gets its own
        /// instances, created in the constructor below.
        /// </summary>
        protected ContactBoxNameAndPresenceTextControl NameAndPresenceTextControl;
        protected ContactBoxPresenceIconControl PresenceIconControl;
        protected ContactBoxPhotoAndStartConvControl PhotoAndStartConvControl;
        
        /// <summary>
        /// Initializes a new instance of the ContactBox class.
        /// </summary>
        public ContactBox()
        {
            // Binding to IsShowContactPhotos property allows the contact box to change the styling
            // when the show contact photos setting is toggled
            Binding ShowContactPhotosBinding = new Binding();
            // The converter receives the boolean setting as its value and the styles resource as
            // its parameter, and its result becomes this box's Style.
            ShowContactPhotosBinding.Converter = styleConverter;
            ShowContactPhotosBinding.ConverterParameter = stylesArray;
            ShowContactPhotosBinding.Mode = BindingMode.OneWay;
            // The path resolves against ConfigHelper.Instance, not the DataContext, so the style
            // follows the global setting whatever contact is bound. OneWay means the box never
            // writes back to it.
            ShowContactPhotosBinding.Path = new PropertyPath("IsShowContactPhotos");
            ShowContactPhotosBinding.Source = ConfigHelper.Instance;

            // Binding the box's own StyleProperty means the style is swapped whenever the setting
            // is toggled.
            BindingOperations.SetBinding(this, StyleProperty, ShowContactPhotosBinding);

            // Next we'll build the contact box
            ColumnDefinition DefinitionForPresenceIconColumn = new ColumnDefinition();
            // Icon and photo columns size to their content, and the star column gets all remaining
            // width, so only the name column narrows when the box is narrow.
            DefinitionForPresenceIconColumn.Width = GridLength.Auto;

            ColumnDefinition DefinitionForNameColumn = new ColumnDefinition();
            DefinitionForNameColumn.Width = new GridLength(1, GridUnitType.Star);

            ColumnDefinition DefinitionForPhotoAndStartConvColumn = new ColumnDefinition();
            DefinitionForPhotoAndStartConvColumn.Width = GridLength.Auto;

            Grid HorizontalLayoutGrid = new Grid();
            HorizontalLayoutGrid.ColumnDefinitions.Add(DefinitionForPresenceIconColumn);
            HorizontalLayoutGrid.ColumnDefinitions.Add(DefinitionForNameColumn);
            HorizontalLayoutGrid.ColumnDefinitions.Add(DefinitionForPhotoAndStartConvColumn);

            // One brush instance is shared by the name and photo parts.
            SolidColorBrush backgroundBrush = new SolidColorBrush();
            backgroundBrush.Color = System.Windows.Media.Colors.Transparent;

            // Presence icon
            PresenceIconControl = new ContactBoxPresenceIconControl();
            // Column indexes 0, 1 and 2 follow the order in which the definitions were added
            // above.
            PresenceIconControl.SetValue(Grid.ColumnProperty, 0);
            HorizontalLayoutGrid.Children.Add(PresenceIconControl);
             
            // Name and presence text 
            NameAndPresenceTextControl = new ContactBoxNameAndPresenceTextControl();
            NameAndPresenceTextControl.SetValue(Grid.ColumnProperty, 1);
            NameAndPresenceTextControl.Background = backgroundBrush;
            HorizontalLayoutGrid.Children.Add(NameAndPresenceTextControl);

            //Photo and Start Conversation / Participant Status Grid
            PhotoAndStartConvControl = new ContactBoxPhotoAndStartConvControl();
            PhotoAndStartConvControl.SetValue(Grid.ColumnProperty, 2);
            PhotoAndStartConvControl.Background = backgroundBrush;
            HorizontalLayoutGrid.Children.Add(PhotoAndStartConvControl);
            
            Border ContactBoxContentLayoutBorder = new Border();

            SolidColorBrush borderBackgroundBrush = new SolidColorBrush();
            borderBackgroundBrush.Color = System.Windows.Media.Colors.Transparent;
            ContactBoxContentLayoutBorder.Background = borderBackgroundBrush;
            ContactBoxContentLayoutBorder.BorderBrush = Brushes.Transparent;
            // The transparent 1-unit top and bottom edges reserve space but draw nothing.
            ContactBoxContentLayoutBorder.BorderThickness = new Thickness(0, 1, 0, 1);
            ContactBoxContentLayoutBorder.Child = HorizontalLayoutGrid;

            // The border, and through it the grid, becomes the whole visual content of the box.
            this.Content = ContactBoxContentLayoutBorder;

            // Supress navigation tab (alt-) keys from firing actions on contact box
            this.SetValue(System.Windows.Input.KeyboardNavigation.TabNavigationProperty, KeyboardNavigationMode.None);
            // With both modes set to None, Tab and arrow keys do not move focus among the box's
            // child parts.
            this.SetValue(System.Windows.Input.KeyboardNavigation.DirectionalNavigationProperty, KeyboardNavigationMode.None);
        }
    }
}
