using System.Collections.ObjectModel;
using System.Data;
using Microsoft.InformationSecurity.CISF.Security.Data;
using Microsoft.InformationSecurity.CISF.Security.Service.Common;

namespace Microsoft.InformationSecurity.CISF.Security.AuthZServices
{
    /// <summary>
    /// Data Access Object that enables the AuthZService 
    /// to query the AuthZ database.
    /// </summary>
    internal class GetUsers
    {
        #region Member Variables
        Collection<User> users;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="queryParameter">Query Parameter based on 
        /// which the user information is retrieved.
        /// </param>
        /// <param name="queryType">Type of query being made on the database.
        /// </param>
        internal GetUsers(string queryParameter, QueryType queryType)
        {
            string databaseAlias = "RTDB";
            string[] userRoles = null;
            SqlQuery query = null;

            var queryParameters = new Collection<SqlParameter>();

            // Built empty before any query runs, so Users is never null; a lookup that matches
            // nothing leaves it with zero items.
            users = new Collection<User>();

            if (queryType == QueryType.Role)
            {
                // Both lookups send a single NVarChar(50) parameter; a role or alias longer than
                // that is cut by the parameter size before it reaches the procedure.
                queryParameters.Add(new SqlParameter("@role", System.Data.SqlDbType.NVarChar, 50, queryParameter));

                query = new SqlQuery("AuthZ_spGetUsersByRole",
                    CommandType.StoredProcedure, queryParameters);

            }
            else
            {
                queryParameters.Add(new SqlParameter("@alias", System.Data.SqlDbType.NVarChar, 50, queryParameter));

                query = new SqlQuery("AuthZ_spGetUserByAlias",
               CommandType.StoredProcedure, queryParameters);

            }

             //Get results from the database:
            var results = AuthZDataAccess.GetSqlDataReader(databaseAlias, query);

            User user = null;
            // Each row must carry PersonId and PersonnelNumber as integer text in columns 0 and 4;
            // int.Parse throws on a null value or non-numeric text, and that aborts the whole
            // lookup.
            foreach (var result in results)
            {
                user = new User();
                user.PersonId = int.Parse(result[0].ToString());
                user.FullName = result[1].ToString();
                user.EMailName = result[2].ToString();
                user.DisplayName = result[3].ToString();
                user.PersonnelNumber = int.Parse(result[4].ToString());
                user.Alias = result[5].ToString();

                // Only the alias procedure returns a seventh column; role lookups leave Roles
                // null.
                if (queryType != QueryType.Role)
                {
                    // Column 6 holds the roles as one comma-separated string, e.g. "Admin, Reader"
                    // becomes ["Admin", "Reader"]. An empty value still yields one empty entry,
                    // never a zero-length array.
                    userRoles = result[6].ToString().Split(',');
                    user.Roles = new string[userRoles.Length];

                    int index = 0;
                    foreach (var role in userRoles)
                        user.Roles[index++] = role.Trim();

                }

                users.Add(user);
            }
        }

        #region Properties

        public Collection<User> Users
        {
            get { return users; }
        }

        #endregion
        /// <summary>
        /// Enumeration to determine what type of query is being made
        /// on the database.
        /// </summary>
        internal enum QueryType
        {
            /// <summary>
            /// Get all the users that belong to this role.
            /// </summary>
            Role = 1,
            /// <summary>
            /// Get the user that this alias represents.
            /// </summary>
            Alias = 2
        }

    }
}
