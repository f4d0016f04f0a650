/*
 * Feeds small HTML and XAML fragments through HtmlToXamlConverter and HtmlFromXamlConverter and
 * compares the whole XAML string. Any change in element order, attribute order or whitespace
 * therefore fails these tests. Every expected string starts with the Section prefix below, and
 * every call passes false as the second argument. The round-trip test turns saved FlowDocument
 * XAML into HTML, then checks that converting it back gives the expected XAML.
 */
using System.Xml;
using HTMLConverter;
using NUnit.Framework;

namespace TALRERIO.Tests
{
    [TestFixture]
    public class HtmlConverterTests
    {
        /// <summary>
        /// Root every expected result opens with: a Section in the WPF presentation namespace with
        /// xml:space preserve, which is what keeps single-space Runs such as &lt;Run&gt;
        /// &lt;/Run&gt;.
        /// </summary>
        private const string Section = "<Section xml:space=\"preserve\" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">";

        [Test]
        public void HtmlToXamlKeepsTextAndFormatting()
        {
            // The li, td and th elements are never closed and tr has no end tag; the expected
            // result shows each one closed at the next sibling or at the parent's end.
            string xaml = HtmlToXamlConverter.ConvertHtmlToXaml(
                "<p>Hi <b>bold</b> <i>it</i> <u>under</u><br><font face=\"Arial\" size=\"4\" color=\"#ff0000\">red</font> "
                + "<span style=\"font-size:12pt\"><a href=\"http://example.com/\">link</a></span></p>"
                + "<ol><li>one<li>two</ol><table><tr><td width=\"40\">a<th width=\"60\">b</table>", false);

            // Worked values: font size 4 is expected as FontSize 18, and 12pt as 16 (12 × 96 /
            // 72). The td and th widths become column widths 40 and 60, and the th cell's text
            // comes out bold.
            Assert.AreEqual(Section
                + "<Paragraph><Run>Hi </Run><Run FontWeight=\"Bold\">bold</Run><Run> </Run><Run FontStyle=\"Italic\">it</Run><Run> </Run>"
                + "<Run TextDecorations=\"Underline\">under</Run><LineBreak />"
                + "<Run FontFamily=\"Arial\" FontSize=\"18\" Foreground=\"#ff0000\">red</Run><Run> </Run>"
                + "<Hyperlink NavigateUri=\"http://example.com/\"><Run FontSize=\"16\">link</Run></Hyperlink></Paragraph>"
                + "<List MarkerStyle=\"Decimal\"><ListItem><Paragraph><Run>one</Run></Paragraph></ListItem><ListItem><Paragraph><Run>two</Run></Paragraph></ListItem></List>"
                + "<Table><Table.Columns><TableColumn Width=\"40\" /><TableColumn Width=\"60\" /></Table.Columns><TableRowGroup><TableRow>"
                + "<TableCell><Paragraph><Run>a</Run></Paragraph></TableCell><TableCell><Paragraph><Run FontWeight=\"Bold\">b</Run></Paragraph></TableCell>"
                + "</TableRow></TableRowGroup></Table></Section>", xaml);
        }

        [Test]
        public void XamlToHtmlToXamlKeepsTextAndFormatting()
        {
            // as XamlWriter saves a RichTextBox's document
            string html = HtmlFromXamlConverter.ConvertXamlToHtml(
                "<FlowDocument PagePadding=\"5,0,5,0\" AllowDrop=\"True\" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">"
                + "<Paragraph><Run FontWeight=\"Bold\" Foreground=\"#FFFF0000\">red &amp; bold</Run><Run xml:space=\"preserve\"> </Run>"
                + "<Run FontFamily=\"Segoe UI\" FontSize=\"16\" FontStyle=\"Italic\" TextDecorations=\"Underline\">big</Run>"
                + "<Run><Run.TextDecorations><TextDecoration Location=\"Underline\" /></Run.TextDecorations>under</Run><LineBreak />"
                + "<Hyperlink NavigateUri=\"http://example.com/?a=1&amp;b=2\">site</Hyperlink></Paragraph>"
                + "<List><ListItem><Paragraph>item</Paragraph></ListItem></List></FlowDocument>");

            // Expected changes on the way back: #FFFF0000 loses its alpha and becomes #ff0000, and
            // the Run.TextDecorations element becomes an attribute. The space Run drops its
            // xml:space but keeps the space, and bare Hyperlink and Paragraph text gets wrapped in
            // a Run.
            Assert.AreEqual(Section
                + "<Paragraph><Run FontWeight=\"Bold\" Foreground=\"#ff0000\">red &amp; bold</Run><Run> </Run>"
                + "<Run FontFamily=\"Segoe UI\" FontSize=\"16\" FontStyle=\"Italic\" TextDecorations=\"Underline\">big</Run>"
                + "<Run TextDecorations=\"Underline\">under</Run><LineBreak />"
                + "<Hyperlink NavigateUri=\"http://example.com/?a=1&amp;b=2\"><Run>site</Run></Hyperlink></Paragraph>"
                + "<List><ListItem><Paragraph><Run>item</Run></Paragraph></ListItem></List></Section>",
                HtmlToXamlConverter.ConvertHtmlToXaml(html, false));
        }

        [Test]
        public void OnlyColoursWpfKnowsBecomeForeground()
        {
            string xaml = HtmlToXamlConverter.ConvertHtmlToXaml("<font color=\"Red\">a</font><font color=\"grey\">b</font>"
                + "<span style=\"color:inherit\">c</span><font color=\"window\">d</font><span style=\"color:#0f0\">e</span>", false);

            // Red is kept but lowercased. Grey (WPF spells it Gray), inherit and window leave
            // their Run without a Foreground, and #0f0 passes through unchanged.
            Assert.AreEqual(Section + "<Paragraph><Run Foreground=\"red\">a</Run><Run>b</Run><Run>c</Run><Run>d</Run>"
                + "<Run Foreground=\"#0f0\">e</Run></Paragraph></Section>", xaml);
        }

        [Test]
        public void IllFormedHtmlStillConverts()
        {
            string xaml = HtmlToXamlConverter.ConvertHtmlToXaml("<b>bold <i>both</b> 1 < 2 </x><u class=x>open <a href=", false);

            // The </b> inside <i> ends the italic too, and the stray < comes out escaped. The
            // unknown </x> and the unfinished <a href= vanish, while the unquoted class attribute
            // does not stop <u> from applying.
            Assert.AreEqual(Section + "<Paragraph><Run FontWeight=\"Bold\">bold </Run><Run FontWeight=\"Bold\" FontStyle=\"Italic\">both</Run>"
                + "<Run> 1 &lt; 2 </Run><Run TextDecorations=\"Underline\">open </Run></Paragraph></Section>", xaml);
        }
    }
}
