#pragma warning disable 1591

namespace Lanlavik.GC.Common.CustomerDataWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CustomerDataServiceV1Client : System.ServiceModel.ClientBase<Lanlavik.GC.Common.CustomerDataWS.ICustomerDataServiceV1>, Lanlavik.GC.Common.CustomerDataWS.ICustomerDataServiceV1 {
        
        public CustomerDataServiceV1Client() {
        }
        
        public CustomerDataServiceV1Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CustomerDataServiceV1Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CustomerDataServiceV1Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CustomerDataServiceV1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Lanlavik.GC.Common.CustomerDataWS.GetTiersMainteneursResponseV1 GetTiersMainteneurs(Lanlavik.GC.Common.CustomerDataWS.GetTiersMainteneursRequestV1 request) {
            return base.Channel.GetTiersMainteneurs(request);
        }
        
        public System.Threading.Tasks.Task<Lanlavik.GC.Common.CustomerDataWS.GetTiersMainteneursResponseV1> GetTiersMainteneursAsync(Lanlavik.GC.Common.CustomerDataWS.GetTiersMainteneursRequestV1 request) {
            return base.Channel.GetTiersMainteneursAsync(request);
        }
        
        public Lanlavik.GC.Common.CustomerDataWS.GetTokenGS1FranceForGCResponseV1 GetTokenGS1FranceForGC(Lanlavik.GC.Common.CustomerDataWS.GetTokenGS1FranceForGCRequestV1 request) {
            return base.Channel.GetTokenGS1FranceForGC(request);
        }
        
        public System.Threading.Tasks.Task<Lanlavik.GC.Common.CustomerDataWS.GetTokenGS1FranceForGCResponseV1> GetTokenGS1FranceForGCAsync(Lanlavik.GC.Common.CustomerDataWS.GetTokenGS1FranceForGCRequestV1 request) {
            return base.Channel.GetTokenGS1FranceForGCAsync(request);
        }

        public Lanlavik.GC.Common.CustomerDataWS.GetTokenPisteForGCResponseV1 GetTokenPisteForGC(Lanlavik.GC.Common.CustomerDataWS.GetTokenPisteForGCRequestV1 request)
        {
            return base.Channel.GetTokenPisteForGC(request);
        }

        public System.Threading.Tasks.Task<Lanlavik.GC.Common.CustomerDataWS.GetTokenPisteForGCResponseV1> GetTokenPisteForGCAsync(Lanlavik.GC.Common.CustomerDataWS.GetTokenPisteForGCRequestV1 request)
        {
            return base.Channel.GetTokenPisteForGCAsync(request);
        }
        public Lanlavik.GC.Common.CustomerDataWS.IsKarnottAuthorizationCodeRequiredResponseV1 IsKarnottAuthorizationCodeRequired(Lanlavik.GC.Common.CustomerDataWS.IsKarnottAuthorizationCodeRequiredRequestV1 request) {
            return base.Channel.IsKarnottAuthorizationCodeRequired(request);
        }
        
        public System.Threading.Tasks.Task<Lanlavik.GC.Common.CustomerDataWS.IsKarnottAuthorizationCodeRequiredResponseV1> IsKarnottAuthorizationCodeRequiredAsync(Lanlavik.GC.Common.CustomerDataWS.IsKarnottAuthorizationCodeRequiredRequestV1 request) {
            return base.Channel.IsKarnottAuthorizationCodeRequiredAsync(request);
        }
        
        public Lanlavik.GC.Common.CustomerDataWS.GetKarnottAccessTokenResponseV1 GetKarnottAccessToken(Lanlavik.GC.Common.CustomerDataWS.GetKarnottAccessTokenRequestV1 request) {
            return base.Channel.GetKarnottAccessToken(request);
        }
        
        public System.Threading.Tasks.Task<Lanlavik.GC.Common.CustomerDataWS.GetKarnottAccessTokenResponseV1> GetKarnottAccessTokenAsync(Lanlavik.GC.Common.CustomerDataWS.GetKarnottAccessTokenRequestV1 request) {
            return base.Channel.GetKarnottAccessTokenAsync(request);
        }
    }
}
#pragma warning restore 1591
