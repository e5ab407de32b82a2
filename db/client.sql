-- synoro client database (one per client office; connection string SynoroEntity + Initial Catalog from the Catalog
-- cookie, e.g. synoro_ugyfel). Plain T-SQL; the SQL Server stand-in (stubs/SqlServer) builds it on first use.
-- Each module adds its tables at the end, under a comment naming the module: one CREATE TABLE per table.

-- ============================================================ start: ids, parameters (DataBaseFuncClass.newid, ClsGetDBParam, GetDBParam)
CREATE TABLE AUTO_IDS (
    tablanev varchar(50) NOT NULL PRIMARY KEY,
    id int NOT NULL
)
GO
CREATE TABLE DBParams (
    ParamName varchar(50) NOT NULL PRIMARY KEY,
    ParamType smallint NOT NULL,
    ParamValue varchar(200) NULL
)
GO

-- ============================================================ start: the log (Class/Log.cs NewLog, ClsLogForms, ClsLogField, Admin/LogFormsData, Admin/LogFieldsData)
CREATE TABLE Log (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ModulID int NULL,
    MenuID int NULL,
    UserName varchar(50) NULL,
    LogDate datetime NULL,
    FormCaption varchar(200) NULL,
    EventType smallint NULL,
    Event varchar(max) NULL,
    RekordAzonosito varchar(1000) NULL
)
GO
CREATE TABLE LogForms (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MenuID int NOT NULL,
    FormCaption varchar(200) NULL,
    ToLog bit NOT NULL DEFAULT 1,
    RekordAzonosito varchar(200) NULL
)
GO
CREATE TABLE LogField (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MenuID int NOT NULL,
    TableName varchar(100) NULL,
    FieldName varchar(100) NULL,
    FieldCaption varchar(200) NULL,
    ToLog bit NOT NULL DEFAULT 1,
    FieldType char(1) NULL
)
GO
CREATE TABLE SzeugyfelLog (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UgyfelID int NULL,
    UserName varchar(50) NULL,
    LogDate datetime NULL,
    Event varchar(max) NULL
)
GO

-- ============================================================ issue 04: Common (address and person code tables, institution data, document templates)
CREATE TABLE CimOrszag (
    OrszagID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    OrszagNev varchar(100) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE CimTelepules (
    TelepulesID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TelepulesNev varchar(100) NULL,
    IrSzam varchar(10) NULL,
    Kerulet varchar(10) NULL,
    OrszagID int NULL,
    Aktiv bit NOT NULL DEFAULT 1,
    hasznalt bit NOT NULL DEFAULT 0,
    HaszDate datetime NULL
)
GO
CREATE TABLE CimKozterulet (
    KozteruletID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    KozteruletNev varchar(100) NULL,
    Aktiv bit NOT NULL DEFAULT 1,
    hasznalt bit NOT NULL DEFAULT 0,
    HaszDate datetime NULL
)
GO
CREATE TABLE CimKozterJellege (
    KozJellegID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes varchar(100) NULL,
    Aktiv bit NOT NULL DEFAULT 1,
    hasznalt bit NOT NULL DEFAULT 0,
    HaszDate datetime NULL
)
GO
CREATE TABLE SzeAllampolgarsag (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes varchar(100) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE SzeSzakkepzettseg (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes varchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE SzeSzulTelepules (
    TelepulesID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TelepulesNev varchar(100) NULL,
    Kerulet varchar(10) NULL,
    OrszagID int NULL,
    Aktiv bit NOT NULL DEFAULT 1,
    hasznalt bit NOT NULL DEFAULT 0,
    HaszDate datetime NULL
)
GO
CREATE TABLE Iratminta (
    IratmintaID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IratmintaMegnevezes varchar(200) NULL,
    Filename varchar(200) NULL,
    Tipusa int NULL
)
GO
CREATE TABLE Intezmeny (
    IntezmenyID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IntezmenyNeve varchar(200) NULL,
    Torzsszam int NULL,
    StatFotev int NULL,
    MegyeKod int NULL,
    Telefon varchar(20) NULL,
    Email varchar(50) NULL,
    HonlapCim varchar(100) NULL,
    ModulAzon varchar(10) NULL
)
GO
CREATE TABLE IntezmenyTelephely (
    TelephelyID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IntezmenyID int NULL,
    Szekhely bit NOT NULL DEFAULT 0,
    TelephelyNev varchar(100) NULL,
    TelephelyAzonosito varchar(20) NULL,
    TelepulesID int NULL,
    KozterID int NULL,
    KoztJellegeID int NULL,
    Hazszam varchar(20) NULL,
    Helyrajziszam varchar(30) NULL,
    Epulet varchar(10) NULL,
    LepcsoHaz varchar(10) NULL,
    Emelet varchar(10) NULL,
    Ajto varchar(10) NULL,
    HSZvHRSZ bit NOT NULL DEFAULT 0,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE CsGyJGesztorTel (
    GesztorID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IntezmenyID int NULL,
    TelepulesID int NULL,
    TelepulesAzonosito int NULL
)
GO
