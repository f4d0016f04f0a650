namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="subscribeResponse", WrapperNamespace="http://service.webconf.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class subscribeResponse {
        
        public subscribeResponse() {
        }
    }
}
