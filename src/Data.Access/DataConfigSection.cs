/*
 * Maps the attributes of the data-access configuration element onto typed properties, which
 * DatabaseFactory reads to build the connection string. Each property reads and writes through the
 * base class's named-value store, keyed by the same string as its attribute.
 */
using System;
using System.Configuration;

namespace SoldeVex.PriveBex.Data.Access
{
    /// <summary>
    /// The SolreraDataAccess section of the host's config file.
    /// </summary>
    public class DataConfigSection : ConfigurationSection
    {
        #region properties

        /// <summary>
        /// Only DatabaseType has a default: when the attribute is absent, SQLServer is returned.
        /// </summary>
        [ConfigurationProperty("DatabaseType", DefaultValue = DatabaseType.SQLServer)]
        public DatabaseType DatabaseType
        {
            get { return (DatabaseType)this["DatabaseType"]; }
            set { this["DatabaseType"] = value; }
        }

        /// <summary>
        /// Server and the three properties after it carry no DefaultValue, unlike DatabaseType.
        /// </summary>
        [ConfigurationProperty("Server")]
        public String Server
        {
            get { return (String)this["Server"]; }
            set { this["Server"] = value; }
        }

        [ConfigurationProperty("Database")]
        public String Database
        {
            get { return (String)this["Database"]; }
            set { this["Database"] = value; }
        }

        [ConfigurationProperty("User")]
        public String User
        {
            get { return (String)this["User"]; }
            set { this["User"] = value; }
        }

        [ConfigurationProperty("Password")]
        public String Password
        {
            get { return (String)this["Password"]; }
            set { this["Password"] = value; }
        }

        #endregion
    }
}
