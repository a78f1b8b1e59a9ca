using System;
using System.IO;

namespace LANNOVIA
{
    public class Sanad
    {
        /// <summary>
        /// Narrators of one chain, in order with the companion last, read from the lines
        /// "sanadID\tn1,n2,..." of Files\Helper Files\Sanad_Rowah.txt. Returns null for an unknown ID.
        /// </summary>
        public static string[] GetRowah(string SanadID)
        {
            Search s = new Search();
            s.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\Sanad_Rowah.txt");
            string Data = s.Get_Data(SanadID);

            if (Data == null)
                return null;

            string[] d = Data.Split('\t');
            return d[1].Split(',');
        }
    }
}
