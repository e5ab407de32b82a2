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
-- end of issue 06: CsGyJTorzsek

-- ============================================================ issue 11: SzocEtk social catering
-- persons of catering and home assistance (EtkUgyfel_Select, InsData_EtkUgyfel); also read by the CsGyJ client pages
CREATE TABLE SzeUgyfel (
    UgyfelID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TitulusID int NULL,
    Vez_Nev nvarchar(100) NULL,
    Uto_Nev nvarchar(100) NULL,
    Neme int NULL,
    SzulIdo datetime NULL,
    SzulHely int NULL,
    AnyjaVezNev nvarchar(100) NULL,
    AnyjaUtoNev nvarchar(100) NULL,
    TAJSzam nvarchar(20) NULL,
    Telefon nvarchar(50) NULL,
    Mobil nvarchar(50) NULL,
    EMail nvarchar(100) NULL,
    Aktiv bit NOT NULL DEFAULT 1,
    SzocTipusID int NOT NULL DEFAULT 1,
    CselekvokepesID int NULL,
    KepviseloID int NULL,
    rontott bit NOT NULL DEFAULT 0
)
GO
CREATE VIEW EtkUgyfelAdatokCimmel AS
SELECT UgyfelID, TitulusID, '' AS TitulusNev, Vez_Nev + ' ' + Uto_Nev AS UgyfelNev, Vez_Nev + ' ' + Uto_Nev AS UgyfelNevTitu,
    Neme, SzulIdo, CONVERT(nvarchar(10), SzulIdo, 102) AS SzulIdoS, SzulHely, AnyjaVezNev + ' ' + AnyjaUtoNev AS AnyjaNeve,
    Mobil, Telefon, EMail, SzocTipusID AS Tipus, TAJSzam, Aktiv, '' AS UgyfelCim, rontott, SzocTipusID, KepviseloID, CselekvokepesID
