// Stand-in for Xceed.Words.NET.DocX and Xceed.Document.NET.Document (Xceed DocX package, not served by any registry):
// Load, ReplaceText, FindAll, Save and Dispose on a real .docx through DocumentFormat.OpenXml. The document is edited
// in memory; Save() writes it back to the file it was loaded from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using WordTextStub;

namespace Xceed.Document.NET
{
    public abstract class Document : IDisposable
    {
        private readonly string _fileName;
        private MemoryStream _stream;
        private WordprocessingDocument _package;

        protected Document(string fileName)
        {
            _fileName = fileName;
            Open(File.ReadAllBytes(fileName));
        }

        private void Open(byte[] content)
        {
            _stream = new MemoryStream();
            _stream.Write(content, 0, content.Length);
            _package = WordprocessingDocument.Open(_stream, true);
        }

        // Replaces every occurrence of searchValue (taken literally) in the body, headers and footers.
        public void ReplaceText(string searchValue, string newValue, bool trackChanges = false, RegexOptions options = RegexOptions.None)
        {
            if (string.IsNullOrEmpty(searchValue))
                return;
            Regex regex = new Regex(Regex.Escape(searchValue), options);
            foreach (Paragraph paragraph in WordText.Paragraphs(_package))
            {
                MatchCollection matches = regex.Matches(WordText.TextOf(paragraph));
                for (int i = matches.Count - 1; i >= 0; i--)
                    WordText.Replace(paragraph, matches[i].Index, matches[i].Length, newValue ?? "");
            }
        }

        // The positions of str in the document's text.
        public List<int> FindAll(string str)
        {
            List<int> found = new List<int>();
            int offset = 0;
            foreach (Paragraph paragraph in WordText.Paragraphs(_package))
            {
                string text = WordText.TextOf(paragraph);
                for (int i = str.Length > 0 ? text.IndexOf(str, StringComparison.Ordinal) : -1; i >= 0; i = text.IndexOf(str, i + str.Length, StringComparison.Ordinal))
                    found.Add(offset + i);
                offset += text.Length;
            }
            return found;
        }

        public void Save()
        {
            _package.Dispose();
            byte[] content = _stream.ToArray();
            File.WriteAllBytes(_fileName, content);
            Open(content);
        }

        public void Dispose()
        {
            _package.Dispose();
        }
    }
}

namespace Xceed.Words.NET
{
    public class DocX : Xceed.Document.NET.Document
    {
        private DocX(string fileName) : base(fileName)
        {
        }

        public static DocX Load(string filename)
        {
            return new DocX(filename);
        }
    }
}
