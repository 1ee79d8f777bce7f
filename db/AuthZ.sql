-- The AuthZ database that the AuthZService reads through its stored procedures.
-- MariaDB stands in here for SQL Server. Safe to run again: it keeps the data.
CREATE DATABASE IF NOT EXISTS AuthZ;
USE AuthZ;

CREATE TABLE IF NOT EXISTS People (
    PersonId INT NOT NULL PRIMARY KEY,
    FullName NVARCHAR(100) NOT NULL,
    EMailName NVARCHAR(100) NOT NULL,
    DisplayName NVARCHAR(100) NOT NULL,
    PersonnelNumber INT NOT NULL,
    Alias NVARCHAR(50) NOT NULL
);

-- The roles each person holds.
CREATE TABLE IF NOT EXISTS PersonRoles (
    PersonId INT NOT NULL,
    RoleName NVARCHAR(50) NOT NULL,
    PRIMARY KEY (PersonId, RoleName)
);

-- Every person who holds the role.
CREATE OR REPLACE PROCEDURE AuthZ_spGetUsersByRole(role NVARCHAR(50))
    SELECT p.PersonId, p.FullName, p.EMailName, p.DisplayName, p.PersonnelNumber, p.Alias
    FROM People p JOIN PersonRoles r ON r.PersonId = p.PersonId
    WHERE r.RoleName = role
    ORDER BY p.PersonId;

-- The person with the alias, and that person's role names joined by ", ".
CREATE OR REPLACE PROCEDURE AuthZ_spGetUserByAlias(alias NVARCHAR(50))
    SELECT p.PersonId, p.FullName, p.EMailName, p.DisplayName, p.PersonnelNumber, p.Alias,
        GROUP_CONCAT(r.RoleName ORDER BY r.RoleName SEPARATOR ', ')
    FROM People p LEFT JOIN PersonRoles r ON r.PersonId = p.PersonId
    WHERE p.Alias = alias
    GROUP BY p.PersonId
    ORDER BY p.PersonId;

-- The service's user may only call the procedures.
CREATE USER IF NOT EXISTS 'authz'@'localhost' IDENTIFIED BY 'authz';
GRANT EXECUTE ON AuthZ.* TO 'authz'@'localhost';
