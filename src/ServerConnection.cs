/*
 * Holds the five PostgreSQL connection values and turns them into an Npgsql connection string
 * whenever one is asked for.
 */
using System;

namespace DiversityWorkbench
{
    /// <summary>
    /// The PostgreSQL database a sheet works on.
    /// </summary>
    public class ServerConnection
    {
        /// <summary>
        /// These initial values are always replaced, because the only constructor assigns all five
        /// fields, including null values from missing settings.
        /// </summary>
        public string DatabaseServer = "localhost";
        public int Port = 5432;
        public string DatabaseName = "";
        public string LoginName = "";
        public string Password = "";

        public ServerConnection(string DatabaseServer, int Port, string DatabaseName, string LoginName, string Password)
        {
            this.DatabaseServer = DatabaseServer;
            this.Port = Port;
            this.DatabaseName = DatabaseName;
            this.LoginName = LoginName;
            this.Password = Password;
        }

        /// <summary>
        /// The string is built anew on each read, so a field changed after construction, as Run
        /// does with Password, is included. The builder escapes values that need quoting.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                Npgsql.NpgsqlConnectionStringBuilder Builder = new Npgsql.NpgsqlConnectionStringBuilder();
                Builder.Host = this.DatabaseServer;
                Builder.Port = this.Port;
                Builder.Database = this.DatabaseName;
                Builder.Username = this.LoginName;
                Builder.Password = this.Password;
                return Builder.ConnectionString;
            }
        }
    }
}
