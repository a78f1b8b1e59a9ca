using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using LANNOVIA;

namespace LANNOVIA.Example
{
    /// <summary>
    /// Prints what the library finds of one hadith ID ("book_n", 1_1 when none is given). Run it
    /// from the folder that holds Files\ (data/ in this repository).
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // The library reads its Windows-1256 files through Encoding.Default; the terminal wants UTF-8.
            Console.OutputEncoding = new UTF8Encoding(false);
            string HadithID = args.Length > 0 ? args[0] : "1_1";

            string Hadith_Text = Hadith.GetHadithText(HadithID);
            Console.WriteLine("Book:  " + Hadith.Get_Book_Data(HadithID.Split('_')[0])[1]);
            Console.WriteLine("Text:  " + Hadith_Text);
            Console.WriteLine("Matn:  " + Hadith.RemoveTashkeel(Hadith.GetMatn(Hadith_Text)));

            ArrayList RowahNumbers = new ArrayList();
            ArrayList Rowah = Hadith.GetRowahInHadith(Hadith_Text, RowahNumbers, new ArrayList(), new ArrayList());
            for (int i = 0; i < Rowah.Count; i++)
                Console.WriteLine("Rawy " + RowahNumbers[i] + ": " + Rowah[i]);

            string ClusterID = Hadith.GetHadithCluster(HadithID);
            Console.WriteLine("Cluster " + ClusterID + ": " + string.Join(", ", Hadith.GetClusterAhadith(ClusterID)));

            ArrayList BookNames = new ArrayList();
            ArrayList Chains = Hadith.GetTakhreegOrShowahd(HadithID, 1, false, BookNames);
            for (int i = 0; i < Chains.Count; i++)
            {
                StringCollection Chain = (StringCollection)Chains[i];
                string[] Narrators = new string[Chain.Count];
                Chain.CopyTo(Narrators, 0);
                Console.WriteLine("Takhreej, " + BookNames[i] + ": " + string.Join(" ", Narrators));
            }
        }
    }
}
