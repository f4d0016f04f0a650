using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using log4net;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.Diagnostics.CodeAnalysis;
using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for ConversationListBox.xaml
    /// </summary>
    public partial class ConversationListBox
    {
        //This is to make sure we start selection after the avatar and not before it.
        private static readonly int minimumVerticalPosition = 4;

        //This is to prevent an exception to happen during evaluation of selecetd INLINES for copy process. 
        //That exception is because if you set row width less than the width of your longest inline your rtf/html may be corrupted.
        //This data is to prevent that caused by word wrap bug in our software.
        private static readonly int extraSpaceTopreventWrapping = 12;

        //For logging
        private static ILog logger = LogManager.GetLogger(typeof(IMControl));

        /// <summary>
        /// This is set by mouse-down and cleared on mouse-up and after a double click. It gates
        /// drag handling in mouse-move and ignores a repeated mouse-down while the button is
        /// already down.
        /// </summary>
        private bool isMouseDown;

        //This is the MessageBox that the current cursor position is located in.
        private ConversationMessageBox activeBox;

        //The initial message box in which the user starts a left-click. We need this to enable deselection logic
        private ConversationMessageBox initiatorBox;

        //The Selected Text we need to update ourselves for whatever reason has defined for context menu
        private string activeSelection;

        // A stack which manages box boundaries crossings ... (in and out)
        private Stack<ConversationMessageBox> previousBoxes = new Stack<ConversationMessageBox>();



        //Some Flags And Detectors
        private bool isLastMouseDownHappenedInTheScrollBarArea;//This is used to filter-out scrolling and not-scrolling mouse indications from each other
        /// <summary>
        /// This is true only during the nested mouse-down call made by the double-click handler.
        /// </summary>
        private bool isDoubleClick;

        //This is used to add some delay for scrolling when mouse is above/below scroll limits
        private int scrollingDelayer;

        /// <summary>
        /// The Conversation hookup is done only on the first DataContext change. History events are
        /// unhooked and rehooked on every change.
        /// </summary>
        private bool initialised = false;
        internal Calranex.Uc.Clients.CcClient.Client.Util.RestrictedAccessListBoxAutomationPeer customAutomationPeer;

        /// <summary>
        /// This defaults to true. It is cleared when a Conversation is bound or messages arrive,
        /// and set again when a new history event is bound.
        /// </summary>
        private static readonly DependencyProperty IsContentLoadingProperty = DependencyProperty.Register("IsContentLoading", typeof(bool), typeof(ConversationListBox), new PropertyMetadata(true));

        private bool IsContentLoading
        {
            get { return (bool)GetValue(IsContentLoadingProperty); }
            set { SetValue(IsContentLoadingProperty, value);    }
        }

        public static DependencyProperty LocalParticipantAddedToParticipantStyleDictionaryProperty = DependencyProperty.Register("LocalParticipantAddedToParticipantStyleDictionary", typeof(bool), typeof(ConversationListBox), new PropertyMetadata(false));
        public bool LocalParticipantAddedToParticipantStyleDictionary
        {
            get { return (bool)GetValue(LocalParticipantAddedToParticipantStyleDictionaryProperty); }
            set { SetValue(LocalParticipantAddedToParticipantStyleDictionaryProperty, value); }
        }

        public static DependencyProperty ParticipantStyleDictionaryProperty = DependencyProperty.Register("ParticipantStyleDictionary", typeof(Dictionary<Contact, Style>), typeof(ConversationListBox), new PropertyMetadata(null));
        public Dictionary<Contact, Style> ParticipantStyleDictionary
        {
            get { return (Dictionary<Contact, Style>)GetValue(ParticipantStyleDictionaryProperty); }
            set { SetValue(ParticipantStyleDictionaryProperty, value); }
        }

        public ConversationListBox()
        {
            InitializeComponent();
            ParticipantStyleDictionary = new Dictionary<Contact, Style>();
            LocalParticipantAddedToParticipantStyleDictionary = false;

        }

        #region Initialisation Related Listeners And Event-Handlers

        void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {                                   

            if (!initialised)
            {      
                //Hosted in an external Window?
                if (DataContext is Conversation)
                {                 
                    ConversationWindow.AddTabClosingListenerIfConversationWindow(this, OnTabClosing);
                    Conversation conv = DataContext as Conversation;
                    conv.ConversationMessagesUpdated += ConversationMessagesUpdated;
                    IsContentLoading = false;
                }            
                initialised = true;
            }

            if (e.OldValue is ConversationHistoryEvent)
            {
                ConversationHistoryEvent historyEvent = e.OldValue as ConversationHistoryEvent;
                historyEvent.ConversationMessagesUpdated -= ConversationMessagesUpdated;
            }


            if (e.NewValue is ConversationHistoryEvent)
            {
                ConversationHistoryEvent historyEvent = e.NewValue as ConversationHistoryEvent;
                historyEvent.ConversationMessagesUpdated += ConversationMessagesUpdated;
                IsContentLoading = true;
            }
        }


        private void ClientConversationListBox_Loaded(object sender, EventArgs e)
        {
            // Removing the handler before adding it prevents double subscription when Loaded fires
            // more than once.
            ItemContainerGenerator.StatusChanged -= ItemContainerStatusChanged;
            ItemContainerGenerator.StatusChanged += ItemContainerStatusChanged;
            RefreshNumbering();
            ScrollToBottom();
        }

        private void ClientConversationListBox_Unloaded(object sender, RoutedEventArgs e)
        {
            ItemContainerGenerator.StatusChanged -= ItemContainerStatusChanged;

            // Only history events are unhooked here. A Conversation is unhooked when its tab
            // closes.
            if (DataContext is ConversationHistoryEvent)
            {
                ConversationHistoryEvent historyEvent = DataContext as ConversationHistoryEvent;
                historyEvent.ConversationMessagesUpdated -= ConversationMessagesUpdated;
            }
        }

        private void ConversationMessagesUpdated(object sender, EventArgs e)
        {
            IsContentLoading = false;
            if (DataContext is ConversationHistoryEvent)
            {
                ScrollToBottom();
            }
            else if (DataContext is Conversation)
            {

                Conversation conv = DataContext as Conversation;
                // Scrolling is skipped while the conversation has no messages.
                if (conv != null && conv.ConversationMessages != null &&
                    conv.ConversationMessages.Count > 0)
                {
                    ScrollToBottom();
                }
               
            }
        }

        private void OnTabClosing(Conversation conversation)
        {
            // Only the list bound to the closing conversation detaches.
            if (DataContext == conversation)
            {
                ConversationWindow.RemoveTabClosingListenerIfConversationWindow(this, OnTabClosing);
                conversation.ConversationMessagesUpdated -= ConversationMessagesUpdated;
            }
        }

        #endregion

        #region Scrolling logic

        public void ScrollToBottom()
        {

            ScrollViewer sv = VisualTreeNavigator.FindVisualTreeDecendentOfType(typeof(ScrollViewer), this) as ScrollViewer;
            if (sv != null)
            {
                sv.ScrollToBottom();
            }
            else
            {
                // When no ScrollViewer is found, this falls back to bringing the last item into
                // view.
                ScrollToViewableEnd();
            }
              
        }

        public void ScrollToViewableEnd()
        {
            if (Items != null && Items.Count > 0)
            {
                ScrollIntoView(Items[Items.Count - 1]);
            }
        }

        #endregion

        //The Remainder is related to copy-paste with rich-text preservation
        #region CopyPasteLogic

        private void ConversationListBoxKeyDown(object sender, KeyEventArgs e)
        {
            // This needs Control with no other modifier, so Ctrl+Shift+A does not match.
            if (e.Key == Key.A && Keyboard.Modifiers == ModifierKeys.Control)
            {                                               
                SelectAllImMessages();
                e.Handled = true;
            }

            if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)
            {
                CopyAllSelectionToClipBoard();
                e.Handled = true;
            }

           
        }

        private void SelectAllImMessages()
        {
            List<ConversationMessageBox> boxes = GetMessageBoxes();
            foreach (ConversationMessageBox box in boxes)
            {              
                // Content is rendered before the points are turned into text positions, including
                // for boxes that are off screen.
                box.RenderMessageContentEvenIfMessageBoxIsNotVisible();
                double avatarColumnWidth = GetAvatarColumnWidth(box);
                Point startPoint = default(Point);
                // Adding 0.1 starts the selection just right of the avatar column, so the avatar
                // is never selected.
                startPoint.X = avatarColumnWidth + 0.1;
                startPoint.Y = minimumVerticalPosition;
                TextPointer selectionStart = box.GetPositionFromPoint(startPoint, true);

                Point endPoint = default(Point);
                // The bottom-right corner is snapped to the nearest text position, so the
                // selection runs to the end of the message.
                endPoint.X = box.ActualWidth;
                endPoint.Y = box.ActualHeight;
                TextPointer selectionEnd = box.GetPositionFromPoint(endPoint, true);
                box.Selection.Select(selectionStart, selectionEnd);

                ForceFocus(box);
            }
            // Focus goes back to the active box and finally to the list, so the list keeps
            // handling Ctrl+C.
            if (activeBox != null)
            {
                activeBox.Focus();
            }
            Focus();
        }

        private static void ForceFocus(ConversationMessageBox box)
        {
            // Only boxes that have never had focus are focused here.
            if (!box.HasBeenInFocusAtLeastOnce)
            {
                box.Focus();
            }
        }

        private void DeSelectAllImMessages()
        {
            List<ConversationMessageBox> boxes = GetMessageBoxes();
            foreach (ConversationMessageBox box in boxes)
            {
                // This collapses the selection to an empty range at the table start.
                box.Selection.Select(box.EmbeddedTable.ContentStart, box.EmbeddedTable.ContentStart);
                box.SelectionStartedFromHere = null;
            }
        }


        private void CopyAllSelectionToClipBoard()
        {
            if (ServicesClient.Instance.ConversationManager.IsCopyPasteEnabled)
            {
                Clipboard.Clear();
                // Passing true asks the clipboard to keep the data after the application exits.
                Clipboard.SetDataObject(GetSelectionInRtfAndPlainText(), true);
            }
        }

        /// <summary>
        /// Returns a complete data object of the Selection
        /// including both type-free and rtf versions
        /// </summary>
        /// <returns></returns>
        private IDataObject GetSelectionInRtfAndPlainText()
        {
            //we genereate two versions of text sel ection here.
            StringBuilder plainBuilder = new StringBuilder();
            IDataObject obj = new DataObject();

            //We want to add the replaced textblocks from messageboxes into this new document variable.
            FlowDocument bufferFlowDocument = new FlowDocument();
            //We will extract the active selection part from all selected messageboxes.
            List<ConversationMessageBox> boxes = GetMessageBoxes();
            foreach (ConversationMessageBox box in boxes)
            {
                // Boxes with an empty selection add nothing to any format.
                if (box.Selection.Text.Length > 0)
                {
                    //Goal: Get the type-free selection 
                    //and Get the rtf formatted version of all selections
                    MemoryStream stream = new MemoryStream();
                    try
                    {

                        // This round-trips through RTF into a separate FlowDocument. The blocks
                        // can then be moved into the buffer document without taking them from the
                        // message box's own document.
                        box.Selection.Save(stream, DataFormats.Rtf);
                        stream.Position = 0;
                        FlowDocument doc = new FlowDocument();
                        TextRange range = new TextRange(doc.ContentStart, doc.ContentEnd);
                        if (range.CanLoad(DataFormats.Rtf))
                        {
                            range.Load(stream, DataFormats.Rtf);

                        }


                        // The emoticon texts are collected from the live selection before its RTF
                        // copy is edited. They are applied by position, so the i-th embedded
                        // element in the copy gets the i-th collected text.
                        List<string> emoticons = CollectTextVersionsOfEmoticons(box.Selection);
                        SearchForAndReplaceEmoticons(range, emoticons);
                        // The plain text is appended after the emoticons are replaced, so it
                        // contains their text forms. Boxes are joined with no separator.
                        plainBuilder.Append(range.Text);
                        Block block = doc.Blocks.FirstBlock;
                        FormatExtractedTextBlock(bufferFlowDocument, box, block);
                    }
                    catch (Exception)
                    {
                        logger.Error("An exception occured during reformatting the message. RTF version may be incorrect.");                        
                    }
                    finally
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                }
            }

            //Set type independent data
            obj.SetData(DataFormats.Text, plainBuilder.ToString());

            //Set RTF version
            MemoryStream rtfStream = new MemoryStream();
            MemoryStream xamlStream = new MemoryStream();
            // The end moves back to the last insertion position, so the buffer document's closing
            // position is not copied.
            TextRange allCopyingText = new TextRange(bufferFlowDocument.ContentStart, bufferFlowDocument.ContentEnd.GetInsertionPosition(LogicalDirection.Backward));
            allCopyingText.Save(rtfStream, DataFormats.Rtf);
            // The streams are handed to the data object and are not disposed here.
            obj.SetData(DataFormats.Rtf, rtfStream);

            allCopyingText.Save(xamlStream, DataFormats.Xaml);
            obj.SetData(DataFormats.Xaml, xamlStream);
            return obj;

        }


        /// <summary>
        /// This moves every block, starting at the given one, into the buffer document. For tables
        /// it rebuilds the column widths from the live message-container table. Example: box width
        /// 400, avatar column 40, container columns 1 and 2 at 100 and 150. The copied columns
        /// become 112 and 162, borderSpace is 274, and column 0 gets 400 - 274 - 40 = 86.
        /// </summary>
        private static void FormatExtractedTextBlock(FlowDocument bufferFlowDocument, ConversationMessageBox box, Block block)
        {
            while (block != null)
            {
                Table selectedTable = block as Table;                
                if (selectedTable != null)
                {
                    Table embeddedTable = box.Document.Blocks.FirstBlock as Table;
                    TableRowGroupCollection rowGroups = embeddedTable.RowGroups;
                    // The message-container table sits in the last cell of the first row of the
                    // box's first table and has exactly three columns.
                    Utilities.Assertion.Assert(rowGroups.Count > 0, "At least one row should be here.");
                    TableRowGroup rowGroup = (rowGroups[0]);
                    TableRow row = (rowGroup.Rows[0]);
                    Table embeddedMessageContainerTable = row.Cells[row.Cells.Count - 1].Blocks.FirstBlock as Table;
                    Utilities.Assertion.Assert(embeddedMessageContainerTable != null, "This cell must contain a table.");
                    Utilities.Assertion.Assert(3 == embeddedMessageContainerTable.Columns.Count, "This table must have 3 columns.");
                    Utilities.Assertion.Assert(selectedTable.Columns.Count <= 3, "This table must have at-most 3 columns.");


                    double borderSpace = 0;
                    // Column 0 is skipped here and sized last, from whatever width is left.
                    for (int i = 1;/*We don't want to mess with avatar columns*/ i < selectedTable.Columns.Count && i < embeddedMessageContainerTable.Columns.Count; i++)
                    {
                        selectedTable.Columns[i].Width =
                            new GridLength(embeddedMessageContainerTable.Columns[i].Width.Value + extraSpaceTopreventWrapping);
                        borderSpace += selectedTable.Columns[i].Width.Value;
                    }
                    double avatarColumnWidth = embeddedTable.Columns.Count > 0 ? embeddedTable.Columns[0].Width.Value : 0;
                    selectedTable.Columns[0].Width = new GridLength(box.ActualWidth - borderSpace - avatarColumnWidth);
                }
                // NextBlock is read before the move. Once the block is added to the buffer
                // document, it no longer links to the rest of the extracted document.
                Block nextBlock = block.NextBlock;  
                bufferFlowDocument.Blocks.Add(block);             
                block = nextBlock;
            }

            
        }




        /// <summary>
        /// Looks for emoticons textual representation in runs, and replace it with its symbol
        /// </summary>
        /// <param name="range"></param>
        /// <param name="emoticons"></param>

        private static void SearchForAndReplaceEmoticons(TextRange range, List<string> emoticons)
        {
            // With no emoticon texts there is nothing to replace.
            if (emoticons.Count == 0)
            {
                return;
            }
            
            //We are assuming the only relevant blocks are paragraphs & we only care about them not other block kinds
            TextPointer tp = range.Start;
            Paragraph lastParagraph = null;
            int emoticonCounter = 0;
            // Each embedded element is replaced by a Run holding the next collected text, styled
            // like the inline before it. The counter moves on even when no replacement is made, so
            // later texts stay matched to their elements.
            while (tp != null && tp.CompareTo(range.End) <= 0)
            {
                //the pattern is: that an embedded container can only be located in a run and we've added it ourselves 
                //so we could be sure that they are embedded images for emoticons                
                if (tp.Parent is InlineUIContainer && tp.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.EmbeddedElement)
                {
                    InlineUIContainer container = tp.Parent as InlineUIContainer;
                    Run run = new Run();
                    if (emoticonCounter < emoticons.Count)
                    {
                        run.Text = emoticons[emoticonCounter++];
                        if (lastParagraph != null)
                        {
                            Inline lastInline = container.PreviousInline;
                            if (lastInline != null)
                            {
                                run.FontFamily = lastInline.FontFamily;
                                run.FontSize = lastInline.FontSize;
                                run.FontStyle = lastInline.FontStyle;
                                run.Foreground = lastInline.Foreground;
                                run.TextDecorations = lastInline.TextDecorations;
                            }
                            lastParagraph.Inlines.InsertAfter(container, run);
                            lastParagraph.Inlines.Remove(container);
                        }
                    }
                }
                // The container is only replaced when the position just before it lay directly in
                // a Paragraph.
                lastParagraph = tp.Parent as Paragraph;
                tp = tp.GetNextContextPosition(LogicalDirection.Forward);
            }
        }

        /// <summary>
        /// This function Collects alt-texts (which are textual version of smilies) in a text-range. They get added in correct order for later replacement
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        private static List<string> CollectTextVersionsOfEmoticons(TextRange range)
        {
            TextPointer tp = range.Start;
            List<string> emoticons = new List<string>();
            while (tp != null && tp.CompareTo(range.End) <= 0)
            {
                InlineUIContainer container = tp.Parent as InlineUIContainer;
                if (container != null  && tp.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.EmbeddedElement)
                {
                    // A Tag that is not a string still adds an entry, as null, so positional
                    // matching with the replacement pass is kept.
                    emoticons.Add(container.Tag as string);
                }
                tp = tp.GetNextContextPosition(LogicalDirection.Forward);
            }
            return emoticons;
        }


        #endregion

        #region Right-Click Context Menu For Copy

        private string GetTextSelection()
        {
            List<ConversationMessageBox> boxes = GetMessageBoxes();
            StringBuilder builder = new StringBuilder();
            foreach (ConversationMessageBox box in boxes)
            {
                builder.Append(box.Selection.Text);                
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns ListboxItems' content as ConversationMessageBox
        /// </summary>
        /// <returns></returns>
        private List<ConversationMessageBox> GetMessageBoxes()
        {
            List<ConversationMessageBox> messageboxes = new List<ConversationMessageBox>();

            //Collect message boxes
            ItemContainerGenerator gen = ItemContainerGenerator;            
            int itemIndex = 0;
            ListBoxItem item;

            // The walk stops at the first index with no generated container. Items from that point
            // on are neither copied, selected nor numbered. Only content whose exact type is
            // GroupedInstantMessage counts.
            while ((item = (ListBoxItem)gen.ContainerFromIndex(itemIndex++)) != null)
            {
                if (item.Content.GetType() == typeof(GroupedInstantMessage))
                {
                    ConversationMessageBox box = VisualTreeNavigator.FindVisualTreeDecendentOfType(typeof(ConversationMessageBox), item) as ConversationMessageBox;
                    if (box != null)
                    {
                        messageboxes.Add(box);
                    }
                }
            }
            return messageboxes;
        }


        private void OpenContextMenuManually()
        {
            ContextMenu popupMenu = null;
            // The first ContextMenu found among the resources is used.
            foreach (object someResource in Resources.Values)
            {
                popupMenu = someResource as ContextMenu;
                if (popupMenu != null)
                {
                    break;
                }
            }
            Utilities.Assertion.Assert(popupMenu != null,
                                       "We should be able to find the contextmenu resource.");
            ContextMenu = popupMenu;
            InitContextMenuContent();
            ContextMenu.PlacementTarget = this;
            ContextMenu.IsOpen = true;            
        }
       

        #endregion

        #region Mouse Selection Logic

        /// <summary>
        /// This runs the mouse-down path with isDoubleClick set so that it selects a word. It then
        /// clears isMouseDown so no drag is left in progress after the double click.
        /// </summary>
        private void ConversationListBoxMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            isDoubleClick = true;
            ConversationListBoxMouseDown(sender, e);
            isMouseDown = false;
            isDoubleClick = false;
            e.Handled = true;
        }

        private void ConversationListBoxMouseDown(object sender, MouseButtonEventArgs e)
        {
            //if right click spawn context menu with copy - call
            if (e.RightButton == MouseButtonState.Pressed)
            {
                OpenContextMenuManually();
                return;
            }
                     

            if (!isMouseDown)
            {

                ConversationListBox listBox = sender as ConversationListBox;

                Point positionToListbox = e.GetPosition(listBox);
                ConversationMessageBox box = GetTextBoxFromPosition(positionToListbox);
                if (box != null)
                {
                    Point localPosition = e.GetPosition(box);

                    //try to make a selection outside of the ownwership of this messagebox
                    //let it get handled by the one for this type of click
                    if (IsBetweenMessages(localPosition.Y, box))
                    {
                        e.Handled = true;
                        return;
                    }

                    // Every new press clears all selections first. A press in the avatar column or
                    // the top band then starts with no anchor, and the anchor is set lazily on the
                    // first valid move.
                    DeSelectAllImMessages();
                    box.SelectionStartedFromHere = null;

                    if (IsInValidRegion(localPosition.X, localPosition.Y, box))
                    {
                        if (isDoubleClick)
                        {
                            SelectWordAccordingToDoubleClick(box, localPosition);
                        }
                        else
                        {
                            box.SelectionStartedFromHere = box.GetPositionFromPoint(localPosition, true);
                        }                       
                    }            
                                   
                    InitiateSelectionLogic(box);
                }
                // This is evaluated even when no box was hit, so a drag that starts on the scroll
                // bar never selects text.
                isLastMouseDownHappenedInTheScrollBarArea = IsInScrollBarArea(positionToListbox);            
                isMouseDown = true;
            }

        }

        /// <summary>
        /// Selects the Word in the location where double click occured.
        /// Previous Approaches:
        ///     GetWordRange : can only collect the closest Word right to cursor.
        ///     GetTextInRun: can collect from text pointer to the end of run if direction is forward, and vice versa. Means it only collects one direction at a time
        /// Our new Approach
        /// We wish a combination of both GetTextInRun and GetWordRange functionality so we code it here.
        /// </summary>
        /// <param name="box"></param>
        /// <param name="point"></param>
        private static void SelectWordAccordingToDoubleClick(ConversationMessageBox box, Point point)
        {
            TextPointer pointerLocation = box.GetPositionFromPoint(point, true);
            TextPointer startPointer = GetTextPointerAtWordBoundary(pointerLocation, LogicalDirection.Backward);
            TextPointer endPointer = GetTextPointerAtWordBoundary(pointerLocation, LogicalDirection.Forward);
            box.SelectionStartedFromHere = startPointer;
            box.Selection.Select(startPointer, endPointer);
        }

        /// <summary>
        /// This finds the boundary by looking only at spaces in the current run. Example: for
        /// "hel|lo world" the forward text is "lo world", the space is at index 2, so the offset is
        /// +2. For "say hel|lo" the backward text is "say hel" with length 7 and the last space at
        /// index 3, so the offset is -(7-3-1) = -3. If there is no space, the boundary is the end
        /// of the run in that direction.
        /// </summary>
        private static TextPointer GetTextPointerAtWordBoundary(TextPointer position, LogicalDirection direction)
        {
            string text = position.GetTextInRun(direction);
            int locationOfNextSpace = text.IndexOf(' '); //this is pointer location forward
            locationOfNextSpace = locationOfNextSpace < 0 ? text.Length : locationOfNextSpace; //the whole length of in-run text

            int locationOfPrevSpace = text.LastIndexOf(' ');
            locationOfPrevSpace = locationOfPrevSpace >= 0 ? text.Length - locationOfPrevSpace - 1 : text.Length; //the whole length of in-run text
            //Get a pointer to the corresponding position either forward or backward
            int offset = LogicalDirection.Forward == direction ? locationOfNextSpace : -1 * locationOfPrevSpace;
            return position.GetPositionAtOffset(offset);
        }

        /// <summary>
        /// This should happen at the beggining
        /// </summary>
        private void InitiateSelectionLogic(ConversationMessageBox box)
        {
            activeBox = box;
            initiatorBox = box;
            previousBoxes.Clear();
            previousBoxes.Push(box);
        }

        private bool IsInScrollBarArea(Point position)
        {
            ScrollViewer sv = VisualTreeNavigator.FindVisualTreeDecendentOfType(typeof(ScrollViewer), this) as ScrollViewer;
            // Any point to the right of the content extent width counts as the scroll-bar area.
            return sv != null && position.X >= sv.ExtentWidth;
        }

        private static double GetAvatarColumnWidth(ConversationMessageBox box)
        {
            if (box.EmbeddedTable.Columns.Count > 0)
            {
                TableColumn firstColumn = box.EmbeddedTable.Columns[0];
                return firstColumn.Width.Value;
            }
            return 0;
        }

        /// <summary>
        /// All bounds are exclusive. For an avatar column 40 wide, a valid point has 40 &lt; x &lt;
        /// ActualWidth and 4 &lt; y &lt; ActualHeight.
        /// </summary>
        private static bool IsInValidRegion(double x, double y, ConversationMessageBox box)
        {
            double avatarColumnWidth = GetAvatarColumnWidth(box);
            //If we're in the avatar-column or in upper zone of a message box or down of that region            
            if (x <= avatarColumnWidth || y >= box.ActualHeight || y <= minimumVerticalPosition || x >= box.ActualWidth)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A box owns only the open range 0 &lt; y &lt; ActualHeight.
        /// </summary>
        private static bool IsBetweenMessages(double y, ConversationMessageBox box)
        {
            if (y >= box.ActualHeight || y <= 0)
            {
                return true;
            }
            return false;
        }

        private void ConversationListBoxMouseMove(object sender, MouseEventArgs e)
        {
            //Discard situations that we are not dragging
            if (!isMouseDown || isLastMouseDownHappenedInTheScrollBarArea)
            {
                return;
            }

            e.Handled = true;

            ConversationListBox listbox = sender as ConversationListBox;

            Point positionToListbox = e.GetPosition(listbox);



            ConversationMessageBox box = GetTextBoxFromPosition(positionToListbox);
            Point localPosition = e.GetPosition(box);           
            // Scrolling is checked even when no box is under the cursor, so dragging above or
            // below the list keeps scrolling.
            ScrollOnDemand(positionToListbox, listbox);

            if (box != null)
            {
                //We are in a different box from active box
                //=> a <box>'s <messages> boundary was crossed.
                if (activeBox != box && activeBox != null)
                {
                    logger.Debug("We have just crossed the boundary of a box");

                    //However, we are not allowed to jump over a message, although we can jump if the distance of mouse from the message is that less                        
                    if (Math.Abs(activeBox.RenderingPosition - box.RenderingPosition) > 1)
                    {
                        logger.Debug("Big jump detected.");
                        return;
                    }
                    SetActiveBox(box, localPosition);
                    //here we need to get reference to what we are leaving and what we are entering                        
                    ForceFocus(box);

                }
                else if (IsInValidRegion(localPosition.X, localPosition.Y, box))
                {
                    // The anchor is set lazily the first time the pointer moves inside the valid
                    // region.
                    box.SelectionStartedFromHere = box.SelectionStartedFromHere == null ? box.GetPositionFromPoint(localPosition, true) : box.SelectionStartedFromHere;
                    box.Selection.Select(box.SelectionStartedFromHere, box.GetPositionFromPoint(localPosition, true));                    
                }
            }
        }
        /// <summary>
        /// May Insert Scrolling Event
        /// </summary>
        /// <param name="position"></param>
        /// <param name="listbox"></param>
        private void ScrollOnDemand(Point position, ListBox listbox)
        {
            bool scrollUp = position.Y < minimumVerticalPosition;
            // The bottom band is 4 units tall, the same as the top band, which uses
            // minimumVerticalPosition.
            bool scrollDown = position.Y > listbox.ActualHeight - 4;//a boundary threshold to scroll down
            if (scrollUp || scrollDown)
            {
                scrollingDelayer++;
                ScrollViewer sv = VisualTreeNavigator.FindVisualTreeDecendentOfType(typeof(ScrollViewer), this) as ScrollViewer;
                // The counter grows on each move inside a band and scrolls one line on every third
                // move. It is not reset when the pointer leaves a band.
                if (sv != null && scrollingDelayer % 3 == 0)//do it one-third of times only to slow it down
                {
                    scrollingDelayer = 0;
                    if (scrollUp)
                    {
                        sv.LineUp();
                    }
                    else
                    {
                        sv.LineDown();
                    }
                }
            }
        }

        /// <summary>
        /// Selection across boxes is kept as a visit history on previousBoxes. If the box being
        /// entered is the one on top of the stack, the pointer is going back the way it came, so
        /// the box being left is cleared, its anchor is dropped and the stack is popped. The
        /// initiator box is never cleared this way, so the place where the drag began keeps its
        /// selection. Any other crossing pushes the box being left, anchors the new box at its
        /// entry edge and extends the old box's selection to its far edge.
        /// </summary>
        private void SetActiveBox(ConversationMessageBox box, Point localPosition)
        {
            Utilities.Assertion.Assert(previousBoxes.Count > 0, "Stack must be non-empty");


            //This is a bug in case we jump between two boxess lies across each multi-line message a:4->b:1 and we're in reverse selection                 
            //First Modification to Selection Logic                                    
            //we were always de-selecting { the previous in visit-history} instead of { the one we are leaving}, 
            //we didn't notice thI would cause troubles, as all the cases passing by this function will not be affected by this bug
            if (previousBoxes.Peek() == box && activeBox != initiatorBox)
            {
                activeBox.Selection.Select(activeBox.EmbeddedTable.ContentStart, activeBox.EmbeddedTable.ContentStart);
                previousBoxes.Pop();
                activeBox.SelectionStartedFromHere = null;
            }
            else //means crossing over to message boxes with higher rendering position
            {
                previousBoxes.Push(activeBox);
                //IsForward?
                bool forward = activeBox.RenderingPosition < box.RenderingPosition;                                
                // A box entered fresh must have no anchor. DeSelectAllImMessages and the
                // backtracking branch above both clear anchors, which keeps this true.
                Utilities.Assertion.Assert(box.SelectionStartedFromHere == null, "We should not have been in this messagebox here before.");
                box.SelectionStartedFromHere = box.GetPositionFromPoint(ConvertLocalPositionToEntrancePosition(box, localPosition, forward), true);
                SelectEverythingAccordingToDirection(activeBox, localPosition, forward);                
            }
            //In both cases bellow we set the active box to new box. It's ok                
            activeBox = box;            
        }

        /// <summary>
        /// Entrance position is what we use from one different messagebox to select part from another messagebox.
        /// e.g in the context of an action, crossing over boundary, what part of new box needs to get selected is determined by this entrance position.
        /// We've introduced this entrance position to make up for our flexibilities in selecting from/to multiline messages and multiple messageboxes
        /// </summary>
        /// <param name="box"></param>
        /// <param name="localPosition"></param>
        /// <param name="forward"></param>
        /// <returns></returns>
        private static Point ConvertLocalPositionToEntrancePosition(ConversationMessageBox box, Point localPosition, bool forward)
        {
            double avatarColumnWidth = GetAvatarColumnWidth(box);
            Point ret = localPosition;
            ret.X = avatarColumnWidth + 0.1; //This is because what we select should not contain the avatar and the width of avatar column is unknown until only after rendering, a bit after events
            // A forward entry starts at the top, just below the minimumVerticalPosition band. A
            // backward entry starts 0.1 above the bottom edge, still inside the box.
            ret.Y = forward ? minimumVerticalPosition : box.ActualHeight - 0.1;            
            return ret;
        }

        private static void SelectEverythingAccordingToDirection(ConversationMessageBox box, Point localPosition, bool forward)
        {
            //Convert Local Position To Box Local Entrance Position            
            Point position = ConvertLocalPositionToEntrancePosition(box, localPosition, !forward);

            //We Attempt to Make SURE that we selects Everything we means that we should be greedy so we select the farthest x which we can reach, either our current position or its simulated position which is oriented towards left/top of the Message Box.                        
            position.X = Math.Max(position.X, localPosition.X);
            TextPointer endcursor = box.GetPositionFromPoint(position, true);
            //Update The Avtive Box And Finally Do Selection
            TextPointer startcursor = box.SelectionStartedFromHere != null ? box.SelectionStartedFromHere : endcursor;
            box.Selection.Select(startcursor, endcursor);
        }
        #endregion

        #region HitTesting And Utilities
        private ConversationMessageBox GetTextBoxFromPosition(Point position)
        {
            HitTestResult result = VisualTreeHelper.HitTest(this, position);
            if (result == null)
            {
                return null;
            }

            DependencyObject isChild = result.VisualHit;
            while (isChild != null && !(isChild is ListBoxItem))
            {
                isChild = VisualTreeHelper.GetParent(isChild);
            }
            ListBoxItem listBoxItem = isChild as ListBoxItem;
            if (listBoxItem != null)
            {
                ConversationMessageBox box =
                    VisualTreeNavigator.FindVisualTreeDecendentOfType(typeof(ConversationMessageBox), listBoxItem) as
                    ConversationMessageBox;
                if (box != null)
                {
                    return box;
                }
            }
            return null;
        }

        #endregion

        #region Mouse-Up Listener
        private void ConversationListBoxMouseUp(object sender, MouseButtonEventArgs e)
        {
            isMouseDown = false;
            Focus();
        }
        #endregion

        #region Context Menu Handlers And Helpers
        private void CopySelectedContent(object sender, RoutedEventArgs e)
        {
            CopyAllSelectionToClipBoard();
        }

        private void InitContextMenuContent()
        {
            activeSelection = GetTextSelection();
            //All combinations are allowed.
            if (activeSelection.Length > 30) //limitation of length
            {
                activeSelection = activeSelection.Substring(0, 30);
            }

            ((MenuItem)ContextMenu.Items.GetItemAt(1)).IsEnabled = (activeSelection.Length > 0);
            ((MenuItem)ContextMenu.Items.GetItemAt(0)).IsEnabled = ServicesClient.Instance.ConversationManager.IsCopyPasteEnabled && (activeSelection.Length > 0);
        }

        private void CallWithEdit(object sender, RoutedEventArgs e)
        {
            ServiceLocator.Instance.WindowManager.ShowDialWithEditWindow(activeSelection, Window.GetWindow(this));
        }

        #endregion

        #region Numbering
        private void ItemContainerStatusChanged(object sender, EventArgs e)
        {
            ItemContainerGenerator generator = sender as ItemContainerGenerator;
            Utilities.Assertion.Assert(generator != null, "Sender should be an ItemContainerGenerator.");
            // Numbering is refreshed when generation finishes, and also on Error. Numbers are
            // consecutive from 0 in container order.
            if (generator.Status == GeneratorStatus.ContainersGenerated || generator.Status == GeneratorStatus.Error)
            {
                RefreshNumbering();
            }
        }


        private void RefreshNumbering()
        {
            int renderingPosition = 0;
            List<ConversationMessageBox> boxes = GetMessageBoxes();
            foreach (ConversationMessageBox box in boxes)
            {
                box.RenderingPosition = renderingPosition++;
            }
        }
        #endregion

        #region Custom UIAutomation

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // The peer is created once and reused for the life of the control.
            if (this.customAutomationPeer == null)
            {
                customAutomationPeer = new RestrictedAccessListBoxAutomationPeer(this);
            }
            return customAutomationPeer;
        }

        #endregion

    }

}
