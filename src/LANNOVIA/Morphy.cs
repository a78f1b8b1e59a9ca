/*
 * Holds one word entry with its related strings and orders such entries by word through the
 * IComparer it implements. Because of that, an ArrayList of them can be sorted with any instance
 * passed as the comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;

namespace LANNOVIA
{
    public class Morphy:IComparer 
    {
        public String word,loc,original,Clean_Relation,Original_Relation,Relative;



        public Morphy()
        {
           
        }

   
  
        /// <summary>
        /// Both arguments must be Morphy instances, or the casts throw InvalidCastException.
        /// </summary>
        public int Compare(object x, object y)
        {

            Morphy t1 = ((Morphy)x);
            Morphy t2 = ((Morphy)y);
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
