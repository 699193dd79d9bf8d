/*
 * Copies the template in args[0] to a path picked in a save dialog, fills its bookmarks from the
 * JSON in args[1], appends args[2] as a paragraph and logs the saved path; any exception, missing
 * arguments included, goes to the error log.
 */
using System;
using Newtonsoft.Json.Linq;
using SolneZa;

namespace Example
{
    /// <summary>
    /// 示例：选择保存路径，用JSON填写模板书签，追加一行文字并记录日志
    /// 用法: Example.exe template.docx data.json "text"
    /// </summary>
    class Program
    {
        /// <summary>
        /// The save dialog is a Windows Forms dialog, which needs a single-threaded apartment
        /// thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                string file = DocHelper.GetSaveFile("report.docx");
                // A cancelled dialog returns an empty string, so nothing is copied or written.
                if (file == "") return;
                System.IO.File.Copy(args[0], file, true);
                DocHelper.CreateDocument(file, JObject.Parse(FileHelper.ReadFile(args[1])));
                DocHelper.DocumentAppend(file, args[2]);
                LogHelper.Info("saved " + file);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex.Message, ex);
            }
        }
    }
}
