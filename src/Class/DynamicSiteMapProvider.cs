/*
 * Builds the application's navigation map by loading a sitemap XML file from the application's
 * base directory, adding the menu entries of each module as extra XML elements in memory, and then
 * turning the whole XML tree into SiteMapNode objects registered with the StaticSiteMapProvider
 * base. BuildSiteMap is the one entry point: the RootNode property and GetRootNodeCore both route
 * through it. It builds only while the cached root field is null, under a lock on the provider
 * instance, and Clear resets that field so the next access rebuilds from the file. During a build
 * the module elements are found by position among the root element's children, stamped with a
 * fixed roles list, filled by one Add…Nodes method per module, and finally walked depth-first to
 * create and link the nodes. Each node's roles come from a comma-separated "roles" attribute,
 * either from the file or set in code.
 */
using System.Collections.Generic;
using System.Web;
using System.Xml;

namespace synoro.Class
{
    /// <summary>
    /// A sitemap provider which reads data from the configured sitemap file located in the application's base directory.
    /// </summary>
    public class DynamicSiteMapProvider : StaticSiteMapProvider
    {
        /// <summary>
        /// Az oldal megtekintésével a ModulAzonosito paraméter értékét kell megadni, és a RoleName értéke alapján lehet csak oda belépni.
        /// </summary>
        public enum ModulokAzonositok
        {
            /// <summary>
            /// Each value is the position of that module's element among the child nodes of the
            /// first siteMapNode in the file, so the file must list the eight module elements first
            /// and in exactly this order. For example, Kozpont = 4 makes BuildSiteMap take the
            /// fifth child. Many of the URLs built below carry the same number as their MODUL query
            /// value, such as MODUL=4 on most Kozpont pages.
            /// </summary>
            Admin = 0,
            Naplo = 1,
            Torzsadatok = 2,
            Szolgalat = 3,
            Kozpont = 4,
            HSNY = 5,
            SzocEtk = 6,
            Penzugy = 7
        };

        // a.sitemap fájl környezetfüggővé tételéhez használt konstansok
        private string _siteMapFileName;
        /// <summary>
        /// Null means the map has not been built yet, or has been cleared. GenerateSiteMapNodes
        /// sets it during a build, Clear resets it, and BuildSiteMap returns it.
        /// </summary>
        private SiteMapNode _rootNode;
        /// <summary>
        /// The same element name is used three ways: to find the root element in the loaded file,
        /// to create every element added in code, and to pick which child nodes CreateChildNodes
        /// turns into SiteMapNodes.
        /// </summary>
        private const string SiteMapNodeName = "siteMapNode";

        // BuildSiteMap visszatérési érték használata.
        public override SiteMapNode RootNode
        {
            // Every read of RootNode goes through BuildSiteMap. After the first build that call
            // only takes the lock, sees the cached root is set, and returns it. After Clear, the
            // next read rebuilds the whole map from the file.
            get { return BuildSiteMap(); }
        }

        /// <summary>
        /// Inicializálás
        /// </summary>
        public override void Initialize(string name, System.Collections.Specialized.NameValueCollection attributes)
        {
            // The base call comes first so the standard provider attributes, such as
            // securityTrimmingEnabled, are handled before the custom file-name attribute is read
            // from the same collection.
            base.Initialize(name, attributes);
            // a.sitemap fájl elnevezése a web.config beállítások alapján
            this._siteMapFileName = attributes["siteMapFile"];
        }

        /// <summary>
        /// When ASP.NET asks the provider for its root, this forwards to RootNode, so even that
        /// first request causes the lazy build.
        /// </summary>
        protected override SiteMapNode GetRootNodeCore()
        {
            return this.RootNode;
        }

        /// <summary>
        /// Resets the cached root and clears the nodes the base class has registered, so the next
        /// BuildSiteMap starts from an empty provider. BuildSiteMap calls this while it already
        /// holds the same lock; Monitor locks are re-entrant, so the nested lock does not block.
        /// </summary>
        protected override void Clear()
        {
            // a sitemap.clear lock funkció nélkül működésképtelen volt.
            lock (this)
            {
                // Nulling the field is what makes the next RootNode read rebuild. base.Clear alone
                // would drop the registered nodes but leave BuildSiteMap returning the old root.
                this._rootNode = null;
                base.Clear();                
            }            
        }

