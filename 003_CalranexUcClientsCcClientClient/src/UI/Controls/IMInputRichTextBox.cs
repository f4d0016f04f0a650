/*
 * Keeps a formatting toolbar and the text of a WPF RichTextBox in step through six bindable
 * properties: face, size, colour, bold, italic and underline. A toolbar write runs that property's
 * changed callback, which calls ApplyFormattingToSelection to format the selection, the caret's
 * pending input, or a new run in an empty box. Selection and text changes call UpdateFontStatus,
 * which reads the formatting at the selection start back into the same properties. Their callbacks
 * fire again, but AreValuesDifferent normally finds nothing to change. Default* properties, seeded
 * from settings, format the lone empty run whenever the loaded box is empty.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using log4net;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.CcClient.Client.Services;


namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
   /* Rich text box with modifications to allow interaction between caret and
    * properties toolbar.
    * 
    * The dependency properties in this class are very similar to the
    * properties of a richtextbox.  It has been constructed in this way to 
    * facilitate the use of the RichTextBoxAdorner as the rich text box in
    * an IM window.
    * 
    * For theming purposes, it is necessary to be able to manipulate the 
    * default font used as new runs are added.  A series of theme text
    * properties are defined to allow this.
    */
   public class IMInputRichTextBox : RichTextBox, IRichTextBox
   {
      #region statics
      // Run specific formatting properties
      public static readonly DependencyProperty FontFaceProperty =
         DependencyProperty.Register("FontFace", typeof(FontFamily), typeof(IMInputRichTextBox), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnFontFaceChanged)));

      public static readonly DependencyProperty TextSizeProperty =
         DependencyProperty.Register("TextSize", typeof(double), typeof(IMInputRichTextBox), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnTextSizeChanged)));

      public static readonly DependencyProperty TextColourProperty =
         DependencyProperty.Register("TextColour", typeof(Brush), typeof(IMInputRichTextBox), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnTextColourChanged)));

      /// <summary>
      /// IsBold, IsItalic and IsUnderline work as toggles. UpdateFontStatus sets them from the
      /// text, and a write from outside reaches OnBoldChanged, OnItalicChanged or
      /// OnUnderlineChanged, which turn the bool into a FontWeight, FontStyle or TextDecorations
      /// value.
      /// </summary>
      public static readonly DependencyProperty IsBoldProperty =
         DependencyProperty.Register("IsBold", typeof(bool), typeof(IMInputRichTextBox), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnBoldChanged)));

      public static readonly DependencyProperty IsItalicProperty =
         DependencyProperty.Register("IsItalic", typeof(bool), typeof(IMInputRichTextBox), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnItalicChanged)));

      public static readonly DependencyProperty IsUnderlineProperty =
         DependencyProperty.Register("IsUnderline", typeof(bool), typeof(IMInputRichTextBox), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnUnderlineChanged)));

      // Theming related properties
      public static readonly DependencyProperty DefaultFontFaceProperty =
         DependencyProperty.Register("DefaultFontFace",  typeof(FontFamily), typeof(IMInputRichTextBox),
                                    new PropertyMetadata(new PropertyChangedCallback(DefaultFontChanged)));

      /// <summary>
      /// All six Default* properties share DefaultFontChanged, so a change to any one of them
      /// rechecks an empty box and reformats its only run to the whole default set, not just the
      /// changed property.
      /// </summary>
      public static readonly DependencyProperty DefaultTextSizeProperty =
         DependencyProperty.Register("DefaultTextSize",  typeof(double),     typeof(IMInputRichTextBox),
                                    new PropertyMetadata(new PropertyChangedCallback(DefaultFontChanged)));

      public static readonly DependencyProperty DefaultTextColourProperty =
         DependencyProperty.Register("DefaultTextColour",   typeof(Brush),  typeof(IMInputRichTextBox),
                                    new PropertyMetadata(new PropertyChangedCallback(DefaultFontChanged)));

      public static readonly DependencyProperty DefaultFontWeightProperty =
         DependencyProperty.Register("DefaultFontWeight",  typeof(FontWeight), typeof(IMInputRichTextBox),
                                    new PropertyMetadata(new PropertyChangedCallback(DefaultFontChanged)));

      public static readonly DependencyProperty DefaultFontStyleProperty =
         DependencyProperty.Register("DefaultFontStyle",   typeof(FontStyle),  typeof(IMInputRichTextBox),
                                    new PropertyMetadata(new PropertyChangedCallback(DefaultFontChanged)));

      /// <summary>
      /// A null value means no decoration; the constructor, RunIsFormattedAsDefault and
      /// AreValuesDifferent all handle null as a normal setting.
      /// </summary>
      public static readonly DependencyProperty DefaultTextDecorationsProperty =
         DependencyProperty.Register("DefaultTextDecorations",  typeof(TextDecorationCollection), typeof(IMInputRichTextBox),
                                    new PropertyMetadata(new PropertyChangedCallback(DefaultFontChanged)));
      #endregion statics

      #region fields
      /// <summary>
      /// Set once in the Loaded handler. Before that, AddFormattedRunIfTextboxEmpty does nothing,
      /// so the default writes made in the constructor leave the document untouched.
      /// </summary>
      private bool isLoaded;
      /// <summary>
      /// Set by AddRunToEmptyTextbox and cleared by UpdateFontStatus. While it is set,
      /// OnTextChanged skips restoring the defaults, so a format just picked on an empty box is not
      /// replaced by the default run formatting.
      /// </summary>
      private bool fontChangedWhileTextboxEmpty;
      /// <summary>
      /// True once ApplyFormattingToSelection has actually changed formatting. The next mouse-down
      /// on the box is then marked handled and the flag cleared; OnLostFocus and UpdateFontStatus
      /// also clear it.
      /// </summary>
      private bool fontChanged;
      private ILog logger = LogManager.GetLogger(typeof(IMInputRichTextBox));
      #endregion fields

      #region constructors
      public IMInputRichTextBox()
      {
         // new runs take the outgoing message font the user saved on Options > Chats
         SettingsService settings = ServiceLocator.Instance.SettingsService;
         // Each of these writes raises DefaultFontChanged, which does nothing yet because isLoaded
         // is still false; the Loaded handler later formats the empty box with these values.
         DefaultFontFace = settings.OutgoingMessageFontFace;
         DefaultTextSize = settings.OutgoingMessageTextSize;
         DefaultTextColour = settings.OutgoingMessageTextColour;
         // Settings hold plain bools, so bold maps to FontWeights.Bold or Normal, italic to Italic
         // or Normal, and underline to the Underline collection or null.
         DefaultFontWeight = settings.OutgoingMessagesIsBold ? FontWeights.Bold : FontWeights.Normal;
         DefaultFontStyle = settings.OutgoingMessagesIsItalic ? FontStyles.Italic : FontStyles.Normal;
         DefaultTextDecorations = settings.OutgoingMessagesIsUnderline ? TextDecorations.Underline : null;
         Loaded += IMInputRichTextBox_Loaded;
      }

      /// <summary>
      /// Marks the box as loaded and then gives the document its first default-formatted paragraph
      /// and run, or reformats an existing lone run, using the defaults already set in the
      /// constructor.
      /// </summary>
      private void IMInputRichTextBox_Loaded(object sender, RoutedEventArgs e)
      {
         isLoaded = true;
         AddFormattedRunIfTextboxEmpty();
      }

      #endregion constructors

      #region properties
      /* Run specific formatting properties.  These properties can be used to set the attributes
       * of the text in the selected region of the rich text box.
       *
       * They can also be used to set the default attributes that will be used to format new runs
       * when the rich text box is empty. 
       */
      public FontFamily FontFace
      {
         get { return (FontFamily) GetValue(FontFaceProperty); }
         set { SetValue(FontFaceProperty, value); }
      }

      public double TextSize
      {
         get { return (double) GetValue(TextSizeProperty); }
         set { SetValue(TextSizeProperty, value); }
      }

      public Brush TextColour
      {
         get { return (Brush) GetValue(TextColourProperty); }
         set { SetValue(TextColourProperty, value); }
      }

      public bool IsBold
      {
         get { return (bool) GetValue(IsBoldProperty); }
         set { SetValue(IsBoldProperty, value); }
      }

      public bool IsItalic
      {
         get { return (bool) GetValue(IsItalicProperty); }
         set { SetValue(IsItalicProperty, value); }
      }

      public bool IsUnderline
      {
         get { return (bool) GetValue(IsUnderlineProperty); }
         set { SetValue(IsUnderlineProperty, value); }
      }

      /* These properties are for theming purposes, and are used to format new runs as
       * theming changes the font used.
       */
      public FontFamily DefaultFontFace
      {
         get { return (FontFamily) GetValue(DefaultFontFaceProperty); }
         set { SetValue(DefaultFontFaceProperty, value); }
      }

      public double DefaultTextSize
      {
         get { return (double) GetValue(DefaultTextSizeProperty); }
         set { SetValue(DefaultTextSizeProperty, value); }
      }

      public Brush DefaultTextColour
      {
         get { return (Brush) GetValue(DefaultTextColourProperty); }
         set { SetValue(DefaultTextColourProperty, value); }
      }

      public FontWeight DefaultFontWeight
      {
         get { return (FontWeight) GetValue(DefaultFontWeightProperty); }
         set { SetValue(DefaultFontWeightProperty, value); }
      }

      public FontStyle DefaultFontStyle
      {
         get { return (FontStyle) GetValue(DefaultFontStyleProperty); }
         set { SetValue(DefaultFontStyleProperty, value); }
      }

      public TextDecorationCollection DefaultTextDecorations
      {
         get { return (TextDecorationCollection) GetValue(DefaultTextDecorationsProperty); }
         set { SetValue(DefaultTextDecorationsProperty, value); }
      }
      #endregion properties

      #region dependency property changed
      /// <summary>
      /// Runs for both toolbar writes and the read-back from UpdateFontStatus. It asserts the
      /// object is this type and the new face is non-null, then forwards it as FontFamily
      /// formatting.
      /// </summary>
      private static void OnFontFaceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
      {
         IMInputRichTextBox rtBox = obj as IMInputRichTextBox;
         FontFamily newValue = args.NewValue as FontFamily;

         Assertion.Assert(rtBox != null, "Incorrect parameter type to OnFontFaceChanged");
         Assertion.Assert(newValue != null, "Incorrect argument type to OnFontFaceChanged");

         if (rtBox.logger.IsDebugEnabled)
         {
            rtBox.logger.Debug("OnFontFaceChanged to " + newValue.Source);
         }

         rtBox.ApplyFormattingToSelection(TextElement.FontFamilyProperty, newValue);
      }

      private static void OnTextSizeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
      {
         IMInputRichTextBox rtBox = obj as IMInputRichTextBox;
         // Cast straight from the boxed value; the property type is double, so there is no null
         // case to check.
         double newValue = (double) args.NewValue;

         Assertion.Assert(rtBox != null, "Incorrect parameter type to OnTextSizeChanged");

         if (rtBox.logger.IsDebugEnabled)
         {
            rtBox.logger.Debug("OnTextSizeChanged to " + newValue);
         }

         rtBox.ApplyFormattingToSelection(TextElement.FontSizeProperty, newValue);
      }

      private static void OnTextColourChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
      {
         IMInputRichTextBox rtBox = obj as IMInputRichTextBox;
         // Only a SolidColorBrush passes the second assertion, although the property is declared
         // as any Brush.
         SolidColorBrush newValue = args.NewValue as SolidColorBrush;

         Assertion.Assert(rtBox != null, "Incorrect parameter type to OnTextColourChanged");
         Assertion.Assert(newValue != null, "Incorrect argument type to OnTextColourChanged");

         if (rtBox.logger.IsDebugEnabled)
         {
            rtBox.logger.Debug("OnTextColourChanged to " + newValue);
         }

         rtBox.ApplyFormattingToSelection(TextElement.ForegroundProperty, newValue);
      }

      /// <summary>
      /// Decides where a formatting change goes. With no selection it reads and writes at the
      /// insertion position just before the caret; with a selection it reads at the selection start
      /// and writes across the whole selection. Nothing is applied unless AreValuesDifferent
      /// reports a change, which normally keeps the UpdateFontStatus read-back from reapplying the
      /// value it just read.
      /// </summary>
      private void ApplyFormattingToSelection(DependencyProperty formattingProperty, object newValue)
      {
         if (logger.IsDebugEnabled)
         {
            logger.Debug("Entering ApplyFormattingToSelection");
         }

         TextRange beginningSelection, selectionRange;
         if (Selection.IsEmpty)
         {
            TextPointer selectionBeginning = CaretPosition.GetInsertionPosition(LogicalDirection.Backward);
            beginningSelection =  new TextRange(selectionBeginning, selectionBeginning);
            selectionRange = beginningSelection;
         }
         else
         {
            beginningSelection = new TextRange(Selection.Start, Selection.Start);
            selectionRange =  new TextRange(Selection.Start, Selection.End);
         }

         // Only the formatting at the start is compared, so for a mixed selection the decision to
         // apply rests on the formatting found at its start.
         object valueAtSelection = beginningSelection.GetPropertyValue(formattingProperty);
         if (AreValuesDifferent(formattingProperty, newValue, valueAtSelection)) // only change if actually changing format of text
         {
            if (Selection.IsEmpty)
            {
               // An empty box has no run to carry the value, so AddRunToEmptyTextbox builds one.
               // Otherwise the value goes onto the empty selection, which in WPF formats the text
               // typed next at the caret.
               if (IsTextboxEmpty())
               {
                  // Only do a run set/reset if the textbox has no Runs or Paragraphs in it
                  AddRunToEmptyTextbox(formattingProperty, newValue);
               }
               else
               {
                  Selection.ApplyPropertyValue(formattingProperty, newValue);
               }
            }
            else
            {
               selectionRange.Select(selectionRange.Start, selectionRange.End);
               selectionRange.ApplyPropertyValue(formattingProperty, newValue);
            }
            // OnMouseDown reads this and consumes the next mouse-down while it is set.
            fontChanged = true;
         }

         if (logger.IsDebugEnabled)
         {
            logger.Debug("Exiting ApplyFormatToSelection");
         }
      }

      /// <summary>
      /// Compares by meaning rather than exact value in two cases. Weights count only as bold or
      /// not bold, and decorations are compared with nulls allowed. Every other property uses
      /// Equals on the new value.
      /// </summary>
      private static bool AreValuesDifferent(DependencyProperty formattingProperty, object newValue, object valueAtSelection)
      {
         if (formattingProperty == TextElement.FontWeightProperty)
         {
            // For example, SemiBold (600) and Normal (400) are both below Bold (700), so
            // IsBoldWeight gives false for each and the result is false: no change is applied.
            return ((bool)(IsBoldWeight((FontWeight)newValue) != IsBoldWeight((FontWeight)valueAtSelection)));
         }
         else if (formattingProperty == Inline.TextDecorationsProperty)
         {
            // True when exactly one side is null, or when both are set and unequal; two nulls give
            // false.
            return ((newValue != null && !newValue.Equals(valueAtSelection)) ||
               (valueAtSelection != null && !valueAtSelection.Equals(newValue)));
         }
         else
         {
            return (!newValue.Equals(valueAtSelection));
         }
      }
      #endregion dependency property changes

      #region virtual overrides
      /// <summary>
      /// Leaving the box clears fontChanged, so a format change made before focus moved away does
      /// not swallow a later click.
      /// </summary>
      protected override void OnLostFocus(RoutedEventArgs e)
      {
         if (logger.IsDebugEnabled)
         {
            logger.Debug("OnLostFocus()");
         }
         fontChanged = false;
         base.OnLostFocus(e);
      }

      /// <summary>
      /// After a format change, the first mouse-down is marked handled before base handling runs.
      /// The flag is then cleared, so only that one click is affected.
      /// </summary>
      protected override void OnMouseDown(MouseButtonEventArgs e)
      {
         if (logger.IsDebugEnabled)
         {
            logger.Debug("OnMouseDown()");
         }
         if (fontChanged)
         {
            if (logger.IsDebugEnabled)
            {
               logger.Debug("Font Changed, mouse event consumed");
            }
            e.Handled = true;
            fontChanged = false;
         }
         base.OnMouseDown(e);
      }

      /// <summary>
      /// Refreshes the toolbar properties from the text at the new caret or selection start before
      /// the base class raises SelectionChanged.
      /// </summary>
      protected override void OnSelectionChanged(RoutedEventArgs e)
      {
         if (logger.IsDebugEnabled)
         {
            logger.Debug("OnSelectionChanged");
         }
         UpdateFontStatus();
         base.OnSelectionChanged(e);
      }

      protected override void OnTextChanged(TextChangedEventArgs e)
      {
         if (logger.IsDebugEnabled)
         {
            logger.Debug("OnTextChanged");
         }
         // When the text has become empty, restore a default-formatted run unless a format was
         // picked on the empty box since the last UpdateFontStatus. The toolbar properties are
         // refreshed in either case.
         if (IsTextboxEmpty() && !fontChangedWhileTextboxEmpty)
         {
            AddFormattedRunIfTextboxEmpty();
         }
         UpdateFontStatus();
         base.OnTextChanged(e);
      }

      /// <summary>
      /// Empty means either no text at all, which is the case with no blocks, or exactly "\r\n",
      /// the text of a single empty paragraph. A lone space or two empty paragraphs count as
      /// content.
      /// </summary>
      private bool IsTextboxEmpty()
      {
         string text =  new TextRange(Document.ContentStart, Document.ContentEnd).Text;
         return (string.IsNullOrEmpty(text) || text.Equals("\r\n"));
      }

      /* As we allow the text to be deleted, it can get into a situation where the default
       * formatting will not be applied as intended.  On deletion via the UI the textbox
       * will have a carriage return in it.  (This seems to be a WPF thing.) On keyboard deletion
       * or using the toolbar buttons the textbox is empty.
       * 
       * This method can be called whenever the textchanged event happens.  If 
       * there are no paragraphs or runs in the box it will add one in with the default 
       * formatting.  If there is a paragraph, but no runs it will add one.  If there's
       * a run but it has different formatting to the default, it will reformat it. 
       */
      private void AddFormattedRunIfTextboxEmpty()
      {
         if (logger.IsDebugEnabled)
         {
            logger.Debug("Entering AddFormattedRunIfTextboxEmpty()");
         }

         if (isLoaded) // no point doing this if not loaded
         {
            // The document's text tells the cases apart. An empty string means there is no
            // paragraph at all, while "\r\n" means one empty paragraph that may or may not hold a
            // run.
            string text = new TextRange(Document.ContentStart, Document.ContentEnd).Text;
            if (string.IsNullOrEmpty(text))
            {
               if (logger.IsDebugEnabled)
               {
                  logger.Debug("No runs or paragraphs, adding both");
               }
               Run run = new Run("");
               FormatRunToDefault(run);
               Document.Blocks.Add(new Paragraph(run));
            }
            else if (text.Equals("\r\n"))
            {
               // If the first block is not a Paragraph, nothing is done.
               Paragraph paragraph = Document.Blocks.FirstBlock as Paragraph;
               if (paragraph != null)
               {
                  if (paragraph.Inlines.Count == 0)
                  {
                     if (logger.IsDebugEnabled)
                     {
                        logger.Debug("No run, adding one to paragraph");
                     }
                     Run run = new Run("");
                     FormatRunToDefault(run);
                     paragraph.Inlines.Add(run);
                  }
                  // Only one run.  Check if its a default run.                  
                  else if (paragraph.Inlines.Count == 1)
                  {
                     // A single Run is reformatted only when it differs from the defaults. A
                     // single inline of another type, or two or more inlines, is left as it is.
                     Run run = paragraph.Inlines.FirstInline as Run;
                     if (run != null && !RunIsFormattedAsDefault(run))
                     {
                        if (logger.IsDebugEnabled)
                        {
                           logger.Debug("Run formatted differently, reformatting");
                        }
                        FormatRunToDefault(run);
                     }                 
                  }
               }
            }
         }
         if (logger.IsDebugEnabled)
         {
            logger.Debug("Exiting AddFormattedRunIfTextboxEmpty()");
         }
      }

      /// <summary>
      /// Writes all six default values onto the run, including a null TextDecorations, so each of
      /// these properties ends up holding its default.
      /// </summary>
      private void FormatRunToDefault(Run runToChange)
      {
         runToChange.FontFamily = DefaultFontFace;
         runToChange.FontSize = DefaultTextSize;
         runToChange.Foreground = DefaultTextColour;
         runToChange.FontWeight = DefaultFontWeight;
         runToChange.FontStyle = DefaultFontStyle;
         runToChange.TextDecorations = DefaultTextDecorations;
      }

      /// <summary>
      /// Checks the six properties in turn against the defaults and returns false at the first
      /// mismatch.
      /// </summary>
      private bool RunIsFormattedAsDefault(Run runToCheck)
      {
         if (runToCheck.FontFamily.Equals(DefaultFontFace))
         {
            if (runToCheck.FontSize.Equals(DefaultTextSize) &&
                runToCheck.Foreground.Equals(DefaultTextColour))
            {
               if (runToCheck.FontWeight.Equals(DefaultFontWeight))
               {
                  if (runToCheck.FontStyle.Equals(DefaultFontStyle))
                  {
                     // Decorations match when both are null, or when the default is set and Equals
                     // the run's collection. A null default against an underlined run fails.
                     return ((DefaultTextDecorations == null && runToCheck.TextDecorations == null) ||
                             (DefaultTextDecorations != null && DefaultTextDecorations.Equals(runToCheck.TextDecorations)));
                  }
               }
            }
         }
         return false;
      }

      /// <summary>
      /// Shared by the six Default* properties. It casts without the assertion the other callbacks
      /// use, and relies on AddFormattedRunIfTextboxEmpty to do nothing until the box is loaded,
      /// and nothing unless its text is "" or "\r\n".
      /// </summary>
      private static void DefaultFontChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
      {
         IMInputRichTextBox rtBox = obj as IMInputRichTextBox;

         if (rtBox.logger.IsDebugEnabled)
         {
            rtBox.logger.Debug("DefaultFontChanged");
         }
         rtBox.AddFormattedRunIfTextboxEmpty();
      }

      /// <summary>
      /// Mirrors the formatting at the selection start into the six toolbar properties and clears
      /// both format flags. Each write raises its changed callback and goes through
      /// ApplyFormattingToSelection, which normally applies nothing because the value was just read
      /// from the text.
      /// </summary>
      private void UpdateFontStatus()
      {
         fontChanged = false;
         fontChangedWhileTextboxEmpty = false;
         // An empty range at the start reports the formatting of that single position, so a mixed
         // selection does not yield DependencyProperty.UnsetValue, which the casts below could not
         // handle.
         TextRange selectionRange = new TextRange(Selection.Start, Selection.Start);

         // Weights from Bold (700) upward count as bold, so ExtraBold (800) reads as bold and
         // SemiBold (600) does not.
         IsBold = IsBoldWeight ((FontWeight) selectionRange.GetPropertyValue(TextElement.FontWeightProperty));
         IsItalic = (FontStyle)selectionRange.GetPropertyValue(TextElement.FontStyleProperty) == FontStyles.Italic;
         // The box reads as underlined only when the value == TextDecorations.Underline; null,
         // meaning text with no decoration, reads as false.
         IsUnderline = (TextDecorationCollection)selectionRange.GetPropertyValue(Inline.TextDecorationsProperty) == TextDecorations.Underline;
         FontFace = (FontFamily)selectionRange.GetPropertyValue(TextElement.FontFamilyProperty);
         TextSize = (double)selectionRange.GetPropertyValue(TextElement.FontSizeProperty);
         TextColour = (Brush) selectionRange.GetPropertyValue(TextElement.ForegroundProperty);
      }
      #endregion virtual overrides

      #region toggle buttons
      /// <summary>
      /// Casts the boxed bool and applies Bold or Normal. The assertions cover a wrong object type
      /// and a missing value.
      /// </summary>
      public static void OnBoldChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
      {
         IMInputRichTextBox rtBox = obj as IMInputRichTextBox;
         Assertion.Assert(rtBox != null, "Incorrect parameter type to OnBoldChanged");
         bool? newValue = args.NewValue as bool?;
         Assertion.Assert(newValue != null && newValue.HasValue, "Incorrect argument type to OnBoldChanged");
         bool bold = newValue.Value;

         if (rtBox.logger.IsDebugEnabled)
         {
            rtBox.logger.Debug("OnBoldChanged to " + bold);
         }
         rtBox.ApplyFormattingToSelection(TextElement.FontWeightProperty, bold ? FontWeights.Bold : FontWeights.Normal);
      }

      private static bool IsBoldWeight (FontWeight weight)
      {
         return (weight >= FontWeights.Bold);
      }

      /// <summary>
      /// Follows the same pattern as OnBoldChanged, mapping true to Italic and false to Normal.
      /// </summary>
      public static void OnItalicChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
      {
         IMInputRichTextBox rtBox = obj as IMInputRichTextBox;
         Assertion.Assert(rtBox != null, "Incorrect parameter type to OnItalicChanged");
         bool? newValue = args.NewValue as bool?;
         Assertion.Assert(newValue != null && newValue.HasValue, "Incorrect argument type to OnItalicChanged");
         bool italic = newValue.Value;

         if (rtBox.logger.IsDebugEnabled)
         {
            rtBox.logger.Debug("OnItalicChanged to " + italic);
         }
         rtBox.ApplyFormattingToSelection(TextElement.FontStyleProperty, italic ? FontStyles.Italic : FontStyles.Normal);
      }

      /// <summary>
      /// Maps true to the Underline collection and false to null, which the run-building and
      /// comparison code treat as no decoration.
      /// </summary>
      public static void OnUnderlineChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
      {
         IMInputRichTextBox rtBox = obj as IMInputRichTextBox;
         Assertion.Assert(rtBox != null, "Incorrect parameter type to OnUnderlineChanged");
         bool? newValue = args.NewValue as bool?;
         Assertion.Assert(newValue != null && newValue.HasValue, "Incorrect argument type to OnUnderlineChanged");
         bool underline = newValue.Value;

         if (rtBox.logger.IsDebugEnabled)
         {
            rtBox.logger.Debug("OnUnderlineChanged to " + underline);
         }
         rtBox.ApplyFormattingToSelection(Inline.TextDecorationsProperty, underline ? TextDecorations.Underline : null);
      }
      #endregion toggle buttons

      #region IRichTextBox
      /// <summary>
      /// Inserts text from outside the box, replacing any selection, and leaves the caret after it
      /// so the next insert or keystroke follows on.
      /// </summary>
      public void AddTextAtCaret (string text)
      {
         if (logger.IsDebugEnabled)
         {
            logger.Debug("AddTextAtCaret() " + text);
         }
         Selection.Text = text;
         // Selection.End is the end of the inserted text; the forward insertion position from
         // there puts the caret at a valid place to type.
         CaretPosition = Selection.End.GetInsertionPosition(LogicalDirection.Forward);
      }
      #endregion IRichTextBox

      #region misc methods

      // You can't set or apply properties to an empty RichTextBox, only a textbox with a paragraph 
      // and at least a run in the paragraph.  This method takes care of that.
      private void AddRunToEmptyTextbox(DependencyProperty formattingProperty, object newValue)
      {
         if (logger.IsDebugEnabled)
         {
            logger.Debug("Entering AddRunToEmptyTextbox");
         }

         // Set before the document is touched, and kept even if no case below matches, so
         // OnTextChanged skips restoring the defaults until UpdateFontStatus clears it.
         fontChangedWhileTextboxEmpty = true;
         string text =  new TextRange(Document.ContentStart, Document.ContentEnd).Text;

         // Has no paragraphs or runs
         if (string.IsNullOrEmpty(text))
         {
            if (logger.IsDebugEnabled)
            {
               logger.Debug("No runs or paragraphs, adding both");
            }
            Run run = new Run("");
            FormatRunToDefault(run);
            // The run gets the full default format first and then the one chosen property. For
            // example, picking bold on an empty box gives the default face, size and colour in
            // bold.
            FormatRun(run, formattingProperty, newValue);
            Document.Blocks.Add(new Paragraph(run));           
         }
         // Has a carriage return in it
         else if (text.Equals("\r\n"))
         {
            Paragraph paragraph = Document.Blocks.FirstBlock as Paragraph;
            if (paragraph != null)
            {
               if (paragraph.Inlines.Count == 0)
               {
                  if (logger.IsDebugEnabled)
                  {
                     logger.Debug("No run, adding one to paragraph");
                  }
                  Run run = new Run("");
                  FormatRunToDefault(run);
                  FormatRun(run, formattingProperty, newValue);
                  paragraph.Inlines.Add(run);
               }                   
               else if (paragraph.Inlines.Count == 1)
               {
                  Run run = paragraph.Inlines.FirstInline as Run;
                  if (run != null)
                  {
                     if (logger.IsDebugEnabled)
                     {
                        logger.Debug("Reformatting run");
                     }
                     // An existing run keeps its other formatting and takes only the new property.
                     // A non-Run inline, or more than one inline, is left alone.
                     FormatRun(run, formattingProperty, newValue);
                  }
               }
            }
         }          
         if (logger.IsDebugEnabled)
         {
            logger.Debug("Exiting AddRunToEmptyTextbox");
         }
      }

      // Applies the corresponding formatting property of the RTB to the run.  If we ever add in 
      // new formatting options to the toolbar this method will need to be modified to accommodate them.
      private static void FormatRun(Run runToFormat, DependencyProperty formattingProperty, object newValue)
      {
         // Maps each of the six properties that ApplyFormattingToSelection receives onto the
         // matching Run setter; any other property reaches the failing assertion.
         if (formattingProperty == TextElement.FontWeightProperty)
         {
            runToFormat.FontWeight = (FontWeight)newValue;
         }
         else if (formattingProperty == TextElement.FontStyleProperty)
         {
            runToFormat.FontStyle = (FontStyle)newValue;
         }
         else if (formattingProperty == Inline.TextDecorationsProperty)
         {
            runToFormat.TextDecorations = (TextDecorationCollection)newValue;
         }
         else if (formattingProperty == TextElement.FontFamilyProperty)
         {
            runToFormat.FontFamily = (FontFamily)newValue;
         }
         else if (formattingProperty == TextElement.ForegroundProperty)
         {
            runToFormat.Foreground = (Brush)newValue;
         }
         else if (formattingProperty == TextElement.FontSizeProperty)
         {
            runToFormat.FontSize = (double)newValue;
         }
         else
         {
            Assertion.Assert(false, "Invalid case in FormatRun()");
         }
      }

#endregion
   }
}
