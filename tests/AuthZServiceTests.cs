/*
 * Each test calls a fresh AuthZService against the seeded data and checks the users it returns,
 * the nulls for unknown names and the error for a bad name; AssertIsAnn holds the field checks
 * that the role lookup and the single-user lookup share.
 */
using System;
using Xunit;

namespace Microsoft.InformationSecurity.CISF.Security.AuthZServices.Tests
{
    /// <summary>
    /// Calls the service on the people and roles of tests/data.sql.
    /// </summary>
    public class AuthZServiceTests
    {
        [Fact]
        public void GetUsersInRole_ReturnsEveryoneInTheRole()
        {
            var users = new AuthZService().GetUsersInRole("Reader");

            Assert.Equal(2, users.Count);
            AssertIsAnn(users[0]);
            // A role lookup leaves Roles unset, while GetUserInformation fills it in.
            Assert.Null(users[0].Roles);
            Assert.Equal("bob", users[1].Alias);
        }

        [Fact]
        public void GetUsersInRole_UnknownRole_ReturnsNull()
        {
            // An unknown role gives null rather than an empty collection.
            Assert.Null(new AuthZService().GetUsersInRole("NoSuchRole"));
        }

        [Fact]
        public void GetUsersInRole_RoleLongerThan50_IsCutTo50()
        {
            // "LongRole" plus 42 dashes is 50 characters, so cutting the value to its 50-character
            // size drops "cut off" and matches on that prefix.
            var users = new AuthZService().GetUsersInRole("LongRole" + new string('-', 42) + "cut off");

            Assert.Equal("cy", Assert.Single(users).Alias);
        }

        [Fact]
        public void GetUserInformation_ReturnsTheUserWithRoles()
        {
            var ann = new AuthZService().GetUserInformation(@"CORP\ann");

            AssertIsAnn(ann);
            Assert.Equal(new[] { "Admin", "Reader" }, ann.Roles);
        }

        [Fact]
        public void GetUserInformation_UnknownAlias_ReturnsNull()
        {
            Assert.Null(new AuthZService().GetUserInformation(@"CORP\nobody"));
        }

        [Fact]
        public void GetUserInformation_NameWithoutDomain_Throws()
        {
            // With no backslash, ParseName gives a single part, so taking the alias as the second
            // part throws.
            Assert.Throws<IndexOutOfRangeException>(() => new AuthZService().GetUserInformation("ann"));
        }

        /// <summary>
        /// Checks every field of Ann's row in tests/data.sql but her roles.
        /// </summary>
        static void AssertIsAnn(User user)
        {
            Assert.Equal(1, user.PersonId);
            Assert.Equal("Ann Lee", user.FullName);
            Assert.Equal("annlee@example.com", user.EMailName);
            Assert.Equal("Ann Lee (CORP)", user.DisplayName);
            Assert.Equal(1001, user.PersonnelNumber);
            Assert.Equal("ann", user.Alias);
        }
    }
}
