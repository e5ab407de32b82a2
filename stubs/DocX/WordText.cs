// Helper of the stand-ins for Xceed DocX (stubs/DocX) and Word interop (stubs/WordInterop, which links this file):
// reads and replaces the text of a .docx paragraph by paragraph through DocumentFormat.OpenXml, across the runs Word
// splits a paragraph's text into. A line end in a new text (\v, Word's manual line break, with or without the newline
// after it, or a newline alone) becomes a line break (w:br), as Word makes it.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace WordTextStub
{
    internal static class WordText
    {
        // The paragraphs of the body, then of the headers and footers.
        public static List<Paragraph> Paragraphs(WordprocessingDocument package)
        {
            MainDocumentPart main = package.MainDocumentPart;
            List<OpenXmlElement> roots = new List<OpenXmlElement> { main.Document.Body };
            roots.AddRange(main.HeaderParts.Select(h => (OpenXmlElement)h.Header));
            roots.AddRange(main.FooterParts.Select(f => (OpenXmlElement)f.Footer));
            return roots.Where(r => r != null).SelectMany(r => r.Descendants<Paragraph>()).ToList();
        }

        // The text elements of the paragraph itself (not of a paragraph nested in it).
        public static List<Text> Texts(Paragraph paragraph)
        {
            return paragraph.Descendants<Text>().Where(t => t.Ancestors<Paragraph>().First() == paragraph).ToList();
        }

        public static string TextOf(Paragraph paragraph)
        {
            return string.Concat(Texts(paragraph).Select(t => t.Text));
        }

        // Puts newText in place of the characters start..start+length (length > 0) of the paragraph's text; it takes
        // the formatting of the run the replaced text begins in.
        public static void Replace(Paragraph paragraph, int start, int length, string newText)
        {
            string[] lines = Regex.Split(newText, "\v\r?\n?|\r\n?|\n");
            int position = 0;
            bool first = true;
            foreach (Text text in Texts(paragraph))
            {
                string value = text.Text;
                int textStart = position;
                position += value.Length;
                if (position <= start)
                    continue;
                if (textStart >= start + length && !first)
                    break;
                int from = System.Math.Max(start, textStart) - textStart;
                int to = System.Math.Min(start + length, position) - textStart;
                text.Text = value.Substring(0, from) + (first ? lines[0] : "") + (first && lines.Length > 1 ? "" : value.Substring(to));
                text.Space = SpaceProcessingModeValues.Preserve;
                OpenXmlElement after = text;
                for (int i = 1; first && i < lines.Length; i++)
                {
                    after = after.InsertAfterSelf(new Break());
                    after = after.InsertAfterSelf(new Text(lines[i] + (i == lines.Length - 1 ? value.Substring(to) : "")) { Space = SpaceProcessingModeValues.Preserve });
                }
                first = false;
            }
        }
    }
}
