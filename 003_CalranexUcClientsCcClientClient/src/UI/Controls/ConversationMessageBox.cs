using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.Thirdparty;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.CcClient.Client.Util.Emoticons;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using log4net;
using HTMLConverter;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    public class ConversationMessageBox : RichTextBox
    {
        private const int MAX_PARSABLE_LENGTH = 1024;
        private static readonly log4net.ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// This is a private sentinel compared by reference. A Tag coming from parsed XAML can
        /// never equal it, so it reliably marks inlines that this class inserted.
        /// </summary>
        private static readonly Object IS_ADDED_RUN = new Object();

        public static readonly DependencyProperty ListBoxDataContextProperty = DependencyProperty.Register("ListBoxDataContext", typeof(Object), typeof(ConversationMessageBox));

        // the message we want to render
        public static readonly DependencyProperty GroupedInstantMessageProperty = DependencyProperty.Register(
            "GroupedInstantMessage",
            typeof(GroupedInstantMessage),
            typeof(ConversationMessageBox),
            new PropertyMetadata(OnGroupedInstantMessageChanged));

        // this contains a reference to the participant colour mapping so all ConversationMessageBoxes keep the same colour
        public static DependencyProperty ParticipantStyleDictionaryProperty = DependencyProperty.Register(
            "ParticipantStyleDictionary",
            typeof(Dictionary<Contact, Style>),
            typeof(ConversationMessageBox),
            new PropertyMetadata((PropertyChangedCallback)null));

        public static DependencyProperty LocalParticipantAddedToParticipantStyleDictionaryProperty = DependencyProperty.Register(
            "LocalParticipantAddedToParticipantStyleDictionary",
            typeof(bool),
            typeof(ConversationMessageBox),
            new PropertyMetadata(false));

        private readonly List<Hyperlink> hyperlinkList = new List<Hyperlink>();
        private readonly List<TableCell> instantMessageCells = new List<TableCell>();

        // the table row group that will contain the conversation message
        private TableRowGroup conversationMessageTableRowGroup;

        private Dictionary<Contact, Style> boxParticipantStyleDictionary;

        // need a local copy so we are not constantly fetching it from the configHelper
        private bool localCopyOfIsShowContactPhotos;
        private bool listeningForParticipantStyleDictionary;
        private bool hasBeenRenderedAtLeastOnce;
        private bool initialised;
        private bool isInternalMessagesStructuresCreated;
        private bool isInternalXamlContentCreated;
        private ScrollViewer conversationScrollViewer;
        private TableRowGroup tableRowGroup;

        public ConversationMessageBox()
        {
            // No undo history is kept for the content this control builds itself.
            this.UndoLimit = 0;
            this.IsReadOnly = true;
            // Read once per box, so a later change to the setting only affects boxes created after
            // it.
            localCopyOfIsShowContactPhotos = ConfigHelper.Instance.IsShowContactPhotos;
            this.Loaded += new RoutedEventHandler(ConversationMessageBox_Loaded);
            this.Unloaded += new RoutedEventHandler(ConversationMessageBox_Unloaded);
            ListenForParticipantStyleDictionary();
            this.GotFocus += new RoutedEventHandler(ConversationMessageBoxGotFocus);
            this.LostFocus += new RoutedEventHandler(ConversationMessageBoxLostFocus);
        }

        // this deals with the container this conversationmessagebox is within when the scroll has changed
        private void ScrollHasChanged(Object sender, ScrollChangedEventArgs e)
        {
            if (conversationScrollViewer == null)
            {
                conversationScrollViewer = FindScrollViewer();
            }
            RenderMessageContentDependingOnVisibility();
        }

        private void RenderMessageContentDependingOnVisibility()
        {
            if (IsInView())
            {
                RenderMessageContentEvenIfMessageBoxIsNotVisible();
            }
        }

        public void RenderMessageContentEvenIfMessageBoxIsNotVisible()
        {
            // Content is filled in only once per structural build. Skipped boxes stay as empty
            // Sections until they are seen or this method is called directly.
            if (NeedToBeRendered())
            {
                ConvertMessagesToXamlFull();
                isInternalXamlContentCreated = true;
                if (conversationScrollViewer != null)
                {
                    // Once the content exists there is nothing left to wait for, so the box stops
                    // following scroll changes. A later rebuild clears
                    // isInternalXamlContentCreated, and ConversationMessagesUpdated subscribes
                    // again.
                    conversationScrollViewer.ScrollChanged -= new ScrollChangedEventHandler(ScrollHasChanged);
                    conversationScrollViewer = null;
                }
            }
        }

        private Boolean NeedToBeRendered()
        {
            // This is true only after Loaded has subscribed and RenderGroupedInstantMessage has
            // built the table, and only until the stanzas have been converted.
            return initialised && !isInternalXamlContentCreated && isInternalMessagesStructuresCreated;
        }

        private Boolean IsInView()
        {
            // if we have no scrollviewer, don't use this as a determinant for whether to render the xaml
            if (conversationScrollViewer == null || !conversationScrollViewer.IsAncestorOf(this))
            {
                return false;
            }
            // by using TransformBounds we can get how big the rich text box is, relative to the Conversation Window wide.
            GeneralTransform generalTransform = this.TransformToAncestor(conversationScrollViewer);
            // These bounds are in the scroll viewer's coordinates, so they can be compared
            // directly with its own rectangle starting at 0,0.
            Rect relativeRect = generalTransform.TransformBounds(new Rect(new Point(0, 0), this.RenderSize));

            // intersect the conversation window "viewport" with the Rect above to see if there's any width that overlaps the message box
            Rect viewportRect = Rect.Intersect(new Rect(new Point(0, 0), conversationScrollViewer.RenderSize), relativeRect);
            // Rect.Intersect returns Rect.Empty when the two do not overlap. Any overlap counts as
            // in view, including a partly visible box.
            return viewportRect != Rect.Empty;
        }

        public Boolean HasBeenInFocusAtLeastOnce { get; set; }
        public Table EmbeddedTable { get; private set; }
        public TextPointer SelectionStartedFromHere { get; set; }
        public Int32 RenderingPosition { get; set; }
        public Boolean IsHistoryConversationMessageBox { private get; set; }

        /// <summary>
        /// Gets or sets the ListBox's data context, either a Conversation to include the historical InstantMessages, or a ConversationSummaryConversation
        /// </summary>
        public Object ListBoxDataContext
        {
            get { return GetValue(ListBoxDataContextProperty); }
            set { SetValue(ListBoxDataContextProperty, value); }
        }

        public GroupedInstantMessage GroupedInstantMessage
        {
            get { return (GroupedInstantMessage) GetValue(GroupedInstantMessageProperty); }
            set { SetValue(GroupedInstantMessageProperty, value); }
        }

        public Dictionary<Contact, Style> ParticipantStyleDictionary
        {
            get { return (Dictionary<Contact, Style>) GetValue(ParticipantStyleDictionaryProperty); }
            set { SetValue(ParticipantStyleDictionaryProperty, value); }
        }

        public Boolean LocalParticipantAddedToParticipantStyleDictionary
        {
            get { return (Boolean) GetValue(LocalParticipantAddedToParticipantStyleDictionaryProperty); }
            set { SetValue(LocalParticipantAddedToParticipantStyleDictionaryProperty, value); }
        }

        private void ConversationMessageBoxGotFocus(Object sender, RoutedEventArgs e)
        {
            HasBeenInFocusAtLeastOnce = true;
        }

        private void ConversationMessageBoxLostFocus(Object sender, RoutedEventArgs e)
        {
            // Marking LostFocus as handled stops it from routing further up to this box's
            // ancestors.
            e.Handled = true;
        }

        private void ListenForParticipantStyleDictionary()
        {
            if (!listeningForParticipantStyleDictionary)
            {
                DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(ParticipantStyleDictionaryProperty, typeof(ConversationMessageBox));
                descriptor.AddValueChanged(this, OnParticpantStyleChanged);
                listeningForParticipantStyleDictionary = true;
            }
        }

        /// <summary>
        /// Stop listening to the participant styles for when we no longer need to as we have obtained the participant styles
        /// </summary>
        public void StopListeningParticipantStyleDictionary()
        {
            if (listeningForParticipantStyleDictionary)
            {
                DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(ParticipantStyleDictionaryProperty, typeof(ConversationMessageBox));
                descriptor.RemoveValueChanged(this, OnParticpantStyleChanged);
                listeningForParticipantStyleDictionary = false;
            }
        }

        private void ConversationMessageBox_Loaded(Object sender, RoutedEventArgs e)
        {
            // subscribe to conversation updates if we aren't an historical conversation
            if (!this.initialised)
            {
                // our datacontext is a Conversation
                if (this.ListBoxDataContext is Conversation)
                {
                    ConversationWindow.AddTabClosingListenerIfConversationWindow(this, OnTabClosing);
                    Conversation conversation = this.ListBoxDataContext as Conversation;
                    conversation.ConversationMessagesUpdated += this.ConversationMessagesUpdated;
                }
                // our data context is a ConversationHistoryEvent as this is an historical conversation
                else if (this.ListBoxDataContext is ConversationHistoryEvent)
                {
                    ConversationHistoryEvent conversation = this.ListBoxDataContext as ConversationHistoryEvent;
                    conversation.ConversationMessagesUpdated += this.ConversationMessagesUpdated;
                }
                // Since initialised stays true, a later Loaded never subscribes a second time.
                // Subscriptions to a Conversation survive Unloaded and are released only by
                // OnTabClosing.
                initialised = true;
            }
            RegisterForScrollChanging();
        }

        void FindScrollViewerAndRenderMessageBoxIfVisibleImmediately()
        {
            conversationScrollViewer = FindScrollViewer();
            RenderMessageContentDependingOnVisibility();
        }

        // we need to add an event subscriber to the scrollviewer so we can detect message box visibility
        void RegisterForScrollChanging()
        {
            // If the box is already visible, this renders it at once. In that case
            // isInternalXamlContentCreated is set and no scroll subscription is made.
            FindScrollViewerAndRenderMessageBoxIfVisibleImmediately();
            if (!isInternalXamlContentCreated && conversationScrollViewer != null)
            {
                // The handler is removed before it is added, so repeated Loaded or update calls
                // never attach ScrollHasChanged twice.
                conversationScrollViewer.ScrollChanged -= new ScrollChangedEventHandler(ScrollHasChanged);
                conversationScrollViewer.ScrollChanged += new ScrollChangedEventHandler(ScrollHasChanged);
            }
        }

        // keep going up the visual tree until we have found our scrollviewer
        ScrollViewer FindScrollViewer()
        {
            DependencyObject parentControl = this;
            do
            {
                parentControl = VisualTreeHelper.GetParent(parentControl);
            } while (parentControl != null && !(parentControl is ScrollViewer));

            ScrollViewer controlToReturn = parentControl as ScrollViewer;
            // Only the nearest ScrollViewer ancestor is checked. If its name differs, the search
            // does not go further up and null is returned. IsInView is then false, and the box
            // renders only through RenderMessageContentEvenIfMessageBoxIsNotVisible.
            if (controlToReturn == null || controlToReturn.Name != "ConversationListBoxScrollViewer")
            {
                return null;
            }
            return controlToReturn;
        }

        private void ConversationMessageBox_Unloaded(Object sender, RoutedEventArgs e)
        {
            // if this is an history ConversationMessageBox, then we must cleanup explicitly as the full conversation is remaining, not always removed;
            if (this.ListBoxDataContext is ConversationHistoryEvent)
            {
                DoCleanup();
            }
            if (conversationScrollViewer != null)
            {
                conversationScrollViewer.ScrollChanged -= new ScrollChangedEventHandler(ScrollHasChanged);
                conversationScrollViewer = null;
            }
        }

        private void OnTabClosing(Conversation conversation)
        {
            if (ListBoxDataContext == conversation)
            {
                DoCleanup();
            }
        }

        private void DoCleanup()
        {
            ConversationWindow.RemoveTabClosingListenerIfConversationWindow(this, OnTabClosing);
            // With Loaded removed, a cleaned-up box never subscribes again, even if it is loaded
            // later.
            this.Loaded -= new RoutedEventHandler(ConversationMessageBox_Loaded);
            this.Unloaded -= new RoutedEventHandler(ConversationMessageBox_Unloaded);
            if (this.ListBoxDataContext is Conversation)
            {
                Conversation conversation = this.ListBoxDataContext as Conversation;
                conversation.ConversationMessagesUpdated -= this.ConversationMessagesUpdated;
            }
            else if (this.ListBoxDataContext is ConversationHistoryEvent)
            {
                ConversationHistoryEvent conversation = this.ListBoxDataContext as ConversationHistoryEvent;
                conversation.ConversationMessagesUpdated -= this.ConversationMessagesUpdated;
            }
            StopListeningParticipantStyleDictionary();
            if ((hyperlinkList != null) && (hyperlinkList.Count > 0))
            {
                foreach (Hyperlink link in hyperlinkList)
                {
                    link.MouseLeftButtonDown -= new MouseButtonEventHandler(this.OnHyperlinkClick);
                }
                hyperlinkList.Clear();
            }
        }

        private void ConversationMessagesUpdated(Object sender, EventArgs e)
        {
            // This is captured before rendering because RenderGroupedInstantMessage sets
            // hasBeenRenderedAtLeastOnce and clears RenderingRequired, which would make the check
            // true afterwards. When a rebuild did happen, the new empty structure needs the scroll
            // subscription again to get its content filled.
            Boolean isOkToBypassRendering = IsOkToBypassRendering();
            RenderGroupedInstantMessage();
            if (!isOkToBypassRendering)
            {
                RegisterForScrollChanging();
            }
        }

        private static void OnGroupedInstantMessageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ConversationMessageBox conversationMessageBox = d as ConversationMessageBox;
            conversationMessageBox.RenderGroupedInstantMessage();
        }

        private void OnParticpantStyleChanged(Object sender, EventArgs e)
        {
            boxParticipantStyleDictionary = ParticipantStyleDictionary;
        }

        private Boolean IsOkToBypassRendering()
        {
            return hasBeenRenderedAtLeastOnce && GroupedInstantMessage != null && !GroupedInstantMessage.RenderingRequired;
        }

        private void RenderGroupedInstantMessage()
        {
            if (IsOkToBypassRendering())
            {
                return;
            }
            // This is set before building, so later update notifications skip the rebuild unless
            // the group is marked RenderingRequired again.
            hasBeenRenderedAtLeastOnce = true;
            if (GroupedInstantMessage != null)
            {
                GroupedInstantMessage.RenderingRequired = false;
            }
            // clear up any stale data (in case the window is reused)
            Document.Blocks.Clear();

            // set the padding to 0 incase there are any remaining settings from whatever style this element inherits from.
            Document.PagePadding = new Thickness(0);
            Document.ColumnGap = 0;

            Document.LineStackingStrategy = LineStackingStrategy.BlockLineHeight;
            // we will make this whole thing a table so things like avatars can be inside a conversation message box
            GenerateTable();
            // this is the row group that will contain both the avatar and the participant identifier table
            tableRowGroup = new TableRowGroup();

            if (GroupedInstantMessage != null)
            {
                // pop the avatar and the participant message etc into a table row.
                TableRow conversationMessageContainerRow = AddMessageToTable(GroupedInstantMessage);

                // add the table row group that contains the avatar and the message to the table row group
                tableRowGroup.Rows.Add(conversationMessageContainerRow);
            }
            // add the table row group to the existing table that already has the column definition
            EmbeddedTable.RowGroups.Add(tableRowGroup);
            // add the table to the document
            Document.Blocks.Add(EmbeddedTable);
            // At this point the cells hold only empty placeholder Sections. Message text is parsed
            // later, by ConvertMessagesToXamlFull, when the box comes into view, so off-screen
            // boxes never parse their messages.
            isInternalMessagesStructuresCreated = true;
            isInternalXamlContentCreated = false;
        }

        private TableRow AddMessageToTable(GroupedInstantMessage instantMessageConversation)
        {
            // this is the cell that will contain the conversation message etc
            TableCell conversationMessageContainerCell = new TableCell();

            // this is the cell that will contain the avatar
            TableCell avatarCell = CreateAvatarCell(instantMessageConversation);

            // the participant name, styled with the participant's colour
            Run participantRun = CreateParticipantRun(instantMessageConversation);

            // Add the conversation message to the table.
            Table conversationMessageTable = CreateConversationMessageTable(instantMessageConversation, participantRun);

            // add the table containing all the necessary elements of the conversation message to a container cell
            conversationMessageContainerCell.Blocks.Add(conversationMessageTable);

            // the row containing the avatar and the message side by side
            return CreateRowContainingAvatarAndMessage(conversationMessageContainerCell, avatarCell);
        }

        private TableRow CreateRowContainingAvatarAndMessage(TableCell conversationMessageCell, TableCell avatarCell)
        {
            TableRow conversationMessageContainerRow = new TableRow();
            conversationMessageContainerRow.Background = new SolidColorBrush(Colors.White);
            // The avatar cell is added only when GenerateTable also added the avatar column. Both
            // read localCopyOfIsShowContactPhotos, so the cells stay in step with the columns.
            if (localCopyOfIsShowContactPhotos)
            {
                conversationMessageContainerRow.Cells.Add(avatarCell);
            }
            conversationMessageContainerRow.Cells.Add(conversationMessageCell);
            return conversationMessageContainerRow;
        }

        private Table CreateConversationMessageTable(GroupedInstantMessage instantMessageConversation, Run participant)
        {
            // the table that will contain the conversation message
            Table conversationMessageTable = new Table();
            // add some space between the avatar image and the conversation message
            conversationMessageTable.Margin = new Thickness(3, 0, 0, 0);

            conversationMessageTable.Padding = new Thickness(0);
            // we do not need space between the cells as they are stacked next to each other, not ontop of eachother
            conversationMessageTable.CellSpacing = 0;

            // generate the columns 
            TableColumn conversationMessageTableColumn = new TableColumn();

            TableColumn extraPaddingRight = new TableColumn();
            // Adding extra padding to the right hand side of our table.
            extraPaddingRight.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.IMControl.DefaultMessageTimestampPaddingWidth");

            TableColumn timeStampTableColumn = new TableColumn();
            // and another column for the time stamp
            timeStampTableColumn.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.IMControl.DefaultTimestampColumnWidth");
            // add to table
            conversationMessageTable.Columns.Add(conversationMessageTableColumn);
            conversationMessageTable.Columns.Add(extraPaddingRight);
            conversationMessageTable.Columns.Add(timeStampTableColumn);

            // lets group the rows together. Only one rowgroup in this table.
            conversationMessageTableRowGroup = new TableRowGroup();

            // the first row holds the participant
            TableRow participantAndStanzaContainingTableRow = new TableRow();

            // this cell will contain the participant
            TableCell participantTableCell = new TableCell();
            Paragraph participantTableCellParagraph = new Paragraph(new Bold(participant));
            participantTableCellParagraph.LineHeight = 15;
            participantTableCell.Blocks.Add(participantTableCellParagraph);
            participantAndStanzaContainingTableRow.Cells.Add(participantTableCell);
            conversationMessageTableRowGroup.Rows.Add(participantAndStanzaContainingTableRow);

            // The list is rebuilt on every render, so it holds only the cells of the current
            // structure.
            instantMessageCells.Clear();
            // add each stanza to the messagecontainer (only the first will have the participant)
            foreach (InstantMessage stanza in instantMessageConversation.InstantMessages)
            {
                AddStanzaToMessage(stanza);
            }
            conversationMessageTable.RowGroups.Add(conversationMessageTableRowGroup);
            // give the table an opaque background so no gray strip shows through when scrolling.
            conversationMessageTable.Background = new SolidColorBrush(Colors.White);
            conversationMessageTableRowGroup.Background = new SolidColorBrush(Colors.White);
            return conversationMessageTable;
        }

        // the participant that sent the message we wish to render.
        private Run CreateParticipantRun(GroupedInstantMessage instantMessageConversation)
        {
            Run participant = new Run();
            participant.Text = new ContactDisplayNameWithDomainIfFederatedConverter().Convert(GetParticipantContact(instantMessageConversation), null, null, null) as string;
            // The mobile note depends only on the last stanza of the group. The group must contain
            // at least one InstantMessage, or this index is out of range.
            if (instantMessageConversation.InstantMessages[instantMessageConversation.InstantMessages.Count - 1].Source == InstantMessageSource.Mobile)
            {
                participant.Text = ServiceLocator.Instance.Localization.GetStringWithReplace("Calranex.Uc.Clients.CcClient.Strings.IM.SentFromMobile", new string[] { "@USER@" }, new string[] { participant.Text });
            }
            participant.Style = GetParticipantStyle(GetParticipantContact(instantMessageConversation));
            return participant;
        }

        private Style GetParticipantStyle(Contact contact)
        {
            if (boxParticipantStyleDictionary != null)
            {
                // A contact gets a colour once, the first time it is seen. Every box sharing the
                // dictionary then shows that contact in the same colour.
                if (!boxParticipantStyleDictionary.ContainsKey(contact))
                {
                    AssignNewColourToContact(contact);
                }
            }
            // Without a shared dictionary, no colour style is set and the run keeps its default
            // style.
            return boxParticipantStyleDictionary != null ? boxParticipantStyleDictionary[contact] : null;
        }

        private void AssignNewColourToContact(Contact contact)
        {
            Style style;
            if (ServicesClient.Instance.ClientUser.Equals(contact))
            {
                // Recording the local user lets the remote colour index leave out the local user's
                // entry.
                LocalParticipantAddedToParticipantStyleDictionary = true;
                style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.IMControl.LocalParticipantColour");
            }
            else
            {
                ArrayExtension remoteParticipantUserNameColoursArray = (ArrayExtension) ServiceLocator.Instance.Localization.GetResource("Calranex.Uc.Clients.CcClient.Styles.IMControl.RemoteParticipantUserNameColourArray");
                int adjustment = LocalParticipantAddedToParticipantStyleDictionary ? 1 : 0;
                // The next remote colour is picked round-robin from the dictionary's size, not
                // counting the local user, who has a separate style. For example, with 5 colours,
                // the local user added and 2 remote contacts known, Count is 3 and the index is (3
                // - 1) % 5 = 2. The sixth remote contact wraps back to index 0.
                style = (Style) remoteParticipantUserNameColoursArray.Items[(ParticipantStyleDictionary.Count - adjustment)%remoteParticipantUserNameColoursArray.Items.Count];
            }
            boxParticipantStyleDictionary[contact] = style;
            ParticipantStyleDictionary = boxParticipantStyleDictionary;
        }

        private TableCell CreateAvatarCell(GroupedInstantMessage instantMessageConversation)
        {
            // we need to find out who sent this message to show their photo
            Contact participant = GetParticipantContact(instantMessageConversation);
            TableCell avatarCell = new TableCell();

            AvatarControl avatar = new AvatarControl();
            avatar.Name = "Avatar";
            avatar.AvatarImageUri = participant.PhotoUri;
            avatar.AvatarImageSize = ImageSize.SMALL;
            avatar.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.IMControl.DefaultAvatarSize");
            BlockUIContainer blockUiContainer = new BlockUIContainer(avatar);
            avatarCell.Blocks.Add(blockUiContainer);
            return avatarCell;
        }

        private void AddStanzaToMessage(InstantMessage instantMessage)
        {
            // create the object that will contain the new stanza
            TableRow tableRowHolderForStanza = new TableRow();
            TableCell tableCellHolderForStanza = new TableCell();
            TableCell tableCellHolderForTimeStamp = new TableCell();

            // keep track of the imstanzas for when we need to convert them to xaml
            tableCellHolderForStanza.Padding = new Thickness(0,0,0,2);
            Section stanzaXamlSection = new Section();
            tableCellHolderForStanza.Blocks.Add(stanzaXamlSection);
            // The position in this list must match the message's position in InstantMessages,
            // because ConvertMessagesToXamlFull pairs them by index.
            instantMessageCells.Add(tableCellHolderForStanza);
            
            // create the time stamp paragraph
            string timeStampString = (string)new TimeStampConverter().Convert(instantMessage.TimeStamp, null, null, CultureInfo.CurrentCulture);
            TimeStampRun timeStampRun = new TimeStampRun(timeStampString);
            Paragraph timeStampParagraph = new Paragraph(timeStampRun);
            timeStampParagraph.TextAlignment = TextAlignment.Right;
            timeStampParagraph.Margin = new Thickness(0,0,3,0);
            tableCellHolderForTimeStamp.Blocks.Add(timeStampParagraph);
            
            // add the stanza cell, an empty padding cell and the time stamp cell
            tableRowHolderForStanza.Cells.Add(tableCellHolderForStanza);
            // The three cells fill the message, padding and timestamp columns that
            // CreateConversationMessageTable declares, in that order.
            tableRowHolderForStanza.Cells.Add(new TableCell());
            tableRowHolderForStanza.Cells.Add(tableCellHolderForTimeStamp);

            // The row group is set by CreateConversationMessageTable just before the stanzas are
            // added.
            if (conversationMessageTableRowGroup != null)
            {
                conversationMessageTableRowGroup.Rows.Add(tableRowHolderForStanza);
            }
        }

        // So we can have alignment the dynamic width of the message, we must make use of tablecolumns.
        private void GenerateTable()
        {
            EmbeddedTable = new Table();
            EmbeddedTable.Padding = new Thickness(0);
            EmbeddedTable.BorderThickness = new Thickness(0);
            EmbeddedTable.Margin = new Thickness(0);
            EmbeddedTable.CellSpacing = 0;

            // only add the avatar column if we want the avatars to be shown.
            if (localCopyOfIsShowContactPhotos)
            {
                TableColumn avatarTableColumn = new TableColumn();
                avatarTableColumn.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.IMControl.DefaultAvatarColumnWidth");
                EmbeddedTable.Background = new SolidColorBrush(Colors.White);
                EmbeddedTable.BorderBrush = new SolidColorBrush(Colors.White);
                EmbeddedTable.Columns.Add(avatarTableColumn);
            }
        }

        private void ConvertMessagesToXamlFull()
        {
            // Cells and messages pair by index, since AddStanzaToMessage appended one cell per
            // message in the same order. The loop stops at the shorter list. Clearing the cells
            // afterwards makes a second call do nothing until RenderGroupedInstantMessage rebuilds
            // them. The sender check is the same for every message in the group, so the whole
            // group is treated as either the local user's or someone else's.
            for (int index = 0; GroupedInstantMessage != null && index < GroupedInstantMessage.InstantMessages.Count && index < instantMessageCells.Count; index++)
            {
                ConvertMessageToXamlFull(instantMessageCells[index], GroupedInstantMessage.InstantMessages[index], GetParticipantContact(GroupedInstantMessage).Equals(ServicesClient.Instance.ClientUser));
            }
            instantMessageCells.Clear();
        }

        private void ConvertMessageToXamlFull(TableCell cell, InstantMessage im, Boolean currentUser)
        {
            // For rich text, this replaces the placeholder Section in the cell, so the section has
            // to be read back from the cell afterwards. For plain text, the placeholder stays and
            // is still empty here.
            CreateSectionFromMessageBody(im, cell);
            Section tempSection = cell.Blocks.FirstBlock as Section;
            // For plain text, the section has no Run yet, so AddHighPriorityIcon adds nothing.
            // ParsePlainTextForLinksAndRender adds the icon itself when its highPriority argument
            // is true.
            if (im.Priority == InstantMessagePriority.High)
            {
                AddHighPriorityIcon(tempSection);
            }
            if (im.RichTextContent != null)
            {
                ParseRichTextForLinks(im.RichTextContent, tempSection);
            }
            else
            {
                ParsePlainTextForLinksAndRender(im.PlainTextContent, tempSection, im.Priority == InstantMessagePriority.High);
            }
            // This runs after link parsing. Text inside hyperlinks, which
            // SearchForAndReplaceEmoticons skips, is therefore never turned into emoticons.
            SearchForAndReplaceEmoticons(tempSection);

            // Only other participants' messages are restyled. The local user's own formatting is
            // left as received.
            if (ServiceLocator.Instance.SettingsService.ReformatIncomingMessages && !currentUser)
            {
                NormaliseSection(tempSection);
            }
        }

        private static void CreateSectionFromMessageBody(InstantMessage instantMessage, TableCell cell)
        {
            if (instantMessage.RichTextContent != null)
            {
                String html = HtmlToXamlConverter.ConvertHtmlToXaml(instantMessage.RichTextContent, false);
                using (MemoryStream readerStream = new MemoryStream(new UTF8Encoding().GetBytes(html)))
                {
                    Section section = XamlReader.Load(readerStream) as Section;
                    Section section1 = cell.Blocks.FirstBlock as Section;
                    // The loaded Section takes the place of the empty placeholder created in
                    // AddStanzaToMessage, so the cell still holds exactly one block.
                    cell.Blocks.Remove(section1);
                    cell.Blocks.Add(section);
                    readerStream.Close();
                    readerStream.Dispose();
                }
            }
        }

        private void ParsePlainTextForLinksAndRender(String plainTextMessage, Section section, Boolean highPriority)
        {
            Paragraph paragraph = new Paragraph();
            if (highPriority)
            {
                paragraph.Inlines.Add(GetHighPriorityIcon());
            }
            Int32 start = 0;
            // Text of MAX_PARSABLE_LENGTH (1024) characters or more is added as a single Run with
            // no link detection. A 1023-character message is still scanned. The bottom margin is
            // set only on the scanned path.
            if (CanParseText(plainTextMessage))
            {
                foreach (HyperlinkMatch hyperlinkMatch in HyperlinkMatcher.GetMatches(plainTextMessage))
                {
                    // Text between the end of the previous match and the start of this one becomes
                    // a plain Run.
                    if (hyperlinkMatch.Index != start)
                    {
                        paragraph.Inlines.Add(new Run(plainTextMessage.Substring(start, hyperlinkMatch.Index - start)));
                    }
                    try
                    {
                        Hyperlink hl = new Hyperlink(new Run(hyperlinkMatch.Value));
                        hyperlinkList.Add(hl);
                        hl.NavigateUri = new Uri(hyperlinkMatch.Destination);
                        hl.MouseLeftButtonDown += this.OnHyperlinkClick;
                        hl.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.IMControl.Hyperlink");
                        paragraph.Inlines.Add(hl);
                    }
                    catch (UriFormatException)
                    {
                        // A match whose destination is not a valid Uri is shown as plain text.
                        paragraph.Inlines.Add(hyperlinkMatch.Value);
                    }
                    // The next gap starts right after this match. For example, a match at index 6
                    // with length 10 makes the next plain text start at 16.
                    start = hyperlinkMatch.Index + hyperlinkMatch.Length;
                }
                if (start < plainTextMessage.Length)
                {
                    paragraph.Inlines.Add(new Run(plainTextMessage.Substring(start)));
                }
                paragraph.Margin = new Thickness(0, 0, 0, 3);
                section.Blocks.Add(paragraph);
            }
            else
            {
                paragraph.Inlines.Add(new Run(plainTextMessage));
                section.Blocks.Add(paragraph);
            }
        }

        private static Boolean CanParseText(String plainTextMessage)
        {
            // This limit applies to link and emoticon scanning alike. A run of 1024 or more
            // characters is left as it is.
            return plainTextMessage.Length < MAX_PARSABLE_LENGTH;
        }

        private void ParseRichTextForLinks(String imRichTextMessageBody, Section xamlSection)
        {
            // parse the rich text to find all the links
            for (TextPointer position = xamlSection.ContentStart; position != null; position = position.GetNextContextPosition(LogicalDirection.Forward))
            {
                if (position.Parent is Run && position.GetPointerContext(LogicalDirection.Forward).Equals(TextPointerContext.Text))
                {
                    Run run = position.Parent as Run;
                    if (CanParseText(run.Text))
                    {
                        Hyperlink hyperlink = run.Parent as Hyperlink;
                        // Hyperlinks from the incoming HTML get the click handler and the
                        // hyperlink style here. Links created by ParseForHyperlinks carry
                        // IS_ADDED_RUN and were already set up when they were made.
                        if (hyperlink != null && hyperlink.Tag != IS_ADDED_RUN)
                        {
                            hyperlinkList.Add(hyperlink);
                            hyperlink.MouseLeftButtonDown += this.OnHyperlinkClick;

                            Style style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.IMControl.Hyperlink");
                            foreach (Setter setter in style.Setters)
                            {
                                Assertion.Assert(style.TargetType == typeof (Hyperlink), "Style for hyperlink is incorrect");
                                // The setters are copied one by one as local values rather than
                                // assigning the Style.
                                hyperlink.SetValue(setter.Property, setter.Value);

                                //Apply underline and italic styles to underlying Run to honor incoming styling
                                if (setter.Property.OwnerType != typeof (Hyperlink) && setter.Property.OwnerType != typeof (Span))
                                {
                                    run.SetValue(setter.Property, setter.Value);
                                }
                            }
                        }
                        else if (!(run.Parent is Hyperlink) && run.Tag != IS_ADDED_RUN)
                        {
                            ParseForHyperlinks(run);
                        }
                    }
                }
            }
        }

        private void AddHighPriorityIcon(Section section)
        {
            for (TextPointer position = section.ContentStart; position != null; position = position.GetNextContextPosition(LogicalDirection.Forward))
            {
                if (position.Parent is Run && position.GetPointerContext(LogicalDirection.Forward).Equals(TextPointerContext.Text))
                {
                    Run run = position.Parent as Run;
                    // Only the first text run gets the icon, because the method returns right
                    // after. A section with no text gets no icon.
                    run.SiblingInlines.InsertBefore(run, GetHighPriorityIcon());
                    return;
                }
            }
        }

        private InlineUIContainer GetHighPriorityIcon()
        {
            return new InlineUIContainer(new Image
                                             {
                                                 Source = ServiceLocator.Instance.Localization.GetResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Images.SelnetiaImages.UrgentIcon") as BitmapImage,
                                                 Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.IM.HighPrioritySize")
                                             });
        }

        // This code will change the text size, font etc to values current stored in settings (normalising appearance)
        private void NormaliseSection(Section section)
        {
            for (TextPointer position = section.ContentStart; position != null; position = position.GetNextContextPosition(LogicalDirection.Forward))
            {
                // Runs inside UI containers are skipped as well. Runs inside hyperlinks keep their
                // foreground and decorations (see NormaliseText).
                if (position.Parent is Run && position.GetPointerContext(LogicalDirection.Forward).Equals(TextPointerContext.Text) && !(position.Parent is TimeStampRun))
                {
                    Run run = position.Parent as Run;

                    if (!(run.Parent is InlineUIContainer))
                    {
                        if (run.Parent is Hyperlink)
                        {
                            NormaliseText(run, true);
                        }
                        else
                        {
                            NormaliseText(run, false);
                        }
                    }
                }
            }
        }

        private void NormaliseText(Run run, Boolean isHyperlink)
        {
            run.FontFamily = ServiceLocator.Instance.SettingsService.IncomingMessageFontFace;
            // The setting is in points, while FontSize expects device-independent pixels.
            run.FontSize = FontSizePointsToPixelsConverter.ConvertPointsToPixels(ServiceLocator.Instance.SettingsService.IncomingMessageTextSize);
            if (ServiceLocator.Instance.SettingsService.IncomingMessagesIsBold)
            {
                run.FontWeight = FontWeights.Bold;
            }
            else
            {
                run.FontWeight = FontWeights.Normal;
            }
            if (!isHyperlink)
            {
                run.Foreground = ServiceLocator.Instance.SettingsService.IncomingMessageTextColour;
                if (ServiceLocator.Instance.SettingsService.IncomingMessagesIsUnderline)
                {
                    run.TextDecorations = TextDecorations.Underline;
                }
                else
                {
                    run.TextDecorations = null;
                }
            }
            if (ServiceLocator.Instance.SettingsService.IncomingMessagesIsItalic)
            {
                run.FontStyle = FontStyles.Italic;
            }
            else
            {
                run.FontStyle = FontStyles.Normal;
            }
        }

        private void SearchForAndReplaceEmoticons(Section section)
        {
            for (TextPointer position = section.ContentStart; position != null; position = position.GetNextContextPosition(LogicalDirection.Forward))
            {
                if (position.Parent is Run && position.GetPointerContext(LogicalDirection.Forward).Equals(TextPointerContext.Text))
                {
                    Run run = position.Parent as Run;
                    if (CanParseText(run.Text))
                    {
                        // Don't parse emoticons in a link or image
                        if (!(run.Parent is Hyperlink) && !(run.Parent is InlineUIContainer))
                        {
                            parseForEmoticons(run);
                        }
                    }
                }
            }
        }

        private void ParseForHyperlinks(Run run)
        {
            // the text we want to search for a link
            String messageText = run.Text;

            // this is a ReadOnlyCollection
            IList<HyperlinkMatch> nodes = HyperlinkMatcher.GetMatches(messageText);

            // used to determine where from the start of the run the link appears
            Int32 start = 0;
            
            // With no matches, the run is left untouched. With matches, the original run is
            // emptied but kept as the anchor, and new inlines are inserted after it in reading
            // order: run -> text -> link -> text.
            if (nodes.Count > 0)
            {
                // the new link splits the text up, so we want to remove the text now.                
                run.Text = String.Empty;
            }
            Inline lastInline = run;
            foreach (HyperlinkMatch htmlNode in nodes)
            {
                // add the text coming after the link and before the previous link
                if (htmlNode.Index != start)
                {
                    lastInline = AddNormalRun(run, lastInline, messageText.Substring(start, htmlNode.Index - start));
                }
                Hyperlink hyperlink = new Hyperlink(new Run(htmlNode.Value));
                try
                {
                    hyperlink.NavigateUri = new Uri(htmlNode.Destination);
                    // collect the hyperlinks so we can release their handlers later
                    hyperlinkList.Add(hyperlink);
                    hyperlink.MouseLeftButtonDown += this.OnHyperlinkClick;

                    // The tag marks this link as created here, so ParseRichTextForLinks does not
                    // restyle it or subscribe it again when the walk reaches it.
                    hyperlink.Tag = IS_ADDED_RUN;
                    // add the link to the original run. run -> link -> run (rest of doc) -> ...
                    hyperlink.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.IMControl.Hyperlink");
                    // The surrounding run's font is copied so the link matches the incoming
                    // formatting.
                    hyperlink.FontFamily = run.FontFamily;
                    hyperlink.FontWeight = run.FontWeight;
                    hyperlink.FontSize = run.FontSize;
                    hyperlink.FontStyle = run.FontStyle;

                    run.SiblingInlines.InsertAfter(lastInline, hyperlink);

                    lastInline = hyperlink;
                }
                catch (UriFormatException)
                {
                    // When the destination is invalid, the hyperlink is dropped and the match text
                    // is kept as a plain run in the same position.
                    lastInline = AddNormalRun(run, lastInline, htmlNode.Value);
                }
                start = htmlNode.Index + htmlNode.Length;
            }

            // If there is more text after the link add it to the document
            if (start < messageText.Length && start > 0)
            {
                AddNormalRun(run, lastInline, messageText.Substring(start));
            }
        }

        /// <summary>
        /// The formatting is copied so the split pieces look like the original run. The tag stops
        /// the link parser from splitting a piece again. The new run is inserted after lastInline
        /// and returned so the caller can chain further inserts in reading order.
        /// </summary>
        private static Run AddNormalRun(Run parentRun, Inline lastInline, String text)
        {
            Run addedRun = new Run();
            addedRun.FontFamily = parentRun.FontFamily;
            addedRun.FontWeight = parentRun.FontWeight;
            addedRun.FontSize = parentRun.FontSize;
            addedRun.Foreground = parentRun.Foreground;
            addedRun.TextDecorations = parentRun.TextDecorations;
            addedRun.FontStyle = parentRun.FontStyle;
            addedRun.Text = text;
            addedRun.Tag = IS_ADDED_RUN;
            parentRun.SiblingInlines.InsertAfter(lastInline, addedRun);
            return addedRun;
        }

        private void parseForEmoticons(Run run)
        {
            String runText = run.Text;

            IList<EmoticonMatch> nodes = EmoticonHelper.GetEmoticons(runText);

            // This uses the same split scheme as ParseForHyperlinks: the original run is emptied
            // and serves as the anchor for the inserted pieces.
            if (nodes.Count > 0)
            {
                // clear the node text as we have changed it to an emoticon
                run.Text = String.Empty;

                Inline lastInline = run;
                Int32 start = 0;
                foreach (EmoticonMatch htmlNode in nodes)
                {
                    // add the blank text before the emoticon
                    if (htmlNode.Index != start)
                    {
                        lastInline = AddNormalRun(run, lastInline, runText.Substring(start, htmlNode.Index - start));
                    }

                    InlineUIContainer inlineUiContainer = new InlineUIContainer(new Image
                                                                                    {
                                                                                        Source = htmlNode.Image,
                                                                                        Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.IM.DefaultEmoticonSize")
                                                                                    });

                    // The Tag keeps the emoticon's text form alongside its image.
                    inlineUiContainer.Tag = htmlNode.TextVersion;

                    // put the added emoticon after the inline after the original run so the link isn't parsed afterwards
                    run.SiblingInlines.InsertAfter(lastInline, inlineUiContainer);
                    // set the last inline to be this emoticon.
                    lastInline = inlineUiContainer;

                    // set the place we should start from for the next match
                    start = htmlNode.Index + htmlNode.Length;
                }

                // No start > 0 check is needed here, because this block runs only when at least
                // one emoticon matched.
                if (start < runText.Length)
                {
                    AddNormalRun(run, lastInline, runText.Substring(start));
                }
            }
        }

        private void OnHyperlinkClick(Object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;
            if (hyperlink != null)
            {
                BrowserAndEmailLauncher.LaunchBrowserOrEmail(hyperlink.NavigateUri.OriginalString);
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            // AllowDrop is turned on only while contact drag data is over the box, and it is never
            // turned off here.
            if (e.Data.GetDataPresent(typeof (ContactDragDropData)))
            {
                AllowDrop = true;
            }
        }

        private static Contact GetParticipantContact(GroupedInstantMessage instantMessage)
        {
            Contact participant = null;
            if (instantMessage.Participant != null)
            {
                // A live participant takes precedence over a historical one. With neither set, the
                // result is null, and callers such as CreateAvatarCell need a contact.
                participant = instantMessage.Participant.Contact;
            }
            else if (instantMessage.HistoricalParticipant != null)
            {
                participant = instantMessage.HistoricalParticipant.Contact;
            }
            return participant;
        }
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            //NOTE: setting Handled to true disable the "default" context menu
            e.Handled = true;
        }
    }
}
