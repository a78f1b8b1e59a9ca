/*
 * Static helpers built around one shared Jet OLE DB connection to a database file in a "Required
 * Files" folder beside the executable, with a shared command, reader, row count and resource list.
 * The clear and drop methods open that connection when needed, and the clear and message-box drop
 * close it afterwards. CreateTable calls DropTables1 and then reuses the same command, so it
 * relies on DropTables1 having bound the command to the connection and left it open. The Execute
 * overloads never open the connection themselves, so callers must call OpenCon first. Other
 * helpers switch form buttons on or off and close connections, readers and writers.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Collections;
using System.IO;

namespace LANNOVIA
{
    public class Utility
    {
        /// <summary>
        /// Created when the class is first used; for an executable at C:\App\run.exe the data
        /// source becomes C:\App\Required Files\Asaneed DB.mdb.
        /// </summary>
        public static OleDbConnection conUtility = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + GetingDirectory("Required Files") + "Asaneed DB.mdb");
        public static OleDbCommand cmdUtility = new OleDbCommand();
        /// <summary>
        /// Holds the last reader from Execute or CreateTable; ReleaseResources() closes it and sets
        /// it to null.
        /// </summary>
        public static OleDbDataReader rdrUtiliy;
        public static ArrayList arrLstResources = new ArrayList();
        /// <summary>
        /// Last row count from Execute; a reader-type call leaves the previous value in place.
        /// </summary>
        public static int count;
        private static string Dir;

        /// <summary>
        /// Cuts the executable path at its last slash or backslash and appends the folder name with
        /// a trailing backslash; the result also overwrites the shared Dir field.
        /// </summary>
        public static string GetingDirectory(string FolderName)
        {
            Dir = Application.ExecutablePath;
            int s = Dir.LastIndexOfAny(new char[] { '\\', '/' });

            Dir = Dir.Substring(0, s) + "\\" + FolderName + "\\";

            return Dir;
        }

        //OLEDB CONNECTION --- METHODS
        public static void ClearingTables(string tableName)
        {
            cmdUtility = new OleDbCommand("DELETE * FROM " + tableName, conUtility);

            try
            {

                if (conUtility.State == ConnectionState.Closed)
                    conUtility.Open();

                cmdUtility.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Closes the connection even if it was already open before this call.
                conUtility.Close();
            }
        }

        public static void DropTables(string tableName)
        {
            cmdUtility = new OleDbCommand("Drop Table [" + tableName + "]", conUtility);
            try
            {
                OpenCon();
                cmdUtility.ExecuteNonQuery();
                System.Threading.Thread.Sleep(5);
            }
            catch (Exception err)
            { MessageBox.Show(err.Message); }
            finally
            {
                conUtility.Close();
            }
        }

        /// <summary>
        /// Swallows every error and leaves the connection open afterwards, which CreateTable
        /// depends on.
        /// </summary>
        public static void DropTables1(string tableName)
        {
            cmdUtility = new OleDbCommand("Drop Table [" + tableName + "]", conUtility);
            try
            {
                OpenCon();
                cmdUtility.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }

        }

        public static void OpenCon()
        {
            try
            {
                if (conUtility.State == ConnectionState.Closed)
                    conUtility.Open();
            }
            catch (OleDbException)
            {
                throw;
            }
        }

        public static void OpenCon(OleDbConnection con)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
        }

        public static void CloseCon()
        {
            if (conUtility.State == ConnectionState.Open)
                conUtility.Close();
        }

        public static void CloseCon(OleDbConnection con)
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }

        /// <summary>
        /// Only direct children of the form are checked, so buttons inside panels or group boxes
        /// are not changed.
        /// </summary>
        public static void EnableControl(Form f)
        {
            foreach (Control ctrl in f.Controls)
            {
                if (ctrl is System.Windows.Forms.Button)
                    ctrl.Enabled = true;
            }
        }

        public static void DisableControl(Form f)
        {
            foreach (Control ctrl in f.Controls)
            {
                if (ctrl is System.Windows.Forms.Button)
                    ctrl.Enabled = false;
            }
        }
        public static void ReleaseResources(ArrayList Resources)
        {
            foreach (object obj in Resources)
            {
                // Each item is type-tested separately; objects of other types are skipped.
                if (obj is OleDbConnection)
                    ((OleDbConnection)obj).Close();
                if (obj is OleDbDataReader)
                    ((OleDbDataReader)obj).Close();
                if (obj is StreamWriter)
                    ((StreamWriter)obj).Close();
            }
        }
        /// <summary>
        /// Closes the shared connection and, if still open, the shared reader.
        /// </summary>
        public static void ReleaseResources()
        {
            CloseCon();
            if (rdrUtiliy != null && !rdrUtiliy.IsClosed)
            {
                rdrUtiliy.Close();
                rdrUtiliy = null;
            }
        }
        public static void CreateTable(string TableName, string command)
        {
            try
            {
                DropTables1(TableName);
                cmdUtility.CommandText = command;
                // Any "select" anywhere in the text, in any case, uses a reader that is closed at
                // once, for example "SELECT * INTO T FROM S". Text without it goes through
                // ExecuteNonQuery.
                if (command.ToLower().IndexOf("select") < 0)
                {
                    cmdUtility.ExecuteNonQuery();
                }
                else
                {
                    rdrUtiliy = cmdUtility.ExecuteReader();
                    rdrUtiliy.Close();
                }

                System.Threading.Thread.Sleep(5);

            }
            finally
            {
                // Closes only what has been added to arrLstResources; conUtility is closed only if
                // it is in that list.
                ReleaseResources(arrLstResources);
            }

        }
        public static int Execute(string command, string type)
        {
            cmdUtility.CommandText = command;
            cmdUtility.Connection = conUtility;
            // With "r" the reader is closed at once and the old count is returned; any other type
            // returns the rows affected.
            if (type == "r")
            {
                rdrUtiliy = cmdUtility.ExecuteReader();
                rdrUtiliy.Close();

            }
            else
                try
                {
                    count = cmdUtility.ExecuteNonQuery();
                }
                catch (OleDbException)
                {
                    throw;
                }

            return count;
        }

        public static OleDbDataReader Execute(string command)
        {
            cmdUtility.CommandText = command;
            cmdUtility.Connection = conUtility;
            // The reader stays open and is also kept in rdrUtiliy, so the caller must close it
            // before the shared connection can run another command.
            rdrUtiliy = cmdUtility.ExecuteReader();
            return rdrUtiliy;
        }
    }
}
