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

-- ============================================================ Esetnaplo (case log) and EsetnaploPluszFeladatok (other tasks)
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
    NeveloszuloID int NULL, -- the foster parent (a client), which the client merge moves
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
    Intezkedes nvarchar(max) NULL,
    Rontott bit NOT NULL DEFAULT 0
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
-- ============================================================ CsGyJTorzsek (CsGyJ registers and code tables)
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
-- the causes of endangerment the case and traffic logs pick, under the names KSH 1696 tables 1.13 and 2.8 count by and the
-- main group (K, M, E, A) whose row counts each; the material group's row names none, so it has one cause of its own
INSERT INTO GYJVeszOka (Megnevezes, Focsoport) VALUES ('lakhatási probléma', 'K'), ('szülő(k) egészségi problémái', 'K'),
    ('családi szerkezeti', 'K'), ('szülők, család életvitele, életvezetési problémája', 'K'),
    ('gyermek családon belüli bántalmazása fizikai', 'K'), ('gyermek családon belüli bántalmazása lelki', 'K'),
    ('gyermek családon belüli bántalmazása szexuális', 'K'), ('gyermek elhanyagolása fizikai', 'K'), ('gyermek elhanyagolása lelki', 'K'),
    ('iskolai kirekesztés, erőszak', 'K'), ('kortárs csoport negatív hatása', 'K'), ('drogfogyasztás', 'M'), ('csavargás', 'M'),
    ('magatartás- vagy tanulási zavar', 'E'), ('anyagi (megélhetési) probléma', 'A')
GO
CREATE TABLE CsGyTJelzorendszer (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
-- the members of the signalling system, under the names the legal person pages filter on and the KSH 1696 rows count
INSERT INTO CsGyTJelzorendszer (Megnevezes) VALUES ('egészségügyi szolgáltató'), ('védőnő'),
    ('személyes gondoskodást nyújtó szociális szolgáltatók család- és gyermekjóléti szolgálat'),
    ('személyes gondoskodást nyújtó szociális szolgáltatók család- és gyermekjóléti központ'),
    ('saját család és gyermekjóléti szolgálat'), ('saját család és gyermekjóléti központ'),
    ('kisgyermekek napközbeni ellátását nyújtó szolgáltató'), ('átmeneti gondozást biztosító szolgáltató'),
    ('menekülteket befogadó állomás, menekültek átmeneti szállása'), ('köznevelési intézmény, szakképző intézmény'), ('rendőrség'),
    ('ügyészség, bíróság'), ('pártfogó felügyelői szolgálat'), ('egyesület, alapítvány, egyházi jogi személy'),
    ('áldozatsegítés és kárenyhítés feladatait ellátó szervezet'), ('Országos Kríziskezelő és Információs Telefonszolgálat'),
    ('önkormányzat,jegyző'), ('Járási Hivatal Gyámhivatala'), ('foglalkoztatás-felügyeleti hatóság'), ('katasztrófavédelem'),
    ('közüzemi szolgáltató'), ('gyermekjogi képviselő'), ('hivatásos gondnok'), ('javítóintézet'),
    ('gyermekvédelmi és gyámügyi feladatkörében eljáró fővárosi és megyei Kormányhivatal'),
    ('büntetés-végrehajtási intézet, büntetés-végrehajtási pártfogó felügyelő')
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
    HSzVHRSz bit NULL DEFAULT 0, -- an institution saved on Pages/Common/IntezmenyAdat (no address) reads as a street address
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
    EloirtSzakkRend bit NULL,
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
    CASE D.JogviszonyID WHEN 1 THEN 'Alkalmazásban álló' WHEN 2 THEN 'Egyéb, állományba nem tartozó munkavállalók' WHEN 3 THEN 'Egyéb szakemberek (megbízási és vállalkozási szerződéssel)' WHEN 4 THEN 'egyéb' WHEN 5 THEN 'Egyéb munkakörökben dolgozó személyek' ELSE '' END AS DolgozoVegzets,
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
-- end of CsGyJTorzsek

-- ============================================================ SzocEtk social catering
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
    rontott bit NOT NULL DEFAULT 0,
    -- the CsGyJ person register (InsData_CsGyJUgyfel, CsGyJUgyfel)
    AllampolgarsagID int NULL,
    Magyar bit NOT NULL DEFAULT 1,
    EgyeniAzonosito nvarchar(30) NULL,
    EgyeniAzonosito2 nvarchar(30) NULL,
    LeanyKoriVezNev nvarchar(100) NULL,
    LeanykoriUtoNev nvarchar(100) NULL,
    Hajlektalan bit NOT NULL DEFAULT 0,
    Vez_Nev_Mod nvarchar(100) NULL,
    Uto_Nev_Mod nvarchar(100) NULL,
    NevModDate datetime NULL,
    BeszeltNyelv nvarchar(100) NULL,
    KellTolmacs bit NOT NULL DEFAULT 0,
    TipusID int NOT NULL DEFAULT 0,
    MegszunesJogcim int NULL,
    NagykoruvaValas datetime NULL,
    SzemIgSzam nvarchar(20) NULL,
    GazdAktBesorolas int NULL,
    NincsTaj bit NOT NULL DEFAULT 0,
    Skype nvarchar(100) NULL,
    VegzettsegID int NULL DEFAULT 0,
    MegnevHozza int NULL,
    KerIdo datetime NULL,
    EllatTol datetime NULL,
    EllatIg datetime NULL,
    JogFelt nvarchar(200) NULL,
    Adoszam nvarchar(20) NULL,
    MoTartozkodasJogcimID int NULL,
    Megjegyzes nvarchar(max) NULL,
    SzocRaszorult bit NOT NULL DEFAULT 0,
    GyermekVedelmiProblema bit NOT NULL DEFAULT 0,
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
    NyugSzam nvarchar(20) NULL,
    -- the monthly income of the person asking for home assistance (HSNYKerelem_Insert, SzemTerDijTorzslap)
    -- its parts (the person card's and the request's "Családi jövedelem", ClsHSNYCsaladJovedelem); 0 when not recorded
    Income decimal(18,2) NOT NULL DEFAULT 0,
    IncomeWage decimal(18,2) NOT NULL DEFAULT 0,
    IncomeBusiness decimal(18,2) NOT NULL DEFAULT 0,
    IncomeSick decimal(18,2) NOT NULL DEFAULT 0,
    IncomeRetired decimal(18,2) NOT NULL DEFAULT 0,
    IncomeAutonomy decimal(18,2) NOT NULL DEFAULT 0,
    IncomeOther decimal(18,2) NOT NULL DEFAULT 0
)
GO
-- birth places and addresses come before the views that show them (the stand-in types a view's columns from the tables it reads)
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
-- a person's address: the primary one, else the first recorded (SzeUgyfelCim, as the person pages keep it)
CREATE VIEW EtkUgyfelAdatokCimmel AS
SELECT U.UgyfelID, U.TitulusID, ST.Megnevezes AS TitulusNev, U.Vez_Nev + ' ' + U.Uto_Nev AS UgyfelNev, ISNULL(ST.Megnevezes + ' ', '') + U.Vez_Nev + ' ' + U.Uto_Nev AS UgyfelNevTitu,
    U.Neme, U.SzulIdo, CONVERT(nvarchar(10), U.SzulIdo, 102) AS SzulIdoS, U.SzulHely, U.AnyjaVezNev + ' ' + U.AnyjaUtoNev AS AnyjaNeve,
    U.Mobil, U.Telefon, U.EMail, U.SzocTipusID AS Tipus, U.TAJSzam, U.Aktiv, (SELECT TOP 1 C.UgyfelCim FROM SzeUgyfelCim C WHERE C.UgyfelID = U.UgyfelID AND C.Rontott = 0 ORDER BY C.Elsodleges DESC, C.CimID) AS UgyfelCim, U.rontott, U.SzocTipusID, U.KepviseloID, U.CselekvokepesID,
    U.NyugSzam, U.TipusID,
    SzH.TelepulesNev AS SzulHelyNev
FROM SzeUgyfel U LEFT OUTER JOIN SzeTitulus ST ON ST.ID = U.TitulusID
LEFT OUTER JOIN SzeSzulTelepules SzH ON SzH.TelepulesID = U.SzulHely
GO
CREATE VIEW EtkUgyfelAdatok AS
SELECT UgyfelID, UgyfelNev, SzulIdo, SzulIdoS, AnyjaNeve,
    UgyfelCim, SzulHelyNev, TitulusID, CselekvokepesID, KepviseloID, Telefon, EMail
FROM EtkUgyfelAdatokCimmel
GO
CREATE VIEW UgyfelAdatokAll AS
SELECT UgyfelID, UgyfelNev, SzulIdoS, AnyjaNeve, UgyfelCim,
    EMail, Telefon
FROM EtkUgyfelAdatokCimmel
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
    TagID int NULL,
    HaztartasID int NULL,
    RogzitesDatuma datetime NULL,
    rontott bit NOT NULL DEFAULT 0
)
GO
CREATE VIEW ViewHaztartas AS
SELECT T.SzeTagID, T.TagID, T.HaztartasID, U.Vez_Nev + ' ' + U.Uto_Nev AS UgyfelNev, CONVERT(nvarchar(10), U.SzulIdo, 102) AS SzulIdoS,
    U.AnyjaVezNev + ' ' + U.AnyjaUtoNev AS AnyjaNeve, (SELECT TOP 1 C.UgyfelCim FROM SzeUgyfelCim C WHERE C.UgyfelID = U.UgyfelID AND C.Rontott = 0 ORDER BY C.Elsodleges DESC, C.CimID) AS UgyfelCim, H.HaztSzama AS HaztSzam, T.rontott