        /// <summary>
        /// Site térkép kiépítése a sitemap fájl és a modulonként dinamikusan hozzáadott, szerepkörökhöz kötött elemek alapján.
        /// </summary>
        public override SiteMapNode BuildSiteMap()
        {
            // lock funkció nélkül a site maptérkép szétesik, ezt a sitemap.clear utasítással együtt használva a dinamikussá tevő módosítás megmaradt.
            lock (this)
            {
                // The whole build runs only when no root is cached. Because the check and the
                // build are inside the same lock, two requests arriving at once cannot both build
                // and register duplicate nodes.
                if (this._rootNode == null)
                {
                    // Clears whatever the base class still holds before nodes are added again, so
                    // a rebuild does not meet keys left from an earlier build.
                    Clear();

                    // A fresh XmlDocument is loaded on every build, so the elements added in code
                    // below never pile up from one rebuild to the next.
                    var site = LoadSiteMapXml();
                    // GetElementsByTagName returns matches in document order, so index 0 is the
                    // outermost siteMapNode, the one directly under the file's root. If the file
                    // has no such element, the indexer yields null and the next line throws a
                    // NullReferenceException.
                    var rootElement = (XmlElement)site.GetElementsByTagName(SiteMapNodeName)[0];

                    // ChildNodes holds every kind of child node, including comments and whitespace
                    // text, and positions are counted over all of them. Adding grandchildren to
                    // the module elements below does not change this list, so the positions stay
                    // the same throughout the build.
                    var children = rootElement.ChildNodes;
                    // Item returns null when there are fewer children than the index, and the cast
                    // throws an InvalidCastException when a comment or other non-element node sits
                    // at that position. Either way the build stops with an exception.
                    var adminRootElement = (XmlElement)children.Item((int)ModulokAzonositok.Admin);
                    // SetAttribute replaces any "roles" value the file gave this module element.
                    // The map's roles for each module root therefore come only from these literal
                    // strings.
                    adminRootElement.SetAttribute("roles", "Admin");
                    AddAdminNodes(adminRootElement);

                    // Same pattern for each module: take the element at the enum position,
                    // overwrite its roles, then append that module's menu entries beneath it.
                    var naploRootElement = (XmlElement)children.Item((int)ModulokAzonositok.Naplo);
                    // GetSiteMapNodeFromElement later splits this string on commas into six role
                    // names: Admin, Naplo, HSNY, SzocEtk, Kozpont and Szolgalat.
                    naploRootElement.SetAttribute("roles", "Admin,Naplo,HSNY,SzocEtk,Kozpont,Szolgalat");
                    AddNaploNodes(naploRootElement);

                    // The Torzsadatok root lists a User role, which does not appear in the other
                    // roles strings set in this method.
                    var TorzsRootElement = (XmlElement)children.Item((int)ModulokAzonositok.Torzsadatok);
                    TorzsRootElement.SetAttribute("roles", "Admin,User,HSNY,SzocEtk,Kozpont,Szolgalat");
                    AddTorzsNodes(TorzsRootElement);

                    var szolgalat = (XmlElement)children.Item((int)ModulokAzonositok.Szolgalat);
                    szolgalat.SetAttribute("roles", "Admin,Szolgalat");
                    AddSzolgalatNodes(szolgalat);

                    var kozpont = (XmlElement)children.Item((int)ModulokAzonositok.Kozpont);
                    kozpont.SetAttribute("roles", "Admin,Kozpont");
                    AddKozpontNodes(kozpont);

                    var hsnyRootElement = (XmlElement)children.Item((int)ModulokAzonositok.HSNY);
                    hsnyRootElement.SetAttribute("roles", "Admin,HSNY");
                    AddHSNYNodes(hsnyRootElement);

                    var SzocEtkRoot = (XmlElement)children.Item((int)ModulokAzonositok.SzocEtk);
                    SzocEtkRoot.SetAttribute("roles", "Admin,SzocEtk");
                    AddSzocetkNodes(SzocEtkRoot);

                    var penzugy = (XmlElement)children.Item((int)ModulokAzonositok.Penzugy);
                    penzugy.SetAttribute("roles", "Admin,Penzugy");
                    AddPenzugyNodes(penzugy);

                    // Only after all eight modules have their extra XML children is the combined
                    // tree converted, so the added entries become nodes together with what the
                    // file itself contains.
                    GenerateSiteMapNodes(rootElement);
                }
            }

            // Returns the cached root, either one just built or one built by an earlier call.
            return this._rootNode;
        }

        /// <summary>
        /// Reads the whole file from disk into a new document. A missing file or malformed XML
        /// throws here, and that exception propagates out of BuildSiteMap.
        /// </summary>
        private XmlDocument LoadSiteMapXml()
        {
            var siteMap = new XmlDocument();
            siteMap.Load(System.AppDomain.CurrentDomain.BaseDirectory + this._siteMapFileName);
            return siteMap;
        }

        /// <summary>
        /// All six admin pages hang directly under the module root and each carries only the Admin
        /// role.
        /// </summary>
        private void AddAdminNodes(XmlElement adminRootElement)
        {
            AddDynamicChildElement(adminRootElement, "~/Admin/aspnet_DataBases.aspx?MODUL=0&Iframe=M9010", "DataBases", "DataBases", "Admin");
            AddDynamicChildElement(adminRootElement, "~/Admin/aspnet_Roles.aspx?MODUL=0&Iframe=M9011", "Roles", "Roles", "Admin");
            AddDynamicChildElement(adminRootElement, "~/Admin/aspnet_Users.aspx?MODUL=0&Iframe=M9012", "Users", "Users", "Admin");
            AddDynamicChildElement(adminRootElement, "~/Admin/LogFieldsData.aspx?MODUL=0&Iframe=M9013", "LogFields", "LogFields", "Admin");
            AddDynamicChildElement(adminRootElement, "~/Admin/LogFormsData.aspx?MODUL=0&Iframe=M9014", "LogForms", "LogForms", "Admin");
            AddDynamicChildElement(adminRootElement, "~/Admin/InformsData.aspx?MODUL=0&Iframe=M9015", "Informs", "Informs", "Admin");
        }

        /// <summary>
        /// One entry per service area. Each entry gets a single role, so a user with one module
        /// role matches only that area's entry, while the parent element was given the broader
        /// list.
        /// </summary>
        private void AddNaploNodes(XmlElement naploRootElement)
        {
            AddDynamicChildElement(naploRootElement, "~/Pages/Common/dokumentacio.aspx?MODUL=1&Iframe=M9110", "Család-és gyermekjólét szolgálat", "Család-és gyermekjólét szolgálat", "Szolgalat");
            AddDynamicChildElement(naploRootElement, "~/Pages/Common/dokumentacio.aspx?MODUL=1&Iframe=M9111", "Család-és gyermekjólét központ", "Család-és gyermekjólét központ", "Kozpont");
            AddDynamicChildElement(naploRootElement, "~/Pages/Common/dokumentacio.aspx?MODUL=1&Iframe=M9112", "Házi segítségnyújtás", "Házi segítségnyújtás", "HSNY");
            AddDynamicChildElement(naploRootElement, "~/Pages/Common/dokumentacio.aspx?MODUL=1&Iframe=M9113", "Szociális Étkeztetés", "Szociális Étkeztetés", "SzocEtk");
            AddDynamicChildElement(naploRootElement, "~/Pages/Common/dokumentacio.aspx?MODUL=1&Iframe=M9114", "Pénzügy", "Pénzügy", "Penzugy");
        }

