using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using Dapper;
using Npgsql;

namespace VBM.Repository
{
    /// <summary>
    /// Connections to the two PostgreSQL databases: server, port and role come from the "VBM" connection string of
    /// Web.config, the database names from CacheUI. The first connection creates either database from its schema
    /// in App_Data when it is missing. Each table is named as its row class, its key "ID_" + that name.
    /// </summary>
    public static class VBMDatabase
    {
        private static bool created;

        public static IDbConnection Base()
        {
            return Open(CacheUI.Instance.VBMBaseName);
        }

        public static IDbConnection Company()
        {
            return Open(CacheUI.Instance.CurrentCompany.Db_Name);
        }

        public static T Get<T>(IDbConnection db, int id)
        {
            string name = typeof(T).Name;
            return db.QueryFirstOrDefault<T>(string.Format("SELECT * FROM \"{0}\" WHERE \"ID_{0}\" = @id", name), new { id });
        }

        /// <summary>
        /// Inserts the row when its key is 0, else updates the row of that key; gives the row's key (0 when there
        /// was no row to update) and sets it on the row.
        /// </summary>
        public static int Save<T>(IDbConnection db, T row)
        {
            string name = typeof(T).Name;
            var key = typeof(T).GetProperty("ID_" + name);
            var columns = typeof(T).GetProperties()
                .Where(p => p != key && (p.PropertyType.IsValueType || p.PropertyType == typeof(string)))
                .Select(p => p.Name).ToList();

            string sql = (int)key.GetValue(row) == 0
                ? string.Format("INSERT INTO \"{0}\" (\"{1}\") VALUES (@{2}) RETURNING \"ID_{0}\"",
                    name, string.Join("\", \"", columns), string.Join(", @", columns))
                : string.Format("UPDATE \"{0}\" SET {1} WHERE \"ID_{0}\" = @ID_{0} RETURNING \"ID_{0}\"",
                    name, string.Join(", ", columns.Select(c => string.Format("\"{0}\" = @{0}", c))));

            int id = db.ExecuteScalar<int?>(sql, row) ?? 0;
            if (id != 0) key.SetValue(row, id);
            return id;
        }

        private static IDbConnection Open(string database)
        {
            lock (typeof(VBMDatabase))
            {
                if (!created)
                {
                    Create(CacheUI.Instance.VBMBaseName, "VBMBase.sql");
                    Create(CacheUI.Instance.CurrentCompany.Db_Name, "VBMCompany.sql");
                    created = true;
                }
            }
            return Connect(database);
        }

        private static IDbConnection Connect(string database)
        {
            var db = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["VBM"].ConnectionString + ";Database=" + database);
            db.Open();
            return db;
        }

        private static void Create(string database, string schema)
        {
            using (var db = Connect("postgres"))
            {
                if (db.ExecuteScalar<int?>("SELECT 1 FROM pg_database WHERE datname = @database", new { database }) != null) return;
                db.Execute("CREATE DATABASE \"" + database + "\"");
            }
            using (var db = Connect(database))
            {
                db.Execute(File.ReadAllText(HostingEnvironment.MapPath("~/App_Data/" + schema)));
            }
        }
    }
}
