-- synoro main database (connection string SynoroMain, catalog SynoroMain): the ASP.NET membership and role tables
-- and the list of client databases. Plain T-SQL; the SQL Server stand-in (stubs/SqlServer) builds it on first use.
-- Each group of tables stands under a comment naming its module.

-- ============================================================ ASP.NET membership and roles (Membership, Roles, Admin)
CREATE TABLE aspnet_Applications (
    ApplicationName nvarchar(256) NOT NULL,
    LoweredApplicationName nvarchar(256) NOT NULL,
    ApplicationId uniqueidentifier NOT NULL PRIMARY KEY,
    Description nvarchar(256) NULL
)
GO
CREATE TABLE aspnet_Users (
    ApplicationId uniqueidentifier NOT NULL,
    UserId uniqueidentifier NOT NULL PRIMARY KEY,
    UserName nvarchar(256) NOT NULL,
    LoweredUserName nvarchar(256) NOT NULL,
    MobileAlias nvarchar(16) NULL,
    IsAnonymous bit NOT NULL DEFAULT 0,
    LastActivityDate datetime NOT NULL
)
GO
CREATE TABLE aspnet_Membership (
    ApplicationId uniqueidentifier NOT NULL,
    UserId uniqueidentifier NOT NULL PRIMARY KEY,
    Password nvarchar(128) NOT NULL,
    PasswordFormat int NOT NULL DEFAULT 0,
    PasswordSalt nvarchar(128) NOT NULL,
    MobilePIN nvarchar(16) NULL,
    Email nvarchar(256) NULL,
    LoweredEmail nvarchar(256) NULL,
    PasswordQuestion nvarchar(256) NULL,
    PasswordAnswer nvarchar(128) NULL,
    IsApproved bit NOT NULL,
    IsLockedOut bit NOT NULL,
    CreateDate datetime NOT NULL,
    LastLoginDate datetime NOT NULL,
    LastPasswordChangedDate datetime NOT NULL,
    LastLockoutDate datetime NOT NULL,
    FailedPasswordAttemptCount int NOT NULL,
    FailedPasswordAttemptWindowStart datetime NOT NULL,
    FailedPasswordAnswerAttemptCount int NOT NULL,
    FailedPasswordAnswerAttemptWindowStart datetime NOT NULL,
    Comment ntext NULL
)
GO
CREATE TABLE aspnet_Roles (
    ApplicationId uniqueidentifier NOT NULL,
    RoleId uniqueidentifier NOT NULL PRIMARY KEY,
    RoleName nvarchar(256) NOT NULL,
    LoweredRoleName nvarchar(256) NOT NULL,
    Description nvarchar(256) NULL
)
GO
CREATE TABLE aspnet_UsersInRoles (
    UserId uniqueidentifier NOT NULL,
    RoleId uniqueidentifier NOT NULL,
    PRIMARY KEY (UserId, RoleId)
)
GO

-- ============================================================ client databases and their users (Login, Admin/aspnet_DataBases, Admin/InformsData)
CREATE TABLE aspnet_DataBases (
    DataBasesID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DataBaseName nvarchar(100) NULL,
    Catalog nvarchar(128) NOT NULL,
    Lejar datetime NULL,
    ChangePasswd bit NULL DEFAULT 0,
    BinData varbinary(max) NULL
)
GO
CREATE TABLE aspnet_UsersInDataBases (
    UsersInDataBasesID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UserId uniqueidentifier NOT NULL,
    DataBaseID int NOT NULL
)
GO

