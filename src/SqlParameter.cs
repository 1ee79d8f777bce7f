using System.Data;

namespace Microsoft.InformationSecurity.CISF.Security.Data
{
    /// <summary>
    /// A parameter passed to a stored procedure: its name, type, size and value.
    /// </summary>
    public class SqlParameter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name of the parameter, e.g. "@role".</param>
        /// <param name="type">SQL Server type of the parameter.</param>
        /// <param name="size">Size of the parameter; a longer string value is cut to it.</param>
        /// <param name="value">Value of the parameter.</param>
        public SqlParameter(string name, SqlDbType type, int size, object value)
        {
            Name = name;
            Type = type;
            Size = size;
            Value = value;
        }

        #region Properties

        public string Name { get; private set; }

        public SqlDbType Type { get; private set; }

        public int Size { get; private set; }

        public object Value { get; private set; }

        #endregion
    }
}