        /// <summary>
        /// Captures the returned element so the following calls nest under it. Here "Cím" becomes a
        /// group whose four children are the address code tables.
        /// </summary>
        private void AddTorzsNodes(XmlElement TorzsRoot)
        {
            XmlElement contact = AddDynamicChildElement(TorzsRoot, "~/Pages/Default?M1010", "Cím", "Cím", "Torzsadatok");
            AddDynamicChildElement(contact, "~/Pages/Common/kodtarak/CimOrszag_Select.aspx?MODUL=2&Iframe=M101010", "Ország", "Ország", "Torzsadatok");
            AddDynamicChildElement(contact, "~/Pages/Common/kodtarak/CimTelepules_select.aspx?MODUL=2&Iframe=M101011", "Település", "Település", "Torzsadatok");
            AddDynamicChildElement(contact, "~/Pages/Common/kodtarak/CimKozter_Select.aspx?MODUL=2&Iframe=M101012", "Közterület", "Közterület", "Torzsadatok");
            AddDynamicChildElement(contact, "~/Pages/Common/kodtarak/CimKozterJelleg_Select.aspx?MODUL=2&Iframe=M101013", "Közterület jellege", "Közterület jellege", "Torzsadatok");

            // Second group. Its three children are added with this element as parent, not the
            // module root.
            XmlElement company = AddDynamicChildElement(TorzsRoot, "~/Pages/Default?M1011", "Személy", "Személy", "Torzsadatok");
            AddDynamicChildElement(company, "~/Pages/Common/kodtarak/Allampolgarsag_Select.aspx?MODUL=2&Iframe=M101110", "Állampolgárság", "Állampolgárság", "Torzsadatok");
            AddDynamicChildElement(company, "~/Pages/Common/kodtarak/Szakkepzettseg_Select.aspx?MODUL=2&Iframe=M101111", "Szakképzettség", "Szakképzettség", "Torzsadatok");
            AddDynamicChildElement(company, "~/Pages/Common/kodtarak/SzulTelepules_Select.aspx?MODUL=2&Iframe=M101112", "Születési település", "Születési település", "Torzsadatok");
            // Added to the module root, so the password page sits beside the two groups rather
            // than inside "Személy".
            AddDynamicChildElement(TorzsRoot, "~/Pages/Common/ChangePasswd.aspx?MODUL=2&Iframe=M1012", "Jelszó csere", "Jelszó csere", "Torzsadatok");
        }

