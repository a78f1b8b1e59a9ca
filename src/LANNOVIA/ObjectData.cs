/*
 * Holds one word entry with its related strings, plus First, Second and physicalLoc, which start
 * empty. Compare casts both arguments to ObjectData and orders them by ordinal comparison of word,
 * and RemoveTashkel drops U+0640 characters and trims.
 */
using System;
using System.Linq;
using System.Text;

namespace LANNOVIA
{
    public class ObjectData  
    {
        public String word,loc,original,Clean_Relation,Original_Relation,Relative;
        public string First = "";
        public string Second = "";

        public String physicalLoc = "";


        public ObjectData()
        {
           
        }

   
  
        /// <summary>
        /// A non-ObjectData argument throws InvalidCastException.
        /// </summary>
        public int Compare(object x, object y)
        {

            ObjectData t1 = ((ObjectData)x);
            ObjectData t2 = ((ObjectData)y);
            return System.String.CompareOrdinal( t1.word,t2.word);
        }

        public static string RemoveTashkel(string text)
        {
            StringBuilder sb = new StringBuilder();
            int i = text.Length;
            for (int j = 0; j < i; j++)
            {
                char c = text[j];
                if (c == '\u0640')
                    continue;
                sb.Append(c);
            }

            return sb.ToString().Trim();
        }
    }
}
