/*
 * Checks Search on small files written to a fresh temp folder for each test. Init indexes a file,
 * and Get_Data returns an entry by its key. Flags set before Init choose what a key is: the
 * tab-separated first column by default, the whole line with One_Column, a $n hadith number with
 * Hadeath_Search, and an @[n] entry when Tahzeeb is also set. Files are written with
 * Encoding.Default so that their bytes match how the library reads them.
 */
using System;
using System.IO;
using System.Text;
using LANNOVIA;
using Xunit;

namespace LANNOVIA.Tests
{
    public class SearchTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "lannovia-" + Guid.NewGuid().ToString("N"));

        public SearchTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text, Encoding.Default);
            return path;
        }

        [Fact]
        public void Every_Key_Of_A_Tab_File_Is_Found()
        {
            // The line keyed 4 ends with k4, and the key k4 ends with 4, so each key must match
            // the whole first column and not text inside a line.
            string path = Write("d.txt", "k1\tone\nk2\ttwo\nk3\tthree\nk4\tfour\n4\tends k4\nk5\tfive\n");
            Search s = new Search();
            Assert.True(s.Init(path));
            // Get_Data returns the whole line, key and tab included.
            foreach (string line in File.ReadAllLines(path))
                Assert.Equal(line, s.Get_Data(line.Split('\t')[0]));
            Assert.Null(s.Get_Data("k6"));
            // Init writes a _CF file beside the data file, named from the file name without its
            // extension.
            Assert.True(File.Exists(Path.Combine(folder, "d_CF.txt")));
            // Init returns false for a file that does not exist.
            Assert.False(new Search().Init(Path.Combine(folder, "none.txt")));
        }

        [Fact]
        public void One_Column_Lines_Are_Found_By_Their_Text()
        {
            // "an" occurs inside "banana", so each lookup must match a whole line.
            string path = Write("w.txt", "apple\nbanana\nan\ncherry\n");
            Search s = new Search();
            s.One_Column = true;
            s.Init(path);
            foreach (string line in new[] { "apple", "banana", "an", "cherry" })
                Assert.Equal(line, s.Get_Data(line));
        }

        [Fact]
        public void Hadith_Numbers_Return_Their_Entries_After_Arabic_Text()
        {
            // An entry starts at $n, even in the middle of the heading line or after a leading *,
            // and runs to the end of its line.
            string path = Write("b.txt", "كتاب الإيمان $1 الأول\n*$2 الثاني نص\n*$3 third\n");
            Search s = new Search();
            s.Hadeath_Search = true;
            s.Init(path);
            // The first and last numbers come from the entries that were found, 1 and 3 here.
            Assert.Equal(1, s.First_Hadeath_Number);
            Assert.Equal(3, s.Last_Hadeaht_Number);
            Assert.Equal("$1 الأول", s.Get_Data("1"));
            Assert.Equal("$2 الثاني نص", s.Get_Data("2"));
            Assert.Equal("$3 third", s.Get_Data("3"));
        }

        [Fact]
        public void Tahzeeb_Numbers_Return_Their_Entries()
        {
            string path = Write("t.txt", "@[5] alpha\n@[6] beta\n@[7] gamma\n");
            Search s = new Search();
            s.Tahzeeb = true;
            s.Hadeath_Search = true;
            s.Init(path);
            Assert.Equal("@[5] alpha", s.Get_Data("5"));
            Assert.Equal("@[6] beta", s.Get_Data("6"));
            Assert.Equal("@[7] gamma", s.Get_Data("7"));
        }

        [Fact]
        public void Encrypted_File_Absent_Key_Is_Null_Present_Key_Reaches_Rawy()
        {
            // An .enc file gets an _CF.enc file as well. An absent key gives null before any
            // decoding, while a found key is passed to Rawy.Decrypt_At_Postion, which throws
            // NotSupportedException.
            string path = Write("r.enc", "k1\tone\nk2\ttwo\n");
            Search s = new Search();
            s.Init(path);
            Assert.True(File.Exists(Path.Combine(folder, "r_CF.enc")));
            Assert.Null(s.Get_Data_Encrypted("k9"));
            Assert.Throws<NotSupportedException>(() => s.Get_Data_Encrypted("k1"));
            Assert.Throws<NotSupportedException>(() => s.Get_Data_Encrypted("k2"));
        }
    }
}
