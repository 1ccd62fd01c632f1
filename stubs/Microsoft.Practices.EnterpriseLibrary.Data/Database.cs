// Stand-in for Enterprise Library's Data block: only the members that the pages call. It opens
// connections and discovers stored procedure parameters through the configured ADO.NET provider.
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public class Database
    {
        private readonly string connectionString;
        private readonly DbProviderFactory factory;

        public Database(string connectionString, DbProviderFactory factory)
        {
            this.connectionString = connectionString;
            this.factory = factory;
        }

        public DbConnection CreateConnection()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            DbCommand command = factory.CreateCommand();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = storedProcedureName;
            return command;
        }

        /// <summary>
        /// Fills the command's parameters from the database through the provider's own command
        /// builder (its static DeriveParameters), on the connection that the command holds.
        /// </summary>
        public void DiscoverParameters(DbCommand command)
        {
            MethodInfo deriveParameters = factory.CreateCommandBuilder().GetType().GetMethod(
                "DeriveParameters", BindingFlags.Public | BindingFlags.Static, null, new[] { command.GetType() }, null);
            try
            {
                deriveParameters.Invoke(null, new object[] { command });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
