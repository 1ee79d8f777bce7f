using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using Microsoft.InformationSecurity.CISF.Security.Service.Common;

namespace Microsoft.InformationSecurity.CISF.Security.AuthZServices
{
    /// <summary>
    /// Web service that retrieves user and role information as required
    /// by our clients (SSO login or any thing else that needs accessing user or role information).
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class AuthZService : IAuthZService
    {
        #region Member Variables

        string role = "";
        string alias = "";

        #endregion

        #region IAuthZService Members
        /// <summary>
        /// Gets all the users that belong to the role passed in.
        /// </summary>
        /// <param name="role">Role for which to get all the users.</param>
        /// <returns>Returns Collection of users</returns>
        public Collection<User> GetUsersInRole(string role)
        {
            try
            {
                // The service runs as a single shared instance, so this field is shared by all
                // concurrent calls and only records the most recent role.
                this.role = role;

                //Get the users that are mapped to this role from the AuthZ databse
                GetUsers getUsersDAO = new GetUsers(role, GetUsers.QueryType.Role);

                //If no users are found, return
                if (getUsersDAO == null)
                    return null;

                // An empty result is returned as null rather than an empty collection, so callers
                // must check for null.
                if (getUsersDAO.Users.Count > 0)
                    return getUsersDAO.Users;

                return null;
            }
            catch (Exception e)
            {
                StringBuilder sb = new StringBuilder("Error in AuthZService:  ");
                sb.Append(e.Message);

                if (e.InnerException != null)
                {
                    sb.Append("\nInnerException:  ");
                    sb.Append(e.InnerException.Message);
                }

                if (e.StackTrace != null)
                {
                    sb.Append("\nStack Trace:  ");
                    sb.Append(e.StackTrace);
                }

                // WriteEntry needs the "AuthZService" event source to exist, or permission to
                // create it; if that fails, the new exception replaces the one being reported.
                // Event ID and category are both 10, shared by every failure this service logs.
                EventLog.WriteEntry("AuthZService", sb.ToString(), EventLogEntryType.Error, 10, 10);

                // Rethrowing with "throw e" resets the stack trace the caller sees to this point;
                // the original trace survives only in the event log entry.
                throw e;
            }
        }

        /// <summary>
        /// Gets the user account informtion associated with the alias passed in.
        /// </summary>
        /// <param name="name">Name whose alias part identifies the user information to be retrieved.</param>
        /// <returns>Returns User object that represents information associated with the alias.</returns>
        public User GetUserInformation(string name)
        {
            try
            {
                // Only the second element returned by ParseName is used as the alias, so the name
                // must be in a form that produces at least two parts.
                alias = AuthZGlobals.ParseName(name)[1];
                GetUsers getUsersDAO = new GetUsers(alias, GetUsers.QueryType.Alias);

                if (getUsersDAO == null)
                    return null;

                // If the procedure returns several rows for one alias, only the first is used.
                if (getUsersDAO.Users.Count > 0)
                    return getUsersDAO.Users[0];

                return null;
            }
            catch (Exception e)
            {
                StringBuilder sb = new StringBuilder("Error in AuthZService:  ");
                sb.Append(e.Message);

                if (e.InnerException != null)
                {
                    sb.Append("\nInnerException:  ");
                    sb.Append(e.InnerException.Message);
                }

                if (e.StackTrace != null)
                {
                    sb.Append("\nStack Trace:  ");
                    sb.Append(e.StackTrace);
                }

                EventLog.WriteEntry("AuthZService", sb.ToString(), EventLogEntryType.Error, 10, 10);

                // The exception is logged here and then passed on to the caller.
                throw e;
            }
        }

        #endregion
    }
    /// <summary>
    /// User class that encapsulates User attributes (useful for 
    /// DataContract Serialization)
    /// </summary>
    [Serializable]
    [DataContract]
    public class User
    {
        [DataMemberAttribute]
        public int PersonId { get; set; }
        [DataMemberAttribute]
        public string FullName { get; set; }
        [DataMemberAttribute]
        public string EMailName { get; set; }
        [DataMemberAttribute]
        public string DisplayName { get; set; }
        [DataMemberAttribute]
        public int PersonnelNumber { get; set; }
        [DataMemberAttribute]
        public string Alias { get; set; }
        [DataMemberAttribute]
        public string[] Roles { get; set; }
    }
}
