using System.Collections.ObjectModel;
using System.Configuration;
using System.Data.Common;

namespace Microsoft.InformationSecurity.CISF.Security.Data
{
    /// <summary>
    /// Runs queries on the databases named in the configuration file.
    /// </summary>
    public static class AuthZDataAccess
    {
        /// <summary>
        /// Runs a query on a database and reads all of its rows.
        /// </summary>
        /// <param name="databaseAlias">Name of the connection string of the database.</param>
        /// <param name="query">Query to run.</param>
        /// <returns>Returns every row as an array of its column values.</returns>
        public static Collection<object[]> GetSqlDataReader(string databaseAlias, SqlQuery query)
        {
            var settings = ConfigurationManager.ConnectionStrings[databaseAlias];
            var factory = DbProviderFactories.GetFactory(settings.ProviderName);
            var rows = new Collection<object[]>();

            using (var connection = factory.CreateConnection())
            using (var command = connection.CreateCommand())
            {
                connection.ConnectionString = settings.ConnectionString;
                command.CommandText = query.CommandText;
                command.CommandType = query.CommandType;

                foreach (var sqlParameter in query.Parameters)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = sqlParameter.Name;
                    // SQL Server's client maps its types onto DbType and cuts a string value to
                    // the parameter's size; do the same for any provider.
                    parameter.DbType = new System.Data.SqlClient.SqlParameter { SqlDbType = sqlParameter.Type }.DbType;
                    parameter.Size = sqlParameter.Size;
                    var text = sqlParameter.Value as string;
                    parameter.Value = text != null && text.Length > sqlParameter.Size
                        ? text.Substring(0, sqlParameter.Size) : sqlParameter.Value;
                    command.Parameters.Add(parameter);
                }

                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }

            return rows;
        }
    }
}
