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
-- ============================================================ issue 09: ForgalmiNaplo traffic log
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
    AtadottAtvett int NULL,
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
    Aktiv bit NOT NULL DEFAULT 1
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
    ElkovetoID int NULL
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
