namespace synoro.myServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Fizetettek_FeltolteseRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ksh;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string HashIndex;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Osszeg;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string UgyfelID;
        
        public Fizetettek_FeltolteseRequestBody() {
        }
        
        public Fizetettek_FeltolteseRequestBody(string ksh, string HashIndex, string Osszeg, string UgyfelID) {
            this.ksh = ksh;
            this.HashIndex = HashIndex;
            this.Osszeg = Osszeg;
            this.UgyfelID = UgyfelID;
        }
    }
}
