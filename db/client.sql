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