-- ============================================================ first rows: the application, the roles of the menu,
-- the admin user (password Admin123!, passwordFormat Hashed: base64 SHA1 of the salt's bytes and the UTF-16 password)
-- and one client database without activation data (BinData NULL)
INSERT INTO aspnet_Applications (ApplicationName, LoweredApplicationName, ApplicationId) VALUES ('synoro', 'synoro', '5e1f0c2a-7d3b-4c11-9a6e-000000000001')
INSERT INTO aspnet_Roles (ApplicationId, RoleId, RoleName, LoweredRoleName) VALUES
    ('5e1f0c2a-7d3b-4c11-9a6e-000000000001', '5e1f0c2a-7d3b-4c11-9a6e-000000000101', 'Admin', 'admin'),
    ('5e1f0c2a-7d3b-4c11-9a6e-000000000001', '5e1f0c2a-7d3b-4c11-9a6e-000000000102', 'Naplo', 'naplo'),
    ('5e1f0c2a-7d3b-4c11-9a6e-000000000001', '5e1f0c2a-7d3b-4c11-9a6e-000000000103', 'User', 'user'),
    ('5e1f0c2a-7d3b-4c11-9a6e-000000000001', '5e1f0c2a-7d3b-4c11-9a6e-000000000104', 'Szolgalat', 'szolgalat'),
    ('5e1f0c2a-7d3b-4c11-9a6e-000000000001', '5e1f0c2a-7d3b-4c11-9a6e-000000000105', 'Kozpont', 'kozpont'),
    ('5e1f0c2a-7d3b-4c11-9a6e-000000000001', '5e1f0c2a-7d3b-4c11-9a6e-000000000106', 'HSNY', 'hsny'),
    ('5e1f0c2a-7d3b-4c11-9a6e-000000000001', '5e1f0c2a-7d3b-4c11-9a6e-000000000107', 'SzocEtk', 'szocetk'),
    ('5e1f0c2a-7d3b-4c11-9a6e-000000000001', '5e1f0c2a-7d3b-4c11-9a6e-000000000108', 'Penzugy', 'penzugy')
INSERT INTO aspnet_Users (ApplicationId, UserId, UserName, LoweredUserName, IsAnonymous, LastActivityDate)
    VALUES ('5e1f0c2a-7d3b-4c11-9a6e-000000000001', '5e1f0c2a-7d3b-4c11-9a6e-000000000201', 'admin', 'admin', 0, '2024.01.01')
INSERT INTO aspnet_Membership (ApplicationId, UserId, Password, PasswordFormat, PasswordSalt, Email, LoweredEmail, IsApproved, IsLockedOut,
    CreateDate, LastLoginDate, LastPasswordChangedDate, LastLockoutDate, FailedPasswordAttemptCount, FailedPasswordAttemptWindowStart,
    FailedPasswordAnswerAttemptCount, FailedPasswordAnswerAttemptWindowStart)
    VALUES ('5e1f0c2a-7d3b-4c11-9a6e-000000000001', '5e1f0c2a-7d3b-4c11-9a6e-000000000201', 'KTWlLo99WVbjP+BZtGjHI8V61XY=', 1, 'c3lub3JvLWFkbWluc2FsdA==',
        'admin@localhost', 'admin@localhost', 1, 0, '2024.01.01', '2024.01.01', '2024.01.01', '1754.01.01', 0, '1754.01.01', 0, '1754.01.01')
INSERT INTO aspnet_UsersInRoles (UserId, RoleId)
    SELECT '5e1f0c2a-7d3b-4c11-9a6e-000000000201', RoleId FROM aspnet_Roles
INSERT INTO aspnet_DataBases (DataBaseName, Catalog, Lejar, ChangePasswd, BinData) VALUES ('Synoro ügyfél', 'synoro_ugyfel', '2099.12.31', 0, NULL)
INSERT INTO aspnet_UsersInDataBases (UserId, DataBaseID) VALUES ('5e1f0c2a-7d3b-4c11-9a6e-000000000201', 1)
GO

-- ============================================================ Admin (Admin/aspnet_Users_Select: SelData_aspnet_Users)
CREATE VIEW Users_View AS
SELECT AU.UserId, AU.UserName, AU.LastActivityDate,
    (SELECT STRING_AGG(AR.RoleName, ',') FROM aspnet_Roles AS AR
        WHERE AR.RoleId IN (SELECT UI.RoleId FROM aspnet_UsersInRoles AS UI WHERE UI.UserId = AU.UserId)) AS RolesL,
    (SELECT STRING_AGG(AD.Catalog, ',') FROM aspnet_DataBases AS AD
        WHERE AD.DataBasesID IN (SELECT UD.DataBaseID FROM aspnet_UsersInDataBases AS UD WHERE UD.UserId = AU.UserId)) AS DatabaseL,
    (SELECT AP.IsLockedOut FROM aspnet_Membership AS AP WHERE AP.UserId = AU.UserId) AS IsLockedOut
FROM aspnet_Users AS AU
GO
