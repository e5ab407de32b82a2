namespace synoro.myServiceReference {
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class user_permissionSoapClient : System.ServiceModel.ClientBase<user_permissionSoap>, user_permissionSoap {
        public user_permissionSoapClient() {
        }
        
        public user_permissionSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public user_permissionSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public user_permissionSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public user_permissionSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool Fiz_Del_Aktivalkod_fiz_frissit() {
            return base.Channel.Fiz_Del_Aktivalkod_fiz_frissit();
        }
        
        public System.Threading.Tasks.Task<bool> Fiz_Del_Aktivalkod_fiz_frissitAsync() {
            return base.Channel.Fiz_Del_Aktivalkod_fiz_frissitAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updFizetettEllenorzoResponse user_permissionSoap.updFizetettEllenorzo(updFizetettEllenorzoRequest request) {
            return base.Channel.updFizetettEllenorzo(request);
        }
        
        public string updFizetettEllenorzo(string ksh, decimal HashIndex, string Osszeg, string ugyfelid) {
            updFizetettEllenorzoRequest inValue = new updFizetettEllenorzoRequest();
            inValue.Body = new updFizetettEllenorzoRequestBody();
            inValue.Body.ksh = ksh;
            inValue.Body.HashIndex = HashIndex;
            inValue.Body.Osszeg = Osszeg;
            inValue.Body.ugyfelid = ugyfelid;
            updFizetettEllenorzoResponse retVal = ((user_permissionSoap)(this)).updFizetettEllenorzo(inValue);
            return retVal.Body.updFizetettEllenorzoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<updFizetettEllenorzoResponse> user_permissionSoap.updFizetettEllenorzoAsync(updFizetettEllenorzoRequest request) {
            return base.Channel.updFizetettEllenorzoAsync(request);
        }
        
        public System.Threading.Tasks.Task<updFizetettEllenorzoResponse> updFizetettEllenorzoAsync(string ksh, decimal HashIndex, string Osszeg, string ugyfelid) {
            updFizetettEllenorzoRequest inValue = new updFizetettEllenorzoRequest();
            inValue.Body = new updFizetettEllenorzoRequestBody();
            inValue.Body.ksh = ksh;
            inValue.Body.HashIndex = HashIndex;
            inValue.Body.Osszeg = Osszeg;
            inValue.Body.ugyfelid = ugyfelid;
            return ((user_permissionSoap)(this)).updFizetettEllenorzoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FizetettAktivalasResponse user_permissionSoap.FizetettAktivalas(FizetettAktivalasRequest request) {
            return base.Channel.FizetettAktivalas(request);
        }
        
        public string FizetettAktivalas(string ksh, string osszeg) {
            FizetettAktivalasRequest inValue = new FizetettAktivalasRequest();
            inValue.Body = new FizetettAktivalasRequestBody();
            inValue.Body.ksh = ksh;
            inValue.Body.osszeg = osszeg;
            FizetettAktivalasResponse retVal = ((user_permissionSoap)(this)).FizetettAktivalas(inValue);
            return retVal.Body.FizetettAktivalasResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FizetettAktivalasResponse> user_permissionSoap.FizetettAktivalasAsync(FizetettAktivalasRequest request) {
            return base.Channel.FizetettAktivalasAsync(request);
        }
        
        public System.Threading.Tasks.Task<FizetettAktivalasResponse> FizetettAktivalasAsync(string ksh, string osszeg) {
            FizetettAktivalasRequest inValue = new FizetettAktivalasRequest();
            inValue.Body = new FizetettAktivalasRequestBody();
            inValue.Body.ksh = ksh;
            inValue.Body.osszeg = osszeg;
            return ((user_permissionSoap)(this)).FizetettAktivalasAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UgyfelFizetettDownloadResponse user_permissionSoap.UgyfelFizetettDownload(UgyfelFizetettDownloadRequest request) {
            return base.Channel.UgyfelFizetettDownload(request);
        }
        
        public Fizletolt[] UgyfelFizetettDownload(string ksh) {
            UgyfelFizetettDownloadRequest inValue = new UgyfelFizetettDownloadRequest();
            inValue.Body = new UgyfelFizetettDownloadRequestBody();
            inValue.Body.ksh = ksh;
            UgyfelFizetettDownloadResponse retVal = ((user_permissionSoap)(this)).UgyfelFizetettDownload(inValue);
            return retVal.Body.UgyfelFizetettDownloadResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UgyfelFizetettDownloadResponse> user_permissionSoap.UgyfelFizetettDownloadAsync(UgyfelFizetettDownloadRequest request) {
            return base.Channel.UgyfelFizetettDownloadAsync(request);
        }
        
        public System.Threading.Tasks.Task<UgyfelFizetettDownloadResponse> UgyfelFizetettDownloadAsync(string ksh) {
            UgyfelFizetettDownloadRequest inValue = new UgyfelFizetettDownloadRequest();
            inValue.Body = new UgyfelFizetettDownloadRequestBody();
            inValue.Body.ksh = ksh;
            return ((user_permissionSoap)(this)).UgyfelFizetettDownloadAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SOAP_Frissites_AlattResponse user_permissionSoap.SOAP_Frissites_Alatt(SOAP_Frissites_AlattRequest request) {
            return base.Channel.SOAP_Frissites_Alatt(request);
        }
        
        public string SOAP_Frissites_Alatt(int letoltheti, int dbconn) {
            SOAP_Frissites_AlattRequest inValue = new SOAP_Frissites_AlattRequest();
            inValue.Body = new SOAP_Frissites_AlattRequestBody();
            inValue.Body.letoltheti = letoltheti;
            inValue.Body.dbconn = dbconn;
            SOAP_Frissites_AlattResponse retVal = ((user_permissionSoap)(this)).SOAP_Frissites_Alatt(inValue);
            return retVal.Body.SOAP_Frissites_AlattResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SOAP_Frissites_AlattResponse> user_permissionSoap.SOAP_Frissites_AlattAsync(SOAP_Frissites_AlattRequest request) {
            return base.Channel.SOAP_Frissites_AlattAsync(request);
        }
        
        public System.Threading.Tasks.Task<SOAP_Frissites_AlattResponse> SOAP_Frissites_AlattAsync(int letoltheti, int dbconn) {
            SOAP_Frissites_AlattRequest inValue = new SOAP_Frissites_AlattRequest();
            inValue.Body = new SOAP_Frissites_AlattRequestBody();
            inValue.Body.letoltheti = letoltheti;
            inValue.Body.dbconn = dbconn;
            return ((user_permissionSoap)(this)).SOAP_Frissites_AlattAsync(inValue);
        }
        
        public bool SOAP_Kod_letoltes() {
            return base.Channel.SOAP_Kod_letoltes();
        }
        
        public System.Threading.Tasks.Task<bool> SOAP_Kod_letoltesAsync() {
            return base.Channel.SOAP_Kod_letoltesAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Fizetettek_FeltolteseResponse user_permissionSoap.Fizetettek_Feltoltese(Fizetettek_FeltolteseRequest request) {
            return base.Channel.Fizetettek_Feltoltese(request);
        }
        
        public string Fizetettek_Feltoltese(string ksh, string HashIndex, string Osszeg, string UgyfelID) {
            Fizetettek_FeltolteseRequest inValue = new Fizetettek_FeltolteseRequest();
            inValue.Body = new Fizetettek_FeltolteseRequestBody();
            inValue.Body.ksh = ksh;
            inValue.Body.HashIndex = HashIndex;
            inValue.Body.Osszeg = Osszeg;
            inValue.Body.UgyfelID = UgyfelID;
            Fizetettek_FeltolteseResponse retVal = ((user_permissionSoap)(this)).Fizetettek_Feltoltese(inValue);
            return retVal.Body.Fizetettek_FeltolteseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Fizetettek_FeltolteseResponse> user_permissionSoap.Fizetettek_FeltolteseAsync(Fizetettek_FeltolteseRequest request) {
            return base.Channel.Fizetettek_FeltolteseAsync(request);
        }
        
        public System.Threading.Tasks.Task<Fizetettek_FeltolteseResponse> Fizetettek_FeltolteseAsync(string ksh, string HashIndex, string Osszeg, string UgyfelID) {
            Fizetettek_FeltolteseRequest inValue = new Fizetettek_FeltolteseRequest();
            inValue.Body = new Fizetettek_FeltolteseRequestBody();
            inValue.Body.ksh = ksh;
            inValue.Body.HashIndex = HashIndex;
            inValue.Body.Osszeg = Osszeg;
            inValue.Body.UgyfelID = UgyfelID;
            return ((user_permissionSoap)(this)).Fizetettek_FeltolteseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelrenexDownCodeResponse user_permissionSoap.MelrenexDownCode(MelrenexDownCodeRequest request) {
            return base.Channel.MelrenexDownCode(request);
        }
        
        public MelrenexKod[] MelrenexDownCode() {
            MelrenexDownCodeRequest inValue = new MelrenexDownCodeRequest();
            inValue.Body = new MelrenexDownCodeRequestBody();
            MelrenexDownCodeResponse retVal = ((user_permissionSoap)(this)).MelrenexDownCode(inValue);
            return retVal.Body.MelrenexDownCodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelrenexDownCodeResponse> user_permissionSoap.MelrenexDownCodeAsync(MelrenexDownCodeRequest request) {
            return base.Channel.MelrenexDownCodeAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelrenexDownCodeResponse> MelrenexDownCodeAsync() {
            MelrenexDownCodeRequest inValue = new MelrenexDownCodeRequest();
            inValue.Body = new MelrenexDownCodeRequestBody();
            return ((user_permissionSoap)(this)).MelrenexDownCodeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebIkszHasznalatPTELLFeltolResponse user_permissionSoap.WebIkszHasznalatPTELLFeltol(WebIkszHasznalatPTELLFeltolRequest request) {
            return base.Channel.WebIkszHasznalatPTELLFeltol(request);
        }
        
        public void WebIkszHasznalatPTELLFeltol(string TelepulesNev, string PTellDatum) {
            WebIkszHasznalatPTELLFeltolRequest inValue = new WebIkszHasznalatPTELLFeltolRequest();
            inValue.Body = new WebIkszHasznalatPTELLFeltolRequestBody();
            inValue.Body.TelepulesNev = TelepulesNev;
            inValue.Body.PTellDatum = PTellDatum;
            ((user_permissionSoap)(this)).WebIkszHasznalatPTELLFeltol(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebIkszHasznalatPTELLFeltolResponse> user_permissionSoap.WebIkszHasznalatPTELLFeltolAsync(WebIkszHasznalatPTELLFeltolRequest request) {
            return base.Channel.WebIkszHasznalatPTELLFeltolAsync(request);
        }
        
        public System.Threading.Tasks.Task<WebIkszHasznalatPTELLFeltolResponse> WebIkszHasznalatPTELLFeltolAsync(string TelepulesNev, string PTellDatum) {
            WebIkszHasznalatPTELLFeltolRequest inValue = new WebIkszHasznalatPTELLFeltolRequest();
            inValue.Body = new WebIkszHasznalatPTELLFeltolRequestBody();
            inValue.Body.TelepulesNev = TelepulesNev;
            inValue.Body.PTellDatum = PTellDatum;
            return ((user_permissionSoap)(this)).WebIkszHasznalatPTELLFeltolAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebIkszPTELLHasznalatLehozResponse user_permissionSoap.WebIkszPTELLHasznalatLehoz(WebIkszPTELLHasznalatLehozRequest request) {
            return base.Channel.WebIkszPTELLHasznalatLehoz(request);
        }
        
        public System.DateTime WebIkszPTELLHasznalatLehoz(string TelepulesNev) {
            WebIkszPTELLHasznalatLehozRequest inValue = new WebIkszPTELLHasznalatLehozRequest();
            inValue.Body = new WebIkszPTELLHasznalatLehozRequestBody();
            inValue.Body.TelepulesNev = TelepulesNev;
            WebIkszPTELLHasznalatLehozResponse retVal = ((user_permissionSoap)(this)).WebIkszPTELLHasznalatLehoz(inValue);
            return retVal.Body.WebIkszPTELLHasznalatLehozResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebIkszPTELLHasznalatLehozResponse> user_permissionSoap.WebIkszPTELLHasznalatLehozAsync(WebIkszPTELLHasznalatLehozRequest request) {
            return base.Channel.WebIkszPTELLHasznalatLehozAsync(request);
        }
        
        public System.Threading.Tasks.Task<WebIkszPTELLHasznalatLehozResponse> WebIkszPTELLHasznalatLehozAsync(string TelepulesNev) {
            WebIkszPTELLHasznalatLehozRequest inValue = new WebIkszPTELLHasznalatLehozRequest();
            inValue.Body = new WebIkszPTELLHasznalatLehozRequestBody();
            inValue.Body.TelepulesNev = TelepulesNev;
            return ((user_permissionSoap)(this)).WebIkszPTELLHasznalatLehozAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebIkszHasznalatPRGFeltolResponse user_permissionSoap.WebIkszHasznalatPRGFeltol(WebIkszHasznalatPRGFeltolRequest request) {
            return base.Channel.WebIkszHasznalatPRGFeltol(request);
        }
        
        public void WebIkszHasznalatPRGFeltol(string TelepulesNev, string PRGDatum) {
            WebIkszHasznalatPRGFeltolRequest inValue = new WebIkszHasznalatPRGFeltolRequest();
            inValue.Body = new WebIkszHasznalatPRGFeltolRequestBody();
            inValue.Body.TelepulesNev = TelepulesNev;
            inValue.Body.PRGDatum = PRGDatum;
            ((user_permissionSoap)(this)).WebIkszHasznalatPRGFeltol(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebIkszHasznalatPRGFeltolResponse> user_permissionSoap.WebIkszHasznalatPRGFeltolAsync(WebIkszHasznalatPRGFeltolRequest request) {
            return base.Channel.WebIkszHasznalatPRGFeltolAsync(request);
        }
        
        public System.Threading.Tasks.Task<WebIkszHasznalatPRGFeltolResponse> WebIkszHasznalatPRGFeltolAsync(string TelepulesNev, string PRGDatum) {
            WebIkszHasznalatPRGFeltolRequest inValue = new WebIkszHasznalatPRGFeltolRequest();
            inValue.Body = new WebIkszHasznalatPRGFeltolRequestBody();
            inValue.Body.TelepulesNev = TelepulesNev;
            inValue.Body.PRGDatum = PRGDatum;
            return ((user_permissionSoap)(this)).WebIkszHasznalatPRGFeltolAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebIkszHasznalatLehozResponse user_permissionSoap.WebIkszHasznalatLehoz(WebIkszHasznalatLehozRequest request) {
            return base.Channel.WebIkszHasznalatLehoz(request);
        }
        
        public System.DateTime WebIkszHasznalatLehoz(string TelepulesNev) {
            WebIkszHasznalatLehozRequest inValue = new WebIkszHasznalatLehozRequest();
            inValue.Body = new WebIkszHasznalatLehozRequestBody();
            inValue.Body.TelepulesNev = TelepulesNev;
            WebIkszHasznalatLehozResponse retVal = ((user_permissionSoap)(this)).WebIkszHasznalatLehoz(inValue);
            return retVal.Body.WebIkszHasznalatLehozResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebIkszHasznalatLehozResponse> user_permissionSoap.WebIkszHasznalatLehozAsync(WebIkszHasznalatLehozRequest request) {
            return base.Channel.WebIkszHasznalatLehozAsync(request);
        }
        
        public System.Threading.Tasks.Task<WebIkszHasznalatLehozResponse> WebIkszHasznalatLehozAsync(string TelepulesNev) {
            WebIkszHasznalatLehozRequest inValue = new WebIkszHasznalatLehozRequest();
            inValue.Body = new WebIkszHasznalatLehozRequestBody();
            inValue.Body.TelepulesNev = TelepulesNev;
            return ((user_permissionSoap)(this)).WebIkszHasznalatLehozAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SynoRoHasznalatPRGFeltolResponse user_permissionSoap.SynoRoHasznalatPRGFeltol(SynoRoHasznalatPRGFeltolRequest request) {
            return base.Channel.SynoRoHasznalatPRGFeltol(request);
        }
        
        public void SynoRoHasznalatPRGFeltol(string DataBaseName, string PRGDatum, string moduls) {
            SynoRoHasznalatPRGFeltolRequest inValue = new SynoRoHasznalatPRGFeltolRequest();
            inValue.Body = new SynoRoHasznalatPRGFeltolRequestBody();
            inValue.Body.DataBaseName = DataBaseName;
            inValue.Body.PRGDatum = PRGDatum;
            inValue.Body.moduls = moduls;
            ((user_permissionSoap)(this)).SynoRoHasznalatPRGFeltol(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SynoRoHasznalatPRGFeltolResponse> user_permissionSoap.SynoRoHasznalatPRGFeltolAsync(SynoRoHasznalatPRGFeltolRequest request) {
            return base.Channel.SynoRoHasznalatPRGFeltolAsync(request);
        }
        
        public System.Threading.Tasks.Task<SynoRoHasznalatPRGFeltolResponse> SynoRoHasznalatPRGFeltolAsync(string DataBaseName, string PRGDatum, string moduls) {
            SynoRoHasznalatPRGFeltolRequest inValue = new SynoRoHasznalatPRGFeltolRequest();
            inValue.Body = new SynoRoHasznalatPRGFeltolRequestBody();
            inValue.Body.DataBaseName = DataBaseName;
            inValue.Body.PRGDatum = PRGDatum;
            inValue.Body.moduls = moduls;
            return ((user_permissionSoap)(this)).SynoRoHasznalatPRGFeltolAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllMSDE2000Response user_permissionSoap.GetAllMSDE2000(GetAllMSDE2000Request request) {
            return base.Channel.GetAllMSDE2000(request);
        }
        
        public MSDE2000[] GetAllMSDE2000() {
            GetAllMSDE2000Request inValue = new GetAllMSDE2000Request();
            inValue.Body = new GetAllMSDE2000RequestBody();
            GetAllMSDE2000Response retVal = ((user_permissionSoap)(this)).GetAllMSDE2000(inValue);
            return retVal.Body.GetAllMSDE2000Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllMSDE2000Response> user_permissionSoap.GetAllMSDE2000Async(GetAllMSDE2000Request request) {
            return base.Channel.GetAllMSDE2000Async(request);
        }
        
        public System.Threading.Tasks.Task<GetAllMSDE2000Response> GetAllMSDE2000Async() {
            GetAllMSDE2000Request inValue = new GetAllMSDE2000Request();
            inValue.Body = new GetAllMSDE2000RequestBody();
            return ((user_permissionSoap)(this)).GetAllMSDE2000Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        InsertMSDE2000Response user_permissionSoap.InsertMSDE2000(InsertMSDE2000Request request) {
            return base.Channel.InsertMSDE2000(request);
        }
        
        public void InsertMSDE2000(string telepules, string pcName, int modulID, long ksh) {
            InsertMSDE2000Request inValue = new InsertMSDE2000Request();
            inValue.Body = new InsertMSDE2000RequestBody();
            inValue.Body.telepules = telepules;
            inValue.Body.pcName = pcName;
            inValue.Body.modulID = modulID;
            inValue.Body.ksh = ksh;
            ((user_permissionSoap)(this)).InsertMSDE2000(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<InsertMSDE2000Response> user_permissionSoap.InsertMSDE2000Async(InsertMSDE2000Request request) {
            return base.Channel.InsertMSDE2000Async(request);
        }
        
        public System.Threading.Tasks.Task<InsertMSDE2000Response> InsertMSDE2000Async(string telepules, string pcName, int modulID, long ksh) {
            InsertMSDE2000Request inValue = new InsertMSDE2000Request();
            inValue.Body = new InsertMSDE2000RequestBody();
            inValue.Body.telepules = telepules;
            inValue.Body.pcName = pcName;
            inValue.Body.modulID = modulID;
            inValue.Body.ksh = ksh;
            return ((user_permissionSoap)(this)).InsertMSDE2000Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelrenexInsFuncResponse user_permissionSoap.MelrenexInsFunc(MelrenexInsFuncRequest request) {
            return base.Channel.MelrenexInsFunc(request);
        }
        
        public void MelrenexInsFunc(string s) {
            MelrenexInsFuncRequest inValue = new MelrenexInsFuncRequest();
            inValue.Body = new MelrenexInsFuncRequestBody();
            inValue.Body.s = s;
            ((user_permissionSoap)(this)).MelrenexInsFunc(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelrenexInsFuncResponse> user_permissionSoap.MelrenexInsFuncAsync(MelrenexInsFuncRequest request) {
            return base.Channel.MelrenexInsFuncAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelrenexInsFuncResponse> MelrenexInsFuncAsync(string s) {
            MelrenexInsFuncRequest inValue = new MelrenexInsFuncRequest();
            inValue.Body = new MelrenexInsFuncRequestBody();
            inValue.Body.s = s;
            return ((user_permissionSoap)(this)).MelrenexInsFuncAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PTellAktivalastBetolResponse user_permissionSoap.PTellAktivalastBetol(PTellAktivalastBetolRequest request) {
            return base.Channel.PTellAktivalastBetol(request);
        }
        
        public void PTellAktivalastBetol(string cuccot) {
            PTellAktivalastBetolRequest inValue = new PTellAktivalastBetolRequest();
            inValue.Body = new PTellAktivalastBetolRequestBody();
            inValue.Body.cuccot = cuccot;
            ((user_permissionSoap)(this)).PTellAktivalastBetol(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PTellAktivalastBetolResponse> user_permissionSoap.PTellAktivalastBetolAsync(PTellAktivalastBetolRequest request) {
            return base.Channel.PTellAktivalastBetolAsync(request);
        }
        
        public System.Threading.Tasks.Task<PTellAktivalastBetolResponse> PTellAktivalastBetolAsync(string cuccot) {
            PTellAktivalastBetolRequest inValue = new PTellAktivalastBetolRequest();
            inValue.Body = new PTellAktivalastBetolRequestBody();
            inValue.Body.cuccot = cuccot;
            return ((user_permissionSoap)(this)).PTellAktivalastBetolAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PTellAktivalastLekapResponse user_permissionSoap.PTellAktivalastLekap(PTellAktivalastLekapRequest request) {
            return base.Channel.PTellAktivalastLekap(request);
        }
        
        public string PTellAktivalastLekap() {
            PTellAktivalastLekapRequest inValue = new PTellAktivalastLekapRequest();
            inValue.Body = new PTellAktivalastLekapRequestBody();
            PTellAktivalastLekapResponse retVal = ((user_permissionSoap)(this)).PTellAktivalastLekap(inValue);
            return retVal.Body.PTellAktivalastLekapResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PTellAktivalastLekapResponse> user_permissionSoap.PTellAktivalastLekapAsync(PTellAktivalastLekapRequest request) {
            return base.Channel.PTellAktivalastLekapAsync(request);
        }
        
        public System.Threading.Tasks.Task<PTellAktivalastLekapResponse> PTellAktivalastLekapAsync() {
            PTellAktivalastLekapRequest inValue = new PTellAktivalastLekapRequest();
            inValue.Body = new PTellAktivalastLekapRequestBody();
            return ((user_permissionSoap)(this)).PTellAktivalastLekapAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SynoRoAktiveResponse user_permissionSoap.SynoRoAktive(SynoRoAktiveRequest request) {
            return base.Channel.SynoRoAktive(request);
        }
        
        public string SynoRoAktive(string Catalog) {
            SynoRoAktiveRequest inValue = new SynoRoAktiveRequest();
            inValue.Body = new SynoRoAktiveRequestBody();
            inValue.Body.Catalog = Catalog;
            SynoRoAktiveResponse retVal = ((user_permissionSoap)(this)).SynoRoAktive(inValue);
            return retVal.Body.SynoRoAktiveResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SynoRoAktiveResponse> user_permissionSoap.SynoRoAktiveAsync(SynoRoAktiveRequest request) {
            return base.Channel.SynoRoAktiveAsync(request);
        }
        
        public System.Threading.Tasks.Task<SynoRoAktiveResponse> SynoRoAktiveAsync(string Catalog) {
            SynoRoAktiveRequest inValue = new SynoRoAktiveRequest();
            inValue.Body = new SynoRoAktiveRequestBody();
            inValue.Body.Catalog = Catalog;
            return ((user_permissionSoap)(this)).SynoRoAktiveAsync(inValue);
        }
    }
}
