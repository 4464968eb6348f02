/*
 * Keeps the program's configuration in static fields that forms read directly, and builds the
 * connection strings for the local SQL Server Compact database and for SQL Server. Until
 * LoadConfigura runs, the fields hold the defaults shown: port 0, empty folders and Portuguese.
 * LoadConfigura reads the single Configura row of the local database. If the database file is
 * missing, it first creates the file and runs the statements in BaseDados.sql, found in the
 * program's folder.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;
using WinJalridorLib;

namespace BraviZa
{
    public static class MainMod
    {
        #region Configuracao
        public static string lingua = "PT";
        public static int Port = 0;
        public static string FolderVersaoInstalada = "";
        public static string FolderProximaVersao = "";
        public static string EnderecoDownloads = "";
        public static string SQLServer = "";
        public static string SQLLogin = "";
        public static string SQLPassword = "";
        // 0 = anterior ao Hasp Service 2, 1 = Hasp Service 2, 3 = Hasp Service 3
        public static int HaspServiceVersion = 0;
        #endregion

        #region Ligacoes
        // A pasta do programa, onde estão a base de dados local e o script que a cria.
        private static readonly string PastaPrograma = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Computed once, when the type initializes. LoadConfigura gets the .sdf path back by
        /// taking everything after the first '=', so this string must stay a bare "Data Source="
        /// followed by the path, with no further properties.
        /// </summary>
        public static string connLocal = string.Format("Data Source={0}", Path.Combine(PastaPrograma, "BraviZa.sdf"));

        /// <summary>
        /// Returns the public field as it stands, so assigning connLocal changes every connection
        /// opened after that.
        /// </summary>
        public static string get_connLocal()
        {
            return connLocal;
        }

        /// <summary>
        /// The licence SQL server's database EuroUpdates, with the configured login.
        /// </summary>
        public static string get_connEuroUpdates()
        {
            // Uses SQL Server authentication (winauth false), so SQLServer, SQLLogin and
            // SQLPassword must already have been loaded by LoadConfigura.
            return get_connServer(SQLServer, "EuroUpdates", SQLLogin, SQLPassword, false);
        }

        /// <summary>
        /// With winauth true, the login and password are ignored. For example, server "SRV",
        /// database "EuroUpdates" and login "u" without winauth give "Data Source=SRV;Initial
        /// Catalog=EuroUpdates;User ID=u;Password=" followed by the password, each value inserted
        /// verbatim.
        /// </summary>
        public static string get_connServer(string server, string database, string login, string password, bool winauth)
        {
            if (winauth)
                return string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", server, database);
            return string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", server, database, login, password);
        }
        #endregion

        /// <summary>
        /// Reads the single Configura row; without one the defaults stay. The local database is
        /// created from BaseDados.sql when its file is missing.
        /// </summary>
        public static void LoadConfigura()
        {
            SqlCeConnection conn = new SqlCeConnection(get_connLocal());
            // The text after the first '=' is the .sdf path. The file is created before Open,
            // because opening a missing database file fails.
            if (!File.Exists(conn.ConnectionString.Substring(conn.ConnectionString.IndexOf('=') + 1)))
                CriaBaseDados();
            conn.Open();
            SqlCeCommand cmd = new SqlCeCommand("Select * from Configura", conn);
            SqlCeDataReader dr = cmd.ExecuteReader();
            // Only the first row is read, and any others are ignored. With no row at all, every
            // field keeps its current value.
            if (dr.Read())
            {
                // Convert.ToInt32 throws on DBNull, so the port and HAspServiceVersion columns
                // must be filled.
                Port = Convert.ToInt32(dr["port"]);
                FolderVersaoInstalada = dr["FolderVersaoInstalada"].ToString().Trim();
                FolderProximaVersao = dr["FolderProximaVersao"].ToString().Trim();
                EnderecoDownloads = dr["EnderecoDownloads"].ToString().Trim();
                SQLServer = dr["SQLServer"].ToString().Trim();
                SQLLogin = dr["SQLLogin"].ToString().Trim();
                // The password is decrypted with Efun.DecryptData; the other text columns are only
                // trimmed of spaces.
                SQLPassword = Efun.DecryptData(dr["SQLPassword"].ToString().Trim(), "password0");
                HaspServiceVersion = Convert.ToInt32(dr["HAspServiceVersion"]);
                lingua = dr["Language"].ToString().Trim();
            }
            dr.Close();
            cmd.Dispose();
            conn.Close();
            conn.Dispose();
        }

        /// <summary>
        /// Creates the empty .sdf file, then runs the script one piece at a time on a single open
        /// connection, splitting it at every ';'. Because of that split, a ';' inside a string
        /// literal or comment in the script would cut that statement in two. It is only called when
        /// the file does not exist yet.
        /// </summary>
        private static void CriaBaseDados()
        {
            new SqlCeEngine(get_connLocal()).CreateDatabase();
            SqlCeConnection conn = new SqlCeConnection(get_connLocal());
            conn.Open();
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = conn;
            foreach (string instrucao in File.ReadAllText(Path.Combine(PastaPrograma, "BaseDados.sql")).Split(';'))
            {
                // A script "A;B;" splits into "A", "B" and an empty last piece; that empty piece,
                // and any piece of only whitespace, is skipped here.
                if (instrucao.Trim().Length == 0)
                    continue;
                cmd.CommandText = instrucao;
                cmd.ExecuteNonQuery();
            }
            cmd.Dispose();
            conn.Close();
            conn.Dispose();
        }

        /// <summary>
        /// Gives a form the START icon from the Icons resources.
        /// </summary>
        public static void SetIcon(Form frm)
        {
            frm.Icon = Icons.START;
        }

        /// <summary>
        /// The integer value of a string of digits; 0 when it isn't one.
        /// </summary>
        public static int drint(string valor)
        {
            // int.TryParse accepts surrounding whitespace, so " 7" gives 7, while "4.5", null and
            // an overflowing "99999999999" all give 0.
            int r;
            if (!int.TryParse(valor, out r))
                r = 0;
            return r;
        }
    }
}