FROM SzeTag T LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = T.TagID LEFT OUTER JOIN SzeHaztartas H ON H.HaztartasID = T.HaztartasID
GO
-- the household number counter (DataBaseFuncClass.newid("SzeHaztartas"))
INSERT INTO AUTO_IDS (tablanev, id) VALUES ('SzeHaztartas', 1)
GO
-- code tables
CREATE TABLE EtkezElutindok (
    EtkElutindokID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EtkElutindok nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE EtkMunkakor (
    EtkMunkakorID int IDENTITY(100,1) NOT NULL PRIMARY KEY,
    EtkMunkakorNev nvarchar(200) NULL
)
GO
-- the fixed roles under 100 that the staff cards store (Szoveg.HSNYDolgozo1Tipus, CsGyJDolgozo2/3/5Tipus); the page keeps those from 100
SET IDENTITY_INSERT EtkMunkakor ON
INSERT INTO EtkMunkakor (EtkMunkakorID, EtkMunkakorNev) VALUES (1, 'ápoló'), (4, 'gondozó'), (5, 'intézményvezető'),
    (11, 'Gazdasági, műszaki, ügyviteli'), (12, 'Kisegítő (fizikai)'),
    (21, 'közfoglalkoztatott'), (22, 'önkéntes'), (23, 'iskolai közösségi szolgálatot teljesítő'), (24, 'nyugdíjas szövetkezet tagja'),
    (31, 'orvos'), (32, 'pszichiáter'), (33, 'pszichológus/családterapeuta'), (34, 'gyógypedagógus'), (35, 'gazdasági, élelmezési szakember'),
    (36, 'gyógytornász'), (37, 'konduktor'), (38, 'gyógypedagógiai asszisztens'), (39, 'szociális asszisztens'), (40, 'jogi tanácsadó')
SET IDENTITY_INSERT EtkMunkakor OFF
GO
CREATE TABLE EtkezDijSavok (
    EtkezTerDijSavokID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MinLove int NOT NULL DEFAULT 0,
    MaxLove int NOT NULL DEFAULT 0,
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
SELECT EtkFozoKonyhaID, KonyhaNeve, EFK.Aktiv,
    CASE EFK.HSZvHRSZ
    WHEN 0 THEN TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev + ISNULL(' ' + ct.Kerulet, '') + ',' + ISNULL(' ' + cu.KozteruletNev, '') + ISNULL(' ' + ckj.Megnevezes, '') + ISNULL(' ' + EFK.Hazszam + '.', '') +
    ISNULL(' ' + TRIM(EFK.Epulet) + ' ép.', '') + ISNULL(' ' + TRIM(EFK.LepcsoHaz) + ' lph.', '') + ISNULL(' ' + TRIM(EFK.Emelet) + ' em.', '') + ISNULL(' ' + TRIM(EFK.Ajto) + ' ajtó', '')
    WHEN 1 THEN TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev + ', Helyrajzi szám: ' + EFK.Helyrajziszam
    ELSE TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev
    END AS KCim
FROM EtkezFozoKonyha EFK
LEFT OUTER JOIN CimTelepules ct ON EFK.TelepulesID = ct.TelepulesID
LEFT OUTER JOIN CimKozterulet cu ON cu.KozteruletID = EFK.KozterID
LEFT OUTER JOIN CimKozterJellege ckj ON ckj.KozJellegID = EFK.KoztJellegeID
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
    UgyintezoID nvarchar(50) NULL,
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
    UgyintezoID nvarchar(50) NULL,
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
    RogzitesDatuma datetime NULL,
    LakTamogat bit NOT NULL DEFAULT 0
)
GO
-- reviews (with termination), complaints and suspensions of a catering (EtkFelulvizsgalatClass, EtkezPanaszClass, EtkezSzunetelClass)
CREATE TABLE EtkezFelulvizsg (
    EtkezFelulvizsgID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EtkezFelvetelID int NULL,
    Datum datetime NULL,
    VegezteDolgozoID int NULL,
    EllenorDolgozoID int NULL,
    IncomeWage decimal(18,2) NOT NULL DEFAULT 0,
    IncomeBusiness decimal(18,2) NOT NULL DEFAULT 0,
    IncomeSick decimal(18,2) NOT NULL DEFAULT 0,
    IncomeRetired decimal(18,2) NOT NULL DEFAULT 0,
    IncomeAutonomy decimal(18,2) NOT NULL DEFAULT 0,
    IncomeOther decimal(18,2) NOT NULL DEFAULT 0,
    Income decimal(18,2) NOT NULL DEFAULT 0,
    IngyenKaja bit NOT NULL DEFAULT 0,
    SzemTerDij decimal(18,2) NOT NULL DEFAULT 0,
    SzallDij decimal(18,2) NOT NULL DEFAULT 0,
    SzallDijSzab decimal(18,2) NOT NULL DEFAULT 0,
    IngyenSzall bit NOT NULL DEFAULT 0,
    FelvizsgTip int NULL,
    Eredmeny nvarchar(max) NULL,
    MasFizetDijat bit NOT NULL DEFAULT 0,
    MasFizetDijatID int NULL,
    FizetoKezd datetime NULL,
    FizetoVege datetime NULL,
    Megszunt bit NOT NULL DEFAULT 0,
    MegszUgyiratszam nvarchar(30) NULL,
    Megsz_HatKelte datetime NULL,
    MegszOkaID int NULL,
    Terti2megjegy nvarchar(max) NULL,
    Rontott bit NOT NULL DEFAULT 0,
    Egyeni bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE EtkezPanasz (
    EtkezPanaszID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EtkFelvetelID int NULL,
    PanaszkodoID int NULL,
    Datum datetime NULL,
    PanaszTargya nvarchar(200) NULL,
    PanaszSzovege nvarchar(max) NULL,
    Eredmenye nvarchar(200) NULL,
    lezarva bit NOT NULL DEFAULT 0,
    JogKepvNeve nvarchar(100) NULL,
    JogKepvTel nvarchar(20) NULL,
    JogKepvEmail nvarchar(50) NULL,
    JogKepvCime nvarchar(100) NULL
)
GO
CREATE TABLE EtkezSzunetel (
    EtkezSzunetelID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EtkezFelvetelID int NULL,
    EtkezSzunOkID int NULL,
    Datum datetime NULL,
    Kezdete datetime NULL,
    Vege datetime NULL,
    megtart bit NOT NULL DEFAULT 0
)
GO
CREATE VIEW EtkeztetesekView AS
SELECT
    EF.EtkFelvetelID, EF.KerelemID, EF.UgyfelID, EF.FelvUgyiratszam, EF.FelvetelDatuma, EF.VarBentlak, EF.IdotartamID,
    EF.Elfogadta, EF.EtkezModja, EF.rontott, EF.KonyhaID, EF.Dietas, EF.TelephelyID, EF.JogosultsagKezd, EF.JogosultsagVege,
    EF.Fellebezett, EF.FellebezettDatum, EF.FellebezettEredmeny, EF.Megjegyzes, EF.UgyintezoID, EF.Income, EF.IngyenKaja,
    EF.SzemTerDij, EF.SzallDij, EF.SzallDijSzab, EF.IngyenSzall, EF.MasFizetDijat, EF.MasFizetDijatID, EF.FizetoKezd,
    EF.FizetoVege, EF.AktIncome, EF.AktIngyenKaja, EF.AktSzemTerDij, EF.AktSzallDij, EF.AktSzallDijSzab, EF.AktIngyenSzall,
    EF.AktMasFizetDijat, EF.AktMasFizetDijatID, EF.AktMegszunt, EF.Megszunt, EF.MegszOkaID, EF.MegszUgyiratszam,
    EF.Megsz_HatKelte, EF.Rogzito, EF.RogzitesDatuma,
    U.TitulusID, U.TitulusNev AS TitulusNev, U.UgyfelNev AS UgyfelNev, U.SzulIdo, U.SzulIdoS AS SzulIdoS, U.AnyjaNeve AS AnyjaNeve,
    U.TAJSzam, U.NyugSzam,
    F.UgyfelNev AS FUgyfelNev, F.Telefon AS FizetoTel, F.EMail AS FizetoEMail, F.UgyfelCim AS FizetoCime,
    EK.Iktatoszam, EK.BeerkezesDatuma, EK.Kerbrivemex_Nev, K.KonyhaNeve,
    (CASE EF.EtkezModja WHEN 1 THEN 'Helybenfogyasztás' WHEN 2 THEN 'Elvitel' WHEN 3 THEN 'Kiszállítás' END) AS EtkezModjaNeve,
    CONVERT(nvarchar(10), EF.JogosultsagKezd, 102) AS JogosultsagKezdS, CONVERT(nvarchar(10), EF.JogosultsagVege, 102) AS JogosultsagVegeS,
    CONVERT(nvarchar(10), (SELECT MAX(FV.Megsz_HatKelte) FROM EtkezFelulvizsg FV WHERE FV.EtkezFelvetelID = EF.EtkFelvetelID AND FV.Megszunt = 1 AND FV.Rontott = 0), 102) AS Megsz_HatKelteS,
    CONVERT(nvarchar(10), (SELECT MAX(S.Kezdete) FROM EtkezSzunetel S WHERE S.EtkezFelvetelID = EF.EtkFelvetelID), 102) AS SzunetKezdS,
    CONVERT(nvarchar(10), (SELECT MAX(S.Vege) FROM EtkezSzunetel S WHERE S.EtkezFelvetelID = EF.EtkFelvetelID), 102) AS SzunetVegeS,
    CASE WHEN EF.AktMegszunt = 1 THEN '~/images_elemek/KSZH_TAMOGATAS_MEGSZUNT.png' WHEN EF.JogosultsagVege < GETDATE() THEN '~/images_elemek/KSZH_TAMOGATAS_LEJART.png'
        ELSE '~/images_elemek/kszh_elfogadvalila_80x33.png' END AS URL
FROM EtkezFelvetel EF
LEFT OUTER JOIN EtkUgyfelAdatokCimmel U ON U.UgyfelID = EF.UgyfelID
LEFT OUTER JOIN EtkUgyfelAdatokCimmel F ON F.UgyfelID = EF.MasFizetDijatID
LEFT OUTER JOIN EtkezKerelem EK ON EK.EtkKerelemID = EF.KerelemID
LEFT OUTER JOIN EtkezFozoKonyha K ON K.EtkFozoKonyhaID = EF.KonyhaID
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
-- ============================================================ ForgalmiNaplo traffic log
-- the traffic-log entry (ForgalmiNaplo_Insert, InsData_ForgalmiNaplo); RogzitesDatuma is the recording time the 72-hour rule reads
CREATE TABLE CsGyJForgNaplo (
    NaploID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    NaploDatum datetime NULL,
    NaploSorszam int NULL,
    EsetnaploID int NULL,
    RegiUjUgyfel int NULL,
    TajekoztatastKapott bit NOT NULL DEFAULT 0,
    RogzitoId nvarchar(100) NULL,
    FoglalkoztatottNeve nvarchar(200) NULL,
    EgyesCsalad int NULL,
    EsetAzonosito nvarchar(50) NULL,
    EgyszeriAlk bit NOT NULL DEFAULT 0,
    UgyintezesTipusaID int NULL,
    EsetRovidLeiras nvarchar(4000) NULL,
    RogzitesDatuma datetime NULL DEFAULT (GETDATE()),
    RogzitoIntezmeny nvarchar(400) NULL,
    UgyfelId int NULL,
    CsaladID int NULL,
    DolgozoId int NULL,
    KapcsTartElrSzervID int NULL,
    KapcsTartHatSzama nvarchar(50) NULL,
    KapcsTartHatSzamKelte datetime NULL,
    KapcsTartHatSzamJogero datetime NULL,
    KapcsTartJogosultID int NULL,
    SzolgalatVagyKozpont int NULL,
    KapcsTartJogosultRokoniAgId int NULL,
    KapcsTartJavaslattetelFelulvizsgalatra bit NOT NULL DEFAULT 0,
    Mediator nvarchar(200) NULL,
    KapcsTartElmaradt bit NOT NULL DEFAULT 0,
    KapcsTartHelye nvarchar(200) NULL,
    KapcsTartDolgozo nvarchar(200) NULL,
    KapcsTartEredmenye nvarchar(4000) NULL,
    MediacioIdeje datetime NULL,
    MediacioHelye nvarchar(200) NULL,
    Mediacio bit NOT NULL DEFAULT 0,
    MediacioEredmenye nvarchar(4000) NULL,
    JogerosHatIntErintett bit NOT NULL DEFAULT 0,
    Rontott bit NOT NULL DEFAULT 0,
    KozpAltTovErkezett bit NOT NULL DEFAULT 0,
    MegszunesDatum datetime NULL,
    MegszunesOka nvarchar(400) NULL,
    SzolgalathozKihelyezett bit NOT NULL DEFAULT 0,
    AtadottAtvett int NULL DEFAULT 0,
    HatIntKezdMiatt bit NOT NULL DEFAULT 0,
    KozpSpecSzolg bit NOT NULL DEFAULT 0,
    SulyosVesz bit NOT NULL DEFAULT 0,
    UGBekerult datetime NULL,
    EllatasbolKikerult datetime NULL,
    UGHatSzam nvarchar(50) NULL,
    UGHazSzamKelte datetime NULL,
    UGHatSzamVeglVal datetime NULL,
    UtogondozoiElrendelesOkaID int NULL,
    EllatasiSzuksegletID int NULL,
    TEGYESZ int NULL,
    UtogondIgenyel bit NOT NULL DEFAULT 0
)
GO
-- the family members an entry was recorded for
CREATE TABLE CsGyJForgNaploCsalTagokAdat (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ForgNaploID int NOT NULL,
    CsalTagID int NOT NULL
)
GO
CREATE TABLE CsGyTCssEsetkezeles (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL,
    SzolgalatVagyKozpont int NOT NULL DEFAULT 3,
    Aktiv bit NOT NULL DEFAULT 1,
    SpecSzolg bit NOT NULL DEFAULT 0
)
GO
INSERT INTO CsGyTCssEsetkezeles (Megnevezes) VALUES ('információnyújtás')
GO
INSERT INTO CsGyTCssEsetkezeles (Megnevezes) VALUES ('tanácsadás')
GO
INSERT INTO CsGyTCssEsetkezeles (Megnevezes) VALUES ('egyéb')
GO
CREATE TABLE CsGyJForgNaploProblemaAdatok (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ForgNaploID int NULL,
    ProblemaID int NULL,
    Elsodleges bit NOT NULL DEFAULT 0,
    Espedig nvarchar(100) NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJForgNaploEsetKezAdatok (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ForgNaploID int NULL,
    EsetkezelesID int NULL,
    Espedig nvarchar(100) NULL,
    KözpVegzSzolgKihely int NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJFNBantalmazas (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    NaploID int NULL,
    CsalBel bit NOT NULL DEFAULT 0,
    Bantalmazott bit NOT NULL DEFAULT 0,
    TipusID int NULL,
    ElkovetoID int NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJForgAdomany (
    AdomanyID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    NaploID int NULL,
    AdomanyTipusID int NULL,
    AdomanyDatum datetime NULL,
    AdomanyTart nvarchar(4000) NULL
)
GO
CREATE TABLE CsGyJMediacionResztvevok (
    MedRID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    NaploID int NULL,
    ResztvevoID int NULL
)
GO
CREATE TABLE CsGyJMedRvJsz (
    MedRvJszID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    NaploID int NULL,
    ResztvevoID int NULL
)
GO
-- signals received by an entry
CREATE TABLE CsGyJJelzorJelz (
    JelzesID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    NaploID int NULL,
    JelzoRTipusa int NULL,
    JelzoAdatai nvarchar(400) NULL,
    Jelzidopontja datetime NULL,
    JelzTart nvarchar(4000) NULL,
    MaganSzemID int NULL,
    JogiSzemID int NULL,
    NemKozvetlenJelzes bit NOT NULL DEFAULT 0,
    JelzoLeiras nvarchar(400) NULL,
    JrlzoTipusaText nvarchar(200) NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJForgIntCsatolmanyok (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ForgnaploID int NULL,
    FileName nvarchar(400) NULL,
    Datum datetime NULL,
    Mentve bit NOT NULL DEFAULT 0,
    Path nvarchar(400) NULL
)
GO
CREATE TABLE CsGyJForgVeszelyez (
    VeszelyeztetettId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ForgnaploID int NULL,
    FoOk bit NOT NULL DEFAULT 0,
    VeszelyeztetettsegOkId int NULL,
    Kezdete datetime NULL,
    Vege datetime NULL,
    Megjegyzes nvarchar(4000) NULL
)
GO
CREATE TABLE CsGyJForgJavaslat (
    MegtettJavaslatID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ForgnaploID int NULL,
    JavaslatTevoID int NULL,
    JavaslatFogafoID int NULL,
    FoglalkoztatottID int NULL,
    JavaslatID int NULL,
    JavaslatIdopontja datetime NULL,
    HatarozatotHozoSzervID int NULL,
    JavaslatAllapota int NULL,
    CsalPotlFelulVizsg bit NOT NULL DEFAULT 0,
    Hatarozastszam nvarchar(50) NULL,
    HatarozatKelte datetime NULL,
    VeglegesseValas datetime NULL,
    IntezkedesTart nvarchar(4000) NULL,
    ElutasitasOka int NULL,
    HatosagKozvetlenErt bit NOT NULL DEFAULT 0,
    JavaslatIranya int NULL,
    KozpontAltalTettNemlegesJavaslat bit NOT NULL DEFAULT 0,
    JavTevFoglNev nvarchar(200) NULL,
    NemlJavbolHatInt bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJForgJavaslFelulvizsg (
    JavaslatFelulvizsgID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    JavaslatID int NULL,
    JogiSzemelyID int NULL,
    DontesID int NULL,
    Hatarozatszam nvarchar(50) NULL,
    HatarozatKelte datetime NULL,
    VeglegesseVaslas datetime NULL,
    MegszunesOka int NULL,
    FelulvizsgEredmenye nvarchar(4000) NULL
)
GO
-- the list of entries (ForgalmiNaplo_Select) and the older page's lists of the service and the centre
CREATE VIEW CsGyJForgNaploSelectView AS
SELECT FN.NaploID, FN.UgyfelId, FN.CsaladID, FN.EsetnaploID, FN.SzolgalatVagyKozpont, FN.Rontott, FN.EgyszeriAlk,
    FN.NaploSorszam, FN.EsetRovidLeiras, FN.FoglalkoztatottNeve, FN.RogzitesDatuma, FN.MegszunesDatum,
    CONVERT(varchar(10), FN.NaploDatum, 102) AS FNDatum, CONVERT(varchar(10), FN.MegszunesDatum, 102) AS MegszunesDatumS,
    CAST(CASE WHEN FN.AtadottAtvett = FN.SzolgalatVagyKozpont THEN 1 ELSE 0 END AS bit) AS Atvett,
    U.UgyfelNev, U.Titulus, U.NevMod, U.SzulIdoS, U.AnyjaNeve, U.TAJSzam, U.TelepulesNev, U.EgyeniAzonosito, U.EgyeniAzonosito2,
    D.DolgozoNev
FROM CsGyJForgNaplo FN
LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = FN.UgyfelId
LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = FN.DolgozoId
GO
CREATE VIEW CsGyJForgNaploSzolgView AS
SELECT * FROM CsGyJForgNaploSelectView WHERE SzolgalatVagyKozpont IN (1,3)
GO
CREATE VIEW CsGyJForgNaploKpView AS
SELECT * FROM CsGyJForgNaploSelectView WHERE SzolgalatVagyKozpont IN (2,3)
GO

-- ============================================================ HSNY home assistance, care
-- requests (HSNYKerelem_Select, HSNYKerelem_Insert, InsData_HSNYKerelem, HSNYElletVar)
CREATE TABLE HSNYKerelem (
    HSNYKerelemID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BeerkezesDatuma datetime NULL,
    Iktatoszam nvarchar(50) NULL,
    Kerbrivemex_Nev nvarchar(200) NULL,
    UgyfelID int NULL,
    RogzitesDatuma datetime NULL,
    KerelmezesModja int NULL,
    PotlasIktatoszam nvarchar(50) NULL,
    PotlasDatuma datetime NULL,
    PotlasHatIdo datetime NULL,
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
    HSTajekoztatas bit NOT NULL DEFAULT 0,
    BentlakasTajekoztatas bit NOT NULL DEFAULT 0,
    MasFizetDijat bit NOT NULL DEFAULT 0,
    MasFizetDijatID int NULL,
    FizetoKezd datetime NULL,
    FizetoVege datetime NULL,
    VarEllat bit NOT NULL DEFAULT 0,
    VarEllatVege bit NOT NULL DEFAULT 0,
    VarEllatVegeMikor datetime NULL,
    Tamogat bit NOT NULL DEFAULT 0,
    FulltFizet bit NOT NULL DEFAULT 0,
    IngyenHSNY bit NOT NULL DEFAULT 0,
    EtkezestIsKer bit NOT NULL DEFAULT 0,
    Egyeb nvarchar(500) NULL,
    Allapot int NULL,
    AllapotDatum datetime NULL,
    UgyintezoID nvarchar(50) NULL,
    TelephelyID int NULL,
    ElutIktatoSzam nvarchar(50) NULL,
    ElutDatum datetime NULL,
    ElutOkaID int NULL,
    Elutindok nvarchar(500) NULL,
    Fellebbezett bit NOT NULL DEFAULT 0,
    JogeroreEmelkedesDatuma datetime NULL,
    KikuldDatuma datetime NULL,
    AtvetelDatuma datetime NULL,
    Tertimegjegy nvarchar(200) NULL,
    AtadIktatoSzam nvarchar(50) NULL,
    AtadDatum datetime NULL,
    SoronKivuli bit NOT NULL DEFAULT 0,
    ElogondozasKezd datetime NULL,
    ElogondozasVege datetime NULL,
    Income decimal(18,2) NULL,
    Befogadva bit NOT NULL DEFAULT 0,
    JelRendID int NULL,
    BoolJelRend bit NOT NULL DEFAULT 0,
    NemPotol bit NOT NULL DEFAULT 0,
    KerNemValt bit NOT NULL DEFAULT 0,
    Megjegyzes nvarchar(1000) NULL,
    rontott bit NOT NULL DEFAULT 0,
    Rogzito nvarchar(50) NULL
)
GO
CREATE VIEW HSNYKerelemView AS
SELECT HK.HSNYKerelemID, HK.BeerkezesDatuma, HK.Iktatoszam, HK.Kerbrivemex_Nev, HK.UgyfelID, HK.Allapot, HK.AllapotDatum, HK.VarEllat,
    HK.VarEllatVege, HK.VarEllatVegeMikor, HK.PotlasHatIdo, HK.Befogadva, HK.UgyintezoID, HK.TelephelyID, HK.RogzitesDatuma, HK.rontott, UA.TitulusNev, UA.UgyfelNev, UA.SzulIdo, UA.SzulIdoS, UA.AnyjaNeve,
    CONVERT(nvarchar(10), HK.BeerkezesDatuma, 102) AS BeerkezesDatumaS, CONVERT(nvarchar(10), HK.PotlasHatIdo, 102) AS PotlasHatIdoS,
    CAST(CASE WHEN HK.VarEllat = 1 AND HK.VarEllatVege = 0 THEN 1 ELSE 0 END AS bit) AS VarakozikE
FROM HSNYKerelem HK LEFT OUTER JOIN EtkUgyfelAdatokCimmel UA ON UA.UgyfelID = HK.UgyfelID
GO
-- care (HSNYEllatas_Select, HSNYEllatas_Insert, InsData_HSNYEllatas, ClsHSNYFelvetel, HSNYEllatottLista)
CREATE TABLE HSNYFelvetel (
    HSNYFelvetelID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HSNYKerelemID int NULL,
    UgyfelID int NULL,
    FelvUgyiratszam nvarchar(50) NULL,
    MegkotesDatuma datetime NULL,
    Elfogadta bit NOT NULL DEFAULT 0,
    Fellebbezett bit NOT NULL DEFAULT 0,
    Fellebbezo int NULL,
    FellebbezoNev nvarchar(200) NULL,
    FellebbezettDatum datetime NULL,
    FellebbezettEredmeny nvarchar(500) NULL,
    FellebbSzemTerDij decimal(18,2) NULL,
    RogzitesDatuma datetime NULL,
    VanGondSzuks bit NOT NULL DEFAULT 0,
    GondozasiSzuks int NULL,
    IngyenHSNY bit NOT NULL DEFAULT 0,
    FulltFizet bit NOT NULL DEFAULT 0,
    SzemTerDij decimal(18,2) NULL,
    EtkezestIsKer bit NOT NULL DEFAULT 0,
    FizetoKezd datetime NULL,
    FizetoVege datetime NULL,
    MasFizetDijat bit NOT NULL DEFAULT 0,
    MasFizetDijatID int NULL,
    HSNYIdotartamID int NULL,
    HSNYJogcimID int NULL,
    Income decimal(18,2) NULL,
    JogosultsagKezd datetime NULL,
    JogosultsagVege datetime NULL,
    Megjegyzes nvarchar(1000) NULL,
    UgyintezoID nvarchar(50) NULL,
    TelephelyID int NULL,
    EllatoID int NULL,
    H1 bit NOT NULL DEFAULT 0,
    H2 bit NOT NULL DEFAULT 0,
    H3 bit NOT NULL DEFAULT 0,
    H4 bit NOT NULL DEFAULT 0,
    BoolEllat1 bit NOT NULL DEFAULT 0,
    DecNapi1 decimal(18,2) NULL,
    DecHavi1 decimal(18,2) NULL,
    BoolEllat2 bit NOT NULL DEFAULT 0,
    DecNapi2 decimal(18,2) NULL,
    DecHavi2 decimal(18,2) NULL,
    BoolEllat3 bit NOT NULL DEFAULT 0,
    DecNapi3 decimal(18,2) NULL,
    DecHavi3 decimal(18,2) NULL,
    BoolEllat4 bit NOT NULL DEFAULT 0,
    DecNapi4 decimal(18,2) NULL,
    DecHavi4 decimal(18,2) NULL,
    BoolEllat5 bit NOT NULL DEFAULT 0,
    DecNapi5 decimal(18,2) NULL,
    DecHavi5 decimal(18,2) NULL,
    BoolEllat6 bit NOT NULL DEFAULT 0,
    DecNapi6 decimal(18,2) NULL,
    DecHavi6 decimal(18,2) NULL,
    BoolEllat7 bit NOT NULL DEFAULT 0,
    DecNapi7 decimal(18,2) NULL,
    DecHavi7 decimal(18,2) NULL,
    BoolEllat8 bit NOT NULL DEFAULT 0,
    DecNapi8 decimal(18,2) NULL,
    DecHavi8 decimal(18,2) NULL,
    BoolEllat9 bit NOT NULL DEFAULT 0,
    DecNapi9 decimal(18,2) NULL,
    DecHavi9 decimal(18,2) NULL,
    BoolEllat10 bit NOT NULL DEFAULT 0,
    DecNapi10 decimal(18,2) NULL,
    DecHavi10 decimal(18,2) NULL,
    BoolEllat11 bit NOT NULL DEFAULT 0,
    DecNapi11 decimal(18,2) NULL,
    DecHavi11 decimal(18,2) NULL,
    BoolEllat12 bit NOT NULL DEFAULT 0,
    DecNapi12 decimal(18,2) NULL,
    DecHavi12 decimal(18,2) NULL,
    BoolEllat13 bit NOT NULL DEFAULT 0,
    DecNapi13 decimal(18,2) NULL,
    DecHavi13 decimal(18,2) NULL,
    BoolEllat14 bit NOT NULL DEFAULT 0,
    DecNapi14 decimal(18,2) NULL,
    DecHavi14 decimal(18,2) NULL,
    BoolEllat15 bit NOT NULL DEFAULT 0,
    DecNapi15 decimal(18,2) NULL,
    DecHavi15 decimal(18,2) NULL,
    BoolEllat16 bit NOT NULL DEFAULT 0,
    DecNapi16 decimal(18,2) NULL,
    DecHavi16 decimal(18,2) NULL,
    BoolEllat17 bit NOT NULL DEFAULT 0,
    DecNapi17 decimal(18,2) NULL,
    DecHavi17 decimal(18,2) NULL,
    BoolEllat18 bit NOT NULL DEFAULT 0,
    DecNapi18 decimal(18,2) NULL,
    DecHavi18 decimal(18,2) NULL,
    BoolEllat19 bit NOT NULL DEFAULT 0,
    DecNapi19 decimal(18,2) NULL,
    DecHavi19 decimal(18,2) NULL,
    BoolEllat20 bit NOT NULL DEFAULT 0,
    DecNapi20 decimal(18,2) NULL,
    DecHavi20 decimal(18,2) NULL,
    BoolEllat21 bit NOT NULL DEFAULT 0,
    DecNapi21 decimal(18,2) NULL,
    DecHavi21 decimal(18,2) NULL,
    BoolEllat22 bit NOT NULL DEFAULT 0,
    DecNapi22 decimal(18,2) NULL,
    DecHavi22 decimal(18,2) NULL,
    BoolEllat23 bit NOT NULL DEFAULT 0,
    DecNapi23 decimal(18,2) NULL,
    DecHavi23 decimal(18,2) NULL,
    BoolEllat24 bit NOT NULL DEFAULT 0,
    DecNapi24 decimal(18,2) NULL,
    DecHavi24 decimal(18,2) NULL,
    BoolEllat25 bit NOT NULL DEFAULT 0,
    DecNapi25 decimal(18,2) NULL,
    DecHavi25 decimal(18,2) NULL,
    BoolEllat26 bit NOT NULL DEFAULT 0,
    DecNapi26 decimal(18,2) NULL,
    DecHavi26 decimal(18,2) NULL,
    BoolEllat27 bit NOT NULL DEFAULT 0,
    DecNapi27 decimal(18,2) NULL,
    DecHavi27 decimal(18,2) NULL,
    BoolEllat28 bit NOT NULL DEFAULT 0,
    DecNapi28 decimal(18,2) NULL,
    DecHavi28 decimal(18,2) NULL,
    BoolEllat29 bit NOT NULL DEFAULT 0,
    DecNapi29 decimal(18,2) NULL,
    DecHavi29 decimal(18,2) NULL,
    BoolEllat30 bit NOT NULL DEFAULT 0,
    DecNapi30 decimal(18,2) NULL,
    DecHavi30 decimal(18,2) NULL,
    BoolEllat31 bit NOT NULL DEFAULT 0,
    DecNapi31 decimal(18,2) NULL,
    DecHavi31 decimal(18,2) NULL,
    BoolEllat32 bit NOT NULL DEFAULT 0,
    DecNapi32 decimal(18,2) NULL,
    DecHavi32 decimal(18,2) NULL,
    BoolEllat33 bit NOT NULL DEFAULT 0,
    DecNapi33 decimal(18,2) NULL,
    DecHavi33 decimal(18,2) NULL,
    BoolEllat34 bit NOT NULL DEFAULT 0,
    DecNapi34 decimal(18,2) NULL,
    DecHavi34 decimal(18,2) NULL,
    BoolEllat35 bit NOT NULL DEFAULT 0,
    DecNapi35 decimal(18,2) NULL,
    DecHavi35 decimal(18,2) NULL,
    Megszunt bit NOT NULL DEFAULT 0,
    Megsz_HatKelte datetime NULL,
    MegszOkaID int NULL,
    AktIncome decimal(18,2) NULL,
    AktSzemTerDij decimal(18,2) NULL,
    AktIngyenHSNY bit NOT NULL DEFAULT 0,
    AktFulltFizet bit NOT NULL DEFAULT 0,
    AktMasFizetDijat bit NOT NULL DEFAULT 0,
    AktMasFizetDijatID int NULL,
    AktMegszunt bit NOT NULL DEFAULT 0,
    AktGondozasiSzuks int NULL,
    AktVarBentlak bit NOT NULL DEFAULT 0,
    rontott bit NOT NULL DEFAULT 0,
    Rogzito nvarchar(50) NULL
)
GO
CREATE VIEW HSNYEllatasView AS
SELECT HF.HSNYFelvetelID, HF.HSNYKerelemID, HF.UgyfelID, HF.FelvUgyiratszam, HF.MegkotesDatuma, HF.HSNYJogcimID, HF.JogosultsagKezd,
    HF.JogosultsagVege, HF.MasFizetDijatID, HF.Megszunt, HF.Megsz_HatKelte, HF.AktMegszunt, HF.AktIngyenHSNY, HF.AktGondozasiSzuks, HF.AktVarBentlak,
    HF.UgyintezoID, HF.TelephelyID, HF.RogzitesDatuma, HF.rontott, UA.TitulusNev, UA.UgyfelNev, UA.SzulIdo, UA.SzulIdoS, UA.AnyjaNeve, UA.TAJSzam, FU.UgyfelNev AS FUgyfelNev,
    CONVERT(nvarchar(10), HF.JogosultsagKezd, 102) AS JogosultsagKezdS, CONVERT(nvarchar(10), HF.JogosultsagVege, 102) AS JogosultsagVegeS,
    CONVERT(nvarchar(10), HF.Megsz_HatKelte, 102) AS Megsz_HatKelteS
FROM HSNYFelvetel HF
LEFT OUTER JOIN EtkUgyfelAdatokCimmel UA ON UA.UgyfelID = HF.UgyfelID
LEFT OUTER JOIN EtkUgyfelAdatokCimmel FU ON FU.UgyfelID = HF.MasFizetDijatID
GO
-- reviews, complaints, mode of care, personal fee history (ClsHSNYEllatasFelulvizsgalat, ClsHSNYPanaszClass, ClsHSNYEllatMod, ClsHSNYSzemTerDij)
CREATE TABLE HSNYFelulvizsg (
    HSNYFelulvizsgID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HSNYFelvetelID int NULL,
    Datum datetime NULL,
    VegezteDolgozoID int NULL,
    EllenorDolgozoID int NULL,
    FelvizsgTip int NULL,
    FelvizsOka int NULL,
    Eredmeny nvarchar(1000) NULL,
    Income decimal(18,2) NULL,
    ValtSzemTerDij bit NOT NULL DEFAULT 0,
    SzemTerDijDatum datetime NULL,
    SzemTerDij decimal(18,2) NULL,
    IngyenHSNY bit NOT NULL DEFAULT 0,
    FulltFizet bit NOT NULL DEFAULT 0,
    MasFizetDijat bit NOT NULL DEFAULT 0,
    MasFizetDijatID int NULL,
    FizetoKezd datetime NULL,
    FizetoVege datetime NULL,
    MegallModKelte datetime NULL,
    ValtGondSzuks bit NOT NULL DEFAULT 0,
    GondozasiSzuks int NULL,
    TIEHVar bit NOT NULL DEFAULT 0,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE HSNYPanasz (
    HSNYPanaszID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HSNYFelvetelID int NULL,
    PanaszkodoID int NULL,
    Datum datetime NULL,
    PanaszTargya nvarchar(200) NULL,
    PanaszSzovege nvarchar(1000) NULL,
    Eredmenye nvarchar(1000) NULL,
    lezarva bit NOT NULL DEFAULT 0,
    JogKepvNeve nvarchar(200) NULL,
    JogKepvTel nvarchar(50) NULL,
    JogKepvEmail nvarchar(100) NULL,
    JogKepvCime nvarchar(300) NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE HSNYEllatMod (
    HSNYEllatModID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HSNYFelvID int NULL,
    Datum datetime NULL,
    Leiras nvarchar(500) NULL
)
GO
CREATE TABLE HSNYSzemTerDij (
    HSNYSzemTerDijID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HSNYFelvetelID int NULL,
    Mikor datetime NULL,
    SzemTerDijDatum datetime NULL,
    SzemTerDij decimal(18,2) NULL,
    IngyenHSNY bit NOT NULL DEFAULT 0,
    FulltFizet bit NOT NULL DEFAULT 0
)
GO
-- activity log and monthly posting (ClsHSNYTevNap, ClsHaviTevnapSum, ClsHSNYFeladTevNap, CsopHaviTevNaploFelad, HSNYCsopFeladTorles)
CREATE TABLE HSNYTevNap (
    HSNYTevNapID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HSNYFelvID int NULL,
    UgyfelID int NULL,
    Sorszam int NULL,
    Datum datetime NULL,
    SzocSeg bit NOT NULL DEFAULT 0,
    SzemGond bit NOT NULL DEFAULT 0,
    kezd datetime NULL,
    veg datetime NULL,
    utazido decimal(18,2) NULL,
    idohossz decimal(18,2) NULL,
    rafordido decimal(18,4) NULL,
    Feladva bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE HSNYTevSzocSeg (
    HSNYTevSzocSegID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HSNYTevNap int NULL,
    SzocSegID int NULL
)
GO
CREATE TABLE HSNYTevSzemGond (
    HSNYTevSzemGondID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HSNYTevNap int NULL,
    SzemGondID int NULL
)
GO
CREATE TABLE HSNYFeladTevNap (
    HSNYFeladTevNapID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HSNYFelvID int NULL,
    UgyfelID int NULL,
    FizetoID int NULL,
    Datum datetime NULL,
    HatIdo datetime NULL,
    Income decimal(18,2) NULL,
    SzemTerDij decimal(18,2) NULL,
    rafordido decimal(18,4) NULL,
    HaviDij decimal(18,2) NULL,
    Hatralek decimal(18,2) NULL,
    FizetDatum datetime NULL,
    Fizetve bit NOT NULL DEFAULT 0,
    Leirva bit NOT NULL DEFAULT 0
)
GO
-- the monthly care plan and sheet (GondTerv, HSNYTevekenysegNaploClass)
CREATE TABLE HSNYTevekenysegNaplo (
    HSNYTevekenysegNaploID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HSNYFelvetelID int NULL,
    MunkavegzesDatuma datetime NULL,
    ev int NULL,
    honap int NULL,
    UgyfelID int NULL,
    SzemOra1 decimal(18,2) NULL,
    SzocOra1 decimal(18,2) NULL,
    DolgozoID1 int NULL,
    SzemOra2 decimal(18,2) NULL,
    SzocOra2 decimal(18,2) NULL,
    DolgozoID2 int NULL,
    SzemOra3 decimal(18,2) NULL,
    SzocOra3 decimal(18,2) NULL,
    DolgozoID3 int NULL,
    SzemOra4 decimal(18,2) NULL,
    SzocOra4 decimal(18,2) NULL,
    DolgozoID4 int NULL,
    SzemOra5 decimal(18,2) NULL,
    SzocOra5 decimal(18,2) NULL,
    DolgozoID5 int NULL,
    SzemOra6 decimal(18,2) NULL,
    SzocOra6 decimal(18,2) NULL,
    DolgozoID6 int NULL,
    SzemOra7 decimal(18,2) NULL,
    SzocOra7 decimal(18,2) NULL,
    DolgozoID7 int NULL,
    SzemOra8 decimal(18,2) NULL,
    SzocOra8 decimal(18,2) NULL,
    DolgozoID8 int NULL,
    SzemOra9 decimal(18,2) NULL,
    SzocOra9 decimal(18,2) NULL,
    DolgozoID9 int NULL,
    SzemOra10 decimal(18,2) NULL,
    SzocOra10 decimal(18,2) NULL,
    DolgozoID10 int NULL,
    SzemOra11 decimal(18,2) NULL,
    SzocOra11 decimal(18,2) NULL,
    DolgozoID11 int NULL,
    SzemOra12 decimal(18,2) NULL,
    SzocOra12 decimal(18,2) NULL,
    DolgozoID12 int NULL,
    SzemOra13 decimal(18,2) NULL,
    SzocOra13 decimal(18,2) NULL,
    DolgozoID13 int NULL,
    SzemOra14 decimal(18,2) NULL,
    SzocOra14 decimal(18,2) NULL,
    DolgozoID14 int NULL,
    SzemOra15 decimal(18,2) NULL,
    SzocOra15 decimal(18,2) NULL,
    DolgozoID15 int NULL,
    SzemOra16 decimal(18,2) NULL,
    SzocOra16 decimal(18,2) NULL,
    DolgozoID16 int NULL,
    SzemOra17 decimal(18,2) NULL,
    SzocOra17 decimal(18,2) NULL,
    DolgozoID17 int NULL,
    SzemOra18 decimal(18,2) NULL,
    SzocOra18 decimal(18,2) NULL,
    DolgozoID18 int NULL,
    SzemOra19 decimal(18,2) NULL,
    SzocOra19 decimal(18,2) NULL,
    DolgozoID19 int NULL,
    SzemOra20 decimal(18,2) NULL,
    SzocOra20 decimal(18,2) NULL,
    DolgozoID20 int NULL,
    SzemOra21 decimal(18,2) NULL,
    SzocOra21 decimal(18,2) NULL,
    DolgozoID21 int NULL,
    SzemOra22 decimal(18,2) NULL,
    SzocOra22 decimal(18,2) NULL,
    DolgozoID22 int NULL,
    SzemOra23 decimal(18,2) NULL,
    SzocOra23 decimal(18,2) NULL,
    DolgozoID23 int NULL,
    SzemOra24 decimal(18,2) NULL,
    SzocOra24 decimal(18,2) NULL,
    DolgozoID24 int NULL,
    SzemOra25 decimal(18,2) NULL,
    SzocOra25 decimal(18,2) NULL,
    DolgozoID25 int NULL,
    SzemOra26 decimal(18,2) NULL,
    SzocOra26 decimal(18,2) NULL,
    DolgozoID26 int NULL,
    SzemOra27 decimal(18,2) NULL,
    SzocOra27 decimal(18,2) NULL,
    DolgozoID27 int NULL,
    SzemOra28 decimal(18,2) NULL,
    SzocOra28 decimal(18,2) NULL,
    DolgozoID28 int NULL,
    SzemOra29 decimal(18,2) NULL,
    SzocOra29 decimal(18,2) NULL,
    DolgozoID29 int NULL,
    SzemOra30 decimal(18,2) NULL,
    SzocOra30 decimal(18,2) NULL,
    DolgozoID30 int NULL,
    SzemOra31 decimal(18,2) NULL,
    SzocOra31 decimal(18,2) NULL,
    DolgozoID31 int NULL,
    OsszOra decimal(18,2) NULL,
    SzemTerDij decimal(18,2) NULL,
    HaviDij decimal(18,2) NULL,
    Feladva bit NOT NULL DEFAULT 0
)
GO
-- families (HSNYCsalad_Select, HSNYCsalad_Insert, ClsHSNYCsaladTag, ClsCalcTeritesiDij)
CREATE TABLE HSNYCsalad (
    CsaladID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CsaladiOsszID int NULL
)
GO
CREATE TABLE HSNYCsaladTag (
    TagID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CsaladID int NULL,
    UgyfelID int NULL,
    RokoniAgID int NULL,
    CsaladdalEgyuttEl bit NOT NULL DEFAULT 0,
    Kezdete datetime NULL,
    Vege datetime NULL,
    Oka nvarchar(50) NULL
)
GO
CREATE VIEW HSNYUgyfelAdatok AS
SELECT U.UgyfelID, ST.Megnevezes AS TitulusNev, U.Vez_Nev + ' ' + U.Uto_Nev AS TitulusNelkuliNev, U.SzulIdo,
    CONVERT(nvarchar(10), U.SzulIdo, 102) AS SzulIdoS, U.AnyjaVezNev + ' ' + U.AnyjaUtoNev AS AnyjaNeve, U.TAJSzam,
    ISNULL(ST.Megnevezes + ' ', '') + U.Vez_Nev + ' ' + U.Uto_Nev AS UgyfelNev, SzH.TelepulesNev AS SzulHelyNev,
    U.Telefon, U.Mobil, U.EMail, U.Skype,
    U.IncomeWage, U.IncomeBusiness, U.IncomeSick, U.IncomeRetired, U.IncomeAutonomy, U.IncomeOther, U.Income
FROM SzeUgyfel U LEFT OUTER JOIN SzeTitulus ST ON ST.ID = U.TitulusID
LEFT OUTER JOIN SzeSzulTelepules SzH ON SzH.TelepulesID = U.SzulHely
GO
CREATE VIEW HSNYUgyfelAdatokCimmel AS
SELECT UgyfelID AS VUgyfelID, UgyfelNevTitu, UgyfelCim FROM EtkUgyfelAdatokCimmel
GO
CREATE VIEW ViewHSNYCsalad AS
SELECT CsT.TagID, CsT.UgyfelID, CsT.CsaladID, CsT.RokoniAgID, CsT.CsaladdalEgyuttEl, U.TitulusNev, U.TitulusNelkuliNev, U.SzulIdoS, U.AnyjaNeve,
    UA.UgyfelCim
FROM HSNYCsaladTag CsT
LEFT OUTER JOIN HSNYUgyfelAdatok U ON U.UgyfelID = CsT.UgyfelID
LEFT OUTER JOIN EtkUgyfelAdatokCimmel UA ON UA.UgyfelID = CsT.UgyfelID
GO
-- staff (HSNYDolgozo_Select, HSNYDolgozo_Insert, InsData_HSNYDolgozo, ClsMunkakorok)
CREATE TABLE HSNYDolgozo (
    DolgozoID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TitulusID int NULL,
    Vez_Nev nvarchar(100) NULL,
    Uto_Nev nvarchar(100) NULL,
    LeanyKoriVezNev nvarchar(100) NULL,
    LeanykoriUtoNev nvarchar(100) NULL,
    AnyjaVezNev nvarchar(100) NULL,
    AnyjaUtoNev nvarchar(100) NULL,
    SzulIdo datetime NULL,
    SzulHely int NULL,
    MunkaKezdete datetime NULL,
    MunkaVege datetime NULL,
    JogviszonyID int NULL,
    VegzettsegID int NULL,
    AlapfokuVegzRend bit NOT NULL DEFAULT 0,
    KozepfokuVegzettsegeVan bit NOT NULL DEFAULT 0,
    Erettsegi bit NULL,
    FelsofokuVegzettsegeVan bit NOT NULL DEFAULT 0,
    OKJ bit NOT NULL DEFAULT 0,
    FOKSZ bit NOT NULL DEFAULT 0,
    KOP bit NOT NULL DEFAULT 0,
    Kozfogis bit NOT NULL DEFAULT 0,
    EloirtSzakkRend bit NOT NULL DEFAULT 0,
    Reszmunkaidos bit NOT NULL DEFAULT 0,
    Telefon nvarchar(50) NULL,
    Mobil nvarchar(50) NULL,
    EMail nvarchar(100) NULL,
    Skype nvarchar(100) NULL,
    UserName nvarchar(50) NULL,
    TelepulesID int NULL,
    KozterID int NULL,
    KoztJellegeID int NULL,
    HSzVHRSz bit NOT NULL DEFAULT 0,
    Hazszam nvarchar(20) NULL,
    Helyrajziszam nvarchar(50) NULL,
    Epulet nvarchar(20) NULL,
    LepcsoHaz nvarchar(20) NULL,
    Emelet nvarchar(20) NULL,
    Ajto nvarchar(20) NULL,
    ModulID int NULL,
    Aktiv bit NOT NULL DEFAULT 1,
    rontott bit NOT NULL DEFAULT 0,
    RogzitoUser nvarchar(50) NULL,
    RogzitesDatuma datetime NULL,
    DolgozoNev AS (CONCAT(Vez_Nev, ' ', Uto_Nev))
)
GO
CREATE TABLE HSNYDolgozoMunkakorData (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DolgozoID int NULL,
    MunkakorID int NULL,
    Munkarend int NULL,
    MunkaorakSzama int NULL,
    TelephelyID int NULL
)
GO
CREATE VIEW HSNYDolgozoView AS
SELECT D.DolgozoID, D.Vez_Nev + ' ' + D.Uto_Nev AS DolgozoNev, D.SzulIdo, CONVERT(nvarchar(10), D.SzulIdo, 102) AS SzulIdoS,
    D.AnyjaVezNev + ' ' + D.AnyjaUtoNev AS AnyjaNeve, D.JogviszonyID,
    (CASE D.JogviszonyID WHEN 1 THEN 'Alkalmazásban álló' WHEN 5 THEN 'Egyéb munkakörökben dolgozó személyek'
        WHEN 2 THEN 'Egyéb, állományba nem tartozó munkavállalók' WHEN 3 THEN 'Egyéb szakemberek (megbízási és vállalkozási szerződéssel)' ELSE '' END) AS JogviszonyNev,
    (SELECT MIN(M.EtkMunkakorNev) FROM HSNYDolgozoMunkakorData MD LEFT OUTER JOIN EtkMunkakor M ON M.EtkMunkakorID = MD.MunkakorID
        WHERE MD.DolgozoID = D.DolgozoID) AS MKNev,
    D.MunkaKezdete, CONVERT(nvarchar(10), D.MunkaKezdete, 102) AS MunkaKezdeteS, D.MunkaVege, CONVERT(nvarchar(10), D.MunkaVege, 102) AS MunkaVegeS,
    D.Aktiv, D.rontott, D.ModulID
FROM HSNYDolgozo D
GO
-- fee settings and income bands the fee is computed from (ClsHSNYTerDijSzamMod, ClsHSNYJovSavok, ClsCalcTeritesiDij; set on the HSNY fee pages)
CREATE TABLE HSNYTerDijSzamMod (
    TerDijSzamModID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SzamolasModja int NULL,
    IntezmenyiTerDij decimal(18,2) NULL,
    SzemélyiTerDij decimal(18,2) NULL,
    OregsegiNyugMin decimal(18,2) NULL,
    FixDij decimal(18,2) NULL,
    Mikortol datetime NULL,
    Meddig datetime NULL,
    rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE HSNYJovSavok (
    HSNYJovSavokID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MinLoveSzazalek decimal(18,2) NULL,
    MinLove decimal(18,2) NULL,
    MaxLoveSzazalek decimal(18,2) NULL,
    MaxLove decimal(18,2) NULL,
    TerDijSzazalek decimal(18,2) NULL,
    TerDij decimal(18,2) NULL,
    csalados bit NOT NULL DEFAULT 0,
    Mikortol datetime NULL
)
GO
-- signalling systems a request may come through (HSNYKerelem_Insert, InsData_JelzoRend, SelData_JelzoRend)
-- its sites are kept in CimTelephely under JogiSzemelyID as JogiSzemely's are, so its keys start apart from those
CREATE TABLE HSNYJelzoRend (
    JogiSzemelyID int IDENTITY(1000000,1) NOT NULL PRIMARY KEY,
    Nev nvarchar(200) NULL,
    Adoszam nvarchar(20) NULL,
    Megjegyzes nvarchar(1000) NULL,
    Aktiv bit NOT NULL DEFAULT 1,
    KontaktSzemelyNeve nvarchar(100) NULL,
    KontaktSzemelyTelSzam nvarchar(30) NULL,
    KontaktSzemelyEmail nvarchar(100) NULL,
    TelSzam nvarchar(30) NULL,
    Mobil nvarchar(30) NULL,
    Email nvarchar(100) NULL,
    SzMobil nvarchar(30) NULL,
    RogzitoUser nvarchar(50) NULL,
    RogzitesDatum datetime NULL
)
GO
CREATE VIEW HSNYJelzoRendView AS
SELECT J.JogiSzemelyID, J.Nev, J.Adoszam, J.KontaktSzemelyNeve, J.KontaktSzemelyTelSzam, J.KontaktSzemelyEmail, J.Mobil,
    (SELECT TOP 1 T.Cim FROM JogiSzemelyTelephelyView T WHERE T.JogiSzemelyID = J.JogiSzemelyID ORDER BY T.TelephelyID) AS Cim, J.Aktiv
FROM HSNYJelzoRend J
GO
-- the person paying the fee, as a review of care picks and lists it (ClsHSNYEllatasFelulvizsgalat, HSNYEllatas_Insert)
CREATE VIEW EtkUgyHoztartView AS
SELECT UgyfelID, UgyfelNev, EMail, Telefon, UgyfelCim FROM EtkUgyfelAdatokCimmel
GO

-- ============================================================ Common (address and person code tables, institution data, document templates)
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
CREATE TABLE Iratminta (
    IratmintaID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IratmintaMegnevezes varchar(200) NULL,
    Filename varchar(200) NULL,
    Tipusa int NULL
)
GO
-- Penzugy and KSH
-- TerDijHavi (social catering) holds the payment date and the arrears flags the finance pages read and write
ALTER TABLE TerDijHavi ADD FizetMikor datetime NULL
GO
ALTER TABLE TerDijHavi ADD Kiegyenlitett bit NOT NULL DEFAULT 0
GO
ALTER TABLE TerDijHavi ADD Elevult bit NOT NULL DEFAULT 0
GO
ALTER TABLE TerDijHavi ADD Elengedett bit NOT NULL DEFAULT 0
GO
CREATE TABLE PuKesFiz (
    PuKesFizID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PuKesedelmek int NULL,
    FizetDij decimal(18,2) NULL,
    FizetMikor datetime NULL
)
GO
CREATE TABLE PuKesFelsz (
    PuKesFelszID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PuKesedelmek int NULL,
    Iktatoszam nvarchar(30) NULL,
    Hatralek decimal(18,2) NULL,
    FelszMikor datetime NULL
)
GO
CREATE TABLE CSGYJOsap (
    CSGYJOsapID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Ev int NULL,
    TelepulesNev nvarchar(200) NULL,
    Neve nvarchar(50) NULL,
    Ertek nvarchar(400) NULL,
    XLSMunkalap int NULL,
    XLSOszlop varchar(5) NULL,
    XLSSor int NULL,
    Formatum char(1) NULL,
    SzolgalatVagyKozpont int NULL
)
GO
-- the KSH 1696 statistics (StatCsJClass, StatCSGYJ, CsGyJClass2): 1 when the text is LIKE one of the separator-split patterns
CREATE FUNCTION dbo.StrContains (@Text nvarchar(max), @Patterns nvarchar(max), @Separator nvarchar(1))
RETURNS bit
AS
BEGIN
    RETURN CASE WHEN EXISTS (SELECT 1 FROM STRING_SPLIT(@Patterns, @Separator) AS P WHERE @Text LIKE P.value) THEN 1 ELSE 0 END
END
GO
-- KSH 1207 table 5 (szocetkKSH): the home-assistance workers of a kind (Szoveg.CsGyJDolgozo4Tipus) at the site during the year, and
-- their hours; the staff page records the kinds not employed as 21-24 (CsGyJDolgozo2Tipus), Szoveg.Dolgozo2TipusKSH gives their KSH code
CREATE PROCEDURE dbo.Osap1207Table5 @EV int, @telephelyID int, @TipusID int, @Fo int OUTPUT, @Ora int OUTPUT
AS
BEGIN
    SELECT @Fo = COUNT(DISTINCT MD.DolgozoID), @Ora = ISNULL(SUM(MD.MunkaorakSzama), 0)
    FROM HSNYDolgozoMunkakorData AS MD
    INNER JOIN HSNYDolgozo AS D ON D.DolgozoID = MD.DolgozoID AND D.rontott = 0
    WHERE MD.TelephelyID = @telephelyID AND (CASE MD.MunkakorID WHEN 21 THEN 52 WHEN 22 THEN 51 WHEN 23 THEN 54 WHEN 24 THEN 53 ELSE MD.MunkakorID END) = CAST(@TipusID AS int)
    AND YEAR(ISNULL(D.MunkaKezdete, '1900.01.01')) <= @EV AND YEAR(ISNULL(D.MunkaVege, '9999.12.31')) >= @EV
END
GO
CREATE TABLE Osap1207 (
    Osap1207ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Ev int NULL,
    TelepulesNev nvarchar(200) NULL,
    TelephelyID int NULL,
    Neve nvarchar(50) NULL,
    Ertek nvarchar(400) NULL,
    XLSMunkalap int NULL,
    XLSOszlop varchar(5) NULL,
    XLSSor int NULL,
    Formatum char(1) NULL
)
GO
-- HSNY fees, arrears, code tables, lists
-- payments of a fee (ClsHSNYFizetes: HSNYDijFizetes, HSNYDijFizLek)
CREATE TABLE HSNYFizetes (
    HSNYFizetesID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    FeladTevNapID int NULL,
    UgyfelID int NULL,
    Datum datetime NULL,
    Osszeg decimal(18,2) NULL
)
GO
-- instalments (ClsHSNYReszletFizetes: HSNYReszletekLista, HSNYDijhatralek)
CREATE TABLE HSNYReszletFizetes (
    HSNYReszFizetesID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UgyfelID int NULL,
    Mikor datetime NULL,
    EsedekesDatum datetime NULL,
    ReszDij decimal(18,2) NULL,
    Hatralek decimal(18,2) NULL,
    FizetDatum datetime NULL,
    FulltFizetve bit NULL
)
GO
-- reasons of a write-off (ClsHSNYLeirOk: HSNYleirva, HSNYleirtakLista)
CREATE TABLE HSNYLeirOk (
    HSNYLeirOkID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HSNYFeladTevNapID int NULL,
    Ok nvarchar(1000) NULL
)
GO
-- reasons for ending care (HSNYMegszunOkok)
CREATE TABLE HSNYMegszunOkok (
    HSNYMegszunOkID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HSNYMegszunOk nvarchar(200) NULL,
    Aktiv bit NULL
)
GO
-- income bands before a change in law (ClsHSNYOldJovSavok: HSNYJovedelemSavok_Select, HSNYSzemTerDijRecalc)
CREATE TABLE HSNYOldJovSavok (
    HSNYOldJovSavokID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MinLoveSzazalek decimal(18,2) NULL,
    MinLove decimal(18,2) NULL,
    MaxLoveSzazalek decimal(18,2) NULL,
    MaxLove decimal(18,2) NULL,
    TerDijSzazalek decimal(18,2) NULL,
    TerDij decimal(18,2) NULL,
    csalados bit NULL,
    Mikortol datetime NULL,
    Meddig datetime NULL,
    Rontott bit NULL
)
GO
-- staff travel time (HSNYHaviUtido, HSNYMunkaugyiMunkakorClass)
CREATE TABLE HSNYDolgUtaz (
    HSNYDolgUtazID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UtazasDatuma datetime NULL,
    DolgozoID int NULL,
    UtazPerc int NULL
)
GO
-- a client's addresses (HSNYleirva, HSNYReszletekLista)
CREATE VIEW EtkUgyfelCimMind AS
SELECT UgyfelID, UgyfelCim, CimTipusID, Elsodleges
FROM SzeUgyfelCim WHERE Rontott = 0
GO

-- ============================================================ CsGyJUgyfel and Csalad (the person register and the families)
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
    Aktiv bit NOT NULL DEFAULT 1,
    Gyermek bit NOT NULL DEFAULT 0
)
GO
INSERT INTO SzeRokoniAg (Megnevezes) VALUES ('anya')
GO
INSERT INTO SzeRokoniAg (Megnevezes) VALUES ('apa')
GO
INSERT INTO SzeRokoniAg (Megnevezes, Gyermek) VALUES ('gyermek', 1)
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
-- the family members as the family lists show them (Csalad_Select, Csalad)
CREATE VIEW ViewCsalad AS
SELECT CsT.TagID, CsT.UgyfelID, CsT.CsaladID, U.TitulusNelkuliNev, U.Titulus, U.SzulIdoS, U.AnyjaNeve, U.Cim AS UgyfelCim,
    RA.Megnevezes AS RokoniAgNev, CsT.CsaladdalEgyuttEl
FROM SzeCsaladTag CsT
LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = CsT.UgyfelID
LEFT OUTER JOIN SzeRokoniAg RA ON RA.RokoniAgID = CsT.RokoniAgID
GO
-- CsGyJ prevention, holiday meals, lists
-- prevention and other services, their staff and participants (PrevenciosEsEgyebSzolg_Insert, Felelos, Resztvevo)
CREATE TABLE CsGyJPrevenciosEsEgyebSzolg (
    SzolgaltatasID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(400) NULL,
    Kezdete datetime NULL,
    Vege datetime NULL,
    IndulokSzama int NULL,
    ResztvettekSzama int NULL,
    SzolgTipusaID int NULL,
    TelepulesID int NULL,
    Megjegyzes nvarchar(max) NULL,
    SzolgVegzi bit NOT NULL DEFAULT 0,
    Felelosok nvarchar(1000) NULL,
    Rontott bit NOT NULL DEFAULT 0,
    RogzitesDatuma datetime NULL,
    Rogzito nvarchar(100) NULL,
    Orak int NULL,
    Leiras nvarchar(max) NULL,
    Napi bit NOT NULL DEFAULT 0,
    SzolgalatVagyKozpont int NULL
)
GO
CREATE TABLE CsGyJPrevenciosFelelosok (
    FelelosID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SzolgaltatasID int NULL,
    DolgozoID int NULL,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJPrevenciosResztvevok (
    ResztvevoID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SzolgaltatasID int NULL,
    UgyfelID int NULL,
    ForgalmiNaploID int NULL,
    Ellatott bit NOT NULL DEFAULT 0,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE VIEW CsGyJPrevSzolgView AS
SELECT P.SzolgaltatasID, P.Megnevezes AS PrevSzolgMegnev, CONVERT(varchar(10), P.Kezdete, 102) AS PrevSzolgKezdS,
    CONVERT(varchar(10), P.Vege, 102) AS PrevSzolgVegeS, P.IndulokSzama, P.ResztvettekSzama, P.SzolgTipusaID, P.TelepulesID,
    CT.TelepulesNev AS Telepules, P.Megjegyzes, P.SzolgVegzi, P.Felelosok, P.Rontott
FROM CsGyJPrevenciosEsEgyebSzolg P
LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = P.TelepulesID
GO
-- the traffic-log entries a participant is picked from (PrevenciosEsEgyebSzolg_Insert), and those a case is tied to, with the
-- client (Esetnaplo_Insert's attached entries, SelData_CsatForgalmiNaplo: no Rontott or NaploDatum here, that select takes
-- CsGyJForgDataEsethez's Rontott and names FNDatum NaploDatum)
CREATE VIEW CsGyJForNaploView AS
SELECT N.NaploID, N.UgyfelId AS UgyfelID, N.NaploSorszam, N.SzolgalatVagyKozpont,
    CONVERT(varchar(10), N.NaploDatum, 102) AS FNDatum, U.EgyeniAzonosito, U.EgyeniAzonosito2, U.UgyfelNev, U.SzulIdoS, U.TelepulesNev,
    D.DolgozoNev, D.DolgozoNev AS FoglalkoztatottNeve, N.EsetRovidLeiras
FROM CsGyJForgNaplo N
LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = N.UgyfelId
LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = N.DolgozoId
GO
-- holiday meals (SzunideiEtkeztetes_Insert) and its days
CREATE TABLE CsGyJSzunEtk (
    SzunEtkID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SzunEtkDatum datetime NULL,
    RogzitesDatuma datetime NULL,
    Rogzito nvarchar(100) NULL,
    UgyintezoID nvarchar(100) NULL,
    UgyfelID int NULL,
    DolgozoID int NULL,
    TelepulesID int NULL,
    Intezmeny nvarchar(400) NULL,
    SzunetTipus int NULL,
    SzunKezdete datetime NULL,
    SzunVege datetime NULL,
    Helyben bit NOT NULL DEFAULT 0,
    Hazhoz bit NOT NULL DEFAULT 0,
    MindenNap bit NOT NULL DEFAULT 0,
    Rontott bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CsGyJSzunEtkHavi (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SzunEtkID int NULL,
    Datum datetime NULL
)
GO
CREATE VIEW CsGyJSzunEtkView AS
SELECT SzE.SzunEtkID, SzE.UgyfelID, U.EgyeniAzonosito, U.EgyeniAzonosito2, U.UgyfelNev, U.SzulIdoS, U.AnyjaNeve, U.TAJSzam, U.Aktiv,
    D.DolgozoNev, CT.TelepulesNev, SzE.RogzitesDatuma, SzE.Rontott, SzE.SzunKezdete, SzE.SzunVege,
    CONVERT(varchar(10), SzE.SzunKezdete, 102) AS SzunKezdeteS, CONVERT(varchar(10), SzE.SzunVege, 102) AS SzunVegeS,
    SzE.SzunetTipus, SzE.Helyben, SzE.Hazhoz, SzE.MindenNap, SzE.UgyintezoID,
    H.ErvenyessegKezdete AS HHKezdete, H.ErvenyessegVege AS HHVege, H.HHv3H AS HH_HHH
FROM CsGyJSzunEtk SzE
LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = SzE.UgyfelID
LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = SzE.DolgozoID
LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = SzE.TelepulesID
LEFT OUTER JOIN SzeUgyfelHHH H ON H.HHHID = (SELECT MAX(H2.HHHID) FROM SzeUgyfelHHH H2 WHERE H2.UgyfelID = SzE.UgyfelID AND H2.Rontott = 0)
GO
-- the children entitled to holiday meals: clients with a valid (H)HH decision (SzunideiEtkeztetes_Insert's notification)
CREATE VIEW UgyfelSzocEtkView AS
SELECT H.UgyfelID, H.ErvenyessegKezdete AS HHKezdete, H.ErvenyessegVege AS HHVege
FROM SzeUgyfelHHH H
WHERE H.Rontott = 0 AND H.Elutasitott = 0
GO
-- the lists: an institution's seat as one address line, staff, code tables, case and traffic logs
CREATE VIEW IntezmenyTelephelyview AS
SELECT T.TelephelyID, T.IntezmenyID, T.Szekhely, T.TelephelyNev,
    ISNULL(CT.IrSzam + ' ', '') + ISNULL(CT.TelepulesNev, '') + ISNULL(', ' + KT.KozteruletNev, '') + ISNULL(' ' + KJ.Megnevezes, '') + ISNULL(' ' + T.Hazszam, '') AS Cim
FROM IntezmenyTelephely T
LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = T.TelepulesID
LEFT OUTER JOIN CimKozterulet KT ON KT.KozteruletID = T.KozterID
LEFT OUTER JOIN CimKozterJellege KJ ON KJ.KozJellegID = T.KoztJellegeID
GO
CREATE VIEW DolgozoView AS
SELECT D.DolgozoID, D.DolgozoNev, D.Aktiv, D.TipusID, D.SzolgVagyKp
FROM Dolgozo D
GO
CREATE TABLE SzeCsaladiOsszetetel (
    OsszetetelID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Megnevezes nvarchar(200) NULL
)
GO
-- the family compositions under the ids the family pages store (Szoveg.CsaladiOsszetetel); Dolgstat and the KSH checks read them
INSERT INTO SzeCsaladiOsszetetel (Megnevezes) VALUES ('egyedül élő'), ('egy szülő/törvényes képviselő 1-2 gyermekkel (eltartott fiatal felnőttel)'),
    ('egy szülő/törvényes képviselő 3 vagy több gyermekkel (eltartott fiatal felnőttel)'), ('házastársi (élettársi) kapcsolatban együtt élők gyermek nélkül'),
    ('házastársi (élettársi) kapcsolatban együtt élők 1-2 gyermekkel (eltartott fiatal felnőttel)'),
    ('házastársi (élettársi) kapcsolatban együtt élők 3 vagy több gyermekkel (eltartott fiatal felnőttel)'), ('egyéb')
GO
CREATE TABLE SzeVegzettseg (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MEGNEVEZES nvarchar(200) NULL,
    Aktiv bit NOT NULL DEFAULT 1
)
GO
-- the education levels under the ids the person pages store (Szoveg.Vegzettseg); Dolgstat and the KSH class read them
INSERT INTO SzeVegzettseg (MEGNEVEZES) VALUES ('általános iskola nyolc osztálya'), ('felsőfokú iskola (főiskola, egyetem)'),
    ('általános iskola nyolc osztályánál kevesebb'), ('érettségire épülő befejezett OKJ iskola'), ('befejezett szakközépiskola'),
    ('befejezett gimnázium'), ('befejezett szakmunkásképző iskola, szakiskola')
GO
CREATE VIEW CsGyJEsetLstView AS
SELECT E.EsetNaploID, E.EsetNaploID AS EsetnaploID, E.UgyfelId AS UgyfelID, U.UgyfelNev, U.Titulus, U.SzulIdoS, U.SzulIdo, U.Neme, U.TAJSzam,
    U.AnyjaNeve, U.GazdasagiAkt, U.CsaladID,
    CASE E.SzolgalatVagyKozpont WHEN 1 THEN U.EgyeniAzonosito ELSE U.EgyeniAzonosito2 END AS Azonosito,
    E.NyilvTartKezd, CONVERT(varchar(10), E.NyilvTartKezd, 102) AS NyilvTartKezdS,
    E.ZarasDatuma, ISNULL(CONVERT(varchar(10), E.ZarasDatuma, 102), '') AS ZarasDatumaS,
    (SELECT TOP 1 D.DolgozoNev FROM CsGyJEsetFelelos F LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = F.DolgozoID
     WHERE F.EsetnaploID = E.EsetNaploID AND F.Rontott = 0 ORDER BY F.Kezdete DESC) AS DolgozoNev,
    E.Egyuttmukodesi, E.CselTervFelulvDatum, E.SzolgalatVagyKozpont, E.Rontott
FROM CsGyJEsetnaplo E
LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = E.UgyfelId
GO
CREATE VIEW CsGyJForgNaploListView AS
SELECT N.NaploID, CONVERT(varchar(10), N.NaploDatum, 102) AS FNDatum, N.NaploSorszam, N.SzolgalatVagyKozpont, N.EsetRovidLeiras, CONVERT(varchar(10), N.MegszunesDatum, 102) AS MegszunesDatum,
    CASE N.RegiUjUgyfel WHEN 1 THEN 'új' WHEN 2 THEN 'régi' ELSE '' END AS RegiUj,
    CASE N.SzolgalatVagyKozpont WHEN 1 THEN U.EgyeniAzonosito ELSE U.EgyeniAzonosito2 END AS EgyeniAzonosito,
    U.TitulusNelkuliNev, U.SzulIdoS, U.Cim, ISNULL(SU.CsalAllId, 0) AS CsalAllId, ISNULL(SU.GazdAktBesorolas, 0) AS GazdAktBesorolas, V.MEGNEVEZES AS IskVegzettseg,
    D.DolgozoNev,
    (SELECT TOP 1 PT.Megnevezes FROM CsGyJForgNaploProblemaAdatok PA INNER JOIN CsGyTCssProblemaTipus PT ON PT.ID = PA.ProblemaID WHERE PA.ForgNaploID = N.NaploID AND PA.Elsodleges = 1) AS ProblemaTipus
FROM CsGyJForgNaplo N
LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = N.UgyfelId
LEFT OUTER JOIN SzeUgyfel SU ON SU.UgyfelID = N.UgyfelId
LEFT OUTER JOIN SzeVegzettseg V ON V.ID = SU.VegzettsegID
LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = N.DolgozoId
WHERE N.Rontott = 0 AND N.EsetnaploID IS NULL
GO
