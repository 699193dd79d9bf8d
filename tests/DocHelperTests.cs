/*
 * Builds a fresh Word file for each test, with bookmarks in the body and in a header, then checks
 * that CreateDocument writes JSON values at the bookmarks and that DocumentAppend adds a final
 * paragraph that still passes Open XML schema validation. A second class drives the save dialog on
 * an STA thread and clicks its accept or cancel button from a timer.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using DocumentFormat.OpenXml.Wordprocessing;
using Newtonsoft.Json.Linq;
using SolneZa;
using Xunit;

namespace Tests
{
    public class DocHelperTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test works on its own temporary
        /// file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");

        public DocHelperTests()
        {
            using (var doc = WordprocessingDocument.Create(file, WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = doc.AddMainDocumentPart();
                main.AddNewPart<HeaderPart>().Header = new Header(Para(null, "title"));
                // city_1 and city_2 both expect the "city" value, so a numbered suffix lets one
                // key fill several bookmarks; sectPr stays the last child of the body.
                main.Document = new Document(new Body(Para("Name: ", "name"), Para(null, "city_1"), Para("at ", "city_2"),
                    Para(null, "tab", new Run(new TabChar())), new SectionProperties()));
            }
        }

        /// <summary>
        /// Counter for bookmark ids, which pair each start with its end and must be unique in the
        /// document.
        /// </summary>
        private int id;

        private Paragraph Para(string text, string bookmark, Run run = null)
        {
            string n = (++id).ToString();
            var para = new Paragraph();
            // Preserve keeps the trailing space of "Name: ", so the filled paragraph reads "Name:
            // Ann".
            if (text != null) run = new Run(new Text(text) { Space = SpaceProcessingModeValues.Preserve });
            if (run != null) para.Append(run);
            // The bookmark is collapsed right after any existing run, marking the point where the
            // value is inserted.
            para.Append(new BookmarkStart { Name = bookmark, Id = n }, new BookmarkEnd { Id = n });
            return para;
        }

        [Fact]
        public void CreateDocumentFillsBookmarks()
        {
            // "other" has no bookmark and must be ignored, and "title" lives in the header part,
            // not the body.
            DocHelper.CreateDocument(file, JObject.Parse("{ 'name': 'Ann', 'city': 'Oslo', 'title': '报告', 'tab': 'x', 'other': 1 }"));
            using (var doc = WordprocessingDocument.Open(file, false))
            {
                Paragraph[] paras = doc.MainDocumentPart.Document.Body.Elements<Paragraph>().ToArray();
                Assert.Equal(new[] { "Name: Ann", "Oslo", "at Oslo", "x" }, paras.Select(p => p.InnerText));
                // The value must end up in the existing run rather than in a second run.
                Assert.Single(paras[0].Elements<Run>());
                Assert.Equal("报告", doc.MainDocumentPart.HeaderParts.Single().Header.InnerText);
            }
        }

        [Fact]
        public void DocumentAppendAddsParagraphAtEnd()
        {
            DocHelper.DocumentAppend(file, "追加的一行");
            using (var doc = WordprocessingDocument.Open(file, false))
            {
                Assert.Equal("追加的一行", doc.MainDocumentPart.Document.Body.Elements<Paragraph>().Last().InnerText);
                // Word rejects a document that breaks the schema, such as a color "black" or a paragraph after sectPr
                Assert.Empty(new OpenXmlValidator().Validate(doc).Select(e => e.Description));
            }
        }
    }

    public class SaveDialogTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void GetSaveFileReturnsChosenPath(bool ok)
        {
            string name = Guid.NewGuid() + ".docx", chosen = null;
            // The dialog needs an STA thread, which the test runner's thread may not be.
            var thread = new Thread(() =>
            {
                // A Windows Forms timer ticks through the message loop the modal dialog runs, so
                // it fires while GetSaveFile is blocked.
                var timer = new System.Windows.Forms.Timer { Interval = 500 };
                timer.Tick += (s, e) =>
                {
                    // The dialog is recognised by its accept button; until it appears, each tick
                    // returns and tries again 500 ms later.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.AcceptButton != null);
                    if (dialog == null) return;
                    timer.Stop();
                    (ok ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
                };
                timer.Start();
                chosen = DocHelper.GetSaveFile(name);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // A dialog that never closes fails the test after a minute instead of hanging it.
            Assert.True(thread.Join(60000));
            if (ok) Assert.EndsWith(name, chosen);
            else Assert.Equal("", chosen);
        }
    }
}
