/*
 * Turns instant-message html into xaml text. ConvertHtmlToXaml parses the html with HtmlParser
 * into an xml tree and hands its root to a BlockWriter writing into a new Section or FlowDocument
 * root. Formatting travels down the tree as a string array indexed like RunProperties; Format
 * copies it for each element and overlays the tag's meaning, font attributes and inline css, so a
 * child's change never reaches its siblings. BlockWriter keeps an open Paragraph for inline
 * content, ends it around block elements, and starts nested BlockWriters for list items and table
 * cells; only text produces Runs, each carrying the whole accumulated formatting.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;

namespace HTMLConverter
{
    /// <summary>
    /// Converts the html of an instant message into xaml that XamlReader loads as a Section (or a
    /// FlowDocument). Text stands in Runs that carry their own formatting, and a hyperlink's Runs are its
    /// direct children.
    /// </summary>
    static class HtmlToXamlConverter
    {
        /// <summary>
        /// Every created element goes into the WPF presentation namespace so that XamlReader
        /// resolves Section, Paragraph, Run and the rest.
        /// </summary>
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        // The formatting properties a Run is given, in the order they are written.
        private static readonly string[] RunProperties = { "FontFamily", "FontSize", "FontWeight", "FontStyle", "TextDecorations", "Foreground" };

        // Pixel sizes of the html font sizes 1 to 7
        private static readonly double[] FontSizes = { 10, 13, 16, 18, 24, 32, 48 };

        /// <summary>
        /// asFlowDocument only chooses the root element; HtmlParser turns null into empty text, so
        /// null or empty html gives an empty root.
        /// </summary>
        public static string ConvertHtmlToXaml(string htmlString, bool asFlowDocument)
        {
            XmlDocument xaml = new XmlDocument();
            XmlElement root = xaml.CreateElement(asFlowDocument ? "FlowDocument" : "Section", XamlNamespace);
            // xml:space=preserve keeps the single spaces that AddText leaves at the ends of Runs
            // when the xaml is loaded.
            root.SetAttributeNode(xaml.CreateAttribute("xml", "space", "http://www.w3.org/XML/1998/namespace")).Value = "preserve";
            xaml.AppendChild(root);
            // The starting format is all nulls, so a Run gets no property that it does not inherit
            // from an enclosing element.
            new BlockWriter(root).AddChildren(HtmlParser.Parse(htmlString), new string[RunProperties.Length]);
            return xaml.OuterXml;
        }

        /// <summary>
        /// Returns the run formatting inherited from format with the element's own formatting on top.
        /// </summary>
        private static string[] Format(XmlElement element, string[] format)
        {
            // Cloned so the element's formatting applies only to it and its descendants; the
            // caller's array, shared by its siblings, stays untouched.
            format = (string[])format.Clone();
            switch (element.LocalName)
            {
                case "b": case "strong": case "th": case "h1": case "h2": case "h3": case "h4": case "h5": case "h6":
                    Set(format, "FontWeight", "Bold");
                    break;
                case "i": case "em":
                    Set(format, "FontStyle", "Italic");
                    break;
                case "u":
                    Set(format, "TextDecorations", "Underline");
                    break;
                case "font":
                    SetCss(format, "font-family", element.GetAttribute("face"));
                    int size;
                    // html sizes 1 to 7 index FontSizes, e.g. size 3 gives 16px; a size that is
                    // out of range or not a number is ignored.
                    if (int.TryParse(element.GetAttribute("size"), out size) && size >= 1 && size <= FontSizes.Length)
                    {
                        SetCss(format, "font-size", FontSizes[size - 1] + "px");
                    }
                    SetCss(format, "color", element.GetAttribute("color"));
                    break;
            }
            // The style attribute is applied after the tag's own meaning, so css wins: b with
            // style font-weight:normal gives Normal. A missing attribute reads as an empty string
            // and yields no declarations.
            foreach (string declaration in element.GetAttribute("style").Split(';'))
            {
                int colon = declaration.IndexOf(':');
                if (colon > 0)
                {
                    // Property names are trimmed and lower-cased; values are passed raw and SetCss
                    // trims them. A declaration with no colon or an empty name is skipped.
                    SetCss(format, declaration.Substring(0, colon).Trim().ToLowerInvariant(), declaration.Substring(colon + 1));
                }
            }
            return format;
        }

        private static void SetCss(string[] format, string property, string value)
        {
            // text keeps its case for font-family, while every other property is matched on the
            // lower-cased value; an empty value leaves the inherited formatting as it is.
            string text = value.Trim();
            value = text.ToLowerInvariant();
            if (value.Length == 0)
            {
                return;
            }
            switch (property)
            {
                case "font-weight":
                    // bold, bolder and the numeric weights 600 to 900 are Bold; anything else,
                    // such as lighter or 400, resets to Normal.
                    Set(format, "FontWeight", Regex.IsMatch(value, "^(bold|bolder|[6-9]00)$") ? "Bold" : "Normal");
                    break;
                case "font-style":
                    Set(format, "FontStyle", value == "normal" ? "Normal" : "Italic");
                    break;
                case "text-decoration":
                    // Null removes an inherited underline, e.g. text-decoration:none inside u.
                    Set(format, "TextDecorations", value.Contains("underline") ? "Underline" : null);
                    break;
                case "font-family":
                    // Only the first family of a list is kept, without its quotes: "Segoe UI",
                    // Arial gives Segoe UI.
                    Set(format, "FontFamily", text.Split(',')[0].Trim('"', '\'', ' '));
                    break;
                case "color":
                    // Hex forms of 3, 4, 6 or 8 digits and known named colours pass through
                    // lower-cased; anything else, such as rgb(...), clears the colour so the Run
                    // gets no Foreground.
                    Set(format, "Foreground", Regex.IsMatch(value, "^#([0-9a-f]{3,4}|[0-9a-f]{6}|[0-9a-f]{8})$") || IsNamedColour(value) ? value : null);
                    break;
                case "font-size":
                    Match size = Regex.Match(value, @"^([0-9]*\.?[0-9]+)\s*(pt|px)?$");
                    // Points become pixels at 96/72, so 12pt gives 16 and 9pt gives 12; a bare
                    // number counts as pixels. em, % and unparsable values give 0 and are ignored.
                    double pixels = size.Success ? double.Parse(size.Groups[1].Value, CultureInfo.InvariantCulture) * (size.Groups[2].Value == "pt" ? 96.0 / 72 : 1) : 0;
                    if (pixels > 0)
                    {
                        Set(format, "FontSize", pixels.ToString("0.##", CultureInfo.InvariantCulture));
                    }
                    break;
            }
        }

        // The named colours WPF knows are the web colours (and Transparent) of System.Drawing's table;
        // its system colours (Control, Window...) and other names (grey, inherit) are not.
        private static bool IsNamedColour(string value)
        {
            System.Drawing.Color colour = System.Drawing.Color.FromName(value);
            // FromName does not fail on an unknown name; it returns a colour whose IsKnownColor is
            // false.
            return Regex.IsMatch(value, "^[a-z]+$") && colour.IsKnownColor && !colour.IsSystemColor;
        }

        private static void Set(string[] format, string property, string value)
        {
            // property must be one of RunProperties; an unknown name gives index -1, and storing
            // there throws.
            format[Array.IndexOf(RunProperties, property)] = value;
        }

        /// <summary>
        /// Writes html content into a xaml element that holds blocks: inline content goes into a
        /// paragraph opened when needed.
        /// </summary>
        private class BlockWriter
        {
            /// <summary>
            /// The xaml element that receives blocks: the root, a ListItem or a TableCell.
            /// </summary>
            private readonly XmlElement container;
            private XmlElement paragraph;
            private XmlElement inlines;     // the paragraph, or the hyperlink being written into it
            /// <summary>
            /// Whether the last inline output ended in a space or a break, so that the next text
            /// drops its leading space.
            /// </summary>
            private bool spaceBefore;

            public BlockWriter(XmlElement container)
            {
                this.container = container;
            }

            /// <summary>
            /// Nodes are taken in document order, and nodes other than elements and text are
            /// skipped. Each element's format is derived here, so Add receives it already applied.
            /// </summary>
            public void AddChildren(XmlNode html, string[] format)
            {
                foreach (XmlNode child in html.ChildNodes)
                {
                    if (child is XmlElement)
                    {
                        Add((XmlElement)child, Format((XmlElement)child, format));
                    }
                    else if (child is XmlText)
                    {
                        AddText(child.Value, format);
                    }
                }
            }

            private void Add(XmlElement html, string[] format)
            {
                switch (html.LocalName)
                {
                    // These elements are dropped with all their content, text included.
                    case "head": case "style": case "script": case "title":
                        break;
                    case "br":
                        Inlines().AppendChild(Create("LineBreak"));
                        // Set so that text after the break does not start with a space.
                        spaceBefore = true;
                        break;
                    case "ul": case "ol":
                        // Lists and tables are blocks of the container, so any open paragraph ends
                        // first and later inline content opens a new one.
                        EndParagraph();
                        AddList(html, format);
                        break;
                    case "table":
                        EndParagraph();
                        AddTable(html, format);
                        break;
                    case "a":
                        Uri uri;
                        // A link is written as plain content when it would nest inside another
                        // Hyperlink or has no usable href, so a missing or empty href keeps only
                        // the text.
                        if (inlines != null && inlines != paragraph || !Uri.TryCreate(html.GetAttribute("href").Trim(), UriKind.RelativeOrAbsolute, out uri) || uri.OriginalString.Length == 0)
                        {
                            AddChildren(html, format);
                            break;
                        }
                        XmlElement hyperlink = Create("Hyperlink");
                        hyperlink.SetAttribute("NavigateUri", uri.OriginalString);
                        Inlines().AppendChild(hyperlink);
                        // Text inside the link goes into the hyperlink until AddChildren returns.
                        inlines = hyperlink;
                        AddChildren(html, format);
                        // inlines goes back to the paragraph only if it still points at this
                        // hyperlink; if a block inside the link ended the paragraph, it stays null
                        // and the next inline content opens a new paragraph.
                        inlines = inlines == hyperlink ? paragraph : inlines;
                        break;
                    case "p": case "div": case "li": case "blockquote": case "pre": case "center": case "hr":
                    case "h1": case "h2": case "h3": case "h4": case "h5": case "h6":
                        // Ending the paragraph before and after gives these elements' inline
                        // content a paragraph of its own; hr has no children, so it only adds the
                        // break.
                        EndParagraph();
                        AddChildren(html, format);
                        EndParagraph();
                        break;
                    default:
                        // Other elements such as span, b or font only pass on their formatting,
                        // already applied in format, to their content.
                        AddChildren(html, format);
                        break;
                }
            }

            private void AddText(string text, string[] format)
            {
                // html white space collapses to one space; a non-breaking space is outside the
                // class and stays.
                text = Regex.Replace(text, "[ \t\r\n\f]+", " ");
                if (spaceBefore || paragraph == null)
                {
                    // A leading space is dropped at the start of a paragraph or after a space or
                    // break; e.g. "a " followed by a bold " b" gives the Runs "a " and "b", with
                    // one space between them.
                    text = text.TrimStart(' ');
                }
                if (text.Length == 0)
                {
                    return;
                }
                XmlElement run = Create("Run");
                for (int index = 0; index < RunProperties.Length; index++)
                {
                    if (format[index] != null)
                    {
                        run.SetAttribute(RunProperties[index], format[index]);
                    }
                }
                // InnerText escapes markup characters, so the text stays plain text in the xaml.
                run.InnerText = text;
                Inlines().AppendChild(run);
                // spaceBefore carries across Runs and Hyperlinks within the same BlockWriter.
                spaceBefore = text.EndsWith(" ");
            }

            private void AddList(XmlElement html, string[] format)
            {
                XmlElement list = Create("List");
                if (html.LocalName == "ol")
                {
                    list.SetAttribute("MarkerStyle", "Decimal");
                }
                container.AppendChild(list);
                foreach (XmlNode item in html.ChildNodes)
                {
                    // Text between items that is only white space is skipped; any other text and
                    // every element each get a ListItem of their own.
                    if (item is XmlElement || item.Value.Trim().Length > 0)
                    {
                        XmlElement listItem = Create("ListItem");
                        list.AppendChild(listItem);
                        // Each item writes through its own BlockWriter, so paragraphs and spacing
                        // start fresh inside it.
                        BlockWriter writer = new BlockWriter(listItem);
                        if (item is XmlElement && item.LocalName == "li")
                        {
                            writer.AddChildren(item, Format((XmlElement)item, format));
                        }
                        else if (item is XmlElement)
                        {
                            // An element other than li, such as a nested ul, becomes the content
                            // of a new item.
                            writer.Add((XmlElement)item, Format((XmlElement)item, format));
                        }
                        else
                        {
                            writer.AddText(item.Value, format);
                        }
                    }
                }
            }

            private void AddTable(XmlElement html, string[] format)
            {
                XmlElement table = Create("Table");
                XmlElement rowGroup = Create("TableRowGroup");
                container.AppendChild(table);
                TableColumnsProperties columns = null;
                // Rows placed directly in the table or in thead, tbody or tfoot are taken in
                // document order, and all go into one TableRowGroup.
                foreach (XmlElement row in html.SelectNodes("tr|thead/tr|tbody/tr|tfoot/tr"))
                {
                    XmlElement tableRow = Create("TableRow");
                    rowGroup.AppendChild(tableRow);
                    XmlNodeList cells = row.SelectNodes("td|th");
                    // Column widths come from the first row only.
                    if (columns == null)
                    {
                        columns = new TableColumnsProperties();
                        foreach (XmlElement cell in cells)
                        {
                            double width;
                            // A width is read as a number with an optional px; a missing,
                            // percentage or unparsable width on any one cell, e.g. width="50%",
                            // marks the whole set unknown.
                            columns.unknownColumns |= !double.TryParse(cell.GetAttribute("width").Replace("px", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out width);
                            columns.AddColumnWidth(width);
                        }
                        AddColumns(table, columns, cells.Count);
                    }
                    foreach (XmlElement cell in cells)
                    {
                        XmlElement tableCell = Create("TableCell");
                        tableRow.AppendChild(tableCell);
                        // A cell's format takes the row's attributes first and then its own, so a
                        // th is bold through Format.
                        new BlockWriter(tableCell).AddChildren(cell, Format(cell, Format(row, format)));
                    }
                }
                // The row group is appended after any Table.Columns that AddColumns has already
                // put on the table.
                table.AppendChild(rowGroup);
            }

            /// <summary>
            /// Gives the table columns of the widths of its first row's cells, when all of them are known.
            /// </summary>
            private void AddColumns(XmlElement table, TableColumnsProperties columns, int count)
            {
                // With any unknown width, or a first row with no cells, no Table.Columns is
                // written.
                if (columns.unknownColumns || count == 0)
                {
                    return;
                }
                XmlElement tableColumns = Create("Table.Columns");
                table.AppendChild(tableColumns);
                columns.ResetCounter();
                for (int index = 0; index < count; index++)
                {
                    XmlElement column = Create("TableColumn");
                    // The invariant culture always writes the decimal separator as a point.
                    column.SetAttribute("Width", columns.GetCurrentWidth().ToString(CultureInfo.InvariantCulture));
                    tableColumns.AppendChild(column);
                    columns.IncrementCounter();
                }
            }

            private XmlElement Inlines()
            {
                if (paragraph == null)
                {
                    // The first inline content opens the paragraph; spaceBefore is set so that its
                    // text starts without a leading space.
                    paragraph = inlines = Create("Paragraph");
                    container.AppendChild(paragraph);
                    spaceBefore = true;
                }
                return inlines;
            }

            private void EndParagraph()
            {
                // Clearing both makes the next inline content open a new paragraph and ends any
                // hyperlink being written.
                paragraph = inlines = null;
            }

            private XmlElement Create(string name)
            {
                // Elements are created in the root's document and namespace, so nested writers
                // build into the same tree.
                return container.OwnerDocument.CreateElement(name, XamlNamespace);
            }
        }
    }
}
