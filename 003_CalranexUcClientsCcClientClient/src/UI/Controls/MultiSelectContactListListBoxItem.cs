/*
 * List box item that, when pressed while already selected, holds back the base mouse-down handling
 * until the button is released; leaving the item before release cancels it.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    internal class MultiSelectContactListListBoxItem : ListBoxItem
    {
        private bool wasSelectedOnMouseDown;

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (IsSelected)
            {
                wasSelectedOnMouseDown = true;
                return;
            }

            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (wasSelectedOnMouseDown)
            {
                // The held-back down-handling runs just before base up-handling, so a click
                // finished on a selected item still gets the normal selection response.
                base.OnMouseLeftButtonDown(e);
                wasSelectedOnMouseDown = false;
            }

            base.OnMouseLeftButtonUp(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            if (wasSelectedOnMouseDown)
            {
                wasSelectedOnMouseDown = false;
            }

            base.OnMouseLeave(e);
        }
    }
}
