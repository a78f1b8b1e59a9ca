/*
 * Finds the record for a key in a large text file without scanning it, by building a fixed-width
 * index of key hashes and byte offsets once and then searching it. Init builds the index through
 * Generate_Cross_Reference_File unless one already exists, then measures its record width and
 * count. Get_Data and Get_Data_Encrypted hash the token, narrow the Start and End fields with
 * Ternary_Search, read the matching offset with Get_Position, and fetch the line at that offset in
 * the data file. Start and End are shared between calls, so each lookup resets them first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.IO;

namespace LANNOVIA
{
    /// <summary>
    /// Keyed lookup in a text file through a sorted index beside it (name_CF.txt or name_CF.enc).
    /// Each index line is "hash\toffset" padded to one width, so record n starts at byte n *
    /// Line_Width; each ends in "\r\n" on every platform. Records hold only digits, '-', tab and
    /// spaces, so chars equal bytes. Set
    /// One_Column, Hadeath_Search and Tahzeeb before Init, since they choose how the index is
    /// built.
    /// </summary>
    public class Search
    {
        /// <summary>
        /// Path of the index that Get_Position reopens on every read.
        /// </summary>
        private string CROSS_REFERENCE_FILE_PATH;
        private string Original_File_Path;
        private int Line_Width;
        private int Number_of_Lines;
        /// <summary>
        /// Start and End bound the search range in record numbers, and Ternary_Search narrows them
        /// in place.
        /// </summary>
        private int Start;
        private int End;
        /// <summary>
        /// True only after a successful Init; lookups return null while it is false.
        /// </summary>
        private bool Flag = false;
        public bool One_Column;
        public bool Hadeath_Search;
        public bool Tahzeeb;
        /// <summary>
        /// These are filled only while a hadith index is being built. An index that already exists
        /// leaves them at 0, since only its header record holds them.
        /// </summary>
        public int First_Hadeath_Number = 0;
        public int Last_Hadeaht_Number = 0;


        /// <summary>
        /// Offset text of the last hit, left as Get_Data or Get_Data_Encrypted set it.
        /// </summary>
        public string Physical_Position = "";

        public Search()
        {
            One_Column = false;
            Hadeath_Search = false;
            Tahzeeb = false;
        }
        public bool Init(string Original_File_Path)
        {
            CROSS_REFERENCE_FILE_PATH = Generate_Cross_Reference_File(Original_File_Path);
            // An empty result means the build failed. An existing index yields a marker string
            // rather than a path, so the path is derived below in both cases.
            if (CROSS_REFERENCE_FILE_PATH == "" || this.Original_File_Path == "")
            {
                Flag = false;
                return false;
            }
            this.Original_File_Path = (Original_File_Path).Trim();

            if (Original_File_Path.EndsWith(".enc"))
            {
                CROSS_REFERENCE_FILE_PATH = this.Original_File_Path.Replace(".enc", "").Trim() + "_CF.enc";
            }
            else
            {
                CROSS_REFERENCE_FILE_PATH = this.Original_File_Path.Replace(".txt", "").Trim() + "_CF.txt";
            }
            // Both counters must start at 0, because the measuring method only adds to them.
            Line_Width = 0;
            Number_of_Lines = 0;
            Get_Line_Width_And_Number_Of_Lines(ref Line_Width, ref Number_of_Lines);
            // Each lookup resets Start itself, so these values hold only until the first Get_Data
            // call.
            if (Hadeath_Search)
                Start = 2;
            else
                Start = 1;
            End = Number_of_Lines;
            Flag = true;
            return true;
        }
        public string Get_Data(string Searched_Token)
        {
            if (Flag)
            {
                // Record 0 is the hadith header in hadith mode, and the first key otherwise.
                Start = Hadeath_Search ? 1 : 0;
                End = Number_of_Lines;
                // Gets the record number whose hash equals the token's hash, or -1.
                int Physical_Position_Numeric_Value = Ternary_Search(Searched_Token.Trim());
                if (Physical_Position_Numeric_Value >= 0)
                {
                    Physical_Position = "";
                    Get_Position(Physical_Position_Numeric_Value, ref Physical_Position);
                    string TEXT;
                    // A fresh reader per lookup lets the stream be positioned directly at the
                    // stored offset before ReadLine.
                    using (StreamReader reader = new StreamReader(Original_File_Path, Encoding.Default))
                    {
                        reader.BaseStream.Position = int.Parse(Physical_Position.Trim());
                        TEXT = reader.ReadLine().Trim();
                    }
                    // Distinct keys can share a hash, so the first tab column is compared with the
                    // token. In hadith mode the record is returned as is.
                    if (!Hadeath_Search)
                    {
                        if ((TEXT.Split('\t')[0]) != Searched_Token.Trim())
                        {
                            return null;
                        }
                    }
                    return TEXT;
                }
            }
            return null;
        }
        public string Get_Data_Encrypted(string Searched_Token)
        {
            if (Flag)
            {
                // Record 0 is the hadith header in hadith mode, and the first key otherwise.
                Start = Hadeath_Search ? 1 : 0;
                End = Number_of_Lines;
                int Physical_Position_Numeric_Value = Ternary_Search(Searched_Token.Trim());
                if (Physical_Position_Numeric_Value >= 0)
                {
                    Physical_Position = "";
                    Get_Position(Physical_Position_Numeric_Value, ref Physical_Position);
                    string TEXT;
                    // Rawy.Decrypt_At_Postion gets the data file path and the offset parsed from
                    // the index. The same key check then follows.
                    TEXT = Rawy.Decrypt_At_Postion(Original_File_Path, int.Parse(Physical_Position));
                    if (!Hadeath_Search)
                    {
                        if ((TEXT.Split('\t')[0]) != Searched_Token.Trim())
                        {
                            return null;
                        }
                    }
                    return TEXT;
                }
            }
            return null;
        }


        private string Generate_Cross_Reference_File(string IN_PATH)
        {
            string OUT_PATH = "";
            // The temporary file keeps the data file's extension family, so the final name can be
            // derived from it below.
            if (IN_PATH.EndsWith(".enc"))
            {
                OUT_PATH = IN_PATH.Replace(".enc", "") + "_PRE_CF.enc";
            }
            else
            {
                OUT_PATH = IN_PATH.Replace(".txt", "") + "_PRE_CF.txt";
            }
            // Both index names are checked, whatever the data file's own extension is.
            if (System.IO.File.Exists(IN_PATH.Replace(".txt", "").Trim() + "_CF.txt") || System.IO.File.Exists(IN_PATH.Replace(".enc", "").Trim() + "_CF.enc"))
            {
                return "Path Already Exist";
            }
            try
            {
                // READ FILE
                System.IO.StreamReader sreader_1 = new System.IO.StreamReader(IN_PATH, Encoding.Default);
                System.IO.StreamWriter swriter_1 = new System.IO.StreamWriter(OUT_PATH, false, Encoding.Default);
                string IN_FILE_CONTENT = sreader_1.ReadToEnd();
                CF_Object c;
                ArrayList arraylist = new ArrayList();
                string[] all_file_lines;
                string[] current_line;
                string current_text;
                int index_of_new_line, next_index_of_new_line;
                int i;
                int hadeath_number;
                int hadeath_count;
                // There are three layouts: tab-separated lines keyed by their first column,
                // '@'-separated blocks keyed by a bracketed number, and '*'-separated blocks keyed
                // by the number after '$'. One_Column keys each whole line instead.
                if (!One_Column)
                {
                    if (!Hadeath_Search && !Tahzeeb)
                    {
                        // foreach line assuming first cloumn is ID
                        // index_of_new_line stand for where to find the first  '\\t' 
                        all_file_lines = IN_FILE_CONTENT.Split('\n');
                        index_of_new_line = 0;
                        for (i = 0; i < all_file_lines.Length; i++)
                        {
                            current_line = all_file_lines[i].Split('\t');
                            // Each ID's offset is the start of its own line, summed over the lines
                            // before it. Example: "a\tx\nb\ty" puts a at 0 and b at 4.
                            next_index_of_new_line = index_of_new_line;
                            // The +1 counts the '\n' that Split removed. A '\r' left before it
                            // stays in the line and is counted by Length.
                            index_of_new_line += all_file_lines[i].Length + 1;
                            // Lines with an empty first column, such as the empty piece after a
                            // final '\n', get no record, but their length still advances the
                            // offset.
                            if (current_line[0] == "")
                                continue;
                            c = new CF_Object();
                            c.ID = current_line[0].GetHashCode();
                            c.TEXT = (next_index_of_new_line).ToString();
                            arraylist.Add(c);
                        }
                    }
                    else if (Tahzeeb)
                    {
                        // foreach line
                        all_file_lines = IN_FILE_CONTENT.Split('@');
                        hadeath_count = 0;
                        for (i = 0; i < all_file_lines.Length; i++)
                        {
                            current_text = all_file_lines[i];
                            int x = current_text.IndexOf("[");
                            if (x == -1)
                                continue;
                            int y = current_text.IndexOf("]", x);
                            if (y == -1)
                                continue;
                            try
                            {
                                // Reads the number between the first '[' and the following ']', as
                                // in "[12]". A non-number there fails the whole build with "".
                                hadeath_number = int.Parse(current_text.Substring(x + 1, y - x - 1).Trim());
                                hadeath_count++;
                                if (hadeath_count == 1)
                                    First_Hadeath_Number = hadeath_number;
                            }
                            catch
                            {
                                return "";
                            }
                            // The offset is the first place "@[n]" appears in the whole content,
                            // so it points at the '@' before the block.
                            next_index_of_new_line = IN_FILE_CONTENT.IndexOf("@[" + hadeath_number.ToString() + "]");
                            c = new CF_Object();
                            c.ID = hadeath_number.ToString().GetHashCode();
                            c.TEXT = next_index_of_new_line.ToString();
                            arraylist.Add(c);
                        }
                        // This is computed from the first number and the count, not from the last
                        // number read: a first number of 7 with 5 blocks gives 11.
                        Last_Hadeaht_Number = (First_Hadeath_Number + hadeath_count) - 1;
                    }
                    else
                    {

                        // foreach line
                        all_file_lines = IN_FILE_CONTENT.Split('*');
                        hadeath_count = 0;
                        for (i = 0; i < all_file_lines.Length; i++)
                        {

                            current_text = all_file_lines[i];
                            next_index_of_new_line = current_text.IndexOf("$");
                            if (next_index_of_new_line == -1)
                                continue;
                            try
                            {
                                // Reads from after the '$' up to the next space and trims. If no
                                // space follows the '$', Substring gets a negative length and the
                                // build fails with "".
                                hadeath_number = int.Parse(current_text.Substring(next_index_of_new_line + 1, (current_text.IndexOf(" ", next_index_of_new_line) - next_index_of_new_line)).Trim());
                                hadeath_count++;
                                if (hadeath_count == 1)
                                    First_Hadeath_Number = hadeath_number;
                            }
                            catch
                            {
                                return "";
                            }
                            // Offset of the first "$n" in the whole content, pointing at the '$'
                            // itself.
                            next_index_of_new_line = IN_FILE_CONTENT.IndexOf("$" + hadeath_number.ToString());
                            c = new CF_Object();
                            c.ID = hadeath_number.ToString().GetHashCode();
                            c.TEXT = next_index_of_new_line.ToString();
                            arraylist.Add(c);
                        }
                        Last_Hadeaht_Number = (First_Hadeath_Number + hadeath_count) - 1;
                    }
                }
                else
                {
                    // foreach line assuming first cloumn is ID
                    // index_of_new_line stand for where to find the first column '\n' 
                    all_file_lines = IN_FILE_CONTENT.Split('\n');
                    index_of_new_line = 0;
                    for (i = 0; i < all_file_lines.Length; i++)
                    {
                        current_text = all_file_lines[i];
                        next_index_of_new_line = index_of_new_line;
                        index_of_new_line += current_text.Length + 1;
                        if (current_text == "")
                            continue;
                        c = new CF_Object();
                        // The trimmed line is the key, so a lookup token must equal the whole
                        // line.
                        c.ID = current_text.Trim().GetHashCode();
                        c.TEXT = (next_index_of_new_line).ToString();
                        arraylist.Add(c);
                    }

                }
                sreader_1.Close();
                // Written before the sorted records so it is always record 0, which hadith lookups
                // never visit since they start at 1.
                if (Hadeath_Search)
                    swriter_1.WriteLine(First_Hadeath_Number + "\t" + Last_Hadeaht_Number);
                c = new CF_Object();
                // Sorts ascending by hash using CF_Object's comparison. ArrayList.Sort is not
                // stable, so records with equal hashes keep no set order.
                arraylist.Sort(c);
                for (i = 0; i < arraylist.Count; i++)
                {
                    c = (CF_Object)arraylist[i];
                    swriter_1.WriteLine(c.ID + "\t" + c.TEXT);
                }
                swriter_1.Close();
                sreader_1 = new System.IO.StreamReader(OUT_PATH, Encoding.Default);
                // A first pass over the unpadded file finds the longest line, so that every record
                // can be padded to its length.
                int Max = -1;
                while (!(sreader_1.Peek() == -1))
                {
                    int length_of_line = sreader_1.ReadLine().Length;
                    if (length_of_line > Max)
                    {
                        Max = length_of_line;
                    }
                }
                sreader_1.Close();
                string IN_OUT_PATH = OUT_PATH;
                sreader_1 = new System.IO.StreamReader(OUT_PATH, Encoding.Default);

                if (OUT_PATH.EndsWith(".enc"))
                {
                    OUT_PATH = OUT_PATH.Replace("_PRE_CF.enc", "") + "_CF.enc";
                }
                else
                {

                    OUT_PATH = OUT_PATH.Replace("_PRE_CF.txt", "") + "_CF.txt";
                }
                swriter_1 = new System.IO.StreamWriter(OUT_PATH, false, Encoding.Default);
                // Forced to two characters because the measuring code adds exactly 2 to the
                // longest line to get the record width.
                swriter_1.NewLine = "\r\n";
                while (!(sreader_1.Peek() == -1))
                {
                    swriter_1.WriteLine((sreader_1.ReadLine()).PadRight(Max));
                }
                sreader_1.Close();
                swriter_1.Close();
                // The unpadded file is only an intermediate step and is removed once the padded
                // one is written.
                System.IO.File.Delete(IN_OUT_PATH);
                return OUT_PATH;
            }
            catch
            {
                // Any I/O or parse failure above returns "", and Init then reports failure.
                return "";
            }

        }

        //****************************************
        //**     Ternary Search for Index       **
        //****************************************
        private int Ternary_Search(string Searched_String)
        {
            string OUT_PUT = "";
            // Finds the first record whose hash is at least KEY, then checks that record for
            // equality. Each pass probes one third and two thirds of the way into [Start, End) and
            // keeps the part that can hold KEY. Example with hashes 5, 9, 12 and 20 at records 0
            // to 3, and KEY 12: D is 1, record 1 gives 9 and record 2 gives 12, so Start and End
            // both become 2; record 2 is read again and 2 is returned.
            int KEY = Searched_String.GetHashCode();
            int D = 0;
            int P1 = 0, P2 = 0, C = 0;

            while (Start < End)
            {
                // When fewer than three records remain, D is 0, so P1 and P2 both equal Start and
                // the range shrinks by one record per pass.
                D = (End - Start) / 3;
                P1 = Start + D;
                C = Get_Position(P1, ref OUT_PUT);
                if (KEY <= C)
                {
                    End = P1;
                    continue;
                }

                P2 = P1 + D;
                C = Get_Position(P2, ref OUT_PUT);
                if (KEY <= C)
                {
                    Start = P1 + 1;
                    End = P2;
                    continue;
                }

                Start = P2 + 1;
            }
            // The loop always ends with Start equal to End, so this reads the candidate record. C
            // is -1 when that record lies past the last one.
            if (Start == End)
            {
                C = Get_Position(Start, ref OUT_PUT);
            }
            if (KEY == C)
                return Start;
            else
                return ( -1);
        }
        //****************************************
        //** Get Position From Cross Reference   *
        //** changed for the time being to public *
        //****************************************
        public int Get_Position(int position, ref string OutPut)
        {
            // Reopens the index on every call and seeks to position times Line_Width, which lands
            // on a record start because all records share that width. It sets OutPut to the stored
            // offset and returns the stored hash. A missing file, a position past the end or a bad
            // record returns -1 and leaves OutPut unchanged.
            try
            {
                using (System.IO.StreamReader s_reader_1 = new System.IO.StreamReader(CROSS_REFERENCE_FILE_PATH, Encoding.Default))
                {
                    s_reader_1.BaseStream.Position = position * Line_Width;
                    string[] parts = (s_reader_1.ReadLine()).Split('\t');
                    OutPut = parts[1];
                    return int.Parse(parts[0]);
                }
            }
            catch
            {
                return -1;
            }
        }

        //****************************************
        //** Get Length of any Line in file de in *
        //** We assumed that the length of any Line= Max Line Length+2
        //** the fileds are
        //**Line_Width
        //**Number_of_Lines
        //****************************************
        private void Get_Line_Width_And_Number_Of_Lines(ref int Line_Width, ref int Number_of_Lines)
        {
            // Line_Width is the longest line plus 2 for the "\r\n" that ends each record. Since
            // every line is padded alike, that is each record's byte width. Number_of_Lines
            // includes the hadith header. If the file cannot be read, both stay as passed in.
            try
            {
                System.IO.StreamReader s_reader_1 = new System.IO.StreamReader(CROSS_REFERENCE_FILE_PATH, Encoding.Default);
                while (!(s_reader_1.Peek() == -1))
                {
                    int length_of_line = s_reader_1.ReadLine().Length;
                    Number_of_Lines++;
                    if (length_of_line > Line_Width)
                    {
                        Line_Width = length_of_line;
                    }
                }
                Line_Width += 2;
                s_reader_1.Close();
            }
            catch
            {

            }
        }
        /// <summary>
        /// One index entry before writing: ID is the key's hash and TEXT is its offset as text. An
        /// instance also serves as the comparer for sorting.
        /// </summary>
        public class CF_Object : IComparer
        {
            public int ID;
            public string TEXT;
            public CF_Object()
            {

            }
            public int Compare(object x, object y)
            {
                CF_Object t1 = ((CF_Object)x);
                CF_Object t2 = ((CF_Object)y);
                int w;

                // Compared explicitly rather than by subtracting, because t1.ID - t2.ID overflows
                // for hashes of opposite sign that are far apart.
                if (t1.ID < t2.ID)
                    w = -1;
                else if (t1.ID == t2.ID)
                    w = 0;
                else
                    w = 1;

                return (w);
            }
        }

    }


}
