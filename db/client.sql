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

-- ============================================================ issue 06: CsGyJTorzsek (CsGyJ registers and code tables)
CREATE TABLE AdomanyTipusok (
    AdomanyID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE CsGyJAdossagTipusok (
    AdossagID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE CsGyJAdosKezelIdoElottMegszunOka (
    MegszunOkId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE CsGyJUgyintezesTipusai (
    UgyintezesId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    RovidNev nvarchar(50) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE CsGsJEgyutmFentartIndok (
    IndokID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE CsGyJJavElutOka (
    JavElutOkaID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE CsGyJJavMegszuntOka (
    JavMegszuntOkaID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE CsGsJKapcsTartRendszTipus (
    KapcsolatID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE CsGyJPrevSzolgTipus (
    PrevSzolgTipusID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1,
    Ours bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE GYJVeszOka (
    VeszelyOkID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    Focsoport char(1) NULL
)
GO
CREATE TABLE CsGyTJelzorendszer (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE SzeTitulus (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(50) NULL
)
GO
CREATE TABLE JogiSzemely (
    JogiSzemelyID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nev nvarchar(200) NULL,
    Adoszam varchar(20) NULL,
    Megjegyzes nvarchar(max) NULL,
    Aktiv bit NOT NULL DEFAULT 1,
    TitulusID int NULL,
    Mobil varchar(30) NULL,
    ListaRovidNev nvarchar(50) NULL,
    TipusID int NULL,
    KontaktSzemelyNeve nvarchar(100) NULL,
    KontaktSzemelyTelSzam varchar(30) NULL,
    KontaktSzemelyEmail varchar(100) NULL,
    RogzitoUser nvarchar(50) NULL,
    RogzitesDatum datetime NULL,
    Fajta nvarchar(50) NULL,
    MasIntezmeny bit NOT NULL DEFAULT 0,
    Email varchar(100) NULL,
    SzMobil varchar(30) NULL
)
GO
CREATE TABLE CimTelephely (
    TelephelyID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    JogiSzemelyID int NULL,
    TelepulesID int NULL,
    KozterID int NULL,
    KoztJellegeID int NULL,
    Hazszam varchar(20) NULL,
    Kerulet varchar(10) NULL,
    HSzVHRSz bit NULL,
    Epulet varchar(10) NULL,
    LepcsoHaz varchar(10) NULL,
    Emelet varchar(10) NULL,
    Ajto varchar(10) NULL,
    Helyrajziszam varchar(30) NULL
)
GO
CREATE VIEW CsJyJJeltRView AS
SELECT J.JogiSzemelyID, J.Nev, J.Adoszam, J.Aktiv, J.KontaktSzemelyTelSzam, J.KontaktSzemelyEmail, ST.Megnevezes AS Titulus,
    J.TipusID, JT.Megnevezes AS TipusNev, J.Mobil, J.Fajta, J.MasIntezmeny, J.Email, J.SzMobil,
    (SELECT TOP 1 CASE T.HSzVHRSz WHEN 1 THEN TRIM(CT.IrSzam) + ' ' + CT.TelepulesNev + ', Helyrajzi szám: ' + T.Helyrajziszam
        ELSE TRIM(CT.IrSzam) + ' ' + CT.TelepulesNev + ',' + ISNULL(' ' + CU.KozteruletNev, '') + ISNULL(' ' + CKJ.Megnevezes, '') + ISNULL(' ' + T.Hazszam + '.', '') END
     FROM CimTelephely T
     LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = T.TelepulesID
     LEFT OUTER JOIN CimKozterulet CU ON CU.KozteruletID = T.KozterID
     LEFT OUTER JOIN CimKozterJellege CKJ ON CKJ.KozJellegID = T.KoztJellegeID
     WHERE T.JogiSzemelyID = J.JogiSzemelyID ORDER BY T.TelephelyID) AS Cim,
    JT.Megnevezes AS JelzorendszerNeve
FROM JogiSzemely J
LEFT OUTER JOIN SzeTitulus ST ON ST.ID = J.TitulusID
LEFT OUTER JOIN CsGyTJelzorendszer JT ON JT.ID = J.TipusID
GO
CREATE TABLE Intezmeny (
    IntezmenyID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IntezmenyNeve nvarchar(200) NULL,
    Torzsszam int NULL,
    StatFotev int NULL,
    MegyeKod varchar(2) NULL,
    Telefon varchar(20) NULL,
    Email varchar(50) NULL,
    HonlapCim varchar(100) NULL,
    ModulAzon varchar(20) NULL,
    IntTelepAzon varchar(10) NULL,
    IntTelephelyAzon varchar(20) NULL,
    TelepulesID int NULL,
    KozterID int NULL,
    KoztJellegeID int NULL,
    HSzVHRSz bit NULL,
    Hazszam varchar(20) NULL,
    Helyrajziszam varchar(30) NULL,
    Epulet varchar(10) NULL,
    LepcsoHaz varchar(10) NULL,
    Emelet varchar(10) NULL,
    Ajto varchar(10) NULL
)
GO
CREATE TABLE IntezmenyTelephely (
    TelephelyID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IntezmenyID int NULL,
    TelepulesID int NULL,
    KozterID int NULL,
    KoztJellegeID int NULL,
    Hazszam varchar(20) NULL,
    Szekhely bit NULL,
    HSzVHRSz bit NULL,
    Epulet varchar(10) NULL,
    LepcsoHaz varchar(10) NULL,
    Emelet varchar(10) NULL,
    Ajto varchar(10) NULL,
    Helyrajziszam varchar(30) NULL,
    TelephelyAzonosito varchar(20) NULL,
    TelephelyNev nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE CsGyJGesztorTel (
    GesztorID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IntezmenyID int NULL,
    TelepulesID int NULL,
    TelepulesAzonosito varchar(20) NULL
)
GO
CREATE TABLE Dolgozo (
    DolgozoID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DolgozoNev nvarchar(200) NULL,
    DolgozoSzulNev nvarchar(200) NULL,
    TitulusID int NULL,
    Vez_Nev nvarchar(100) NULL,
    Uto_Nev nvarchar(100) NULL,
    LeanyKoriVezNev nvarchar(100) NULL,
    LeanykoriUtoNev nvarchar(100) NULL,
    Neme int NULL,
    MunkaKezdete datetime NULL,
    MunkaVege datetime NULL,
    Telefon varchar(30) NULL,
    Mobil varchar(30) NULL,
    EMail varchar(100) NULL,
    Skype varchar(100) NULL,
    Aktiv bit NOT NULL DEFAULT 1,
    rontott bit NOT NULL DEFAULT 0,
    UserName nvarchar(256) NULL,
    VegzettsegID int NULL,
    FelsofokuVegzettsegeVan bit NULL,
    KozepfokuVegzettsegeVan bit NULL,
    OKJ bit NULL,
    FOKSZ bit NULL,
    KOP bit NULL,
    SzolgVagyKp int NULL,
    TipusID int NULL,
    JogviszonyID int NULL,
    TelepulesID int NULL,
    KozterID int NULL,
    KoztJellegeID int NULL,
    HSzVHRSz bit NULL,
    Hazszam varchar(20) NULL,
    Helyrajziszam varchar(30) NULL,
    Epulet varchar(10) NULL,
    LepcsoHaz varchar(10) NULL,
    Emelet varchar(10) NULL,
    Ajto varchar(10) NULL,
    AnyjaVezNev nvarchar(100) NULL,
    AnyjaUtoNev nvarchar(100) NULL,
    SzulIdo datetime NULL,
    SzulHely int NULL,
    AlapfokuVegzRend bit NULL,
    Kozfogis bit NULL,
    EloirtSzakkRend int NULL,
    Erettsegi bit NULL,
    Reszmunkaidos bit NULL,
    RogzitoUser nvarchar(50) NULL,
    RogzitesDatum datetime NULL
)
GO
CREATE TABLE CsGyJDolgozoMunkakorData (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DolgozoID int NULL,
    TelephelyID int NULL,
    MunkakorID int NULL,
    Munkarend int NULL,
    MunkaorakSzama decimal(9,2) NULL
)
GO
CREATE VIEW CsGyJDolgozoSelect AS
SELECT D.DolgozoID, D.DolgozoNev, ISNULL(ST.Megnevezes + ' ', '') + D.DolgozoNev AS DolgozoNeveTit,
    CONVERT(varchar(10), D.SzulIdo, 102) AS SzulIdoS, D.AnyjaVezNev + ' ' + D.AnyjaUtoNev AS AnyjaNeve,
    CASE D.JogviszonyID WHEN 1 THEN 'közalkalmazott' WHEN 2 THEN 'megbízási szerződéses' WHEN 3 THEN 'önkéntes' WHEN 4 THEN 'egyéb' WHEN 5 THEN 'munkaszerződéses' ELSE '' END AS DolgozoVegzets,
    D.TipusID AS DolgozoTipus,
    CASE D.TipusID WHEN 3 THEN 'Intézményvezető' WHEN 4 THEN 'Családsegítő' WHEN 5 THEN 'Esetmenedzser' WHEN 6 THEN 'Fogyatékosságügyi tanácsadó'
        WHEN 7 THEN 'Szociális asszisztens' WHEN 8 THEN 'Tanácsadó' WHEN 9 THEN 'Óvodai és iskolai szociális segítő' ELSE '' END AS DolgozoTipusName,
    CONVERT(varchar(10), D.MunkaKezdete, 102) AS MunkaKezdeteS, CONVERT(varchar(10), D.MunkaVege, 102) AS MunkaVegeS,
    D.Aktiv, D.rontott, D.SzolgVagyKp, D.UserName
FROM Dolgozo D
LEFT OUTER JOIN SzeTitulus ST ON ST.ID = D.TitulusID
GO
CREATE TABLE CsGyJPanasztetel (
    PanaszID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UgyfelId int NULL,
    Datum datetime NULL,
    Targy nvarchar(500) NULL,
    Szoveg nvarchar(max) NULL,
    Eredmeny nvarchar(max) NULL,
    SzolgVKp varchar(10) NULL,
    RogzitoUser nvarchar(50) NULL,
    RogzitesDatum datetime NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE VIEW PanaszView AS
SELECT P.PanaszID, P.UgyfelId, P.Datum, P.Targy, P.Eredmeny, U.UgyfelNev, U.SzulIdoS, P.SzolgVKp, P.Rontott
FROM CsGyJPanasztetel P
LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = P.UgyfelId
GO
