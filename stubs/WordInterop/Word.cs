// Stand-in for Microsoft.Office.Interop.Word (the Word host program's automation interface, which cannot run here):
// Application, Documents.Open, Document (Content, Activate, Save, Close), Range (Find, Text), Selection.Find and
// Find.Execute (find, replace all) with the members synoro calls, working on the .docx through DocumentFormat.OpenXml.
// A document is edited in memory; Save() writes it back to the file it was opened from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using WordTextStub;

namespace Microsoft.Office.Interop.Word
{
    public enum WdFindWrap
    {
        wdFindContinue = 1
    }

    public enum WdReplace
    {
        wdReplaceAll = 2
    }

    public class Application
    {
        internal Document ActiveDocument;

        public Application()
        {
            Documents = new Documents(this);
        }

        public Documents Documents { get; private set; }

        public bool Visible { get; set; }

        // The selection is the start of the active document; its Find searches the whole document.
        public Selection Selection
        {
            // A new Selection is made on each access, so a text found through Selection.Find is
            // not kept and the next search starts again at the beginning, unlike Word, where the
            // selection moves to the found text.
            get { return new Selection(ActiveDocument); }
        }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            foreach (Document document in Documents.Opened.ToArray())
                document.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
        }
    }

    public class Documents
    {
        private readonly Application _application;
        internal readonly List<Document> Opened = new List<Document>();

        internal Documents(Application application)
        {
            _application = application;
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            Document document = new Document(_application, (string)FileName);
            Opened.Add(document);
            _application.ActiveDocument = document;
            return document;
        }
    }

    public class Document
    {
        private readonly Application _application;
        private readonly string _fileName;
        private MemoryStream _stream;
        internal WordprocessingDocument Package;

        internal Document(Application application, string fileName)
        {
            _application = application;
            _fileName = fileName;
            Open(File.ReadAllBytes(fileName));
        }

        private void Open(byte[] content)
        {
            _stream = new MemoryStream();
            _stream.Write(content, 0, content.Length);
            Package = WordprocessingDocument.Open(_stream, true);
        }

        public Range Content
        {
            get { return new Range(this); }
        }

        public void Activate()
        {
            _application.ActiveDocument = this;
        }

        public void Save()
        {
            Package.Dispose();
            byte[] content = _stream.ToArray();
            File.WriteAllBytes(_fileName, content);
            Open(content);
        }

        // Closes without saving what was changed since the last Save().
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            // SaveChanges is ignored, so passing wdSaveChanges does not save here as it does in
            // Word.
            Package.Dispose();
            _application.Documents.Opened.Remove(this);
            if (_application.ActiveDocument == this)
                _application.ActiveDocument = null;
        }
    }

    public class Selection
    {
        private readonly Document _document;

        internal Selection(Document document)
        {
            _document = document;
        }

        public Find Find
        {
            get { return new Find(new Range(_document)); }
        }
    }

    // The whole document, or (after a successful Find.Execute) the text found in one paragraph.
    public class Range
    {
        internal readonly Document Document;
        internal Paragraph Paragraph;
        internal int Start;
        internal int Length;

        internal Range(Document document)
        {
            Document = document;
        }

        public Find Find
        {
            get { return new Find(this); }
        }

        public string Text
        {
            get
            {
                if (Paragraph != null)
                    return WordText.TextOf(Paragraph).Substring(Start, Length);
                List<string> texts = new List<string>();
                foreach (Paragraph paragraph in WordText.Paragraphs(Document.Package))
                    texts.Add(WordText.TextOf(paragraph));
                // Paragraphs are joined with "\r" only between them, while Word's Text ends every
                // paragraph, the last one included, with "\r".
                return string.Join("\r", texts);
            }
            set
            {
                if (Paragraph != null)
                {
                    if (Length > 0)
                        WordText.Replace(Paragraph, Start, Length, value ?? "");
                    Length = (value ?? "").Length;
                    return;
                }
                bool first = true;
                foreach (Paragraph paragraph in WordText.Paragraphs(Document.Package))
                {
                    int length = WordText.TextOf(paragraph).Length;
                    if (length > 0)
                        WordText.Replace(paragraph, 0, length, first ? value ?? "" : "");
                    first &= length == 0;
                }
            }
        }
    }

    public class Find
    {
        private readonly Range _range;

        internal Find(Range range)
        {
            _range = range;
        }

        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl)
        {
            return Execute(ref FindText, ref MatchCase, ref MatchWholeWord, ref MatchWildcards, ref MatchSoundsLike,
                ref MatchAllWordForms, ref Forward, ref Wrap, ref Format, ref ReplaceWith, ref Replace, ref MatchKashida);
        }

        // Without Replace: on success the range becomes the text found (searching after the range when it already
        // holds a found text). With WdReplace.wdReplaceAll: every occurrence becomes ReplaceWith.
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida)
        {
            string findText = FindText as string ?? (FindText == null || FindText == Type.Missing ? "" : FindText.ToString());
            if (findText.Length == 0)
                return false;
            // MatchWildcards, MatchSoundsLike, MatchAllWordForms, Forward, Wrap and Format are
            // ignored: the text is always matched literally, only forward and only within one
            // paragraph, with no wrapping, while Word honors these options.
            string pattern = Regex.Escape(findText);
            if (MatchWholeWord is bool && (bool)MatchWholeWord)
                pattern = @"(?<!\w)" + pattern + @"(?!\w)";
            Regex regex = new Regex(pattern, MatchCase is bool && (bool)MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);

            if (Replace is WdReplace && (WdReplace)Replace == WdReplace.wdReplaceAll)
            {
                string replaceWith = ReplaceWith == null || ReplaceWith == Type.Missing ? "" : ReplaceWith.ToString();
                bool replaced = false;
                foreach (Paragraph paragraph in WordText.Paragraphs(_range.Document.Package))
                {
                    MatchCollection matches = regex.Matches(WordText.TextOf(paragraph));
                    for (int i = matches.Count - 1; i >= 0; i--)
                        WordText.Replace(paragraph, matches[i].Index, matches[i].Length, replaceWith);
                    replaced |= matches.Count > 0;
                }
                return replaced;
            }

            bool searching = _range.Paragraph == null;
            foreach (Paragraph paragraph in WordText.Paragraphs(_range.Document.Package))
            {
                int from = 0;
                if (!searching)
                {
                    if (paragraph != _range.Paragraph)
                        continue;
                    searching = true;
                    from = _range.Start + _range.Length;
                }
                Match match = regex.Match(WordText.TextOf(paragraph), from);
                if (match.Success)
                {
                    _range.Paragraph = paragraph;
                    _range.Start = match.Index;
                    _range.Length = match.Length;
                    return true;
                }
            }
            return false;
        }
    }
}
