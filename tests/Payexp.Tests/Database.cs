using System;
using System.Configuration;
using System.Data.EntityClient;
using System.Data.SQLite;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Payexp.Tests
{
    /// <summary>
    /// Each test of a class deriving from this starts on a database file made fresh from the schema
    /// script, at the place the GalreLiaEntities connection string of App.config names.
    /// </summary>
    public abstract class DatabaseTest
    {
        protected DatabaseTest()
        {
            string entityConnectionString = ConfigurationManager.ConnectionStrings["GalreLiaEntities"].ConnectionString;
            string providerConnectionString = new EntityConnectionStringBuilder(entityConnectionString).ProviderConnectionString;
            string databaseFile = new SQLiteConnectionStringBuilder(providerConnectionString).DataSource;
            File.Delete(databaseFile);
            using (SQLiteConnection connection = new SQLiteConnection(providerConnectionString))
            {
                connection.Open();
                using (SQLiteCommand command = new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GalreLiaModel.sql")), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
