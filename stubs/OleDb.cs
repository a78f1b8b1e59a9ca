// Stand-in for the Jet OLE DB provider (System.Data.OleDb), compiled into the library off Windows only.
// It is no database engine: each call is handed on to SQLite through Mono.Data.Sqlite, and the file
// named by "Data Source" in the connection string (backslashes turned into '/') is the SQLite
// database. Jet's "DELETE * FROM" is read as "DELETE FROM"; SQLite's errors come back as
// OleDbException. Only the members that the library and its callers use are here.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            string source = "";
            foreach (string part in connectionString.Split(';'))
            {
                int equals = part.IndexOf('=');
                if (equals > 0 && part.Substring(0, equals).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    source = part.Substring(equals + 1).Trim().Replace('\\', '/');
            }
            Sqlite = new SqliteConnection("Data Source=" + source);
        }

        public ConnectionState State
        {
            get { return Sqlite.State; }
        }

        public void Open()
        {
            try
            {
                Sqlite.Open();
            }
            catch (SqliteException err)
            {
                throw new OleDbException(err);
            }
        }

        public void Close()
        {
            Sqlite.Close();
        }
    }

    public class OleDbCommand
    {
        private readonly SqliteCommand command = new SqliteCommand();

        public OleDbCommand()
        {
            Parameters = new OleDbParameterCollection(command.Parameters);
        }

        public OleDbCommand(string cmdText, OleDbConnection connection) : this()
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            Prepare();
            try
            {
                return command.ExecuteNonQuery();
            }
            catch (SqliteException err)
            {
                throw new OleDbException(err);
            }
        }

        public OleDbDataReader ExecuteReader()
        {
            Prepare();
            try
            {
                return new OleDbDataReader(command.ExecuteReader());
            }
            catch (SqliteException err)
            {
                throw new OleDbException(err);
            }
        }

        private void Prepare()
        {
            command.Connection = Connection == null ? null : Connection.Sqlite;
            command.CommandText = Regex.Replace(CommandText, @"^\s*DELETE\s+\*\s+FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
        }
    }

    /// <summary>Values for the '?' marks of a command, taken in order as Jet takes them.</summary>
    public class OleDbParameterCollection
    {
        private readonly SqliteParameterCollection parameters;

        internal OleDbParameterCollection(SqliteParameterCollection parameters)
        {
            this.parameters = parameters;
        }

        public void AddWithValue(string parameterName, object value)
        {
            parameters.Add(new SqliteParameter { Value = value });
        }
    }

    public class OleDbDataReader
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public object this[int ordinal]
        {
            get { return reader[ordinal]; }
        }

        public bool IsClosed
        {
            get { return reader.IsClosed; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Close()
        {
            reader.Close();
        }
    }

    public class OleDbException : DbException
    {
        internal OleDbException(SqliteException err) : base(err.Message, err)
        {
        }
    }
}
