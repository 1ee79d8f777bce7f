using System.Collections.ObjectModel;
using System.Data;

namespace Microsoft.InformationSecurity.CISF.Security.Data
{
    /// <summary>
    /// A query to run on a database: its command text, command type and parameters.
    /// </summary>
    public class SqlQuery
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="commandText">Command text, e.g. the name of a stored procedure.</param>
        /// <param name="commandType">How the command text is to be read.</param>
        /// <param name="parameters">Parameters passed with the command.</param>
        public SqlQuery(string commandText, CommandType commandType, Collection<SqlParameter> parameters)
        {
            CommandText = commandText;
            CommandType = commandType;
            Parameters = parameters;
        }

        #region Properties

        public string CommandText { get; private set; }

        public CommandType CommandType { get; private set; }

        public Collection<SqlParameter> Parameters { get; private set; }

        #endregion
    }
}
