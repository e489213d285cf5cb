using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.IO;

namespace SpeakToMe.Data
{
    /// <summary>
    /// Entity Framework finds this in the context's assembly by itself. SQLite stands in for the
    /// database server: a context name opens the SQLite file of that name in the working directory,
    /// and schema.sql, shipped beside the program, makes the tables, since the provider runs no
    /// migrations.
    /// </summary>
    public class SQLiteConfiguration : DbConfiguration
    {
        public SQLiteConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetDefaultConnectionFactory(new FileConnectionFactory());
            SetDatabaseInitializer(new SchemaInitializer());
        }

        private class FileConnectionFactory : IDbConnectionFactory
        {
            public DbConnection CreateConnection(string nameOrConnectionString)
            {
                return new SQLiteConnection(new SQLiteConnectionStringBuilder() { DataSource = nameOrConnectionString }.ConnectionString);
            }
        }

        private class SchemaInitializer : IDatabaseInitializer<SpeakToMeContext>
        {
            public void InitializeDatabase(SpeakToMeContext context)
            {
                context.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            }
        }
    }
}
