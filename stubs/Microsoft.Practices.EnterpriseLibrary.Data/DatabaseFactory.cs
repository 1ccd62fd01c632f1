// Stand-in for Enterprise Library's Data block: the database named by the defaultDatabase of the
// dataConfiguration section, on its connection string and that string's provider.
using System.Configuration;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        public static Database CreateDatabase()
        {
            DatabaseSettings settings = (DatabaseSettings)ConfigurationManager.GetSection("dataConfiguration");
            ConnectionStringSettings connectionString = ConfigurationManager.ConnectionStrings[settings.DefaultDatabase];
            return new Database(connectionString.ConnectionString, DbProviderFactories.GetFactory(connectionString.ProviderName));
        }
    }
}
