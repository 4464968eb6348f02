// Stand-in for SQL Server Compact (System.Data.SqlServerCe: not served here, and Windows-only):
// the same classes over SQLite through Mono.Data.Sqlite. The program's SQL runs unchanged with
// @name parameters; an integer result that fits comes back as Int32, as SQL Compact returns
// COUNT(...).
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Interna = new SqliteConnection();

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return Interna.ConnectionString; }
            set { Interna.ConnectionString = value; }
        }

        public ConnectionState State { get { return Interna.State; } }

        public void Open() { Interna.Open(); }
        public void Close() { Interna.Close(); }
        public void Dispose() { Interna.Dispose(); }
    }

    public class SqlCeParameterCollection
    {
        private readonly SqliteParameterCollection parametros;

        internal SqlCeParameterCollection(SqliteParameterCollection parametros) { this.parametros = parametros; }

        public DbParameter this[string name] { get { return parametros[name]; } }

        public DbParameter Add(string name, SqlDbType type)
        {
            // The SqlDbType is ignored, so the parameter takes its type from the value later
            // given, unlike SQL Server Compact, where Add sets the parameter's type.
            return Adiciona(new SqliteParameter(name));
        }

        public DbParameter Add(string name, SqlDbType type, int size)
        {
            return Adiciona(new SqliteParameter(name) { Size = size });
        }

        public DbParameter AddWithValue(string name, object value)
        {
            return Adiciona(new SqliteParameter(name, value));
        }

        public void Clear() { parametros.Clear(); }

        private DbParameter Adiciona(SqliteParameter p)
        {
            parametros.Add(p);
            return p;
        }
    }

    public class SqlCeCommand : IDisposable
    {
        internal readonly SqliteCommand Interno = new SqliteCommand();
        private SqlCeConnection conexao;

        public SqlCeCommand()
        {
            Parameters = new SqlCeParameterCollection(Interno.Parameters);
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText
        {
            get { return Interno.CommandText; }
            set { Interno.CommandText = value; }
        }

        public SqlCeConnection Connection
        {
            get { return conexao; }
            set
            {
                conexao = value;
                Interno.Connection = value == null ? null : value.Interna;
            }
        }

        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery() { return Interno.ExecuteNonQuery(); }

        public object ExecuteScalar()
        {
            object r = Interno.ExecuteScalar();
            // Any Int64 that fits becomes Int32, including values read from bigint columns, which
            // SQL Server Compact returns as Int64.
            if (r is long && (long)r >= int.MinValue && (long)r <= int.MaxValue)
                return (int)(long)r;
            return r;
        }

        public SqlCeDataReader ExecuteReader()
        {
            return new SqlCeDataReader(Interno.ExecuteReader());
        }

        public void Dispose() { Interno.Dispose(); }
    }

    public class SqlCeDataReader : IDisposable
    {
        private readonly DbDataReader leitor;

        internal SqlCeDataReader(DbDataReader leitor) { this.leitor = leitor; }

        public object this[string name] { get { return leitor[name]; } }

        public bool Read() { return leitor.Read(); }
        public void Close() { leitor.Close(); }
        public void Dispose() { leitor.Dispose(); }
    }

    public class SqlCeDataAdapter : Component
    {
        private readonly SqlCeCommand comando;

        public SqlCeDataAdapter(SqlCeCommand selectCommand) { comando = selectCommand; }

        public int Fill(DataTable dataTable)
        {
            using (SqliteDataAdapter da = new SqliteDataAdapter(comando.Interno))
                return da.Fill(dataTable);
        }
    }

    public class SqlCeEngine
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString) { this.connectionString = connectionString; }

        /// <summary>Creates the empty database file that the connection string names.</summary>
        public void CreateDatabase()
        {
            // SqliteConnection.CreateFile empties a file that already exists rather than refusing
            // it, whereas SQL Server Compact's CreateDatabase throws when the database file
            // already exists.
            SqliteConnection.CreateFile(new SqliteConnectionStringBuilder(connectionString).DataSource);
        }
    }
}
