/*
 * Exercises the file helpers in a fresh temporary folder for each test instance: writing, reading,
 * existence checks and deletion of one file, and recursive copy and move of a folder tree into
 * targets that already exist.
 */
using System;
using System.IO;
using SolneZa;
using Xunit;

namespace Tests
{
    public class FileHelperTests
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        [Fact]
        public void WriteReadAndDeleteFile()
        {
            string file = Path.Combine(dir, "a.txt");
            FileHelper.WriteFile(file, "old");
            // The second write replaces the first, and ReadFile returns the text with a trailing
            // newline.
            FileHelper.WriteFile(file, "新内容");
            Assert.True(FileHelper.IsExistFile(file));
            Assert.Equal("新内容" + Environment.NewLine, FileHelper.ReadFile(file));
            // Read-only, so DeleteFile only succeeds if it clears the attribute first.
            File.SetAttributes(file, FileAttributes.ReadOnly);
            Assert.True(FileHelper.DeleteFile(file));
            Assert.False(FileHelper.IsExistFile(file));
            // Once the file is gone, reading gives null and a second delete gives false.
            Assert.Null(FileHelper.ReadFile(file));
            Assert.False(FileHelper.DeleteFile(file));
        }

        [Fact]
        public void CopyAndMoveFolderTrees()
        {
            string src = Path.Combine(dir, "src"), copy = Path.Combine(dir, "copy"), move = Path.Combine(dir, "move");
            Directory.CreateDirectory(Path.Combine(src, "sub", "deep"));
            // The copy target already holds "sub" and an old a.txt, so the copy must merge into
            // existing folders and overwrite files.
            Directory.CreateDirectory(Path.Combine(copy, "sub"));
            Directory.CreateDirectory(move);
            File.WriteAllText(Path.Combine(src, "a.txt"), "a");
            File.WriteAllText(Path.Combine(src, "sub", "deep", "b.txt"), "b");
            File.WriteAllText(Path.Combine(copy, "a.txt"), "old");

            FileHelper.CopyFile(src, copy);
            Assert.Equal("a", File.ReadAllText(Path.Combine(copy, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(copy, "sub", "deep", "b.txt")));
            Assert.True(File.Exists(Path.Combine(src, "a.txt")));

            FileHelper.MoveFile(src, move);
            Assert.Equal("a", File.ReadAllText(Path.Combine(move, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(move, "sub", "deep", "b.txt")));
            // Only files are checked; empty folders may stay behind in the source.
            Assert.Empty(Directory.GetFiles(src, "*", SearchOption.AllDirectories));
        }
    }
}
