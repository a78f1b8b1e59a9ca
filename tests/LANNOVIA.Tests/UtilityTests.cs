// The library brings its own System.Data.OleDb off Windows; the alias names those types.
extern alias lannovia;

using System;
using lannovia::System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using LANNOVIA;
using Xunit;

namespace LANNOVIA.Tests
{
    public class UtilityTests : IDisposable
    {
        /// <summary>
        /// Each test has its own folder, and so its own database file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "lannovia-" + Guid.NewGuid().ToString("N"));

        public UtilityTests()
        {
            Directory.CreateDirectory(folder);
            // conUtility is static, so each test sets it again. Off Windows, the library's OleDb
            // types open the Data Source file through SQLite, with backslashes turned into
            // slashes.
            Utility.conUtility = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + folder + @"\Asaneed DB.mdb");
        }

        public void Dispose()
        {
            // Resources are released first so that the database is not held open when its folder
            // is deleted.
            Utility.ReleaseResources();
            Directory.Delete(folder, true);
        }

        private static int CountRows(string table)
        {
            // Execute runs on the connection, so OpenCon comes before it.
            Utility.OpenCon();
            OleDbDataReader reader = Utility.Execute("SELECT COUNT(*) FROM " + table);
            reader.Read();
            int rows = Convert.ToInt32(reader[0]);
            Utility.ReleaseResources();
            return rows;
        }

        [Fact]
        public void Tables_Are_Created_Filled_Read_Cleared_And_Dropped()
        {
            Utility.CreateTable("Rowah", "CREATE TABLE Rowah (ID INTEGER, Name TEXT)");
            // Parameters fill the ? marks by their order; the names given to AddWithValue are not
            // used.
            OleDbCommand insert = new OleDbCommand("INSERT INTO Rowah VALUES (?, ?)", Utility.conUtility);
            insert.Parameters.AddWithValue("ID", 12);
            insert.Parameters.AddWithValue("Name", "مالك");
            insert.ExecuteNonQuery();

            OleDbDataReader reader = Utility.Execute("SELECT ID, Name FROM Rowah");
            Assert.True(reader.Read());
            Assert.Equal(12, Convert.ToInt32(reader[0]));
            Assert.Equal("مالك", reader[1]);
            Assert.False(reader.Read());
            Utility.ReleaseResources();
            // The database file exists once the table has been created.
            Assert.True(File.Exists(Path.Combine(folder, "Asaneed DB.mdb")));

            // ClearingTables keeps the table, so counting its rows still works and gives 0.
            Utility.ClearingTables("Rowah");
            Assert.Equal(0, CountRows("Rowah"));

            Utility.OpenCon();
            // With a second argument, Execute returns a number, 1 for this single insert.
            Assert.Equal(1, Utility.Execute("INSERT INTO Rowah VALUES (13, 'x')", "w"));
            // SQLite errors reach the caller as OleDbException.
            Assert.Throws<OleDbException>(() => Utility.Execute("INSERT INTO Missing VALUES (1)", "w"));
            Utility.DropTables("Rowah");
            Utility.OpenCon();
            // A select on the dropped table fails, which shows that DropTables removed it.
            Assert.Throws<OleDbException>(() => Utility.Execute("SELECT * FROM Rowah"));
        }

        [Fact]
        public void Buttons_Switch_And_The_Folder_Beside_The_Exe_Is_Named()
        {
            using (Form form = new Form())
            {
                Button ok = new Button();
                TextBox box = new TextBox();
                form.Controls.Add(ok);
                form.Controls.Add(box);
                // DisableControl turns off the Button but not the TextBox.
                Utility.DisableControl(form);
                Assert.False(ok.Enabled);
                Assert.True(box.Enabled);
                Utility.EnableControl(form);
                Assert.True(ok.Enabled);
            }
            string exeFolder = Path.GetDirectoryName(Application.ExecutablePath);
            // The path is the executable's folder, a backslash, the name and a trailing backslash.
            Assert.Equal(exeFolder + @"\Required Files\", Utility.GetingDirectory("Required Files"));
        }
    }
}
