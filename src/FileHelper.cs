/*
 * Wraps System.IO calls for deleting, reading and writing single files, and for copying or moving
 * the contents of a directory tree. The copy and move methods walk the source recursively,
 * creating each subdirectory under the destination before descending into it.
 */
using System.IO;
using System.Text;

namespace SolneZa
{
    /// <summary>
    /// 文件操作辅助类
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// 删除指定文件
        /// </summary>
        /// <param name="fileFullPath">文件的全路径</param>
        public static bool DeleteFile(string fileFullPath)
        {
            if (File.Exists(fileFullPath))
            {
                // Any attribute other than Normal, such as ReadOnly, is cleared first, because
                // File.Delete throws UnauthorizedAccessException on read-only files. The method
                // returns false only when no file exists at the path.
                if (File.GetAttributes(fileFullPath) == System.IO.FileAttributes.Normal)
                {
                    File.Delete(fileFullPath);
                }
                else
                {
                    File.SetAttributes(fileFullPath, System.IO.FileAttributes.Normal);
                    File.Delete(fileFullPath);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public static string ReadFile(string filePath)
        {
            string content = null;
            // A missing file gives null, not an empty string. StreamReader honors a byte order
            // mark and otherwise reads UTF-8.
            if (File.Exists(filePath))
            {
                StreamReader sr = new StreamReader(filePath);
                content = sr.ReadToEnd();
                sr.Close();
            }

            return content;
        }

        public static void WriteFile(string pathWrite, string content)
        {
            // Deleting first makes the append-mode writer below start a new file, so old content
            // is replaced. The UTF-8 encoding writes a byte order mark, and WriteLine adds a
            // trailing newline.
            if (File.Exists(pathWrite))
            {
                File.Delete(pathWrite);
            }
            StreamWriter sw = new StreamWriter(pathWrite, true, Encoding.GetEncoding("utf-8"));
            sw.WriteLine(content);
            sw.Close();
        }

        public static void CopyFile(string sources, string dest)
        {
            // Copies what sources contains, not the folder itself: sources\a.txt and
            // sources\sub\b.txt become dest\a.txt and dest\sub\b.txt. dest must already exist, and
            // existing files are overwritten.
            DirectoryInfo dir = new DirectoryInfo(sources);
            FileSystemInfo[] fsis = dir.GetFileSystemInfos();
            foreach (FileSystemInfo fsi in fsis)
            {
                string destName = Path.Combine(dest, fsi.Name);
                //如果是个文件，就复制  
                if (fsi is FileInfo)
                {
                    File.Copy(fsi.FullName, destName, true);
                }
                else //如果是目录，则  
                {
                    Directory.CreateDirectory(destName); //先创建目标目录  
                    CopyFile(fsi.FullName, destName); //然后用新目录进行递归  
                }
            }
        }

        public static void MoveFile(string sources, string dest)
        {
            DirectoryInfo dir = new DirectoryInfo(sources);
            FileSystemInfo[] fsis = dir.GetFileSystemInfos();
            foreach (FileSystemInfo fsi in fsis)
            {
                string destName = Path.Combine(dest, fsi.Name);
                //如果是个文件，就移动  
                if (fsi is FileInfo)
                {

                    // File.Move throws IOException if the destination file exists. Source
                    // subdirectories stay in place, emptied of their files.
                    File.Move(fsi.FullName, destName);
                }
                else //如果是目录，则  
                {
                    Directory.CreateDirectory(destName); //先创建目标目录  
                    MoveFile(fsi.FullName, destName); //然后用新目录进行递归  
                }
            }
        }

        /// <summary>
        ///  该文件是否存在
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsExistFile(string filePath)
        {
            return File.Exists(filePath);
        }
    }
}