        /// <summary>
        /// Menu order equals call order: AppendChild always adds at the end, and CreateChildNodes
        /// walks children in document order.
        /// </summary>
        private void AddKozpontNodes(XmlElement kozpont)
        {
            // Group entries such as this point at a Default page with a bare query value, while
            // the leaf entries point at the actual pages.
            XmlElement inIntezmeny = AddDynamicChildElement(kozpont, "~/Pages/Default?1110", "Intézmény/Foglalkoztatottak", "Intézmény/Foglalkoztatottak", "Kozpont");
            AddDynamicChildElement(inIntezmeny, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJIntezmenyAdat_Insert.aspx?MODUL=4&Iframe=M111710", "Intézmény adatok", "Intézmény adatok", "Kozpont");
            // Each entry keeps the role string passed in here, which may differ from its parent's.
            // This one carries Szolgalat inside the Kozpont module.
            AddDynamicChildElement(inIntezmeny, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo_Select.aspx?TIPUS=1&MODUL=4&Iframe=M111714", "Foglalkoztatottak", "Foglalkoztatottak", "Szolgalat");
            AddDynamicChildElement(kozpont, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Select.aspx?MODUL=4&Iframe=M111010", "Személyek", "Személyek", "Szolgalat");
            AddDynamicChildElement(kozpont, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Select.aspx?MODUL=4&Iframe=M1111", "Észlelő -és jelzőrendszerek", "Észlelő -és jelzőrendszerek", "Kozpont");
            AddDynamicChildElement(kozpont, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/Csalad_Select.aspx?MODUL=4&Iframe=M1112", "Családok", "Családok", "Kozpont");
            AddDynamicChildElement(kozpont, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Select.aspx?MODUL=4&Iframe=M1113", "Forgalmi napló", "Forgalmi napló", "Kozpont");
            AddDynamicChildElement(kozpont, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Esetnaplo_Select.aspx?MODUL=4&Iframe=M111410", "Esetnapló", "Esetnapló", "Kozpont");
            // Title and description differ here; the node shows the short title, and the
            // description holds the longer text.
            AddDynamicChildElement(kozpont, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/EsetnaploPluszFeladatok_Select.aspx?MODUL=4&Iframe=M111411", "Egyéb feladatok", "Szabálysértés/bűncselekmény, Más szolgálatnál, intézménynél igénybe vett alapszolgáltatás", "Kozpont");
            AddDynamicChildElement(kozpont, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/SzemelyiPanasztetel_Select.aspx?MODUL=4&Iframe=M1118", "Személyi panasztétel", "Személyi panasztétel", "Kozpont");

            // Starts the "Kimutatások" group. The next four calls attach to it, and the KSH entry
            // after them goes back to the module root.
            XmlElement statisztika = AddDynamicChildElement(kozpont, "~/Pages/Default?1116", "Kimutatások", "Kimutatások", "Kozpont");
            AddDynamicChildElement(statisztika, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Listak/Dolgstat.aspx?MODUL=4&Iframe=M111610", "Forgalmi és esetnapló kimutatások", "Forgalmi és esetnapló kimutatások", "Kozpont");
            AddDynamicChildElement(statisztika, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Listak/UgyfelAdatokLST.aspx?MODUL=4&Iframe=M111611", "Ügyfél adatok listázása", "Ügyfél adatok listázása", "Kozpont");
            AddDynamicChildElement(statisztika, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Listak/JelzorendszLst.aspx?MODUL=4&Iframe=M111612", "Észlelő -és jelzőrendszerek jelzései", "Észlelő -és jelzőrendszerek jelzései", "Kozpont");
            AddDynamicChildElement(statisztika, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Listak/EsetnaploLst_Select.aspx?MODUL=4&Iframe=M111613", "Esetnapló listázás", "Esetnapló listázás", "Kozpont");
            AddDynamicChildElement(kozpont, "~/Pages/Alapszolgaltatasok/KSH/csalgyjKSH.aspx?TIPUS=2&Iframe=M111614", "A Központi Statisztikai Hivatal 1696 adatlapjának központokra vonatkozó része", "A Központi Statisztikai Hivatal 1696 adatlapjának központokta vonatkozó része", "Kozpont");

            // Nesting can go deeper than two levels. "Javaslattétel" below is created under this
            // group and gets its own two children.
            XmlElement csgytorzs = AddDynamicChildElement(kozpont, "~/Pages/Default?1117", "Család-és Gyermekjólét törzsadatok", "Család-és Gyermekjólét törzsadatok", "Kozpont");
            AddDynamicChildElement(csgytorzs, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyintezesTipusai_Select.aspx?MODUL=4&Iframe=M111711", "Ügyintézés típusai", "Ügyintézés típusai", "Kozpont");
            XmlElement javaslattetel = AddDynamicChildElement(csgytorzs, "~/Pages/Default?111712", "Javaslattétel hatósági intézkedésre és eredménye", "Javaslattétel hatósági intézkedésre és eredménye", "Kozpont");
            AddDynamicChildElement(javaslattetel, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JavaslattetelElutasitasOk_Select.aspx?MODUL=4&Iframe=M11171210", "Elutasítás oka", "Elutasítás oka", "Kozpont");
            AddDynamicChildElement(javaslattetel, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JavaslattetelMegszuntetesOk_Select.aspx?MODUL=4&Iframe=M11171211", "Megszüntetés oka", "Megszüntetés oka", "Kozpont");
            AddDynamicChildElement(csgytorzs, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/AdomanyTipusok_Select.aspx?MODUL=4&Iframe=M111713", "Adomány típusok", "Adomány típusok", "Kozpont");
            AddDynamicChildElement(kozpont, "~/Pages/Common/dokumentumtar.aspx?Iframe=M1119&WMODUL=Kozpont", "Dokumentumtár", "Dokumentumtár", "Kozpont");
            AddDynamicChildElement(kozpont, "~/Pages/Naplo/LogViewer_Select.aspx?Iframe=M1120&MODUL=4", "Naplózás megtekintése", "Naplózás megtekintése", "Szolgalat");
        }

        /// <summary>
        /// Builds the same menu shape as the Kozpont method for the Szolgalat module, with extra
        /// entries and code tables. All entries carry the Szolgalat role and MODUL=3.
        /// </summary>
        private void AddSzolgalatNodes(XmlElement szolgalat)
        {       
            XmlElement inIntezmeny = AddDynamicChildElement(szolgalat, "~/Pages/Default?1610", "Intézmény/Foglalkoztatottak", "Intézmény/Foglalkoztatottak", "Szolgalat");
            AddDynamicChildElement(inIntezmeny, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJIntezmenyAdat_Insert.aspx?MODUL=3&Iframe=M161910", "Intézmény adatok", "Intézmény adatok", "Szolgalat");
            AddDynamicChildElement(inIntezmeny, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo_Select.aspx?TIPUS=1&MODUL=3&Iframe=M161919", "Foglalkoztatottak", "Foglalkoztatottak", "Szolgalat");
            AddDynamicChildElement(szolgalat, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Select.aspx?MODUL=3&Iframe=M161010", "Személyek", "Személyek", "Szolgalat");
            AddDynamicChildElement(szolgalat, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Select.aspx?MODUL=3&Iframe=M1611", "Észlelő -és jelzőrendszerek", "Észlelő -és jelzőrendszerek", "Szolgalat");
            AddDynamicChildElement(szolgalat, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/Csalad_Select.aspx?MODUL=3&Iframe=M1612", "Családok", "Családok", "Szolgalat");
            AddDynamicChildElement(szolgalat, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Select.aspx?MODUL=3&Iframe=M1613", "Forgalmi napló", "Forgalmi napló", "Szolgalat");
            AddDynamicChildElement(szolgalat, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Esetnaplo_Select.aspx?MODUL=3&Iframe=M161410", "Esetnapló", "Esetnapló", "Szolgalat");
            AddDynamicChildElement(szolgalat, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/EsetnaploPluszFeladatok_Select.aspx?MODUL=3&Iframe=M161411", "Egyéb feladatok", "Szabálysértés/bűncselekmény, Más szolgálatnál, intézménynél igénybe vett alapszolgáltatás, Adósságkezelés", "Szolgalat");
            AddDynamicChildElement(szolgalat, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/PrevenciosEsEgyebSzolg_Select.aspx?MODUL=3&Iframe=M1615", "Prevenciós és egyéb szolgáltatások", "Prevenciós és egyéb szolgáltatások", "Szolgalat");
            AddDynamicChildElement(szolgalat, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/SzunideiEtkeztetes_Select.aspx?MODUL=3&Iframe=M1616", "Szünidei étkeztetés", "Szünidei étkeztetés", "Szolgalat");
            AddDynamicChildElement(szolgalat, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/SzemelyiPanasztetel_Select.aspx?Iframe=M1620&MODUL=3", "Személyi panasztétel", "Személyi panasztétel", "Szolgalat");


            // Seven statistics pages are nested under this group. The KSH entry that follows is
            // attached to the module root.
            XmlElement statisztika = AddDynamicChildElement(szolgalat, "~/Pages/Default?1618", "Kimutatások", "Kimutatások", "Szolgalat");
            AddDynamicChildElement(statisztika,"~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Listak/Dolgstat.aspx?MODUL=3&Iframe=M161810", "Forgalmi és esetnapló kimutatások", "Forgalmi és esetnapló kimutatások", "Szolgalat"); 
            AddDynamicChildElement(statisztika, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Listak/UgyfelAdatokLST.aspx?MODUL=3&Iframe=M161811", "Ügyfél adatok listázása", "Ügyfél adatok listázása", "Szolgalat");
            AddDynamicChildElement(statisztika, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Listak/JelzorendszLst.aspx?MODUL=3&Iframe=M161812", "Észlelő -és jelzőrendszerek jelzései", "Észlelő -és jelzőrendszerek jelzései", "Szolgalat");
            AddDynamicChildElement(statisztika, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Listak/SzunideiEtkLst.aspx?MODUL=3&Iframe=M161813", "Szünidei étkeztetés", "Szünidei étkeztetés", "Szolgalat");
            AddDynamicChildElement(statisztika, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Listak/ForgNaploEsetekNelkulLst.aspx?MODUL=3&Iframe=M161814", "Forgalmi napló adatok név szerint", "Forgalmi napló adatok név szerint", "Szolgalat");
            AddDynamicChildElement(statisztika, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Listak/EsetnaploLst_Select.aspx?MODUL=3&Iframe=M161815", "Esetnapló listázás", "Esetnapló listázás", "Szolgalat");
            AddDynamicChildElement(statisztika, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Listak/PrevStatLst.aspx?MODUL=3&Iframe=M161816", "Prevenciós szolgáltatások listázása", "Prevenciós szolgáltatások listázása", "Szolgalat");
            AddDynamicChildElement(szolgalat, "~/Pages/Alapszolgaltatasok/KSH/csalgyjKSH.aspx?TIPUS=1&Iframe=M161817", "A Központi Statisztikai Hivatal 1696 adatlapjának szolgálatokra vonatkozó része", "A Központi Statisztikai Hivatal 1696 adatlapjának szolgálatokra vonatkozó része", "Szolgalat");

            // The code-table group. Its children include a nested "Javaslattétel" group and the
            // debt-related tables.
            XmlElement csgytorzs = AddDynamicChildElement(szolgalat, "~/Pages/Default?1619", "Család-és Gyermekjólét törzsadatok", "Család-és Gyermekjólét törzsadatok", "Szolgalat");
            AddDynamicChildElement(csgytorzs, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyintezesTipusai_Select.aspx?MODUL=3&Iframe=M161911", "Ügyintézés típusai", "Ügyintézés típusai", "Szolgalat");
            AddDynamicChildElement(csgytorzs, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/AdomanyTipusok_Select.aspx?MODUL=3&Iframe=M161913", "Adomány típusok", "Adomány típusok", "Szolgalat");
            AddDynamicChildElement(csgytorzs, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/EgyutmukFentatIndok_Select.aspx?MODUL=3&Iframe=M161914", "Együttműködés fenntartási indokok", "Együttműködés fenntatási indokok", "Szolgalat");
            AddDynamicChildElement(csgytorzs, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/KapcsTartRendszTipus_Select.aspx?MODUL=3&Iframe=M161915", "Kapcsolattartás rendszerességének típusai", "Kapcsolattartás rendszerességének típusai", "Szolgalat");
            XmlElement javaslattetel = AddDynamicChildElement(csgytorzs, "~/Pages/Default?161917", "Javaslattétel hatósági intézkedésre és eredménye", "Javaslattétel hatósági intézkedésre és eredménye", "Szolgalat");
            AddDynamicChildElement(javaslattetel, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JavaslattetelElutasitasOk_Select.aspx?MODUL=3&Iframe=M16191710", "Elutasítás oka", "Elutasítás oka", "Szolgalat");
            AddDynamicChildElement(javaslattetel, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JavaslattetelMegszuntetesOk_Select.aspx?MODUL=3&Iframe=M16161711", "Megszüntetés oka", "Megszüntetés oka", "Szolgalat");
            AddDynamicChildElement(csgytorzs, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/AdoskezelIdoElottiMegszunOka_Select.aspx?MODUL=3&Iframe=M161918", "Adósságkezelési tanácsadás idő előtti megszüntetésének oka", "Adósságkezelési tanácsadás idő előtti megszüntetésének oka", "Szolgalat");
            AddDynamicChildElement(csgytorzs, "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/AdossagTipusok_Select.aspx?MODUL=3&Iframe=M161912", "Adósság típusok", "Adósság típusok", "Szolgalat");
            AddDynamicChildElement(szolgalat, "~/Pages/Common/UgyfelEgyesites_Select.aspx?MODUL=3&Iframe=M1622", "Ügyfélegyesítés", "Ügyfélegyesítés", "Szolgalat");
        }

        /// <summary>
        /// In several HSNY entries the description passed in is the empty string.
        /// AddDynamicChildElement still writes it, so those nodes end up with an empty description.
        /// </summary>
        private void AddHSNYNodes(XmlElement hsnyRootElement)
        {
            // Fee group with four children. The variable name is local only and has no effect on
            // the generated map.
            XmlElement HSNYKoltsegvetes = AddDynamicChildElement(hsnyRootElement, "~/Pages/Default?1211", "Térítési díj", "Térítési díjak adatai", "HSNY");
            AddDynamicChildElement(HSNYKoltsegvetes, "~/Pages/Alapszolgaltatasok/HSNY/kodtarak/HSNYTerDijSzamMod.aspx?MODUL=5&Iframe=M121110", "Térítési díj számítás beállításai", "", "HSNY");
            // Two entries use the same page and differ only in the CSALADOS query value (0 or 1),
            // so their URLs, and thus their keys, stay distinct.
            AddDynamicChildElement(HSNYKoltsegvetes, "~/Pages/Alapszolgaltatasok/HSNY/kodtarak/HSNYJovedelemSavok_Select.aspx?MODUL=5&Iframe=M121111&CSALADOS=0", "Jövedelem sávok egyedülállóknak", "", "HSNY");
            AddDynamicChildElement(HSNYKoltsegvetes, "~/Pages/Alapszolgaltatasok/HSNY/kodtarak/HSNYJovedelemSavok_Select.aspx?MODUL=5&Iframe=M121113&CSALADOS=1", "Jövedelem sávok családban élőknek", "", "HSNY");
            AddDynamicChildElement(HSNYKoltsegvetes, "~/Pages/Alapszolgaltatasok/HSNY/Penzugy/HSNYSzemTerDijRecalc.aspx?MODUL=5&Iframe=M121114", "Jogszabály változása miatt térítési díj módosítás", "", "HSNY");

            XmlElement inIntezmeny = AddDynamicChildElement(hsnyRootElement, "~/Pages/Default?1212", "Intézmény/Foglakoztatottak", "Intézmény/Foglakoztatottak", "HSNY");
            AddDynamicChildElement(inIntezmeny, "~/Pages/Alapszolgaltatasok/HSNY/kodtarak/HSNYIntezmenyAdat_Insert.aspx?MODUL=5&Iframe=M121210", "Intézmény adatok", "Intézmény adatok", "HSNY");
            AddDynamicChildElement(inIntezmeny, "~/Pages/Alapszolgaltatasok/HSNY/HSNYDolgozo_Select.aspx?MODUL=5&TIPUS=1&Iframe=M121211", "Foglakoztatottak", "Foglakoztatottak", "HSNY");

            AddDynamicChildElement(hsnyRootElement, "~/Pages/Alapszolgaltatasok/HSNY/kodtarak/JelzoRend_Select.aspx?Iframe=M1213&MODUL=5", "Jelzőrendszerek", "Jelzőrendszerek", "HSNY");
            AddDynamicChildElement(hsnyRootElement, "~/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Select.aspx?Iframe=M1214&MODUL=5", "Személyek", "Személyek", "HSNY");
            AddDynamicChildElement(hsnyRootElement, "~/Pages/Alapszolgaltatasok/HSNY/HSNYKepviseltek_Select.aspx?Iframe=M1215&MODUL=5", "Képviselők és képviseltek", "Képviselők és képviseltek", "HSNY");
            AddDynamicChildElement(hsnyRootElement, "~/Pages/Alapszolgaltatasok/HSNY/HSNYCsalad_Select.aspx?Iframe=M1216&MODUL=5", "Család", "Család", "HSNY");
            // Here the description is the same instruction text for both "Kérelem" and
            // "Ellátások", not a copy of the title.
            AddDynamicChildElement(hsnyRootElement, "~/Pages/Alapszolgaltatasok/HSNY/HSNYKerelem_Select.aspx?MODUL=5&Iframe=M1217", "Kérelem", "Kérem a munkavégzés helyét állítsa be!", "HSNY");
            AddDynamicChildElement(hsnyRootElement, "~/Pages/Alapszolgaltatasok/HSNY/HSNYEllatas_Select.aspx?MODUL=5&Iframe=M1218", "Ellátások", "Kérem a munkavégzés helyét állítsa be!", "HSNY");
            AddDynamicChildElement(hsnyRootElement, "~/Pages/Alapszolgaltatasok/HSNY/Penzugy/CsopHaviTevNaploFelad.aspx?MODUL=5&Iframe=M1219", "Csoportos feladás", "Csoportos feladás", "HSNY");
            AddDynamicChildElement(hsnyRootElement, "~/Pages/Alapszolgaltatasok/HSNY/Penzugy/HSNYCsopFeladTorles.aspx?MODUL=5&Iframe=M1220", "Csoportos feladás törlése", "Csoportos feladás törlése", "HSNY");
            AddDynamicChildElement(hsnyRootElement, "~/Pages/Alapszolgaltatasok/HSNY/Penzugy/HSNYDijFizetes.aspx?MODUL=5&Iframe=M1221", "Térítési díj befizetése", "Térítési díj befizetése", "HSNY");

            // Late-payment group with three child pages.
            XmlElement Kesedelmek = AddDynamicChildElement(hsnyRootElement, "~/Pages/Default?1240", "Késedelmek nyilvántartása", "Késedelmek nyilvántartása", "HSNY");
            AddDynamicChildElement(Kesedelmek, "~/Pages/Alapszolgaltatasok/HSNY/Kesedelmek/HSNYKesedelemLista.aspx?MODUL=5&Iframe=M124011", "Késedelem lista", "Késedelem lista", "HSNY");
            AddDynamicChildElement(Kesedelmek, "~/Pages/Alapszolgaltatasok/HSNY/Kesedelmek/HSNYDijhatralek.aspx?MODUL=5&Iframe=M124012", "Díjhátralék", "Díjhátralék", "HSNY");
            AddDynamicChildElement(Kesedelmek, "~/Pages/Alapszolgaltatasok/HSNY/Kesedelmek/HSNYleirva.aspx?MODUL=5&Iframe=M124013", "Kintlévőség leírása", "Kintlévőség leírása", "HSNY");

            // List group. Its eight children are appended in the order the menu shows them.
            XmlElement listak = AddDynamicChildElement(hsnyRootElement, "~/Pages/Default?1250", "Listák", "Listák", "HSNY");
            AddDynamicChildElement(listak, "~/Pages/Alapszolgaltatasok/HSNY/Listak/HSNYTevNaplo.aspx?MODUL=5&Iframe=M125010", "Tevékenységnapló exportálása", "", "HSNY");
            AddDynamicChildElement(listak, "~/Pages/Alapszolgaltatasok/HSNY/Listak/SzemTerDijTorzslap.aspx?MODUL=5&Iframe=M125011", "Személyi térítési díj törzslap", "", "HSNY");
            AddDynamicChildElement(listak, "~/Pages/Alapszolgaltatasok/HSNY/Listak/HSNYSzamlahozLista.aspx?MODUL=5&Iframe=M121612", "Lista számlázáshoz", "", "HSNY");
            AddDynamicChildElement(listak, "~/Pages/Alapszolgaltatasok/HSNY/Listak/HSNYDijFizLek.aspx?MODUL=5&Iframe=M121613", "Térítési díj fizetések", "Térítési díj fizetések", "HSNY");
            AddDynamicChildElement(listak, "~/Pages/Alapszolgaltatasok/HSNY/Listak/HSNYReszletekLista.aspx?MODUL=5&Iframe=M121615", "Részlet fizetések listája", "Részlet fizetések listája", "HSNY");
            AddDynamicChildElement(listak, "~/Pages/Alapszolgaltatasok/HSNY/Listak/HSNYleirtakLista.aspx?MODUL=5&Iframe=M121616", "Leírt követelések listája", "Leírt követelések listája", "HSNY");
            AddDynamicChildElement(listak, "~/Pages/Alapszolgaltatasok/HSNY/Listak/HSNYEllatottLista.aspx?MODUL=5&Iframe=M121617", "Ellátottak lista", "Ellátott lista", "HSNY");
            AddDynamicChildElement(listak, "~/Pages/Alapszolgaltatasok/HSNY/Listak/HSNYElletVar.aspx?MODUL=5&Iframe=M121618", "Ellátásra várók listája", "Ellátásra várók listája", "HSNY");
            AddDynamicChildElement(hsnyRootElement, "~/Pages/Alapszolgaltatasok/KSH/szocetkKSH.aspx?MODUL=5&Iframe=M1280", "KSH 1207 statisztika", "KSH 1207 statisztika", "HSNY");
            AddDynamicChildElement(hsnyRootElement, "~/Pages/Common/dokumentumtar.aspx?Iframe=M1281&WMODUL=Hsny", "Dokumentumtár", "Dokumentumtár", "HSNY");
            AddDynamicChildElement(hsnyRootElement, "~/Pages/Naplo/LogViewer.aspx?Iframe=M1282&MODUL=5", "Naplózás megtekintése", "Naplózás megtekintése", "HSNY");
        }

        /// <summary>
        /// Builds the SzocEtk module menu: code tables, fee settings, institution data, case pages,
        /// lists and shared tools, each group collecting the calls that pass its returned element
        /// as parent.
        /// </summary>
        private void AddSzocetkNodes(XmlElement SzocEtkRoot)
        {
            XmlElement SzocEtkTorzs = AddDynamicChildElement(SzocEtkRoot, "~/Pages/Default?M1310", "Törzsadatok", "Étkeztetés törzsadatok", "SzocEtk");
            AddDynamicChildElement(SzocEtkTorzs, "~/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkezFozoKonyha_Select.aspx?MODUL=6&Iframe=M131012", "Főzőkonyha", "Főzőkonyha", "SzocEtk");
            AddDynamicChildElement(SzocEtkTorzs, "~/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkMunkakor_Select.aspx?MODUL=6&Iframe=M131014", "Munkakörök", "Munkakörök", "SzocEtk");

            XmlElement HSNYKoltsegvetes = AddDynamicChildElement(SzocEtkRoot, "~/Pages/Default?1311", "Térítési díj", "Személyi térítési díj", "SzocEtk");
            AddDynamicChildElement(HSNYKoltsegvetes, "~/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/TerDijSzamMod.aspx?MODUL=6&Iframe=M131110", "Személyi térítési díj számítás beállításai", "Személyi térítési díj számítás beállításai", "SzocEtk");
            AddDynamicChildElement(HSNYKoltsegvetes, "~/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkezDijSavok_Select.aspx?MODUL=6&Iframe=M131111&CSALADOS=0", "Jövedelem sávok egyedülállóknak", "Jövedelem sávok egyedülállóknak", "SzocEtk");
            AddDynamicChildElement(HSNYKoltsegvetes, "~/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkezDijSavok_Select.aspx?MODUL=6&Iframe=M131112&CSALADOS=1", "Jövedelem sávok családban élőknek", "Jövedelem sávok családban élőknek", "SzocEtk");

            XmlElement inIntezmeny = AddDynamicChildElement(SzocEtkRoot, "~/Pages/Default?1312", "Intézmény/Foglakoztatottak", "Intézmény/Foglakoztatottak", "SzocEtk");
            AddDynamicChildElement(inIntezmeny, "~/Pages/Alapszolgaltatasok/HSNY/kodtarak/HSNYIntezmenyAdat_Insert.aspx?MODUL=6&Iframe=M131010", "Intézmény adatok", "Intézmény adatok", "SzocEtk");
            AddDynamicChildElement(inIntezmeny, "~/Pages/Alapszolgaltatasok/HSNY/HSNYDolgozo_Select.aspx?MODUL=6&TIPUS=1&Iframe=M131211", "Foglakoztatottak", "Foglakoztatottak", "SzocEtk");

            AddDynamicChildElement(SzocEtkRoot, "~/Pages/Alapszolgaltatasok/HSNY/kodtarak/JelzoRend_Select.aspx?Iframe=M1320&MODUL=6", "Jelzőrendszerek", "Jelzőrendszerek", "SzocEtk");
            AddDynamicChildElement(SzocEtkRoot, "~/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Select.aspx?Iframe=M131210&MODUL=6", "Személyek", "Személyek", "SzocEtk");
            // These two entries are created with the HSNY role and MODUL=5 while sitting under the
            // SzocEtk root. Roles and URLs are stored exactly as passed.
            AddDynamicChildElement(SzocEtkRoot, "~/Pages/Alapszolgaltatasok/HSNY/HSNYKepviseltek_Select.aspx?Iframe=M131220&MODUL=5", "Képviselők és képviseltek", "Képviselők és képviseltek", "HSNY");
            AddDynamicChildElement(SzocEtkRoot, "~/Pages/Alapszolgaltatasok/HSNY/HSNYCsalad_Select.aspx?Iframe=M131219&MODUL=5", "Család", "Család", "HSNY");
            AddDynamicChildElement(SzocEtkRoot, "~/Pages/Alapszolgaltatasok/SzocEtk/Haztartas_Select.aspx?MODUL=6&Iframe=M1313", "Háztartás", "Háztartás", "SzocEtk");
            AddDynamicChildElement(SzocEtkRoot, "~/Pages/Alapszolgaltatasok/SzocEtk/EtkKerelem_Select.aspx?MODUL=6&Iframe=M1314", "Kérelmek", "Kérem a munkavégzés helyét állítsa be!", "SzocEtk");
            AddDynamicChildElement(SzocEtkRoot, "~/Pages/Alapszolgaltatasok/SzocEtk/Etkeztetesek_Select.aspx?MODUL=6&Iframe=M1315", "Ellátások", "Kérem a munkavégzés helyét állítsa be!", "SzocEtk");
            AddDynamicChildElement(SzocEtkRoot, "~/Pages/Alapszolgaltatasok/SzocEtk/CsopHaviTervFelad.aspx?MODUL=6&Iframe=M1316", "Csoportos feladás a pénzügyi modulba", "Csoportos feladás a pénzügyi modulba", "SzocEtk");

            // The list group collects three report pages. The KSH, document store and log entries
            // after it go back to the module root.
            XmlElement listak = AddDynamicChildElement(SzocEtkRoot, "~/Pages/Default?1317", "Listák", "Listák", "SzocEtk");
            AddDynamicChildElement(listak, "~/Pages/Alapszolgaltatasok/SzocEtk/Listak/ListHaviTerv.aspx?MODUL=6&Iframe=M131710", "Igénybevételi napló", "Igénybevételi napló", "SzocEtk");
            AddDynamicChildElement(listak, "~/Pages/Alapszolgaltatasok/SzocEtk/Listak/EtkTDNy.aspx?MODUL=6&Iframe=M131711", "Térítési díj nyilvántartás", "Térítési díj nyilvántartás", "SzocEtk");
            AddDynamicChildElement(listak, "~/Pages/Alapszolgaltatasok/SzocEtk/Listak/EtkKimutatasok.aspx?MODUL=6&Iframe=M131712", "Kimutatások", "Kimutatások", "SzocEtk");
            AddDynamicChildElement(SzocEtkRoot, "~/Pages/Alapszolgaltatasok/KSH/szocetkKSH.aspx?Iframe=M1318", "KSH 1207 statisztika", "KSH 1207 statisztika", "SzocEtk");
            AddDynamicChildElement(SzocEtkRoot, "~/Pages/Common/dokumentumtar.aspx?Iframe=M1119&WMODUL=SzocEtk", "Dokumentumtár", "Dokumentumtár", "SzocEtk");
            AddDynamicChildElement(SzocEtkRoot, "~/Pages/Naplo/LogViewer.aspx?Iframe=M1319&MODUL=6", "Naplózás megtekintése", "Naplózás megtekintése", "SzocEtk");
        }

        /// <summary>
        /// The Penzugy module has a flat menu of four pages and no groups.
        /// </summary>
        private void AddPenzugyNodes(XmlElement penzugy)
        {
            AddDynamicChildElement(penzugy, "~/Pages/Alapszolgaltatasok/Penzugy/ListTerDij.aspx?MODUL=7&Iframe=M1410", "Térítési díjak törzslap", "Térítési díjak törzslap", "Penzugy");
            AddDynamicChildElement(penzugy, "~/Pages/Alapszolgaltatasok/Penzugy/BeFizetDij.aspx?Iframe=M1412", "Térítési díj befizetése", "Térítési díj befizetése", "Penzugy");
            AddDynamicChildElement(penzugy, "~/Pages/Alapszolgaltatasok/Penzugy/Kesedelmek.aspx?MODUL=7&Iframe=M1411", "Késedelmek nyilvántartása", "Késedelmek nyilvántartása", "Penzugy");
            AddDynamicChildElement(penzugy, "~/Pages/Alapszolgaltatasok/Penzugy/PuKesedelmek.aspx?MODUL=7&Iframe=M1413", "Késedelmek lista", "Késedelmek lista", "Penzugy");
        }

        /// <summary>
        /// Creates one siteMapNode element, appends it as the last child of parentElement, and
        /// returns it so callers can nest further entries under it. Roles defaults to the empty
        /// string, which leaves the attribute off entirely.
        /// </summary>
        private static XmlElement AddDynamicChildElement(XmlElement parentElement, string url, string title, string description, string roles = "")
        {
            // The element is created by the parent's own document. AppendChild rejects a node
            // created by a different XmlDocument.
            var element = parentElement.OwnerDocument.CreateElement(SiteMapNodeName);

            // An empty URL leaves the attribute off. GetSiteMapNodeFromElement reads a missing
            // attribute as an empty string and turns it into a null URL.
            if (!string.IsNullOrEmpty(url))
            {
                element.SetAttribute("url", url);
            }

            // Title and description are always written, even when empty, so the nodes never fall
            // back to some other value for them.
            element.SetAttribute("title", title);
            element.SetAttribute("description", description);

            // Without a roles attribute the resulting node gets a null roles list instead of an
            // empty one.
            if (!string.IsNullOrEmpty(roles))
            {
                element.SetAttribute("roles", roles);
            }

            // Appending at the end is what fixes the order in which the menu entries appear.
            parentElement.AppendChild(element);

            return element;
        }

        /// <summary>
        /// Creates the root node from the outer file element and registers it without a parent,
        /// then converts the whole subtree beneath it. The field is set before recursion, so the
        /// root is already cached when children are linked to it.
        /// </summary>
        private void GenerateSiteMapNodes(XmlElement rootElement)
        {
            this._rootNode = GetSiteMapNodeFromElement(rootElement);
            AddNode(this._rootNode);
            CreateChildNodes(rootElement, this._rootNode);
        }

        /// <summary>
        /// Depth-first, document-order walk. Each siteMapNode child becomes a SiteMapNode
        /// registered under parentNode, and then its own children are handled before the next
        /// sibling.
        /// </summary>
        private void CreateChildNodes(XmlElement parentElement, SiteMapNode parentNode)
        {
            // ChildNodes also holds comments and text nodes, so each child is checked by name
            // before being cast.
            foreach (XmlNode node in parentElement.ChildNodes)
            {
                // A comment's Name is "#comment" and a text node's is "#text", so only real
                // siteMapNode elements pass, and the cast below cannot fail.
                if (node.Name == SiteMapNodeName)
                {
                    var childNode = GetSiteMapNodeFromElement((XmlElement)node);
                    // AddNode with a parent links the child into the parent's child collection.
                    // Per the base class, registering a second node with a key or URL already in
                    // use throws an InvalidOperationException.
                    AddNode(childNode, parentNode);

                    // Recurse for any further child nodes
                    CreateChildNodes((XmlElement)node, childNode);
                }
            }
        }

        /// <summary>
        /// Maps one element's attributes onto a new SiteMapNode owned by this provider.
        /// GetAttribute returns an empty string for any attribute that is absent, so all four
        /// strings are non-null here.
        /// </summary>
        private SiteMapNode GetSiteMapNodeFromElement(XmlElement rootElement)
        {
            string url = rootElement.GetAttribute("url");
            string title = rootElement.GetAttribute("title");
            string description = rootElement.GetAttribute("description");
            string roles = rootElement.GetAttribute("roles");

            // Stays null when the element has no roles, so the node is built with no roles list at
            // all.
            List<string> roleList = null;
            if (!string.IsNullOrEmpty(roles))
            {
                // Needs to be of type IList<string>
                roleList = new List<string>(roles.Split(new char[] { ',' }));
            }

            // Group entries created without a URL, or file elements with an empty url, get a null
            // URL, so the node is not linked to any page.
            if (string.IsNullOrEmpty(url))
            {
                url = null;
            }

            // The key is the hash text of the URL joined with the title. A null URL concatenates
            // as nothing, so a URL-less node is keyed by its title alone, and two elements with
            // the same URL and title produce the same key. The trailing nulls mean the node has no
            // custom attributes and no resource keys.
            var node = new SiteMapNode(this, (url + title).GetHashCode().ToString(), url, title, description, roleList, null, null, null);

            return node;
        }
    }
}
