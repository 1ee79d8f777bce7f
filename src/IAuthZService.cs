using System.Collections.ObjectModel;
using System.ServiceModel;

namespace Microsoft.InformationSecurity.CISF.Security.AuthZServices
{
    /// <summary>
    /// Interface to Web service that retrieves user and role information as required
    /// by our clients (SSO login or any thing else that needs accessing user or role information).
    /// </summary>
    [ServiceContract]
    public interface IAuthZService
    {

        /// <summary>
        /// Gets all the users that belong to the role passed in.
        /// </summary>
        /// <param name="role">Role for which to get all the users.</param>
        /// <returns>Returns Collection of users</returns>
        [OperationContract]
        Collection<User> GetUsersInRole(string role);


        /// <summary>
        /// Gets the user account informtion associated with the alias passed in.
        /// </summary>
        /// <param name="alias">Alias for which user information is to be retrieved.</param>
        /// <returns>Returns User object that represents information associated with the alias.</returns>
        [OperationContract]
        User GetUserInformation(string alias);
    }
}
