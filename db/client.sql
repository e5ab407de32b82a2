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

-- ============================================================ issue 07: CsGyJUgyfel and Csalad (the person register and the families)
-- persons (InsData_CsGyJUgyfel, CsGyJUgyfel, CsGyJUgyfel_Insert); SzocTipusID, KepviseloID, rontott are read by the SzocEtk person pages
CREATE TABLE SzeUgyfel (
    UgyfelID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TitulusID int NULL,
    Vez_Nev nvarchar(100) NULL,
    Uto_Nev nvarchar(100) NULL,
    Neme int NULL,
    SzulIdo datetime NULL,
    SzulHely int NULL,
    AllampolgarsagID int NULL,
    Magyar bit NOT NULL DEFAULT 1,
    EgyeniAzonosito nvarchar(30) NULL,
    EgyeniAzonosito2 nvarchar(30) NULL,
    LeanyKoriVezNev nvarchar(100) NULL,
    LeanykoriUtoNev nvarchar(100) NULL,
    AnyjaVezNev nvarchar(100) NULL,
    AnyjaUtoNev nvarchar(100) NULL,
    Hajlektalan bit NOT NULL DEFAULT 0,
    Vez_Nev_Mod nvarchar(100) NULL,
    Uto_Nev_Mod nvarchar(100) NULL,
    NevModDate datetime NULL,
    BeszeltNyelv nvarchar(100) NULL,
    KellTolmacs bit NOT NULL DEFAULT 0,
    TipusID int NULL,
    MegszunesJogcim int NULL,
    NagykoruvaValas datetime NULL,
    SzemIgSzam nvarchar(20) NULL,
    GazdAktBesorolas int NULL,
    Aktiv bit NOT NULL DEFAULT 1,
    NincsTaj bit NOT NULL DEFAULT 0,
    TAJSzam nvarchar(20) NULL,
    Skype nvarchar(100) NULL,
    VegzettsegID int NULL,
    MegnevHozza int NULL,
    KerIdo datetime NULL,
    EllatTol datetime NULL,
    EllatIg datetime NULL,
    JogFelt nvarchar(200) NULL,
    Telefon nvarchar(50) NULL,
    Mobil nvarchar(50) NULL,
    EMail nvarchar(100) NULL,
    Adoszam nvarchar(20) NULL,
    MoTartozkodasJogcimID int NULL,
    Megjegyzes nvarchar(max) NULL,
    SzocRaszorult bit NOT NULL DEFAULT 0,
    GyermekVedelmiProblema bit NOT NULL DEFAULT 0,
    CselekvokepesID int NULL,
    CsalAllId int NULL,
    CsalAllIdMod int NULL,
    CsalAllIdModDate datetime NULL,
    UtsoModositasDatum datetime NULL,
    UtsoModositoUser nvarchar(50) NULL,
    KovHHHFelulv datetime NULL,
    IskolaNeve nvarchar(200) NULL,
    IskolaCime nvarchar(200) NULL,
    NincsEgyuttM bit NOT NULL DEFAULT 0,
    SzolgVKp int NULL,
    SzocTipusID int NOT NULL DEFAULT 1,
    KepviseloID int NULL,
    rontott bit NOT NULL DEFAULT 0
)
GO
-- addresses (UgyfelCimClass)
CREATE TABLE SzeUgyfelCim (
    CimID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UgyfelID int NULL,
    CimTipusID int NULL,
    OttTartMinID int NULL,
    Elsodleges bit NOT NULL DEFAULT 0,
    IrSzam nvarchar(10) NULL,
    Kerulet nvarchar(10) NULL,
    TelepulesID int NULL,
    HSZvHRSZ bit NOT NULL DEFAULT 0,
    KozterID int NULL,
    KoztJellegeID int NULL,
    Hazszam nvarchar(20) NULL,
    Helyrajziszam nvarchar(30) NULL,
    Epulet nvarchar(10) NULL,
    LepcsoHaz nvarchar(10) NULL,
    Emelet nvarchar(10) NULL,
    Ajto nvarchar(10) NULL,
    UgyfelCim nvarchar(300) NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE VIEW UgyfelCimView AS
SELECT C.CimID, C.UgyfelID, C.CimTipusID,
    CASE C.CimTipusID WHEN 1 THEN 'értesítési cím' WHEN 2 THEN 'lakóhely' WHEN 3 THEN 'tartózkodási hely'
        WHEN 4 THEN 'település szintű lakcím' WHEN 5 THEN 'tényleges tartózkodási hely' END AS CimTipus,
    C.OttTartMinID, CASE C.OttTartMinID WHEN 1 THEN 'albérlő' WHEN 2 THEN 'egyéb' WHEN 3 THEN 'tulajdonos vagy rokona' END AS OttTartMin,
    CASE C.OttTartMinID WHEN 1 THEN '(albérlő)' WHEN 2 THEN '(egyéb)' WHEN 3 THEN '(tulajdonos vagy rokona)' END AS OttTartMin2,
    C.Elsodleges, C.IrSzam, C.Kerulet, C.TelepulesID, T.TelepulesNev, C.HSZvHRSZ, C.KozterID, K.KozteruletNev,
    C.KoztJellegeID, J.Megnevezes AS KoztJellegeNev, C.Hazszam, C.Helyrajziszam, C.Epulet, C.LepcsoHaz, C.Emelet, C.Ajto,
    C.UgyfelCim, C.Rontott
FROM SzeUgyfelCim C
LEFT OUTER JOIN CimTelepules T ON T.TelepulesID = C.TelepulesID
LEFT OUTER JOIN CimKozterulet K ON K.KozteruletID = C.KozterID
LEFT OUTER JOIN CimKozterJellege J ON J.KozJellegID = C.KoztJellegeID
GO
-- disadvantaged status (Ugyfel2H3H)
CREATE TABLE SzeUgyfelHHH (
    HHHID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UgyfelID int NULL,
    HHv3H bit NOT NULL DEFAULT 0,
    ErvenyessegKezdete datetime NULL,
    ErvenyessegVege datetime NULL,
    Rontott bit NOT NULL DEFAULT 0,
    HHHOkID1 int NULL,
    HHHOkID2 int NULL,
    HHHOkID3 int NULL,
    Hatarozatszam varchar(20) NULL,
    HatSzamKelte datetime NULL,
    Jogeros datetime NULL,
    Elutasitott bit NOT NULL DEFAULT 0,
    GyamhivatalAltalElrendelt bit NOT NULL DEFAULT 0,
    JogiSzemelyID int NULL,
    Allapot int NULL,
    EljarasiCsel int NULL
)
GO
-- health (UgyfelEgAllapot)
CREATE TABLE CsGyJEgeszsAll (
    EgAllID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UgyfelID int NULL,
    Haziorvos varchar(50) NULL,
    OrvosElerheto varchar(20) NULL,
    OrvosCime varchar(50) NULL,
    MunkaKCsokk int NULL,
    KovFelVizsg datetime NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
-- workplace (MunkahelyData)
CREATE TABLE CsGyJUgyfelMunkahelyAdat (
    MunkahelyID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UgyfelID int NULL,
    FoglalkozasID int NULL,
    MunkahelyNeve varchar(300) NULL,
    MunkahelyCime varchar(1500) NULL,
    MunkavegzesKezdete datetime NULL,
    MunkavegzesVege datetime NULL,
    RegisztraltMunkanelkuli bit NOT NULL DEFAULT 0,
    MunkanelkuliveValasDatuma datetime NULL,
    AlkalmiMunka bit NOT NULL DEFAULT 0,
    AlkMunkLeiras varchar(200) NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
-- monthly income (CsGyJUgyfel: KerelemRendHavJov)
CREATE TABLE CsGyJUgyfelHaviJovedelem (
    IncomeID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UgyfelID int NULL,
    IncomeWage decimal(18,2) NOT NULL DEFAULT 0,
    IncomeBusiness decimal(18,2) NOT NULL DEFAULT 0,
    IncomeSick decimal(18,2) NOT NULL DEFAULT 0,
    IncomeRetired decimal(18,2) NOT NULL DEFAULT 0,
    IncomeAutonomy decimal(18,2) NOT NULL DEFAULT 0,
    IncomeOther decimal(18,2) NOT NULL DEFAULT 0,
    Income decimal(18,2) NOT NULL DEFAULT 0
)
GO
-- parents, guardians, curators, property managers (SzuloGyamClass, Kepviseltek)
CREATE TABLE SzulokGyamVagyonkez (
    SzGyVkID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UgyfelID int NULL,
    TipusID int NULL,
    SzuloID int NULL,
    GyamGondnokID int NULL,
    VagyonkID int NULL,
    SzuloiJogok bit NOT NULL DEFAULT 1,
    SzuloiJogokTxt varchar(1000) NULL,
    GyamJogcim int NULL,
    GyamTipus int NULL,
    GondnTipus int NULL,
    Rontott bit NOT NULL DEFAULT 0,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
-- families (InsData_Csalad: FakeID is the family number of SzeCsaladTag.CsaladID)
CREATE TABLE SzeCsalad (
    CsaladID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    FakeID int NULL,
    CsaladiOsszID int NULL,
    SzobakSzama int NULL,
    Alapterulet decimal(18,2) NULL,
    LakasJellegeID int NULL,
    EgyebLakasJellege nvarchar(100) NULL,
    LakHasznJogcimeID int NULL,
    EgyebLakHasznJogcime nvarchar(100) NULL,
    LakKomfortID int NULL
)
GO
-- family members (CsaladTagClass)
CREATE TABLE SzeCsaladTag (
    TagID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UgyfelID int NULL,
    CsaladID int NULL,
    Kezdete datetime NULL,
    Vege datetime NULL,
    CsaladdalEgyuttEl bit NOT NULL DEFAULT 1,
    RokoniAgID int NULL,
    Oka varchar(50) NULL
)
GO
CREATE TABLE SzeRokoniAg (
    RokoniAgID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(50) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
INSERT INTO SzeRokoniAg (Megnevezes) VALUES ('anya')
GO
INSERT INTO SzeRokoniAg (Megnevezes) VALUES ('apa')
GO
INSERT INTO SzeRokoniAg (Megnevezes) VALUES ('gyermek')
GO
INSERT INTO SzeRokoniAg (Megnevezes) VALUES ('gyám')
GO
INSERT INTO SzeRokoniAg (Megnevezes) VALUES ('egyéb')
GO
-- the person as the lists, cards and document templates read it
CREATE VIEW UgyfelViewCsGyJ AS
SELECT U.UgyfelID, U.TipusID, U.Neme, U.Aktiv, U.GyermekVedelmiProblema, U.Hajlektalan, U.SzulHely, U.SzulIdo,
    T.Megnevezes AS Titulus, U.Vez_Nev, U.Uto_Nev, U.Vez_Nev + ' ' + U.Uto_Nev AS TitulusNelkuliNev,
    ISNULL(T.Megnevezes + ' ', '') + U.Vez_Nev + ' ' + U.Uto_Nev AS UgyfelNev,
    U.LeanyKoriVezNev, U.LeanykoriUtoNev, U.LeanyKoriVezNev + ' ' + U.LeanykoriUtoNev AS LanykoriNev,
    U.Vez_Nev_Mod, U.Uto_Nev_Mod, U.Vez_Nev_Mod + ' ' + U.Uto_Nev_Mod AS NevMod, U.NevModDate,
    CONVERT(varchar(10), U.SzulIdo, 102) AS SzulIdoS, SzH.TelepulesNev AS SzulHelyNev,
    U.AnyjaVezNev, U.AnyjaUtoNev, U.AnyjaVezNev + ' ' + U.AnyjaUtoNev AS AnyjaNeve,
    CONVERT(varchar(10), U.NagykoruvaValas, 102) AS NagykoruS,
    U.TAJSzam, U.SzemIgSzam, U.Adoszam, U.Telefon, U.Mobil, U.Skype, U.EMail, U.BeszeltNyelv, U.KellTolmacs,
    U.EgyeniAzonosito, U.EgyeniAzonosito2, AP.Megnevezes AS Allampolgarsag,
    CASE U.TipusID WHEN 1 THEN 'kiskorú' WHEN 2 THEN 'fiatal felnőtt' WHEN 3 THEN 'önjogú' WHEN 4 THEN 'anya' WHEN 5 THEN 'egyéb'
        WHEN 6 THEN 'apa' WHEN 7 THEN 'gyám' WHEN 8 THEN 'gondnok' WHEN 9 THEN 'vagyonkezelő'
        WHEN 10 THEN 'Prevenciós foglalkozáson résztvevő személy' WHEN 11 THEN 'Mediáción résztvevő személy'
        WHEN 12 THEN 'Kapcsolattartásra jogosult személy' END AS Jogallas,
    CASE U.CselekvokepesID WHEN 1 THEN 'cselekvőképes' WHEN 2 THEN 'cselekvőképességében részlegesen korlátozott (gyámság alatt)'
        WHEN 3 THEN 'cselekvőképtelen (gyámság alatt)' WHEN 4 THEN 'cselekvőképtelen'
        WHEN 5 THEN 'cselekvőképességében részlegesen korlátozott (gondnokság alatt)' WHEN 6 THEN 'cselekvőképtelen (gondnokság alatt)' END AS Cselekvokepesseg,
    CASE U.CsalAllId WHEN 1 THEN 'élettársi viszonyban élő' WHEN 2 THEN 'elvált' WHEN 3 THEN 'férjezett' WHEN 4 THEN 'hajadon'
        WHEN 5 THEN 'nős' WHEN 6 THEN 'nőtlen' WHEN 7 THEN 'özvegy' END AS CsaladiAllapot,
    CASE U.GazdAktBesorolas WHEN 1 THEN 'foglalkoztatott' WHEN 2 THEN 'munkanélküli' WHEN 3 THEN 'inaktív' WHEN 4 THEN 'inaktív (nyugdíjas)'
        WHEN 5 THEN 'eltartott 0-14 éves korú gyermek' WHEN 6 THEN 'inaktív 15 éves vagy idősebb tanuló' END AS GazdasagiAkt,
    CASE U.VegzettsegID WHEN 1 THEN 'általános iskola nyolc osztálya' WHEN 2 THEN 'felsőfokú iskola (főiskola, egyetem)'
        WHEN 3 THEN 'általános iskola nyolc osztályánál kevesebb' WHEN 4 THEN 'érettségire épülő befejezett OKJ iskola'
        WHEN 5 THEN 'befejezett szakközépiskola' WHEN 6 THEN 'befejezett gimnázium' WHEN 7 THEN 'befejezett szakmunkásképző iskola, szakiskola' END AS LegmagasabbVegzettseg,
    CASE U.MoTartozkodasJogcimID WHEN 1 THEN 'huzamos tartózkodási jogosultsággal rendelkező' WHEN 2 THEN 'EU kék kártyával rendelkező'
        WHEN 3 THEN 'hontalan' WHEN 4 THEN 'menekült' WHEN 5 THEN 'oltalmazott' WHEN 6 THEN 'szabad mozgás és tartózkodás jogával rendelkező' END AS MoTartJogcime,
    (SELECT MAX(CsT.CsaladID) FROM SzeCsaladTag CsT WHERE CsT.UgyfelID = U.UgyfelID) AS CsaladID,
    C.IrSzam, C.TelepulesNev, C.KozteruletNev AS Kozteruelt, C.Hazszam, C.Helyrajziszam, C.UgyfelCim AS Cim
FROM SzeUgyfel U
LEFT OUTER JOIN SzeTitulus T ON T.ID = U.TitulusID
LEFT OUTER JOIN SzeSzulTelepules SzH ON SzH.TelepulesID = U.SzulHely
LEFT OUTER JOIN SzeAllampolgarsag AP ON AP.ID = U.AllampolgarsagID
LEFT OUTER JOIN UgyfelCimView C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0
GO
-- the person as SzuloGyamClass reads a parent or guardian
CREATE VIEW HSNYUgyfelAdatok AS
SELECT UgyfelID, UgyfelNev, SzulHelyNev, SzulIdo, SzulIdoS, AnyjaNeve, TAJSzam, Telefon, Mobil, EMail, Skype
FROM UgyfelViewCsGyJ
GO
-- the family members as the family lists show them (Csalad_Select, Csalad)
CREATE VIEW ViewCsalad AS
SELECT CsT.TagID, CsT.UgyfelID, CsT.CsaladID, U.TitulusNelkuliNev, U.Titulus, U.SzulIdoS, U.AnyjaNeve, U.Cim AS UgyfelCim,
    RA.Megnevezes AS RokoniAgNev, CsT.CsaladdalEgyuttEl
FROM SzeCsaladTag CsT
LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = CsT.UgyfelID
LEFT OUTER JOIN SzeRokoniAg RA ON RA.RokoniAgID = CsT.RokoniAgID
GO
