// Stand-in for SQL Server (stubs/), not part of the product: the ADO.NET provider factory that a
// host's app.config registers under the invariant name System.Data.SQLite. It hands on to
// System.Data.SQLite's own factory for connections, and to the Entity Framework 4 provider services
// of System.Data.SQLite.Linq (a copy patched at build time by SqliteLinqPatch). Before Entity
// Framework reads the model it lets Mono's EF4 find its schema resources in EntityFramework 6.4.4's
// DLL, and gives SQLite the two functions the provider's SQL uses that only SQLite.Interop's native
// build has: CHARINDEX and last_rows_affected.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Reflection;

namespace SqliteEF4
{
    public sealed class SqliteProviderFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly SqliteProviderFactory Instance = new SqliteProviderFactory();

        private static Assembly schemaResources;

        static SqliteProviderFactory()
        {
            // Debian's System.Data.Entity.dll has no embedded resources; Mono asks for each missing
            // one here and reads it from the assembly returned.
            AppDomain.CurrentDomain.ResourceResolve += (sender, e) =>
            {
                if (!e.Name.StartsWith("System.Data.Resources.", StringComparison.Ordinal))
                {
                    return null;
                }
                return schemaResources ?? (schemaResources = Assembly.Load("EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            };
            SQLiteFunction.RegisterFunction(typeof(CharIndex));
            SQLiteConnection.Changed += (sender, e) =>
            {
                SQLiteConnection connection = sender as SQLiteConnection;
                if (connection != null && e.EventType == SQLiteConnectionEventType.Opened)
                {
                    // A key must be declared INTEGER to be SQLite's rowid; Entity Framework expects
                    // the Int32 of the model where System.Data.SQLite would read INTEGER as Int64.
                    connection.Flags |= SQLiteConnectionFlags.UseConnectionTypes;
                    connection.AddTypeMapping("INTEGER", DbType.Int32, false);
                    connection.BindFunction(new SQLiteFunctionAttribute("last_rows_affected", 0, FunctionType.Scalar), new LastRowsAffected(connection));
                }
            };
        }

        public override DbConnection CreateConnection()
        {
            return SQLiteFactory.Instance.CreateConnection();
        }

        public object GetService(Type serviceType)
        {
            return ((IServiceProvider)System.Data.SQLite.Linq.SQLiteProviderFactory.Instance).GetService(serviceType);
        }

        /// <summary>
        /// CHARINDEX(find, search[, start]): the 1-based position of find in search at or after start,
        /// 0 when it is not there, null when an argument is null. Case is significant.
        /// </summary>
        [SQLiteFunction(Name = "CHARINDEX", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class CharIndex : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args.Length < 2 || args.Length > 3 || Array.Exists(args, a => a == null || a is DBNull))
                {
                    return null;
                }
                string find = Convert.ToString(args[0]);
                string search = Convert.ToString(args[1]);
                int start = args.Length == 3 ? Math.Max(Convert.ToInt32(args[2]), 1) : 1;
                if (start > search.Length + 1)
                {
                    return 0L;
                }
                return (long)(search.IndexOf(find, start - 1, StringComparison.Ordinal) + 1);
            }
        }

        /// <summary>
        /// last_rows_affected(): the rows changed by the connection's last statement.
        /// </summary>
        private sealed class LastRowsAffected : SQLiteFunction
        {
            private readonly SQLiteConnection connection;

            public LastRowsAffected(SQLiteConnection connection)
            {
                this.connection = connection;
            }

            public override object Invoke(object[] args)
            {
                return (long)this.connection.Changes;
            }
        }
    }
}
