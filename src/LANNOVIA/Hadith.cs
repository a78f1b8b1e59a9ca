/*
 * Reads hadith data from tab-separated helper files under Files\Helper Files in the current
 * directory. Each lookup builds a Search over one file, gets the record for an ID and splits it on
 * tabs, usually keeping field 1 split on commas. Cluster lookups feed GetTakhreegOrShowahd, which
 * gathers the sanads of a cluster's hadiths, turns each into a rowah list through Sanad.GetRowah
 * and groups them around the given hadith's own sanads. The text routines strip marker codes, keep
 * Arabic letters and a few punctuation marks, and even out spacing. GetRowahInHadith uses
 * RemoveTarmyz to place marker-delimited rowah spans within the cleaned text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;

using System.Collections.Specialized;

namespace LANNOVIA
{
    public class Hadith
    {

        public string HadithID;
        public string BookID;
        public string BookName;
        public string Hadith_Text;
        public string Hadith_Type;
        public string Sona_Type;
        public string Hadith_Bab;
        public string Hadith_Cluster;
        public string Tabe3yID;
        public string[] Hadith_Sa7aby;
        public string Hadith_Taraf;

        public string Book_Hadith_ID;
        public int Book_Type;
        public int ClusterSahabyNo;
        /// <summary>
        /// Maps field 0 of each word-file line to field 1. It stays null until LoadImportantWords
        /// runs, and each call replaces it with a new table.
        /// </summary>
        public static System.Collections.Hashtable MostRepeatedWord;
        public Hadith()
        {
            
        }
        /// <summary>
        /// Returns the span between the first two "/27" markers. For "ab/27cd/27ef" it finds them
        /// at 2 and 7 and returns "cd". With one "/27" it returns the trimmed tail after it, unless
        /// that tail is just "*". In that case, as when there is no "/27" at all, it takes the text
        /// after the first "/20" up to the next "/27" (or to the end). With neither marker it
        /// returns the whole input.
        /// </summary>
        public static string GetMatn(string Hadith_Text)
        {
            string Matn = "";

            int FirstStar = Hadith_Text.IndexOf("/27");
            
            if (FirstStar != -1)
            {
                // The second search starts past the three characters of the first marker, so the
                // same marker is not found again.
                int SecondStar = Hadith_Text.IndexOf("/27", FirstStar + 3);
                if (SecondStar != -1)
                    Matn = Hadith_Text.Substring(FirstStar + 3, SecondStar - FirstStar - 3);
                else
                {
                    Matn = Hadith_Text.Substring(FirstStar + 3).Trim();
                    if (Matn == "*")
                    {
                        int FirstSemeColon = Hadith_Text.IndexOf("/20");
                        if (FirstSemeColon != -1)
                        {
                            int SecondSemeColon = Hadith_Text.IndexOf("/27", FirstSemeColon + 3);
                            if (SecondSemeColon != -1)
                                Matn = Hadith_Text.Substring(FirstSemeColon + 3, SecondSemeColon - FirstSemeColon - 3);
                            else
                                Matn = Hadith_Text.Substring(FirstSemeColon + 3);
                        }
                        else
                            Matn = Hadith_Text;
                    }
                }
            }
            else
            {
                int FirstSemeColon = Hadith_Text.IndexOf("/20");
                if (FirstSemeColon != -1)
                {
                    int SecondStar = Hadith_Text.IndexOf("/27", FirstSemeColon + 3);
                    if (SecondStar != -1)
                        Matn = Hadith_Text.Substring(FirstSemeColon + 3, SecondStar - FirstSemeColon - 3);
                    else
                        Matn = Hadith_Text.Substring(FirstSemeColon + 3);
                }
                else
                    Matn = Hadith_Text;
            }
            return Matn;
        }
        public string GetSanadText()
        {
            return null;
        }
        /// <summary>
        /// Looks the ID up in HadeethSanad.txt and returns field 1 of the tab-split record, split
        /// on commas. It returns null when the lookup gives null, and throws if the record has no
        /// tab.
        /// </summary>
        public static string[] GetSanads(string HadithID)
        {
            Search t = new Search();
            t.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\HadeethSanad.txt");
            string Data = t.Get_Data(HadithID);

            if (Data == null)
                return null;

            string[] d = Data.Split('\t');
            string UN = d[1];

            return UN.Split(',');
        }
        /// <summary>
        /// Unlike GetSanads, keeps everything after the first tab, so any further tab fields stay
        /// inside the last entry. A record with no tab gives IndexOf −1, so the whole record is
        /// split.
        /// </summary>
        public static string[] GetSahaby(string HadithID)
        {
            Search t = new Search();
            t.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\Hadeeth_Sa7aby.txt");
            string Data = t.Get_Data(HadithID);

            if (Data != null)
            {
                string Sa7aby = Data.Substring(Data.IndexOf("\t") + 1);
                string[] _Hadith_Sa7aby = Sa7aby.Split(',');
                return _Hadith_Sa7aby;
            }
            else return null;
        }
        /// <summary>
        /// Sets Hadith_Type from field 1 and Sona_Type from field 2 of the record in
        /// Hadith_Sona_Type.txt. A two-field record leaves Sona_Type null through the caught index
        /// error. A missing record leaves both ref arguments as the caller passed them.
        /// </summary>
        public static void Get_Hadith_Sona_Type(string Hadith_ID, ref string Hadith_Type, ref string Sona_Type)
        {
            Search s = new Search();
            s.Init(Directory.GetCurrentDirectory() + "\\Files\\Helper Files\\Hadith_Sona_Type.txt");
            string Data = s.Get_Data(Hadith_ID);

            if (Data != null)
            {
                string [] ss = Data.Split('\t');
                Hadith_Type = ss[1];
                try
                {
                    Sona_Type = ss[2];
                }
                catch {Sona_Type = null;}

            }
        }
        /// <summary>
        /// Returns the comma-split member IDs in field 1 of the cluster's record in
        /// Cluster_Ahadith.txt. The cluster ID must have a record, because Split is called on the
        /// lookup result directly.
        /// </summary>
        public static string[] GetMokarrarat(string ClusterID) 
        {
            Search s = new Search();
            s.Init(Directory.GetCurrentDirectory() + "\\Files\\Helper Files\\Cluster_Ahadith.txt");

            string Data = s.Get_Data(ClusterID);
            string[] ss = Data.Split('\t');
            string Cluster_Ahadith = ss[1];
            string[] CA = Cluster_Ahadith.Split(',');
            return CA;
        }

        /// <summary>
        /// Collects the sanads of every hadith in HadithID's cluster, or of HadithID alone when it
        /// has no cluster. It returns them as StringCollections of rowah with every entry prefixed
        /// "L", and appends one book name per returned collection to FinalBookNameArray in the same
        /// order. OnlyBook keeps only members whose ID prefix before '_' matches HadithID's. Choice
        /// 0 returns the hadith's own sanads followed by the rest. Choice 1 returns each own sanad
        /// followed by the others ending in the same last rowah. Any other choice returns null and
        /// adds no names.
        /// </summary>
        public static ArrayList GetTakhreegOrShowahd(string HadithID, int choice, bool OnlyBook, ArrayList FinalBookNameArray)
        {
            string Book_ID = "";

            StringCollection m_stringCollectionActual = new System.Collections.Specialized.StringCollection();
            ArrayList msanad = new ArrayList();
            ArrayList ArrayDefaut = new ArrayList();
            ArrayList arraytest1 = new ArrayList();
            ArrayList tempFinalBookNameArray = new ArrayList();
            string ClusterID = LANNOVIA.Hadith.GetHadithCluster(HadithID);
            // A null cluster makes the single-element array, so the loop below still runs once for
            // the hadith itself.
            string[] Hadithi = ClusterID == null ? new string[] { HadithID } : LANNOVIA.Hadith.GetClusterAhadith(ClusterID); //get the hadith members

            if (OnlyBook)
            {
                // The book part of an ID is the text before the first '_'. With HadithID "5_10",
                // member "5_22" is kept and "7_3" is dropped.
                string[] BookID = HadithID.Split('_');
                Book_ID = BookID[0];
                for (int i = 0; i < Hadithi.Length; i++)
                {
                    string[] BookID1 = Hadithi[i].Split('_');
                    if (BookID1[0] == Book_ID )
                    {
                        m_stringCollectionActual.Add(Hadithi[i]);
                    }
                }
                // The filtered members are copied back into an array, so the loop below reads
                // Hadithi the same way with or without the filter.
                Hadithi = new string[m_stringCollectionActual.Count];
                m_stringCollectionActual.CopyTo(Hadithi, 0);
            }


            string id = "";

            for (int i = 0; i < Hadithi.Length; i++)  //for in the members see the sanad of each one
            {
                

                id = Hadithi[i];
                string[] sanad = GetSanads(id);
                // Members without a sanad record add nothing to either list.
                if (sanad == null) //no sanad for this hadith
                    continue;
                string[] Book_Data = id.Split('_'); 
                string BookID = Book_Data[0];
                // The next line indexes the result, so every book prefix reaching this point needs
                // a record in Books.txt.
                string[] Book_Data1 = Get_Book_Data(BookID);

                string book_name = Book_Data1[1];
                // The hadith's own sanads go to arraytest1 with one book name each in
                // tempFinalBookNameArray, keeping the two lists index-aligned. They are not
                // deduplicated.
                if (id == HadithID)
                {
                    arraytest1.AddRange(sanad);
                    for (int j = 0; j < sanad.Length; j++)
                    {
                        tempFinalBookNameArray.Add(book_name);
                    }
                }
                else
                {
                    for (int j = 0; j < sanad.Length; j++) //for over the rowah in the same sanad
                    {
                        // Both branches act the same way: a sanad already in ArrayDefaut or among
                        // the own sanads is skipped, and otherwise it is added with its book name
                        // at the same index in msanad. The arraytest1 test sees only own sanads
                        // added so far, so its effect depends on where HadithID sits in Hadithi.
                        if (ArrayDefaut.Count != 0)
                            if (ArrayDefaut.Contains(sanad[j]) || arraytest1.Contains(sanad[j]))
                                continue;
                            else
                            {
                                ArrayDefaut.Add(sanad[j]);
                                msanad.Add(book_name);
                            }
                            
                        
                        else
                        {
                            if (arraytest1.Contains(sanad[j]))
                                continue;
                            else
                            {
                                ArrayDefaut.Add(sanad[j]);
                                msanad.Add(book_name);

                            }
                        }
                    }
                }
                
            }
            //b7wl kl al amnad ela arrays of string collection
            string TheHadith = "";
            int HadithCounter = 0;

            ArrayList m_ArrayDefaut1 = new ArrayList();
            ArrayList tmpArray = new ArrayList();
            ArrayList finalarray = new ArrayList();

            StringCollection sc;
            // Each sanad string is expanded into its rowah. m_ArrayDefaut1 mirrors arraytest1 and
            // tmpArray mirrors ArrayDefaut index for index, so the book-name lists stay aligned
            // with them.
            for (int i = 0; i < arraytest1.Count; i++)
            {

                TheHadith = arraytest1[i].ToString();
                string[] HadithRowah = Sanad.GetRowah(TheHadith);
                StringCollection sc1 = new StringCollection();
                sc1.AddRange(HadithRowah);
                m_ArrayDefaut1.Add(sc1);
            }
            for (int i = 0; i < ArrayDefaut.Count; i++)
            {

                TheHadith = ArrayDefaut[i].ToString();
                string[] HadithRowah = Sanad.GetRowah(TheHadith);
                StringCollection sc1 = new StringCollection();
                sc1.AddRange(HadithRowah);
                tmpArray.Add(sc1);
            }
            if (choice == 0)
            {
                
                finalarray.AddRange(m_ArrayDefaut1);
                finalarray.AddRange(tmpArray);
                FinalBookNameArray.AddRange(tempFinalBookNameArray);
                FinalBookNameArray.AddRange(msanad);
                
                // Takes the first collection, appends an "L"-prefixed copy at the end and removes
                // the original, Count times. Every collection is replaced once and the order is
                // kept: entries "12" and "7" become "L12" and "L7".
                HadithCounter = finalarray.Count;
                while (HadithCounter != 0)
                {
                    StringCollection sa;
                    sa = (StringCollection)finalarray[0];
                    string hh;
                    StringCollection sc2 = new StringCollection();

                    for (int m = 0; m < sa.Count; m++)
                    {
                        hh = "L" + sa[m];
                        sc2.Add(hh);
                    }
                    finalarray.RemoveAt(0);
                    finalarray.Add(sc2);
                    HadithCounter--;

                }
                return finalarray;

            }
            else if (choice == 1)//if takhreej
            {

                // Sanads are matched on their last rowah entry. A match is removed from tmpArray
                // and msanad together, and j is not advanced because RemoveAt shifts the next item
                // into slot j. Each other sanad lands under the first own sanad it matches. Those
                // matching none are left out, so names and collections stay one-to-one.
                for (int i = 0; i < m_ArrayDefaut1.Count; i++)
                {
                    sc = (StringCollection)m_ArrayDefaut1[i];
                    finalarray.Add(sc);
                    FinalBookNameArray.Add(tempFinalBookNameArray[i]);
                    string Sa7abyNamecs = sc[sc.Count - 1];
                    int j = 0;
                    while (j < tmpArray.Count)
                    {
                        StringCollection temp = (StringCollection)tmpArray[j];
                        string Sa7abyName22 = temp[temp.Count - 1];
                       
                        if (Sa7abyName22 == Sa7abyNamecs)
                        {

                            finalarray.Add(temp);
                            FinalBookNameArray.Add(msanad[j]);
                            tmpArray.RemoveAt(j);
                            msanad.RemoveAt(j);
                        }
                        else
                            j++;

                    }
                }
                 // Same in-place "L" prefixing as for choice 0.
                 HadithCounter = finalarray.Count;
                while (HadithCounter != 0)
                {
                    StringCollection sa;
                    sa = (StringCollection)finalarray[0];
                    string hh;
                    StringCollection sc2 = new StringCollection();

                    for (int m = 0; m < sa.Count; m++)
                    {
                        hh = "L" + sa[m];
                        sc2.Add(hh);
                    }
                    finalarray.RemoveAt(0);
                    finalarray.Add(sc2);
                    HadithCounter--;

                }
                return  finalarray;
            }
            else
                return null;

        }
        public static string Hokm3alMatn(string HadithID)
        {
            return null;

        }
        
        /// <summary>
        /// "/4 " is turned into "&amp;" and used as a split point, so any '&amp;' already in the
        /// text splits as well. Only when the text then contains '&amp;', a piece holding " سورة "
        /// followed later by " آية " is cut from " سورة " to its end. The pieces are rejoined with
        /// one leading space each, so each "/4 " ends up as a space.
        /// </summary>
        public static string RemoveTarmyz(string text)
        {
            // for duplicates hadith
            text = text.Replace("/4 ", "&");
            string[] txt = text.Split('&');
            if (text.IndexOf("&") > -1)
            {
                for (int i = 0; i < txt.Length; i++)
                {
                    // haza yezi ltlawin fe  keta3 al ayat   sorat fatem ayah 4
                    if (txt[i].IndexOf(" سورة ") != -1)
                    {
                        int position_Surah = txt[i].IndexOf(" سورة ");
                        int position_Aiah = txt[i].IndexOf(" آية ", position_Surah);
                        if (position_Aiah != -1)
                        {
                            txt[i] = txt[i].Remove(position_Surah, txt[i].Length - position_Surah);

                        }
                    }
                }
            }
            text = "";
            for (int i = 0; i < txt.Length; i++)
                text += " " + txt[i];
        
            if (text != null)
            {
                string a = "";
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Latin commas become Arabic commas and spaces next to tabs are removed before
                // filtering; the leading space added by the rejoin is then dropped.
                text = text.Replace(",", "،");
                text = text.Replace("   ", " ");
                text = text.Replace("  ", " ");
                text = text.Replace("\t ", "\t");
                text = text.Replace(" \t", "\t");
              
                if (text.StartsWith(" "))
                    text = text.Substring(1);

                int length = text.Length;
                // Keeps harakat U+064B–U+0652, letters U+0621–U+064A, space, tab, the Arabic
                // comma, '-', ':', the Arabic question mark and '"'. '$', tatweel, CR and LF are
                // skipped explicitly. Every other character, digits and '/' included, falls
                // through and is dropped.
                for (int i = 0; i < length; i++)
                {
                    char c = text[i];

                    if (c == '$' || c == '\u0640' || c == '\n' || c == '\r')
                        continue;
                    if ((c >= '\u064B' && c <= '\u0652') // تشكيل
                        || (c >= '\u0621' && c <= '\u064A') // حروف عربية
                        || c == ' ' || c == '\t' || c == ',' || c == '،' || c == '-' || c == ':' || c == '؟'
                        || c == '"')
                        sb.Append(c);
                }
                a = sb.ToString();
                a = a.Replace("   ", " ");
                a = a.Replace("  ", " ");
                
                // Spaces around the Arabic comma, '-' and ':' are first removed and doubled marks
                // merged, then each mark gets one space on each side. "أ،ب" and "أ ، ب" both end
                // as "أ ، ب".
                a = a.Replace(" ، ", "،");
                a = a.Replace(" ،", "،");
                a = a.Replace("، ", "،");
                a = a.Replace("،،", "،");
                a = a.Replace("،", " ، ");
               
                a = a.Replace(" - ", "-");
                a = a.Replace(" -", "-");
                a = a.Replace("- ", "-");
                a = a.Replace("--", "-");
                a = a.Replace("-", " - ");
                a = a.Replace(" : ", ":");
                a = a.Replace(" :", ":");
                a = a.Replace(": ", ":");
                a = a.Replace("::", ":");
                a = a.Replace(":", " : ");
                a = a.Trim();
                return a;
                
            }
            return "";
        }
        /// <summary>
        /// Same pipeline as RemoveTarmyz, with two differences: the surah/ayah cut applies whether
        /// or not "/4 " occurred, and '$', '%', '.', '[' and ']' survive the character filter.
        /// </summary>
        public static string RemoveTarmyzFromAiah(string text)
        {
              text = text.Replace("/4 ", "&");
            string[] txt = text.Split('&');
           
                for (int i = 0; i < txt.Length; i++)
                {
                    // haza yezi ltlawin fe  keta3 al ayat   sorat fatem ayah 4
                    if (txt[i].IndexOf(" سورة ") != -1)
                    {
                        int position_Surah = txt[i].IndexOf(" سورة ");
                        int position_Aiah = txt[i].IndexOf(" آية ", position_Surah);
                        if (position_Aiah != -1)
                        {
                            txt[i] = txt[i].Remove(position_Surah, txt[i].Length - position_Surah);

                        }
                    }
                }
           
            text = "";
            for (int i = 0; i < txt.Length; i++)
                text += " " + txt[i];

            if (text != null)
            {
                string a = "";
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                text = text.Replace(",", "،");
                text = text.Replace("   ", " ");
                text = text.Replace("  ", " ");
                text = text.Replace("\t ", "\t");
                text = text.Replace(" \t", "\t");

                if (text.StartsWith(" "))
                    text = text.Substring(1);

                int length = text.Length;
                for (int i = 0; i < length; i++)
                {
                    char c = text[i];

                    if (c == '\u0640' || c == '\n' || c == '\r')
                        continue;
                    if ((c >= '\u064B' && c <= '\u0652') // تشكيل
                        || (c >= '\u0621' && c <= '\u064A') // حروف عربية
                        || c == ' ' || c == '\t' || c == ',' || c == '،' || c == '-' || c == ':' || c == '؟'
                        || c == '"' || c == '$' || c == '%' || c == '.' || c == '[' || c == ']')
                        sb.Append(c);
                }
                a = sb.ToString();
                a = a.Replace("   ", " ");
                a = a.Replace("  ", " ");
                a = a.Replace(" ، ", "،");
                a = a.Replace(" ،", "،");
                a = a.Replace("، ", "،");
                a = a.Replace("،،", "،");
                a = a.Replace("،", " ، ");

                a = a.Replace(" - ", "-");
                a = a.Replace(" -", "-");
                a = a.Replace("- ", "-");
                a = a.Replace("--", "-");
                a = a.Replace("-", " - ");
                a = a.Replace(" : ", ":");
                a = a.Replace(" :", ":");
                a = a.Replace(": ", ":");
                a = a.Replace("::", ":");
                a = a.Replace(":", " : ");
                a = a.Trim();
                return a;

            }
            return "";
        }

        /// <summary>
        /// Reads End−Start characters from byte offset Start, then reopens the file, seeks to Start
        /// plus the characters read and reads to the end of that line. It returns the block, a
        /// newline and that rest of line, so the result ends on a full line. The second seek treats
        /// a character count as bytes, which matches only while Encoding.Default uses one byte per
        /// character. End below Start throws on the array size.
        /// </summary>
        public static string Return_Block(int Start_Of_Block_In_File, int End_Of_Block_In_File, string Path)
        {
            StreamReader SR = new StreamReader(Path, Encoding.Default);
            SR.BaseStream.Position = Start_Of_Block_In_File;
            char[] Book_Data = new char[End_Of_Block_In_File - Start_Of_Block_In_File];
            int Charachters_Read = SR.ReadBlock(Book_Data, 0, (End_Of_Block_In_File - Start_Of_Block_In_File));
            SR.Close();
            SR = new StreamReader(Path, Encoding.Default);
            SR.BaseStream.Position = Charachters_Read + Start_Of_Block_In_File;
            string last_line = SR.ReadLine();
            SR.Close();

            StringBuilder s = new StringBuilder("");
            s.Insert(0, Book_Data);
            return s.ToString() + "\n" + last_line;
        }
        /// <summary>
        /// Returns field 1 of the ID's record in Hadith_Cluster.txt, or null when there is none.
        /// Callers treat null as a hadith outside any cluster.
        /// </summary>
        public static string GetHadithCluster(string HadithID)
        {
            Search s = new Search();
            s.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\Hadith_Cluster.txt");

            string ClusterID = s.Get_Data(HadithID);


            if (ClusterID != null)
            {
                string[] ss = ClusterID.Split('\t');

                string UN = ss[1];
                return UN;

            }
            else
            {
                return null;
            }
        }
    
        /// <summary>
        /// Keeps the first hadith of each cluster, in input order. With takhreeg it also stores
        /// that cluster's member count in Hadith_Bab and fills Hadith_Taraf. For input clusters A,
        /// B, A it returns the first two hadiths, with Hadith_Bab "2" and "1".
        /// </summary>
        public static ArrayList Get_Hadith_Of_Each_Cluster(ArrayList All_Ahadith, bool takhreeg)
        { 
            ArrayList Hadith_Of_Each_Cluster = new ArrayList();
            for (int i = 0; i < All_Ahadith.Count; i++)
            {
               Hadith H = (Hadith)All_Ahadith[i];
                // Hadith is a class, so setting the field changes the caller's objects; the
                // write-back stores the same reference.
                H.Hadith_Cluster=GetHadithCluster(H.HadithID);
                All_Ahadith[i] = H;

            }
            ArrayList Not_Repeated_Cluster = new ArrayList();
            StringCollection cluster_ID_Array = new StringCollection();

            for (int i = 0; i < All_Ahadith.Count; i++)
            {
                Hadith Hadean1 = (Hadith)All_Ahadith[i];
                // Hadiths with no cluster record are left out of the result.
                if (Hadean1.Hadith_Cluster == null) continue;
                
                string Hadean1_cluster = Hadean1.Hadith_Cluster;

                if (cluster_ID_Array.Contains(Hadean1_cluster) == false)
                {
                    cluster_ID_Array.Add(Hadean1_cluster);
                    Not_Repeated_Cluster.Add(Hadean1);
                    Hadith_Of_Each_Cluster.Add(1);
                }
                else if (cluster_ID_Array.Contains(Hadean1_cluster) == true && takhreeg == true)
                {
                    int m_Index = cluster_ID_Array.IndexOf(Hadean1_cluster);
                    int Counter = (int)Hadith_Of_Each_Cluster[m_Index];
                    Counter++;
                    Hadith_Of_Each_Cluster[m_Index] = Counter;
                }
            }


            if (takhreeg == true)
            {
                for (int i = 0; i < Not_Repeated_Cluster.Count; i++)
                {
                    Hadith Hadean = (Hadith)Not_Repeated_Cluster[i];
                    // The indexes line up because Not_Repeated_Cluster, cluster_ID_Array and
                    // Hadith_Of_Each_Cluster grow together, one entry per new cluster.
                    Hadean.Hadith_Bab = Hadith_Of_Each_Cluster[i].ToString();
                    Hadean.Hadith_Taraf=Get_Hadith_Taraf(Hadean.HadithID);
                }
            }
            return Not_Repeated_Cluster;
        }
        /// <summary>
        /// Field 1 of the record in Hadeeth_Taraf.txt, or null when the ID has none.
        /// </summary>
        public static string Get_Hadith_Taraf(string Hadith_ID)
        {
            string Hadith_Taraf = null;
            Search s = new Search();
            s.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\Hadeeth_Taraf.txt");
            string TaraF = s.Get_Data(Hadith_ID);
            if (TaraF != null)
            {
                string[]ss = TaraF.Split('\t');
                Hadith_Taraf = ss[1];

            }
            return Hadith_Taraf;
        }
        /// <summary>
        /// Used by GetTakhreegOrShowahd. Split is applied to the lookup result directly, so the
        /// cluster must have a record.
        /// </summary>
        public static string[] GetClusterAhadith(string ClusterID)
        {
            Search s = new Search();
            s.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\Cluster_Ahadith.txt");

            string Data = s.Get_Data(ClusterID);
            string[] ss=Data.Split('\t');
            string UN = ss[1];
            string[] cluster_hadith = UN.Split(',');

            return cluster_hadith;
        }
        /// <summary>
        /// For ID "12_345" the book part "12" is padded to "0012". The first file in Files\Ahadith
        /// whose name before its first '-' equals it, and whose name lacks "CF", is searched for
        /// "345" with Hadeath_Search set. Every file name there must contain '-', or Substring
        /// throws on index −1.
        /// </summary>
        public static string GetHadithText(string HadithID)
        {
            string theHadithPath = "";
            string[] two = HadithID.Split('_');
            string twoo = two[0];
            twoo = twoo.PadLeft(4,'0');
            string[] files = System.IO.Directory.GetFiles(Directory.GetCurrentDirectory() + @"\Files\Ahadith");
            for (int i = 0; i < files.Length; i++)
            {
                string Filename = System.IO.Path.GetFileName(files[i]);
                int indexofDash = Filename.IndexOf("-");
                string firstone = Filename.Substring(0, indexofDash);
                int indexofCF = Filename.IndexOf("CF");
                if (firstone == twoo && indexofCF == -1)
                {
                    theHadithPath = files[i];
                    break;

                }
            }
            string fileHadithNumber = two[1];
            Search smp = new Search();
            smp.Hadeath_Search = true;
            smp.Init(theHadithPath);
            string HadithText = smp.Get_Data(fileHadithNumber);
            return HadithText;

        }
        /// <summary>
        /// Same normalisation as the second half of RemoveTarmyz, without the "/4 " handling,
        /// except that harakat U+064B–U+0652 are dropped here too.
        /// </summary>
        public static string RemoveTashkeel(string text)
        {
            string a = "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            text = text.Replace(",", "،");
            text = text.Replace("   ", " ");
            text = text.Replace("  ", " ");
            text = text.Replace("\t ", "\t");
            text = text.Replace(" \t", "\t");

            if (text.StartsWith(" "))
                text = text.Substring(1);

            int length = text.Length;
            for (int i = 0; i < length; i++)
            {
                char c = text[i];

                if (c <= '\u0652' && c >= '\u064B')
                    continue;
                else if (c == '$' || c == '\u0640' || c == '\n' || c == '\r')
                    continue;
                else if ((c >= '\u0621' && c <= '\u064A') // حروف عربية
                     || c == ' ' || c == '\t' || c == ',' || c == '،' || c == '-' || c == ':' || c == '؟'
                     || c == '"')
                    sb.Append(c);
            }
            a = sb.ToString();
            a = a.Replace("   ", " ");
            a = a.Replace("  ", " ");
            a = a.Replace(" ، ", "،");
            a = a.Replace(" ،", "،");
            a = a.Replace("، ", "،");
            a = a.Replace("،،", "،");
            a = a.Replace("،", " ، ");
            a = a.Replace(" - ", "-");
            a = a.Replace(" -", "-");
            a = a.Replace("- ", "-");
            a = a.Replace("--", "-");
            a = a.Replace("-", " - ");
            a = a.Replace(" : ", ":");
            a = a.Replace(" :", ":");
            a = a.Replace(": ", ":");
            a = a.Replace("::", ":");
            a = a.Replace(":", " : ");
            a = a.Trim();
            return a;

        }
        /// <summary>
        /// Returns every tab field of the book's record, or null. Callers in this class use field 1
        /// as the book name.
        /// </summary>
        public static string[] Get_Book_Data(string Book_ID)
        {
            Search s = new Search();
            s.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\Books.txt");
            string Data = s.Get_Data(Book_ID);
            if (Data != null)
            {
                string[] d = Data.Split('\t');
                return d;
            }
            else return null;
        }
      
        /// <summary>
        /// Finds rowah spans enclosed by a pair of the markers from Check_OddTarmeez and returns
        /// their cleaned text. For each span it appends, to the caller's lists, its number, its
        /// start in the RemoveTarmyz-cleaned text and, for "/93" spans, its index. RowahNumbers and
        /// RowahsIndexPositions therefore gain one entry per returned string, in text order.
        /// </summary>
        public static ArrayList GetRowahInHadith(string Hadith_Text, ArrayList RowahNumbers, ArrayList RowahsIndexPositions, ArrayList PositionsOf93)
        {
            string[] tarameez = Check_OddTarmeez(Hadith_Text);
            ArrayList RowahsInHadith_Array = new ArrayList();

            int[] N = new int[tarameez.Length];
            int LastPosition_of_Tarmez = -1;
            int Hadith_Length = Hadith_Text.Length;

            // Each pass picks the earliest marker of any kind after the last position, then looks
            // for the next occurrence of that same marker as its closing partner.
            while (LastPosition_of_Tarmez < Hadith_Length - 1)
            {
                for (int i = 0; i < tarameez.Length; i++)
                    N[i] = Hadith_Text.IndexOf(tarameez[i], LastPosition_of_Tarmez + 1);





                // 100000000 is only a starting value above any expected index, so the first marker
                // found replaces it; −1 results are skipped.
                int smallest_so_far = 100000000;
                int Ptr_smallest_So_Far = 0;
                for (int i = 0; i < tarameez.Length; i++)
                {
                    if (N[i] < smallest_so_far)
                    {



                        if (N[i] == -1)
                            continue;

                        smallest_so_far = N[i];
                        Ptr_smallest_So_Far = i;
                    }
                }


                int Multiple = 0;
                for (int i = 0; i < N.Length; i++)
                    Multiple += N[i];

                // All markers missing makes the sum of N exactly −N.Length and ends the loop. With
                // no markers to look for, both are 0 and the loop ends at once.
                int Sum_of_index = (-1) * N.Length;
                if (Multiple == Sum_of_index)
                    break;
                else if (Hadith_Length - 1 < N[Ptr_smallest_So_Far])
                    break;
                else
                    LastPosition_of_Tarmez = N[Ptr_smallest_So_Far];
                int index2 = Hadith_Text.IndexOf(tarameez[Ptr_smallest_So_Far], LastPosition_of_Tarmez + 1);
                // An opening marker with no partner is stepped over by its three characters.
                if (index2 == -1)
                    LastPosition_of_Tarmez += 3;

                else
                {
                    int Pro = index2 - LastPosition_of_Tarmez;
                    // For "X/94abcL12/94Y" the opening marker is at 1 and the closing one at 10,
                    // so Pro is 9 and rowah is Substring(4, 6) = "abcL12".
                    string rowah = Hadith_Text.Substring(LastPosition_of_Tarmez + 3, Pro - 3);
                    string begin = RemoveTarmyz(Hadith_Text.Substring(0, LastPosition_of_Tarmez));

                    int some_check = begin.IndexOf("  ");
                    while (some_check > -1)
                    {
                        begin = begin.Replace("  ", " ");
                        some_check = begin.IndexOf("  ", some_check + 1);
                    }

                    // This length is the span's start within the RemoveTarmyz output for the
                    // preceding text, not within the raw text.
                    int there = begin.Length;
                    string text = "";
                    // Text after the first "L" is the rowah number, trimmed, so the example above
                    // gives "12" and name part "abc". No "L", or nothing after it, gives "0".
                    int Nu = rowah.IndexOf("L");
                    if (Nu == -1)
                    {
                        RowahNumbers.Add("0");
                        RowahsIndexPositions.Add(there);
                        text = rowah;
                    }
                    else
                    {
                        string rowah_number = rowah.Substring(Nu + 1).Trim();

                        if (rowah_number.Equals("") || rowah_number.Length == 0)
                            RowahNumbers.Add("0");
                        else
                            RowahNumbers.Add(rowah_number.Trim());

                        RowahsIndexPositions.Add(there);

                        text = rowah.Substring(0, Nu);
                    }

                    if (tarameez[Ptr_smallest_So_Far] == "/93")
                    {
                        PositionsOf93.Add(RowahNumbers.Count - 1);
                    }

                    // Scanning resumes after the closing marker, so each pair is used once.
                    LastPosition_of_Tarmez = index2 + 3;







                    text = text.Trim();
                    text = RemoveTarmyz(text);
                    RowahsInHadith_Array.Add(text);
                }
            }


            return RowahsInHadith_Array;
        }
        /// <summary>
        /// Counts each of "/94", "/26" and "/93" and returns, in that order, those found an even
        /// number of times, zero included. A text with two "/94" and one "/26" gives "/94" and
        /// "/93". Each search restarts one character after the previous hit.
        /// </summary>
        public static string[] Check_OddTarmeez(string Hadith_Text)
        {
            ArrayList OddTarmeez = new ArrayList();
            string[] tarameez = new string[3]{"/94","/26","/93"};
            for (int k = 0 ; k < tarameez.Length; k++)
            {
                int LastPosition_of_Tarmez = -1;
                int Times =0;
                while (LastPosition_of_Tarmez < Hadith_Text.Length)
                {
                    LastPosition_of_Tarmez = Hadith_Text.IndexOf(tarameez[k], LastPosition_of_Tarmez + 1);
                    if (LastPosition_of_Tarmez != -1)
                        Times++;
                    else
                        break;
                }
                if (Times % 2 == 0)
                    OddTarmeez.Add(tarameez[k]);
            }
            string [] Odds= new string [OddTarmeez.Count];
            OddTarmeez.CopyTo(Odds);
            return Odds;
        }
        /// <summary>
        /// Like RemoveTarmyzFromAiah, cuts surah/ayah tails without needing "/4 ". Unlike it, this
        /// keeps CR and LF and drops '$', '%', '.', '[' and ']'.
        /// </summary>
        public static string RemoveTarmyzForLesan(string text)
        {
          
            text = text.Replace("/4 ", "&");
            string[] txt = text.Split('&');
        
                for (int i = 0; i < txt.Length; i++)
                {
                    // haza yezi ltlawin fe  keta3 al ayat   sorat fatem ayah 4
                    if (txt[i].IndexOf(" سورة ") != -1)
                    {
                        int position_Surah = txt[i].IndexOf(" سورة ");
                        int position_Aiah = txt[i].IndexOf(" آية ", position_Surah);
                        if (position_Aiah != -1)
                        {
                            txt[i] = txt[i].Remove(position_Surah, txt[i].Length - position_Surah);

                        }
                    }
                }
            
            text = "";
            for (int i = 0; i < txt.Length; i++)
                text += " " + txt[i];
    
            if (text != null)
            {
                string a = "";
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                text = text.Replace(",", "،");
                text = text.Replace("   ", " ");
                text = text.Replace("  ", " ");
                text = text.Replace("\t ", "\t");
                text = text.Replace(" \t", "\t");

                if (text.StartsWith(" "))
                    text = text.Substring(1);

                int length = text.Length;
                for (int i = 0; i < length; i++)
                {
                    char c = text[i];

                    if (c == '\u0640')
                        continue;
                    if ((c >= '\u064B' && c <= '\u0652') // تشكيل
                        || (c >= '\u0621' && c <= '\u064A') // حروف عربية
                        || c == ' ' || c == '\t' || c == ',' || c == '،' || c == '-' || c == ':' || c == '؟'
                        || c == '"'|| c == '\n' || c == '\r')
                        sb.Append(c);
                }
                a = sb.ToString();
                a = a.Replace("   ", " ");
                a = a.Replace("  ", " ");
                a = a.Replace(" ، ", "،");
                a = a.Replace(" ،", "،");
                a = a.Replace("، ", "،");
                a = a.Replace("،،", "،");
                a = a.Replace("،", " ، ");
                a = a.Replace(" - ", "-");
                a = a.Replace(" -", "-");
                a = a.Replace("- ", "-");
                a = a.Replace("--", "-");
                a = a.Replace("-", " - ");
                a = a.Replace(" : ", ":");
                a = a.Replace(" :", ":");
                a = a.Replace(": ", ":");
                a = a.Replace("::", ":");
                a = a.Replace(":", " : ");
                a = a.Trim();
                return a;

            }
            return "";
        }

        /// <summary>
        /// Skips the first line, then reads WordsNumber tab-split lines into a fresh table. A
        /// duplicate field 0 makes Hashtable.Add throw, and a file with fewer lines makes ReadLine
        /// return null and the Split throw.
        /// </summary>
        public static void LoadImportantWords(int WordsNumber)
        {
            MostRepeatedWord = new Hashtable();
            using (StreamReader WordIndices = new StreamReader(Current_Directory + @"\ProjectFiles\IndexAndDic\DecompCodeFile_Fixed.txt", Encoding.Default))
            {
                WordIndices.ReadLine();
                for (int i = 0; i < WordsNumber; i++)
                {
                    string CWord = WordIndices.ReadLine();
                    string[] d = CWord.Split('\t');
                    MostRepeatedWord.Add(d[0], d[1]);

                }
            }
        }
        /// <summary>
        /// Captured once when the type is initialised. The lookups above call
        /// Directory.GetCurrentDirectory on each call instead.
        /// </summary>
        public static string Current_Directory = Directory.GetCurrentDirectory();
    }
}
