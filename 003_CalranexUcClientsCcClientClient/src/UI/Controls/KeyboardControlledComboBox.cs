/*
 * A ComboBox that holds back its bindable CurrentSelectedItem until a choice is committed. A
 * choice is committed by Enter while browsing by keyboard, by a selection made after the dropdown
 * was opened, or by loss of keyboard focus with the dropdown closed. Cancel instead puts
 * SelectedItem back to CurrentSelectedItem, and an outside write to CurrentSelectedItem is pushed
 * into SelectedItem.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
   public class KeyboardControlledComboBox : ComboBox
   {
      /// <summary>
      /// Set when the dropdown opens and cleared by UpdateBinding or Cancel. While it is set,
      /// selection changes commit at once and Enter is left to the base control.
      /// </summary>
      private bool isMouseEvent; // Flag to determine if mouse caused an event

      // This is used to update other controls to the correct dropdown value.  The default update mechnaism 
      // updates on SelectionChange
      public static readonly DependencyProperty CurrentSelectedItemProperty =
         DependencyProperty.Register("CurrentSelectedItem", typeof(object), typeof(KeyboardControlledComboBox), new PropertyMetadata(new PropertyChangedCallback(OnCurrentSelectedItemChanged)));

      public object CurrentSelectedItem
      {
         get { return GetValue(CurrentSelectedItemProperty); }
         set { SetValue(CurrentSelectedItemProperty, value); }
      }

      protected override void OnPreviewKeyDown(KeyEventArgs e)
      {
         if (!isMouseEvent && e.Key == Key.Return) // mouse handles selection itself
         {
            UpdateBinding();
            e.Handled = true;
         }
         base.OnPreviewKeyDown(e);
      }

      protected override void OnSelectionChanged(SelectionChangedEventArgs e)
      {
         base.OnSelectionChanged(e);
         if (isMouseEvent)
         {
            UpdateBinding();
         }
      }

      protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
      {
         base.OnLostKeyboardFocus(e);
         if (e.OriginalSource == this && !IsDropDownOpen)
         {
            UpdateBinding();
         }
      }

      protected override void OnDropDownOpened(System.EventArgs e)
      {
         isMouseEvent = true;
         base.OnDropDownOpened(e);
      }

      public void Cancel()
      {
         if (CurrentSelectedItem != SelectedItem)
         {
            SelectedItem = CurrentSelectedItem;
         }
         isMouseEvent = false;
      }

      private void UpdateBinding()
      {
         if (CurrentSelectedItem != SelectedItem)
         {
            CurrentSelectedItem = SelectedItem;
         }
         isMouseEvent = false;
      }

      /// <summary>
      /// Writing SelectedItem here can re-enter OnSelectionChanged. If isMouseEvent is set,
      /// UpdateBinding finds both values equal and only clears the flag.
      /// </summary>
      private static void OnCurrentSelectedItemChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
      {
         KeyboardControlledComboBox cBox = (KeyboardControlledComboBox) obj;
         cBox.SelectedItem = args.NewValue;
      }
   }
}
