/*
 * Checks the Hadith lookups against the data copied beside the test assembly. Each test instance
 * copies the whole data folder into a fresh temp folder, makes it both the process current
 * directory and Hadith.Current_Directory, and deletes it in Dispose. The current directory is
 * shared by the whole process, so the assembly attribute that turns off test parallelization keeps
 * test classes from seeing each other's folders. The tests call the lookups with hadith IDs in
 * "book_n" form and compare the results with known entries of the shipped files.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using LANNOVIA;
using Xunit;

namespace LANNOVIA.Tests
{
    /// <summary>Runs the lookups on the shipped data, copied to a temp folder that is the current directory.</summary>
    public class HadithTests : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can put the process back; lookups such as Sanad.GetRowah build their
        /// paths from the current directory.
        /// </summary>
        private readonly string previous = Directory.GetCurrentDirectory();
        /// <summary>
        /// The GUID in "N" form (32 hex digits, no hyphens) gives each test instance its own copy,
        /// so a test that edits a data file cannot change what the next test reads.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "lannovia-" + Guid.NewGuid().ToString("N"));

        public HadithTests()
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            foreach (string file in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
            {
                // data.Length + 1 drops the data folder and its separator, so data/Files/Helper
                // Files/x.txt is copied to folder/Files/Helper Files/x.txt.
                string copy = Path.Combine(folder, file.Substring(data.Length + 1));
                // CreateDirectory makes every missing parent and does nothing when the folder
                // already exists, so files can be copied in any order.
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // Both bases are pointed at the copy, because some lookups read from the current
            // directory and Hadith also keeps its own Current_Directory.
            Directory.SetCurrentDirectory(folder);
            Hadith.Current_Directory = folder;
        }

        public void Dispose()
        {
            // The old directory is restored first, because on Windows a folder cannot be deleted
            // while it is the current directory.
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Chains come back as an ArrayList of StringCollection; the array lets Assert.Equal
        /// compare the narrator IDs one by one.
        /// </summary>
        private static string[] Chain(object chain)
        {
            return ((StringCollection)chain).Cast<string>().ToArray();
        }

        [Fact]
        public void Facts_Of_A_Hadith_Come_From_The_Helper_Files()
        {
            Assert.Equal(new[] { "2", "صحيح مسلم" }, Hadith.Get_Book_Data("2"));
            // An unknown ID such as 9_9 gives null, not an empty array.
            Assert.Equal(new[] { "101", "102" }, Hadith.GetSanads("1_1"));
            Assert.Equal(new[] { "7", "5" }, Hadith.GetSahaby("2_2"));
            // The second call sets sona back to null for 2_2, so each call overwrites both ref
            // values and none is carried over from an earlier call.
            string type = null, sona = null;
            Hadith.Get_Hadith_Sona_Type("1_1", ref type, ref sona);
            Assert.Equal("مرفوع", type);
            Assert.Equal("قولية", sona);
            Hadith.Get_Hadith_Sona_Type("2_2", ref type, ref sona);
            Assert.Equal("موقوف", type);
            Assert.Null(sona);
            Assert.Equal("1", Hadith.GetHadithCluster("2_2"));
            // Members come back in file order, not sorted by ID: 1_3 follows 2_2.
            Assert.Equal(new[] { "1_1", "2_1", "2_2", "1_3" }, Hadith.GetClusterAhadith("1"));
            Assert.Equal(new[] { "1_2" }, Hadith.GetMokarrarat("2"));
            Assert.Equal("إنما لكل امرئ ما نوى", Hadith.Get_Hadith_Taraf("2_2"));
            Assert.Null(Hadith.GetSanads("9_9"));
            Assert.Null(Hadith.GetHadithCluster("9_9"));
        }

        [Fact]
        public void Hadith_Text_Is_Found_In_Its_Book_File()
        {
            string text = Hadith.GetHadithText("1_3");
            Assert.StartsWith("$3 /20 حَدَّثَنَا /94 قُتَيْبَةُ L14 /94", text);
            Assert.Equal("الأعمال بالنية", Hadith.RemoveTashkeel(Hadith.GetMatn(text)));
            Assert.StartsWith("$2 /20 حَدَّثَنَا /94 أَبُو بَكْرٍ L23", Hadith.GetHadithText("2_2"));
        }

        [Fact]
        public void One_Hadith_Is_Kept_Per_Cluster()
        {
            // 1_1, 2_1 and 2_2 share cluster 1, so only 1_1, the first of them in list order, is
            // kept, while 1_2 is kept as the first of its own cluster.
            string[] ids = { "1_1", "2_1", "1_2", "2_2" };
            ArrayList plain = new ArrayList(ids.Select(id => new Hadith { HadithID = id }).ToArray());
            ArrayList kept = Hadith.Get_Hadith_Of_Each_Cluster(plain, false);
            Assert.Equal(new[] { "1_1", "1_2" }, kept.Cast<Hadith>().Select(h => h.HadithID));
            Assert.Null(((Hadith)kept[0]).Hadith_Bab);

            // New objects are built so that fields filled by the first call cannot carry over into
            // this one.
            ArrayList counted = new ArrayList(ids.Select(id => new Hadith { HadithID = id }).ToArray());
            kept = Hadith.Get_Hadith_Of_Each_Cluster(counted, true);
            // With true, Hadith_Bab gets 3 for 1_1 because three listed hadiths share its cluster,
            // and 1 for 1_2, which stands alone, and Hadith_Taraf is filled in.
            Assert.Equal(new[] { "3", "1" }, kept.Cast<Hadith>().Select(h => h.Hadith_Bab));
            Assert.Equal(new[] { "إنما الأعمال بالنيات", "لا يؤمن أحدكم حتى يحب لأخيه" }, kept.Cast<Hadith>().Select(h => h.Hadith_Taraf));
        }

        [Fact]
        public void Takhreej_Keeps_Chains_Of_The_Same_Companion_And_Shawahid_Keeps_All()
        {
            // Mode 1 returns only chains that end with the same last narrator, L5 here, and adds
            // one book name per chain, so books[i] names chains[i].
            ArrayList books = new ArrayList();
            ArrayList chains = Hadith.GetTakhreegOrShowahd("1_1", 1, false, books);
            Assert.Equal(new[] { "L11", "L12", "L5" }, Chain(chains[0]));
            Assert.Equal(new[] { "L21", "L22", "L5" }, Chain(chains[1]));
            Assert.Equal(new[] { "L14", "L15", "L5" }, Chain(chains[2]));
            Assert.Equal(new[] { "L13", "L12", "L5" }, Chain(chains[3]));
            Assert.Equal(4, chains.Count);
            Assert.Equal(new object[] { "صحيح البخاري", "صحيح مسلم", "صحيح البخاري", "صحيح البخاري" }, books.ToArray());

            // The method adds to the list it is given, so the list is emptied before each call.
            books.Clear();
            // Mode 0 also returns chains with other last narrators: five chains, the fourth ending
            // with L7.
            chains = Hadith.GetTakhreegOrShowahd("1_1", 0, false, books);
            Assert.Equal(new[] { "L23", "L24", "L7" }, Chain(chains[3]));
            Assert.Equal(new object[] { "صحيح البخاري", "صحيح البخاري", "صحيح مسلم", "صحيح مسلم", "صحيح البخاري" }, books.ToArray());

            books.Clear();
            chains = Hadith.GetTakhreegOrShowahd("1_1", 0, true, books);
            Assert.Equal(3, chains.Count);
            Assert.Equal(new[] { "L14", "L15", "L5" }, Chain(chains[2]));

            // A hadith with no cluster entry keeps its own chains.
            string clusters = Path.Combine(folder, "Files", "Helper Files", "Hadith_Cluster");
            // Skip(1) drops the first line of the cluster file. The _CF file that Search.Init
            // writes beside a data file is deleted so that it cannot still describe the old text.
            // 1_1 then has no cluster, and only its own two chains are returned.
            File.WriteAllLines(clusters + ".txt", File.ReadAllLines(clusters + ".txt", Encoding.Default).Skip(1), Encoding.Default);
            File.Delete(clusters + "_CF.txt");
            books.Clear();
            chains = Hadith.GetTakhreegOrShowahd("1_1", 1, false, books);
            Assert.Equal(new[] { "L13", "L12", "L5" }, Chain(chains[1]));
            Assert.Equal(2, chains.Count);
        }

        [Fact]
        public void Narrators_In_A_Hadith_Text_With_Numbers_And_Positions()
        {
            string text = Hadith.GetHadithText("1_1");
            Assert.Equal(new[] { "/94", "/26", "/93" }, Hadith.Check_OddTarmeez(text));
            ArrayList numbers = new ArrayList(), positions = new ArrayList(), of93 = new ArrayList();
            ArrayList names = Hadith.GetRowahInHadith(text, numbers, positions, of93);
            Assert.Equal(new object[] { "الْحُمَيْدِيُّ", "سُفْيَانُ", "عُمَرَ بْنِ الْخَطَّابِ" }, names.ToArray());
            Assert.Equal(new object[] { "11", "12", "5" }, numbers.ToArray());
            // Positions are boxed ints while numbers are strings, so the expected arrays must use
            // those same types.
            Assert.Equal(new object[] { 10, 42, 57 }, positions.ToArray());
            // Each position is where the name stands in the cleaned text, after one space.
            string clean = Hadith.RemoveTarmyz(text);
            for (int i = 0; i < names.Count; i++)
                Assert.Equal(" " + names[i], clean.Substring((int)positions[i], names[i].ToString().Length + 1));
            Assert.Empty(of93);
            // A text holding only /94 and L1 yields /26 and /93 but not /94, so the result is not
            // just the marks that occur in the text.
            Assert.Equal(new[] { "/26", "/93" }, Hadith.Check_OddTarmeez("/94 x L1"));
        }

        [Fact]
        public void Block_Of_A_File_Ends_With_The_Rest_Of_Its_Line()
        {
            // The file is read with Encoding.Default, as the library reads it, so character
            // indexes agree.
            string path = Path.Combine(folder, "Files", "Ahadith", "0002-Muslim.txt");
            string text = File.ReadAllText(path, Encoding.Default);
            int start = text.IndexOf("$2");
            string line = text.Substring(start, text.IndexOf('\n', start) - start);
            // Return_Block(start, end, path) gives the text from start to end, then a newline,
            // then the rest of that line; with end = start + 8 the line splits after its first 8
            // characters.
            Assert.Equal(line.Substring(0, 8) + "\n" + line.Substring(8), Hadith.Return_Block(start, start + 8, path));
        }

        [Fact]
        public void Most_Repeated_Words_Are_Loaded()
        {
            // Only the top three words are kept, each mapped to a number as a string, so a word
            // below the cut is absent.
            Hadith.LoadImportantWords(3);
            Assert.Equal(3, Hadith.MostRepeatedWord.Count);
            Assert.Equal("1", Hadith.MostRepeatedWord["حدثنا"]);
            Assert.Equal("3", Hadith.MostRepeatedWord["قال"]);
            Assert.False(Hadith.MostRepeatedWord.ContainsKey("الكلمة"));
        }
    }
}