FROM SzeUgyfel
GO
CREATE VIEW EtkUgyfelAdatok AS
SELECT UgyfelID, Vez_Nev + ' ' + Uto_Nev AS UgyfelNev, CONVERT(nvarchar(10), SzulIdo, 102) AS SzulIdoS, AnyjaVezNev + ' ' + AnyjaUtoNev AS AnyjaNeve, '' AS UgyfelCim
FROM SzeUgyfel
GO
CREATE VIEW UgyfelAdatokAll AS
SELECT UgyfelID, Vez_Nev + ' ' + Uto_Nev AS UgyfelNev, CONVERT(nvarchar(10), SzulIdo, 102) AS SzulIdoS, AnyjaVezNev + ' ' + AnyjaUtoNev AS AnyjaNeve, '' AS UgyfelCim
FROM SzeUgyfel
GO
-- households (Haztartas_Insert, Haztartas_Select, EgyHaztartasClass)
CREATE TABLE SzeHaztartas (
    HaztartasID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HaztSzama int NULL,
    RogzitesDatuma datetime NULL
)
GO
CREATE TABLE SzeTag (
    SzeTagID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UgyfelID int NULL,
    TagID int NULL,
    HaztartasID int NULL,
    RogzitesDatuma datetime NULL,
    rontott bit NOT NULL DEFAULT 0
)
GO
CREATE VIEW ViewHaztartas AS
SELECT T.SzeTagID, T.TagID, T.HaztartasID, U.UgyfelNev, U.SzulIdoS, U.AnyjaNeve, U.UgyfelCim, H.HaztSzama AS HaztSzam, T.rontott
FROM SzeTag T LEFT OUTER JOIN UgyfelAdatokAll U ON U.UgyfelID = T.TagID LEFT OUTER JOIN SzeHaztartas H ON H.HaztartasID = T.HaztartasID
GO
-- code tables
CREATE TABLE EtkezElutindok (
    EtkElutindokID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EtkElutindok nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE EtkMunkakor (
    EtkMunkakorID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EtkMunkakorNev nvarchar(200) NULL
)
GO
CREATE TABLE EtkezDijSavok (
    EtkezTerDijSavokID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MinLove decimal(18,2) NOT NULL DEFAULT 0,
    MaxLove decimal(18,2) NOT NULL DEFAULT 0,
    TerDij decimal(18,2) NOT NULL DEFAULT 0,
    SzallDij decimal(18,2) NOT NULL DEFAULT 0,
    SzallDijSzun decimal(18,2) NOT NULL DEFAULT 0,
    csalados bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE EtkezTerDijSzamMod (
    TerDijSzamMod int NOT NULL DEFAULT 0,
    TerDijFixAr decimal(18,2) NOT NULL DEFAULT 0,
    TerDijFixFiz decimal(18,2) NOT NULL DEFAULT 0,
    SzallDijSzamMod int NOT NULL DEFAULT 0,
    SzallDijFixAr decimal(18,2) NOT NULL DEFAULT 0,
    SzallDijSzunFixAr decimal(18,2) NOT NULL DEFAULT 0
)
GO
CREATE TABLE EtkezFozoKonyha (
    EtkFozoKonyhaID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    KonyhaNeve nvarchar(200) NULL,
    TelepulesID int NULL,
    KozterID int NULL,
    KoztJellegeID int NULL,
    Hazszam nvarchar(20) NULL,
    HSzVHRSz int NULL,
    Epulet nvarchar(20) NULL,
    LepcsoHaz nvarchar(20) NULL,
    Emelet nvarchar(20) NULL,
    Ajto nvarchar(20) NULL,
    Helyrajziszam nvarchar(50) NULL,
    KontaktSzemelyNeve nvarchar(100) NULL,
    KontaktSzemelyTelSzam nvarchar(50) NULL,
    KontaktSzemelyEmail nvarchar(100) NULL,
    Aktiv bit NOT NULL DEFAULT 1,
    okolts decimal(18,2) NOT NULL DEFAULT 0,
    dietokolts decimal(18,2) NOT NULL DEFAULT 0
)
GO
CREATE VIEW EtkFozoKonyhaView AS
SELECT EtkFozoKonyhaID, KonyhaNeve, Aktiv, ISNULL(Hazszam, '') AS KCim
FROM EtkezFozoKonyha
GO
-- requests (EtkKerelem, EtkKerelem_Insert, EtkKerelem_Select, InsData_EtkKerelem, ListEtkKerelem)
CREATE TABLE EtkezKerelem (
    EtkKerelemID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BeerkezesDatuma datetime NULL,
    Iktatoszam nvarchar(50) NULL,
    Kerbrivemex_Nev nvarchar(200) NULL,
    UgyfelID int NULL,
    KerelmezesModja int NULL,
    PotlasIktatoszam nvarchar(50) NULL,
    PotlasDatuma datetime NULL,
    CB1 bit NOT NULL DEFAULT 0,
    CB2 bit NOT NULL DEFAULT 0,
    CB3 bit NOT NULL DEFAULT 0,
    CB4 bit NOT NULL DEFAULT 0,
    CB5 bit NOT NULL DEFAULT 0,
    CB6 bit NOT NULL DEFAULT 0,
    CB7 bit NOT NULL DEFAULT 0,
    CB8 bit NOT NULL DEFAULT 0,
    CB9 bit NOT NULL DEFAULT 0,
    CB10 bit NOT NULL DEFAULT 0,
    CB11 bit NOT NULL DEFAULT 0,
    CB12 bit NOT NULL DEFAULT 0,
    CB13 bit NOT NULL DEFAULT 0,
    CB14 bit NOT NULL DEFAULT 0,
    CB15 bit NOT NULL DEFAULT 0,
    CB16 bit NOT NULL DEFAULT 0,
    CB17 bit NOT NULL DEFAULT 0,
    CB18 bit NOT NULL DEFAULT 0,
    CB19 bit NOT NULL DEFAULT 0,
    CB20 bit NOT NULL DEFAULT 0,
    CB21 bit NOT NULL DEFAULT 0,
    CB22 bit NOT NULL DEFAULT 0,
    CB23 bit NOT NULL DEFAULT 0,
    CB24 bit NOT NULL DEFAULT 0,
    CB25 bit NOT NULL DEFAULT 0,
    CB26 bit NOT NULL DEFAULT 0,
    CB27 bit NOT NULL DEFAULT 0,
    CB28 bit NOT NULL DEFAULT 0,
    CB29 bit NOT NULL DEFAULT 0,
    CB30 bit NOT NULL DEFAULT 0,
    CB31 bit NOT NULL DEFAULT 0,
    Egyeb nvarchar(max) NULL,
    Allapot int NULL,
    AllapotDatum datetime NULL,
    UgyintezoID int NULL,
    ElutIktatoSzam nvarchar(50) NULL,
    PotlasHatIdo datetime NULL,
    VarEllat bit NOT NULL DEFAULT 0,
    Tamogat bit NOT NULL DEFAULT 0,
    rontott bit NOT NULL DEFAULT 0,
    KonyhaID int NULL,
    Dietas bit NOT NULL DEFAULT 0,
    EtkezJogcimID int NULL,
    TelephelyID int NULL,
    IngyenKaja bit NOT NULL DEFAULT 0,
    ElutDatum datetime NULL,
    JogeroreEmelkedesDatuma datetime NULL,
    Fellebbezett bit NOT NULL DEFAULT 0,
    ElutOkaID int NULL,
    EtkezModja int NULL,
    IncomeWage decimal(18,2) NOT NULL DEFAULT 0,
    IncomeBusiness decimal(18,2) NOT NULL DEFAULT 0,
    IncomeSick decimal(18,2) NOT NULL DEFAULT 0,
    IncomeRetired decimal(18,2) NOT NULL DEFAULT 0,
    IncomeAutonomy decimal(18,2) NOT NULL DEFAULT 0,
    IncomeOther decimal(18,2) NOT NULL DEFAULT 0,
    Income decimal(18,2) NOT NULL DEFAULT 0,
    KikuldDatuma datetime NULL,
    AtvetelDatuma datetime NULL,
    Tertimegjegy nvarchar(200) NULL,
    Megjegyzes nvarchar(max) NULL,
    AtadIktatoSzam nvarchar(50) NULL,
    AtadDatum datetime NULL,
    MasFizetDijat bit NOT NULL DEFAULT 0,
    MasFizetDijatID int NULL,
    FizetoKezd datetime NULL,
    FizetoVege datetime NULL,
    Rogzito nvarchar(50) NULL,
    RogzitesDatuma datetime NULL
)
GO
CREATE TABLE EtkKerelemIndokoltsag (
    EtkIndokID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EtkKerelemID int NULL,
    EtkIndokoltsagAllapota int NULL,
    VizsgalatIdeje datetime NULL
)
GO
-- catering (Etkeztetesek, Etkeztetesek_Insert, Etkeztetesek_Select, InsData_Etkeztetesek, TerDijParams)
CREATE TABLE EtkezFelvetel (
    EtkFelvetelID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    KerelemID int NULL,
    UgyfelID int NULL,
    FelvUgyiratszam nvarchar(50) NULL,
    FelvetelDatuma datetime NULL,
    VarBentlak bit NOT NULL DEFAULT 0,
    IdotartamID int NULL,
    Elfogadta bit NOT NULL DEFAULT 0,
    EtkezModja int NULL,
    rontott bit NOT NULL DEFAULT 0,
    KonyhaID int NULL,
    Dietas bit NOT NULL DEFAULT 0,
    TelephelyID int NULL,
    JogosultsagKezd datetime NULL,
    JogosultsagVege datetime NULL,
    Fellebezett bit NOT NULL DEFAULT 0,
    FellebezettDatum datetime NULL,
    FellebezettEredmeny nvarchar(200) NULL,
    Megjegyzes nvarchar(max) NULL,
    UgyintezoID int NULL,
    Income decimal(18,2) NOT NULL DEFAULT 0,
    IngyenKaja bit NOT NULL DEFAULT 0,
    SzemTerDij decimal(18,2) NOT NULL DEFAULT 0,
    SzallDij decimal(18,2) NOT NULL DEFAULT 0,
    SzallDijSzab decimal(18,2) NOT NULL DEFAULT 0,
    IngyenSzall bit NOT NULL DEFAULT 0,
    MasFizetDijat bit NOT NULL DEFAULT 0,
    MasFizetDijatID int NULL,
    FizetoKezd datetime NULL,
    FizetoVege datetime NULL,
    AktIncome decimal(18,2) NOT NULL DEFAULT 0,
    AktIngyenKaja bit NOT NULL DEFAULT 0,
    AktSzemTerDij decimal(18,2) NOT NULL DEFAULT 0,
    AktSzallDij decimal(18,2) NOT NULL DEFAULT 0,
    AktSzallDijSzab decimal(18,2) NOT NULL DEFAULT 0,
    AktIngyenSzall bit NOT NULL DEFAULT 0,
    AktMasFizetDijat bit NOT NULL DEFAULT 0,
    AktMasFizetDijatID int NULL,
    AktMegszunt bit NOT NULL DEFAULT 0,
    Megszunt bit NOT NULL DEFAULT 0,
    MegszOkaID int NULL,
    MegszUgyiratszam nvarchar(50) NULL,
    Megsz_HatKelte datetime NULL,
    Rogzito nvarchar(50) NULL,
    RogzitesDatuma datetime NULL
)
GO
CREATE VIEW EtkeztetesekView AS
SELECT EF.*, U.TitulusNev, U.UgyfelNev, U.SzulIdoS, U.AnyjaNeve, U.TAJSzam, F.UgyfelNev AS FUgyfelNev,
    CONVERT(nvarchar(10), EF.JogosultsagKezd, 102) AS JogosultsagKezdS, CONVERT(nvarchar(10), EF.JogosultsagVege, 102) AS JogosultsagVegeS,
    CONVERT(nvarchar(10), EF.Megsz_HatKelte, 102) AS Megsz_HatKelteS, NULL AS SzunetKezdS, NULL AS SzunetVegeS, '' AS URL
FROM EtkezFelvetel EF LEFT OUTER JOIN EtkUgyfelAdatokCimmel U ON U.UgyfelID = EF.UgyfelID LEFT OUTER JOIN EtkUgyfelAdatokCimmel F ON F.UgyfelID = EF.MasFizetDijatID
GO
CREATE VIEW EtkezesekView AS
SELECT * FROM EtkeztetesekView
GO
-- the monthly plan and use (EtkezHaviClass, CsopHaviTervFelad, ListHaviTerv, EtkTDNy)
CREATE TABLE EtkezHavi (
    EtkezHaviID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EtkezFelvetelID int NULL,
    UgyfelID int NULL,
    FizetoID int NULL,
    ev int NULL,
    honap int NULL,
    EtkezModja int NULL,
    terv1 bit NOT NULL DEFAULT 0,
    terv2 bit NOT NULL DEFAULT 0,
    terv3 bit NOT NULL DEFAULT 0,
    terv4 bit NOT NULL DEFAULT 0,
    terv5 bit NOT NULL DEFAULT 0,
    terv6 bit NOT NULL DEFAULT 0,
    terv7 bit NOT NULL DEFAULT 0,
    terv8 bit NOT NULL DEFAULT 0,
    terv9 bit NOT NULL DEFAULT 0,
    terv10 bit NOT NULL DEFAULT 0,
    terv11 bit NOT NULL DEFAULT 0,
    terv12 bit NOT NULL DEFAULT 0,
    terv13 bit NOT NULL DEFAULT 0,
    terv14 bit NOT NULL DEFAULT 0,
    terv15 bit NOT NULL DEFAULT 0,
    terv16 bit NOT NULL DEFAULT 0,
    terv17 bit NOT NULL DEFAULT 0,
    terv18 bit NOT NULL DEFAULT 0,
    terv19 bit NOT NULL DEFAULT 0,
    terv20 bit NOT NULL DEFAULT 0,
    terv21 bit NOT NULL DEFAULT 0,
    terv22 bit NOT NULL DEFAULT 0,
    terv23 bit NOT NULL DEFAULT 0,
    terv24 bit NOT NULL DEFAULT 0,
    terv25 bit NOT NULL DEFAULT 0,
    terv26 bit NOT NULL DEFAULT 0,
    terv27 bit NOT NULL DEFAULT 0,
    terv28 bit NOT NULL DEFAULT 0,
    terv29 bit NOT NULL DEFAULT 0,
    terv30 bit NOT NULL DEFAULT 0,
    terv31 bit NOT NULL DEFAULT 0,
    d1 bit NOT NULL DEFAULT 0,
    d2 bit NOT NULL DEFAULT 0,
    d3 bit NOT NULL DEFAULT 0,
    d4 bit NOT NULL DEFAULT 0,
    d5 bit NOT NULL DEFAULT 0,
    d6 bit NOT NULL DEFAULT 0,
    d7 bit NOT NULL DEFAULT 0,
    d8 bit NOT NULL DEFAULT 0,
    d9 bit NOT NULL DEFAULT 0,
    d10 bit NOT NULL DEFAULT 0,
    d11 bit NOT NULL DEFAULT 0,
    d12 bit NOT NULL DEFAULT 0,
    d13 bit NOT NULL DEFAULT 0,
    d14 bit NOT NULL DEFAULT 0,
    d15 bit NOT NULL DEFAULT 0,
    d16 bit NOT NULL DEFAULT 0,
    d17 bit NOT NULL DEFAULT 0,
    d18 bit NOT NULL DEFAULT 0,
    d19 bit NOT NULL DEFAULT 0,
    d20 bit NOT NULL DEFAULT 0,
    d21 bit NOT NULL DEFAULT 0,
    d22 bit NOT NULL DEFAULT 0,
    d23 bit NOT NULL DEFAULT 0,
    d24 bit NOT NULL DEFAULT 0,
    d25 bit NOT NULL DEFAULT 0,
    d26 bit NOT NULL DEFAULT 0,
    d27 bit NOT NULL DEFAULT 0,
    d28 bit NOT NULL DEFAULT 0,
    d29 bit NOT NULL DEFAULT 0,
    d30 bit NOT NULL DEFAULT 0,
    d31 bit NOT NULL DEFAULT 0,
    szall1 bit NOT NULL DEFAULT 0,
    szall2 bit NOT NULL DEFAULT 0,
    szall3 bit NOT NULL DEFAULT 0,
    szall4 bit NOT NULL DEFAULT 0,
    szall5 bit NOT NULL DEFAULT 0,
    szall6 bit NOT NULL DEFAULT 0,
    szall7 bit NOT NULL DEFAULT 0,
    szall8 bit NOT NULL DEFAULT 0,
    szall9 bit NOT NULL DEFAULT 0,
    szall10 bit NOT NULL DEFAULT 0,
    szall11 bit NOT NULL DEFAULT 0,
    szall12 bit NOT NULL DEFAULT 0,
    szall13 bit NOT NULL DEFAULT 0,
    szall14 bit NOT NULL DEFAULT 0,
    szall15 bit NOT NULL DEFAULT 0,
    szall16 bit NOT NULL DEFAULT 0,
    szall17 bit NOT NULL DEFAULT 0,
    szall18 bit NOT NULL DEFAULT 0,
    szall19 bit NOT NULL DEFAULT 0,
    szall20 bit NOT NULL DEFAULT 0,
    szall21 bit NOT NULL DEFAULT 0,
    szall22 bit NOT NULL DEFAULT 0,
    szall23 bit NOT NULL DEFAULT 0,
    szall24 bit NOT NULL DEFAULT 0,
    szall25 bit NOT NULL DEFAULT 0,
    szall26 bit NOT NULL DEFAULT 0,
    szall27 bit NOT NULL DEFAULT 0,
    szall28 bit NOT NULL DEFAULT 0,
    szall29 bit NOT NULL DEFAULT 0,
    szall30 bit NOT NULL DEFAULT 0,
    szall31 bit NOT NULL DEFAULT 0,
    szabszall1 bit NOT NULL DEFAULT 0,
    szabszall2 bit NOT NULL DEFAULT 0,
    szabszall3 bit NOT NULL DEFAULT 0,
    szabszall4 bit NOT NULL DEFAULT 0,
    szabszall5 bit NOT NULL DEFAULT 0,
    szabszall6 bit NOT NULL DEFAULT 0,
    szabszall7 bit NOT NULL DEFAULT 0,
    szabszall8 bit NOT NULL DEFAULT 0,
    szabszall9 bit NOT NULL DEFAULT 0,
    szabszall10 bit NOT NULL DEFAULT 0,
    szabszall11 bit NOT NULL DEFAULT 0,
    szabszall12 bit NOT NULL DEFAULT 0,
    szabszall13 bit NOT NULL DEFAULT 0,
    szabszall14 bit NOT NULL DEFAULT 0,
    szabszall15 bit NOT NULL DEFAULT 0,
    szabszall16 bit NOT NULL DEFAULT 0,
    szabszall17 bit NOT NULL DEFAULT 0,
    szabszall18 bit NOT NULL DEFAULT 0,
    szabszall19 bit NOT NULL DEFAULT 0,
    szabszall20 bit NOT NULL DEFAULT 0,
    szabszall21 bit NOT NULL DEFAULT 0,
    szabszall22 bit NOT NULL DEFAULT 0,
    szabszall23 bit NOT NULL DEFAULT 0,
    szabszall24 bit NOT NULL DEFAULT 0,
    szabszall25 bit NOT NULL DEFAULT 0,
    szabszall26 bit NOT NULL DEFAULT 0,
    szabszall27 bit NOT NULL DEFAULT 0,
    szabszall28 bit NOT NULL DEFAULT 0,
    szabszall29 bit NOT NULL DEFAULT 0,
    szabszall30 bit NOT NULL DEFAULT 0,
    szabszall31 bit NOT NULL DEFAULT 0,
    SzemTerDij decimal(18,2) NOT NULL DEFAULT 0,
    IngyenKaja bit NOT NULL DEFAULT 0,
    SzallDij decimal(18,2) NOT NULL DEFAULT 0,
    SzallDijSzab decimal(18,2) NOT NULL DEFAULT 0,
    IngyenSzall bit NOT NULL DEFAULT 0,
    OsszNap int NOT NULL DEFAULT 0,
    SzallNap int NOT NULL DEFAULT 0,
    SzabSzallNap int NOT NULL DEFAULT 0,
    HaviDij decimal(18,2) NOT NULL DEFAULT 0,
    Feladva bit NOT NULL DEFAULT 0
)
GO
-- the fee posted for the month (CsopHaviTervFelad)
CREATE TABLE TerDijHavi (
    TerDijHaviID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MasFizetDijatID int NULL,
    UgyfelID int NULL,
    ev int NULL,
    honap int NULL,
    Mikor datetime NULL,
    HatarIdo datetime NULL,
    HaviEtkDij decimal(18,2) NOT NULL DEFAULT 0,
    SzallDij decimal(18,2) NOT NULL DEFAULT 0,
    FizetDij decimal(18,2) NOT NULL DEFAULT 0,
    Hatralek decimal(18,2) NOT NULL DEFAULT 0,
    HSNYDij decimal(18,2) NOT NULL DEFAULT 0
)
GO
