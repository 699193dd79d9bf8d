/*
 * Fills bookmarks in an existing .docx with values from a JSON object, appends plain paragraphs,
 * and asks the user for a .docx save path. CreateDocument opens the package for editing, maps
 * bookmarks through GetBookmarkMap, writes each matching property with SetBookmark, and saves.
 * DocumentAppend opens and saves the file on its own.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace SolneZa
{
    /// <summary>
    /// word操作
    /// </summary>
    public class DocHelper
    {
        /// <summary>
        /// 选择word文档保存路径
        /// </summary>
        /// <param name="defaultName"></param>
        /// <returns></returns>
        public static string GetSaveFile(string defaultName)
        {
            // An empty string is returned when the user cancels the dialog.
            string file = "";
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "word文件|*.docx";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.FileName = defaultName;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                file = saveFileDialog.FileName;
            }
            return file;
        }

        /// <summary>
        /// 文档赋值
        /// </summary>
        /// <param name="file"></param>
        /// <param name="info"></param>
        public static void CreateDocument(string file, JObject info)
        {
            using (WordprocessingDocument package =
                    WordprocessingDocument.Open(file, true))
            {
                Dictionary<string, BookmarkStart> bookmarkMap = GetBookmarkMap(package);
                foreach (var kvp in info)
                {
                    foreach (string key in bookmarkMap.Keys)
                    {
                        string colname = key;
                        // The part after the last underscore is dropped, so "Name_1" and "Name_2"
                        // both match property "Name". An underscore at index 0 is kept as part of
                        // the name. A bookmark named "first_name" matches property "first", not
                        // "first_name".
                        int index = key.LastIndexOf('_');
                        if (index > 0)
                        {
                            colname = key.Substring(0, index);
                        }
                        if (colname == kvp.Key)
                        {
                            // The JToken is cast to string: a JSON null gives null, and an object
                            // or array value throws.
                            SetBookmark(bookmarkMap[key], (string)kvp.Value);
                        }
                    }
                }
                package.MainDocumentPart.Document.Save();
            }
        }

        public static void DocumentAppend(string file, string str)
        {
            using (WordprocessingDocument wordDoc =
                WordprocessingDocument.Open(file, true))
            {
                Paragraph para = new Paragraph();
                Run run = new Run();
                RunProperties runProperties = new RunProperties();
                // Size "20" is in half-points, which gives 10 pt. The children are appended in
                // rFonts, color, sz order, the sequence the WordprocessingML schema expects inside
                // run properties.
                RunFonts runFonts = new RunFonts() { EastAsia = "等线 (中文正文)" };
                FontSize fontSize = new FontSize() { Val = "20" };
                Color color = new Color() { Val = "000000" };

                runProperties.Append(runFonts);
                runProperties.Append(color);
                runProperties.Append(fontSize);
                run.Append(runProperties);
                run.Append(new Text(str));
                para.Append(run);
                Body body = wordDoc.MainDocumentPart.Document.Body;
                // Inserting before sectPr keeps the section properties as the body's last child,
                // so the paragraph follows the existing content.
                body.InsertBefore(para, body.GetFirstChild<SectionProperties>());
                wordDoc.MainDocumentPart.Document.Save();
            }
        }

        /// <summary>
        /// 获取书签内容
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static Dictionary<string, BookmarkStart> GetBookmarkMap(WordprocessingDocument doc)
        {
            var bookmarks = new Dictionary<string, BookmarkStart>();
            // Header bookmarks are stored first and body bookmarks second, so a body bookmark
            // replaces a header bookmark with the same name. Footers are not searched.
            foreach (var headerPart in doc.MainDocumentPart.HeaderParts)
            {
                foreach (var bookmk in headerPart.RootElement.Descendants<BookmarkStart>())
                {
                    bookmarks[bookmk.Name] = bookmk;
                }
            }
            foreach (var bookmk in doc.MainDocumentPart.RootElement.Descendants<BookmarkStart>())
            {
                bookmarks[bookmk.Name] = bookmk;
            }
            return bookmarks;
        }

        /// <summary>
        /// 给文档书签赋值
        /// </summary>
        /// <param name="bookmark"></param>
        /// <param name="content"></param>
        public static void SetBookmark(BookmarkStart bookmark, string content)
        {
            // PreviousSibling<Run> returns the nearest earlier Run under the same parent, skipping
            // other elements. The content therefore lands just before the bookmark start.
            Run run = bookmark.PreviousSibling<Run>();
            if (run != null)
            {
                Text text = run.GetFirstChild<Text>() ?? run.AppendChild(new Text());
                // Content is appended to any existing text: a run reading "Name: " becomes "Name:
                // Alice", and filling the same bookmark twice repeats the value.
                text.Text += content;
            }
            else
            {
                // With no earlier run, a new run becomes the last child of the bookmark's parent.
                OpenXmlElement element = bookmark.Parent;
                Text text = new Text(content);
                Run insert = new Run();
                insert.Append(text);
                element.Append(insert);
            }
        }


    }
}
