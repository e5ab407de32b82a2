#pragma warning disable 1591

namespace synoro.myServiceReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="myServiceReference.user_permissionSoap")]
    public interface user_permissionSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Fiz_Del_Aktivalkod_fiz_frissit", ReplyAction="*")]
        bool Fiz_Del_Aktivalkod_fiz_frissit();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Fiz_Del_Aktivalkod_fiz_frissit", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> Fiz_Del_Aktivalkod_fiz_frissitAsync();
        
        // CODEGEN: Generating message contract since the wrapper name (updFizetettEllenorzoRequest) of message updFizetettEllenorzoRequest does not match the default value (updFizetettEllenorzo)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/updFizetettEllenorzo", ReplyAction="*")]
        synoro.myServiceReference.updFizetettEllenorzoResponse updFizetettEllenorzo(synoro.myServiceReference.updFizetettEllenorzoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/updFizetettEllenorzo", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.updFizetettEllenorzoResponse> updFizetettEllenorzoAsync(synoro.myServiceReference.updFizetettEllenorzoRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (FizetettAktivalasRequest) of message FizetettAktivalasRequest does not match the default value (FizetettAktivalas)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FizetettAktivalas", ReplyAction="*")]
        synoro.myServiceReference.FizetettAktivalasResponse FizetettAktivalas(synoro.myServiceReference.FizetettAktivalasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FizetettAktivalas", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.FizetettAktivalasResponse> FizetettAktivalasAsync(synoro.myServiceReference.FizetettAktivalasRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (UgyfelFizetettDownloadRequest) of message UgyfelFizetettDownloadRequest does not match the default value (UgyfelFizetettDownload)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UgyfelFizetettDownload", ReplyAction="*")]
        synoro.myServiceReference.UgyfelFizetettDownloadResponse UgyfelFizetettDownload(synoro.myServiceReference.UgyfelFizetettDownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UgyfelFizetettDownload", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.UgyfelFizetettDownloadResponse> UgyfelFizetettDownloadAsync(synoro.myServiceReference.UgyfelFizetettDownloadRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SOAP_Frissites_AlattRequest) of message SOAP_Frissites_AlattRequest does not match the default value (SOAP_Frissites_Alatt)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SOAP_Frissites_Alatt", ReplyAction="*")]
        synoro.myServiceReference.SOAP_Frissites_AlattResponse SOAP_Frissites_Alatt(synoro.myServiceReference.SOAP_Frissites_AlattRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SOAP_Frissites_Alatt", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.SOAP_Frissites_AlattResponse> SOAP_Frissites_AlattAsync(synoro.myServiceReference.SOAP_Frissites_AlattRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SOAP_Kod_letoltes", ReplyAction="*")]
        bool SOAP_Kod_letoltes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SOAP_Kod_letoltes", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SOAP_Kod_letoltesAsync();
        
        // CODEGEN: Generating message contract since the wrapper name (Fizetettek_FeltolteseRequest) of message Fizetettek_FeltolteseRequest does not match the default value (Fizetettek_Feltoltese)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Fizetettek_Feltoltese", ReplyAction="*")]
        synoro.myServiceReference.Fizetettek_FeltolteseResponse Fizetettek_Feltoltese(synoro.myServiceReference.Fizetettek_FeltolteseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Fizetettek_Feltoltese", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.Fizetettek_FeltolteseResponse> Fizetettek_FeltolteseAsync(synoro.myServiceReference.Fizetettek_FeltolteseRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (MelrenexDownCodeRequest) of message MelrenexDownCodeRequest does not match the default value (MelrenexDownCode)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MelrenexDownCode", ReplyAction="*")]
        synoro.myServiceReference.MelrenexDownCodeResponse MelrenexDownCode(synoro.myServiceReference.MelrenexDownCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MelrenexDownCode", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.MelrenexDownCodeResponse> MelrenexDownCodeAsync(synoro.myServiceReference.MelrenexDownCodeRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (WebIkszHasznalatPTELLFeltolRequest) of message WebIkszHasznalatPTELLFeltolRequest does not match the default value (WebIkszHasznalatPTELLFeltol)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WebIkszHasznalatPTELLFeltol", ReplyAction="*")]
        synoro.myServiceReference.WebIkszHasznalatPTELLFeltolResponse WebIkszHasznalatPTELLFeltol(synoro.myServiceReference.WebIkszHasznalatPTELLFeltolRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WebIkszHasznalatPTELLFeltol", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.WebIkszHasznalatPTELLFeltolResponse> WebIkszHasznalatPTELLFeltolAsync(synoro.myServiceReference.WebIkszHasznalatPTELLFeltolRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (WebIkszPTELLHasznalatLehozRequest) of message WebIkszPTELLHasznalatLehozRequest does not match the default value (WebIkszPTELLHasznalatLehoz)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WebIkszPTELLHasznalatLehoz", ReplyAction="*")]
        synoro.myServiceReference.WebIkszPTELLHasznalatLehozResponse WebIkszPTELLHasznalatLehoz(synoro.myServiceReference.WebIkszPTELLHasznalatLehozRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WebIkszPTELLHasznalatLehoz", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.WebIkszPTELLHasznalatLehozResponse> WebIkszPTELLHasznalatLehozAsync(synoro.myServiceReference.WebIkszPTELLHasznalatLehozRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (WebIkszHasznalatPRGFeltolRequest) of message WebIkszHasznalatPRGFeltolRequest does not match the default value (WebIkszHasznalatPRGFeltol)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WebIkszHasznalatPRGFeltol", ReplyAction="*")]
        synoro.myServiceReference.WebIkszHasznalatPRGFeltolResponse WebIkszHasznalatPRGFeltol(synoro.myServiceReference.WebIkszHasznalatPRGFeltolRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WebIkszHasznalatPRGFeltol", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.WebIkszHasznalatPRGFeltolResponse> WebIkszHasznalatPRGFeltolAsync(synoro.myServiceReference.WebIkszHasznalatPRGFeltolRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (WebIkszHasznalatLehozRequest) of message WebIkszHasznalatLehozRequest does not match the default value (WebIkszHasznalatLehoz)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WebIkszHasznalatLehoz", ReplyAction="*")]
        synoro.myServiceReference.WebIkszHasznalatLehozResponse WebIkszHasznalatLehoz(synoro.myServiceReference.WebIkszHasznalatLehozRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WebIkszHasznalatLehoz", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.WebIkszHasznalatLehozResponse> WebIkszHasznalatLehozAsync(synoro.myServiceReference.WebIkszHasznalatLehozRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SynoRoHasznalatPRGFeltolRequest) of message SynoRoHasznalatPRGFeltolRequest does not match the default value (SynoRoHasznalatPRGFeltol)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SynoRoHasznalatPRGFeltol", ReplyAction="*")]
        synoro.myServiceReference.SynoRoHasznalatPRGFeltolResponse SynoRoHasznalatPRGFeltol(synoro.myServiceReference.SynoRoHasznalatPRGFeltolRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SynoRoHasznalatPRGFeltol", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.SynoRoHasznalatPRGFeltolResponse> SynoRoHasznalatPRGFeltolAsync(synoro.myServiceReference.SynoRoHasznalatPRGFeltolRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetAllMSDE2000Request) of message GetAllMSDE2000Request does not match the default value (GetAllMSDE2000)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllMSDE2000", ReplyAction="*")]
        synoro.myServiceReference.GetAllMSDE2000Response GetAllMSDE2000(synoro.myServiceReference.GetAllMSDE2000Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllMSDE2000", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.GetAllMSDE2000Response> GetAllMSDE2000Async(synoro.myServiceReference.GetAllMSDE2000Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (InsertMSDE2000Request) of message InsertMSDE2000Request does not match the default value (InsertMSDE2000)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InsertMSDE2000", ReplyAction="*")]
        synoro.myServiceReference.InsertMSDE2000Response InsertMSDE2000(synoro.myServiceReference.InsertMSDE2000Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InsertMSDE2000", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.InsertMSDE2000Response> InsertMSDE2000Async(synoro.myServiceReference.InsertMSDE2000Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (MelrenexInsFuncRequest) of message MelrenexInsFuncRequest does not match the default value (MelrenexInsFunc)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MelrenexInsFunc", ReplyAction="*")]
        synoro.myServiceReference.MelrenexInsFuncResponse MelrenexInsFunc(synoro.myServiceReference.MelrenexInsFuncRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MelrenexInsFunc", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.MelrenexInsFuncResponse> MelrenexInsFuncAsync(synoro.myServiceReference.MelrenexInsFuncRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (PTellAktivalastBetolRequest) of message PTellAktivalastBetolRequest does not match the default value (PTellAktivalastBetol)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PTellAktivalastBetol", ReplyAction="*")]
        synoro.myServiceReference.PTellAktivalastBetolResponse PTellAktivalastBetol(synoro.myServiceReference.PTellAktivalastBetolRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PTellAktivalastBetol", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.PTellAktivalastBetolResponse> PTellAktivalastBetolAsync(synoro.myServiceReference.PTellAktivalastBetolRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (PTellAktivalastLekapRequest) of message PTellAktivalastLekapRequest does not match the default value (PTellAktivalastLekap)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PTellAktivalastLekap", ReplyAction="*")]
        synoro.myServiceReference.PTellAktivalastLekapResponse PTellAktivalastLekap(synoro.myServiceReference.PTellAktivalastLekapRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PTellAktivalastLekap", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.PTellAktivalastLekapResponse> PTellAktivalastLekapAsync(synoro.myServiceReference.PTellAktivalastLekapRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SynoRoAktiveRequest) of message SynoRoAktiveRequest does not match the default value (SynoRoAktive)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SynoRoAktive", ReplyAction="*")]
        synoro.myServiceReference.SynoRoAktiveResponse SynoRoAktive(synoro.myServiceReference.SynoRoAktiveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SynoRoAktive", ReplyAction="*")]
        System.Threading.Tasks.Task<synoro.myServiceReference.SynoRoAktiveResponse> SynoRoAktiveAsync(synoro.myServiceReference.SynoRoAktiveRequest request);
    }
}

#pragma warning restore 1591
