// The message contracts of the licence web service client (user_permissionSoap), as svcutil generates them:
// the Request/Response wrappers and their bodies that Reference.cs and user_permissionSoap.cs use.
namespace synoro.myServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updFizetettEllenorzoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="updFizetettEllenorzoRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.updFizetettEllenorzoRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updFizetettEllenorzoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="updFizetettEllenorzoResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.updFizetettEllenorzoResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class updFizetettEllenorzoResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string updFizetettEllenorzoResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FizetettAktivalasRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FizetettAktivalasRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.FizetettAktivalasRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class FizetettAktivalasRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ksh;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string osszeg;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FizetettAktivalasResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FizetettAktivalasResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.FizetettAktivalasResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class FizetettAktivalasResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string FizetettAktivalasResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UgyfelFizetettDownloadRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UgyfelFizetettDownloadRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.UgyfelFizetettDownloadRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class UgyfelFizetettDownloadRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ksh;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UgyfelFizetettDownloadResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UgyfelFizetettDownloadResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.UgyfelFizetettDownloadResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class UgyfelFizetettDownloadResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public synoro.myServiceReference.Fizletolt[] UgyfelFizetettDownloadResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SOAP_Frissites_AlattRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SOAP_Frissites_AlattRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.SOAP_Frissites_AlattRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SOAP_Frissites_AlattRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int letoltheti;
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int dbconn;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SOAP_Frissites_AlattResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SOAP_Frissites_AlattResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.SOAP_Frissites_AlattResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SOAP_Frissites_AlattResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SOAP_Frissites_AlattResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Fizetettek_FeltolteseRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Fizetettek_FeltolteseRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.Fizetettek_FeltolteseRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Fizetettek_FeltolteseResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Fizetettek_FeltolteseResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.Fizetettek_FeltolteseResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Fizetettek_FeltolteseResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Fizetettek_FeltolteseResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MelrenexDownCodeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MelrenexDownCodeRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.MelrenexDownCodeRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MelrenexDownCodeRequestBody {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MelrenexDownCodeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MelrenexDownCodeResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.MelrenexDownCodeResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MelrenexDownCodeResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public synoro.myServiceReference.MelrenexKod[] MelrenexDownCodeResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszHasznalatPTELLFeltolRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszHasznalatPTELLFeltolRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.WebIkszHasznalatPTELLFeltolRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszHasznalatPTELLFeltolRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TelepulesNev;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PTellDatum;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszHasznalatPTELLFeltolResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszHasznalatPTELLFeltolResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.WebIkszHasznalatPTELLFeltolResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszHasznalatPTELLFeltolResponseBody {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszPTELLHasznalatLehozRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszPTELLHasznalatLehozRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.WebIkszPTELLHasznalatLehozRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszPTELLHasznalatLehozRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TelepulesNev;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszPTELLHasznalatLehozResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszPTELLHasznalatLehozResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.WebIkszPTELLHasznalatLehozResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszPTELLHasznalatLehozResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.DateTime WebIkszPTELLHasznalatLehozResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszHasznalatPRGFeltolRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszHasznalatPRGFeltolRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.WebIkszHasznalatPRGFeltolRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszHasznalatPRGFeltolRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TelepulesNev;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PRGDatum;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszHasznalatPRGFeltolResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszHasznalatPRGFeltolResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.WebIkszHasznalatPRGFeltolResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszHasznalatPRGFeltolResponseBody {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszHasznalatLehozRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszHasznalatLehozRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.WebIkszHasznalatLehozRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszHasznalatLehozRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TelepulesNev;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszHasznalatLehozResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszHasznalatLehozResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.WebIkszHasznalatLehozResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszHasznalatLehozResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.DateTime WebIkszHasznalatLehozResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SynoRoHasznalatPRGFeltolRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SynoRoHasznalatPRGFeltolRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.SynoRoHasznalatPRGFeltolRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SynoRoHasznalatPRGFeltolRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string DataBaseName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PRGDatum;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string moduls;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SynoRoHasznalatPRGFeltolResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SynoRoHasznalatPRGFeltolResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.SynoRoHasznalatPRGFeltolResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SynoRoHasznalatPRGFeltolResponseBody {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllMSDE2000Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllMSDE2000Request", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.GetAllMSDE2000RequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetAllMSDE2000RequestBody {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllMSDE2000Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllMSDE2000Response", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.GetAllMSDE2000ResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetAllMSDE2000ResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public synoro.myServiceReference.MSDE2000[] GetAllMSDE2000Result;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class InsertMSDE2000Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InsertMSDE2000Request", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.InsertMSDE2000RequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class InsertMSDE2000RequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string telepules;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string pcName;
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int modulID;
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public long ksh;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class InsertMSDE2000Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InsertMSDE2000Response", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.InsertMSDE2000ResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class InsertMSDE2000ResponseBody {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MelrenexInsFuncRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MelrenexInsFuncRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.MelrenexInsFuncRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MelrenexInsFuncRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string s;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MelrenexInsFuncResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MelrenexInsFuncResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.MelrenexInsFuncResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MelrenexInsFuncResponseBody {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PTellAktivalastBetolRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PTellAktivalastBetolRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.PTellAktivalastBetolRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class PTellAktivalastBetolRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string cuccot;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PTellAktivalastBetolResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PTellAktivalastBetolResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.PTellAktivalastBetolResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class PTellAktivalastBetolResponseBody {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PTellAktivalastLekapRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PTellAktivalastLekapRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.PTellAktivalastLekapRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class PTellAktivalastLekapRequestBody {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PTellAktivalastLekapResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PTellAktivalastLekapResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.PTellAktivalastLekapResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class PTellAktivalastLekapResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PTellAktivalastLekapResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SynoRoAktiveRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SynoRoAktiveRequest", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.SynoRoAktiveRequestBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SynoRoAktiveRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Catalog;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SynoRoAktiveResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SynoRoAktiveResponse", Namespace="http://tempuri.org/", Order=0)]
        public synoro.myServiceReference.SynoRoAktiveResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SynoRoAktiveResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SynoRoAktiveResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Fizletolt {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MelrenexKod {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MSDE2000 {
    }
}
