namespace Microsoft.InformationSecurity.CISF.Security.Service.Common
{
    /// <summary>
    /// Helpers shared by the AuthZ services.
    /// </summary>
    public static class AuthZGlobals
    {
        /// <summary>
        /// Splits a Windows account name "DOMAIN\alias" into its parts.
        /// </summary>
        /// <param name="name">Account name to split.</param>
        /// <returns>Returns the domain first and the alias second; a name with no
        /// domain part gives one part.</returns>
        public static string[] ParseName(string name)
        {
            return name.Split('\\');
        }
    }
}
