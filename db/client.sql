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

-- ============================================================ issue 08: Esetnaplo (case log) and EsetnaploPluszFeladatok (other tasks)
-- The case and its parts (Esetnaplo_Insert, Esetnaplo; InsData_Esetnaplo, Problemak, CselekvesiTerv, CselTervFelulv, JavHatInt,
-- JavaslattetelFelulvizsgalat, Veszelyeztetettseg, CsalsegEsetm, EggMegallFelulv, the upload classes, EsetCsaladTag).
CREATE TABLE CsGyJEsetnaplo (
    EsetNaploID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    NaploSorszam int NULL,
    NyilvTartKezd datetime NULL,
    ZarasDatuma datetime NULL,
    KapcsFelvModID int NULL,
    MegszuntOkaID nvarchar(500) NULL,
    Egyuttmukodesi bit NULL,
    SzolgTov bit NULL,
    EgyuttmukodesiKezdete datetime NULL,
    EgyuttMukVege datetime NULL,
    SzocSegtev int NULL,
    AtadottAtvett int NULL,
    TorzslapKitMegt bit NULL,
    SzolgalatVagyKozpont int NULL,
    Megjegyzes nvarchar(max) NULL,
    RogzitoUser nvarchar(50) NULL,
    RogzDatuma datetime NULL,
    CselTervDatum datetime NULL,
    CselTervFelulvDatum datetime NULL,
    CselTerv nvarchar(max) NULL,
    BelsoTartProblema nvarchar(max) NULL,
    ForgNaploID int NULL,
    UgyfelId int NULL,
    Rontott bit NOT NULL DEFAULT 0,
    UGBekerult datetime NULL,
    EllatasbolKikerult datetime NULL,
    UGHatSzam nvarchar(50) NULL,
    UGHazSzamKelte datetime NULL,
    UGHatSzamVeglVal datetime NULL,
    UtogondozoiElrendelesOkaID int NULL,
    EllatasiSzuksegletID int NULL,
    TEGYESZ int NULL,
    UtogondIgenyel bit NULL,
    HatIntKezdMiatt bit NULL,
    KozpSpecSzolg bit NULL,
    SulyosVesz bit NULL
)
GO
CREATE TABLE CsGyJEsetFelelos (
    FelelosID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    DolgozoID int NULL,
    Kezdete datetime NULL,
    Vege datetime NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJEgyuttmMegallFelulvizsg (
    FelulvizsgID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    KapcsTartRendID int NULL,
    FenntartIndID int NULL,
    Datum datetime NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJEsetnaploProblemaData (
    ProblemaDataID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    ProblemaID int NULL,
    ElsodlegesProblema bit NULL,
    ProblemaKezdete datetime NULL,
    ProblemaVege datetime NULL,
    Espedig varchar(100) NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJCselTerv (
    CselTervID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    ProblemaID int NULL,
    CseltervDatum datetime NULL,
    MegoldastSegitok nvarchar(max) NULL,
    VallaltFeladatok nvarchar(max) NULL,
    FeladatokTeljesitese nvarchar(max) NULL,
    ElerendoCel nvarchar(max) NULL,
    Rontott bit NOT NULL DEFAULT 0,
    Sorszam int NULL
)
GO
CREATE TABLE CsGyJCselTervFelulv (
    FelulvID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    FelulvDatum datetime NULL,
    FelulvEredmeny nvarchar(max) NULL,
    FelulvDontes nvarchar(200) NULL,
    FelulvVegzoDolgozoID int NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJJavaslatHatInt (
    MegtettJavaslatID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    JavaslatIranya int NULL,
    JavaslatTevoID int NULL,
    JavaslatFogafoID int NULL,
    JavTevFoglNev nvarchar(200) NULL,
    FoglalkoztatottID int NULL,
    JavaslatID int NULL,
    JavaslatIdopontja datetime NULL,
    HatarozatotHozoSzervID int NULL,
    JavaslatAllapota int NULL,
    CsalPotlFelulVizsg bit NULL,
    Hatarozastszam nvarchar(50) NULL,
    HatarozatKelte datetime NULL,
    VeglegesseValas datetime NULL,
    IntezkedesTart nvarchar(max) NULL,
    ElutasitasOka int NULL,
    HatosagKozvetlenErt bit NULL,
    KozpontAltalTettNemlegesJavaslat bit NULL,
    NemlJavbolHatInt bit NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJJavasalattetelFelulvizsgalat (
    JavaslatFelulvizsgID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    JavaslatID int NULL,
    JogiSzemelyID int NULL,
    DontesID int NULL,
    Hatarozatszam nvarchar(50) NULL,
    HatarozatKelte datetime NULL,
    VeglegesseVaslas datetime NULL,
    MegszunesOka int NULL,
    FelulvizsgEredmenye nvarchar(max) NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJVeszelyeztetettAdat (
    VeszelyeztetettId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    FoOk bit NULL,
    VeszelyeztetettsegOkId int NULL,
    Kezdete datetime NULL,
    Vege datetime NULL,
    Megjegyzes nvarchar(max) NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJEsetNaploCsalTagokAdat (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetNaploID int NULL,
    CsalTagID int NULL,
    SzocSegID int NULL
)
GO
CREATE TABLE CsGyJCselTervCsatolmanyok (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    FileName nvarchar(255) NULL,
    Datum datetime NULL,
    Mentve bit NULL,
    Path nvarchar(255) NULL
)
GO
CREATE TABLE CsGyJSzocDiagCsatolmanyok (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    FileName nvarchar(255) NULL,
    Datum datetime NULL,
    Mentve bit NULL,
    Path nvarchar(255) NULL
)
GO
CREATE TABLE CsGyJEsetIntCsatolmanyok (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    FileName nvarchar(255) NULL,
    Datum datetime NULL,
    Mentve bit NULL,
    Path nvarchar(255) NULL
)
GO
-- Written by the case log and the traffic log alike: the traffic-log entries of a case, the case's measures
-- (ForgNaploID NULL: taken in the case), the yearly serial numbers (cases: *EsetSorSz; clients: *Sorszam; traffic log: *ForgNaplSorSz).
CREATE TABLE CsGyJForgDataEsethez (
    ForgEsethezID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetNaploID int NULL,
    ForgalmiNaploID int NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJForgNaploIntezkedesek (
    IntezkedesID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    ForgNaploID int NULL,
    Datum datetime NULL,
    Intezkedes nvarchar(max) NULL
)
GO
CREATE TABLE CSGYEgyeniAzon (
    Year int NOT NULL PRIMARY KEY,
    SzolgSorszam int NULL,
    KozpSorszam int NULL,
    SzolgForgNaplSorSz int NULL,
    KpForgNaplSorSz int NULL,
    SzolgEsetSorSz int NULL,
    KpEsetSorSz int NULL
)
GO
-- The case list (Esetnaplo_Select, Esetnaplo, client merge): one row a case with its client and its current case worker.
CREATE VIEW CsGyJEsetView AS
SELECT E.EsetNaploID, E.NaploSorszam, E.NaploSorszam AS NyilvantartasiSzam, E.UgyfelId AS UgyfelID, U.UgyfelNev, U.Titulus, U.SzulIdoS,
    U.TAJSzam, U.NevMod, U.AnyjaNeve, U.TelepulesNev,
    CASE E.SzolgalatVagyKozpont WHEN 1 THEN U.EgyeniAzonosito ELSE U.EgyeniAzonosito2 END AS Azonosito,
    CONVERT(varchar(10), E.NyilvTartKezd, 102) AS NyilvTartKezdS,
    ISNULL(CONVERT(varchar(10), E.ZarasDatuma, 102), '') AS ZarasDatumaS,
    (SELECT TOP 1 D.DolgozoNev FROM CsGyJEsetFelelos F LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = F.DolgozoID
     WHERE F.EsetnaploID = E.EsetNaploID AND F.Rontott = 0 ORDER BY F.Kezdete DESC) AS DolgozoNev,
    CASE E.AtadottAtvett WHEN 1 THEN 'Átadva' WHEN 2 THEN 'Átvéve' ELSE '' END AS AtadasAtvetel,
    ISNULL(E.Egyuttmukodesi, 0) AS Egyuttmukodesi, E.SzolgalatVagyKozpont, E.Rontott
FROM CsGyJEsetnaplo E
LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = E.UgyfelId
GO
-- A legal person's site as one address line (the other services of EsetnaploPluszFeladatok, MasSzolgaltatonal).
CREATE VIEW JogiSzemelyTelephelyView AS
SELECT T.TelephelyID, T.JogiSzemelyID,
    CASE T.HSzVHRSz WHEN 1 THEN TRIM(CT.IrSzam) + ' ' + CT.TelepulesNev + ', Helyrajzi szám: ' + T.Helyrajziszam
        ELSE TRIM(CT.IrSzam) + ' ' + CT.TelepulesNev + ',' + ISNULL(' ' + CU.KozteruletNev, '') + ISNULL(' ' + CKJ.Megnevezes, '') + ISNULL(' ' + T.Hazszam + '.', '') END AS Cim
FROM CimTelephely T
LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = T.TelepulesID
LEFT OUTER JOIN CimKozterulet CU ON CU.KozteruletID = T.KozterID
LEFT OUTER JOIN CimKozterJellege CKJ ON CKJ.KozJellegID = T.KoztJellegeID
GO
-- Code tables the case log reads and no page keeps: problem types, proposal types, the national dictionary (TEGYESZ).
CREATE TABLE CsGyTCssProblemaTipus (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    SzolgalatVagyKozpont int NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE CsGyJJavaslatTipusai (
    JavaslatID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    SzolgVKp int NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE KenysziSzotar (
    ID int NOT NULL PRIMARY KEY,
    SZULO_ID int NULL,
    Nev nvarchar(200) NULL
)
GO
INSERT INTO CsGyTCssProblemaTipus (Megnevezes, SzolgalatVagyKozpont, Aktiv) VALUES
    ('anyagi (megélhetési) probléma', 3, 1), ('gyermeknevelési probléma', 3, 1), ('családi konfliktus', 3, 1), ('lakhatási probléma', 3, 1),
    ('munkanélküliség', 3, 1), ('egészségkárosodás következménye', 3, 1), ('szenvedélybetegség', 3, 1), ('egyéb', 3, 1)
GO
INSERT INTO CsGyJJavaslatTipusai (Megnevezes, SzolgVKp, Aktiv) VALUES
    ('védelembe vétel', 3, 1), ('ideiglenes hatályú elhelyezés', 3, 1), ('nevelésbe vétel', 3, 1), ('családba fogadás', 3, 1),
    ('a gyermek után járó családi pótlék természetbeni formában történő nyújtása', 3, 1), ('utógondozás elrendelése', 3, 1)
GO
INSERT INTO KenysziSzotar (ID, SZULO_ID, Nev) VALUES (354, NULL, 'TEGYESZ'), (3541, 354, 'Területi gyermekvédelmi szakszolgálat')
GO
-- Other tasks (EsetnaploPluszFeladatok): offences, services used elsewhere, debt management.
CREATE TABLE CsGyJEgyebFeladatok (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UgyfelID int NULL,
    SzolgVKp int NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJSzabSertBuncselekmenyAdat (
    SzabSertBuncsID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    SzabSertBuncs int NULL,
    Mikor datetime NULL,
    TulajdonElleni bit NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJMasSzolgaltatonal (
    MasSzolgID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    JogiSzemelyID int NULL,
    Datum datetime NULL,
    IgenybeVettSzolg nvarchar(max) NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJHatralek (
    HatralekID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AdossagID int NULL,
    HitelezoID int NULL,
    Kezdete datetime NULL,
    Vege datetime NULL,
    Hatralek decimal(18,2) NULL,
    ReszletekSzama int NULL,
    TorlesztesHaviOsszege decimal(18,2) NULL,
    SzerzodesSzama nvarchar(50) NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE AdossagTipusokData (
    AdTipDataID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AdossagID int NULL,
    AdossagTipusID int NULL,
    Kezdete datetime NULL,
    Merteke decimal(18,2) NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE AdossagkezelesData (
    AdossagID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    HatralekID int NULL,
    SzolgKezdete datetime NULL,
    SzolgVege datetime NULL,
    ElsoTalalkozas datetime NULL,
    UtolsoKapcsFelvet datetime NULL,
    SzolgLezarva bit NULL,
    HatralekOkaTanacsadoSzerint nvarchar(max) NULL,
    HatralekOkaiAdosSzerint nvarchar(max) NULL,
    Tanacsadas nvarchar(max) NULL,
    MobilizVagyontargyak nvarchar(max) NULL,
    Megjegyzes nvarchar(max) NULL,
    Megszuntetes bit NULL,
    MegszuntetesOkaID int NULL,
    MegszuntetesIdopontja datetime NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJAdosKezTanBefizetes (
    BefizetesID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EsetnaploID int NULL,
    AdosTipusID int NULL,
    Befiznap datetime NULL,
    BefizErtek decimal(18,2) NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
