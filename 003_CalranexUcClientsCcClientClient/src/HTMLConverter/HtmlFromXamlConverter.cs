/*
 * Turns FlowDocument xaml into instant-message html in a single walk of the xml tree.
 * ConvertXamlToHtml parses the text and hands the root to AddElement, which maps each xaml element
 * to an html tag, asks Style for the css of that element's own attributes and property-element
 * children, and recurses into the children, all appending to one shared StringBuilder. A span or
 * div with no style is left out and only its content is kept, so nesting that carries no
 * formatting does not reach the html. Text is html-encoded as it is written.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text;
using System.Xml;

namespace HTMLConverter
{
    /// <summary>
    /// Converts the xaml of a FlowDocument (as XamlWriter saves it) into the html of an instant message.
    /// </summary>
    static class HtmlFromXamlConverter
    {
        /// <summary>
        /// Returns the html, or an empty string when the text is not xml.
        /// </summary>
        public static string ConvertXamlToHtml(string xamlString)
        {
            XmlDocument xaml = new XmlDocument();
            try
            {
                // Text that is not well-formed xml, including an empty string, throws
                // XmlException, so the result is empty instead of an error.
                xaml.LoadXml(xamlString);
            }
            catch (XmlException)
            {
                return string.Empty;
            }
            StringBuilder html = new StringBuilder();
            AddElement(xaml.DocumentElement, html);
            return html.ToString();
        }

        private static void AddElement(XmlElement xaml, StringBuilder html)
        {
            // Property elements such as Table.Columns or Run.TextDecorations are skipped with
            // their whole subtree; Style reads a Run's underline from its own property element
            // instead.
            if (xaml.LocalName.Contains("."))
            {
                return;     // a property element, such as Table.Columns
            }
            string tag;
            switch (xaml.LocalName)
            {
                case "Paragraph": tag = "p"; break;
                case "Bold": tag = "b"; break;
                case "Italic": tag = "i"; break;
                case "Underline": tag = "u"; break;
                case "Hyperlink": tag = "a"; break;
                case "LineBreak": tag = "br"; break;
                // A List becomes ol only when its MarkerStyle is Decimal; any other marker style,
                // or none, gives ul.
                case "List": tag = xaml.GetAttribute("MarkerStyle") == "Decimal" ? "ol" : "ul"; break;
                case "ListItem": tag = "li"; break;
                case "Table": tag = "table"; break;
                case "TableRow": tag = "tr"; break;
                case "TableCell": tag = "td"; break;
                case "FlowDocument": case "Section": tag = "div"; break;
                default: tag = "span"; break;
            }
            string style = Style(xaml);
            // A tag is written when it has its own style or is not a neutral span or div; e.g. a
            // Run with FontSize 16 becomes a span with a style, while a plain Run contributes only
            // its text.
            bool written = style.Length > 0 || tag != "span" && tag != "div";
            if (written)
            {
                html.Append('<').Append(tag);
                if (tag == "a" && xaml.HasAttribute("NavigateUri"))
                {
                    html.Append(" href=\"").Append(WebUtility.HtmlEncode(xaml.GetAttribute("NavigateUri"))).Append('"');
                }
                if (style.Length > 0)
                {
                    html.Append(" style=\"").Append(WebUtility.HtmlEncode(style)).Append('"');
                }
                // br is written self-closed and, by the test further down, never gets a closing
                // tag.
                html.Append(tag == "br" ? " />" : ">");
            }
            foreach (XmlNode child in xaml.ChildNodes)
            {
                if (child is XmlElement)
                {
                    AddElement((XmlElement)child, html);
                }
                else if (child is XmlText || child is XmlSignificantWhitespace)
                {
                    // Only text and significant white space are copied; other node kinds
                    // contribute nothing.
                    html.Append(WebUtility.HtmlEncode(child.Value));
                }
            }
            if (written && tag != "br")
            {
                html.Append("</").Append(tag).Append('>');
            }
        }

        /// <summary>
        /// Returns the css of the element's own font and colour properties.
        /// </summary>
        private static string Style(XmlElement xaml)
        {
            StringBuilder style = new StringBuilder();
            foreach (XmlAttribute attribute in xaml.Attributes)
            {
                string value = attribute.Value;
                switch (attribute.LocalName)
                {
                    case "FontFamily":
                        style.Append("font-family:").Append(value).Append(';');
                        break;
                    case "FontSize":
                        double pixels;
                        // FontSize is in device-independent pixels (1/96 inch) and is written in
                        // points: 16 gives 16 * 72 / 96 = 12pt, and 13 gives 9.75pt. A size that
                        // does not parse is left out.
                        if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out pixels))
                        {
                            style.Append("font-size:").Append((pixels * 72 / 96).ToString("0.##", CultureInfo.InvariantCulture)).Append("pt;");
                        }
                        break;
                    case "FontWeight":
                        // Any weight containing Bold, such as SemiBold or ExtraBold, plus Black
                        // and Heavy, counts as bold; every other weight is normal.
                        style.Append("font-weight:").Append(value.Contains("Bold") || value == "Black" || value == "Heavy" ? "bold" : "normal").Append(';');
                        break;
                    case "FontStyle":
                        style.Append("font-style:").Append(value == "Normal" ? "normal" : "italic").Append(';');
                        break;
                    case "TextDecorations":
                        style.Append("text-decoration:").Append(value.Contains("Underline") ? "underline" : "none").Append(';');
                        break;
                    case "Foreground":
                        // #AARRGGBB loses its alpha, which html colours do not have
                        style.Append("color:").Append(value.Length == 9 && value[0] == '#' ? "#" + value.Substring(3) : value).Append(';');
                        break;
                }
            }
            foreach (XmlNode child in xaml.ChildNodes)
            {
                // XamlWriter writes a Run's underline as the property element <Run.TextDecorations>
                if (child.LocalName == xaml.LocalName + ".TextDecorations")
                {
                    // Matching on the element's own name means only its own property element
                    // counts, e.g. Run.TextDecorations for a Run.
                    style.Append("text-decoration:").Append(child.InnerXml.Contains("Underline") ? "underline" : "none").Append(';');
                }
            }
            return style.ToString();
        }
    }
}
