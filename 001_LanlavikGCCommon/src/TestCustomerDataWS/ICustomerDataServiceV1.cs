namespace Lanlavik.GC.Common.TestCustomerDataWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="TestCustomerDataWS.ICustomerDataServiceV1")]
    public interface ICustomerDataServiceV1 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerDataServiceV1/GetTiersMainteneurs", ReplyAction="http://tempuri.org/ICustomerDataServiceV1/GetTiersMainteneursResponse")]
        Lanlavik.GC.Common.TestCustomerDataWS.GetTiersMainteneursResponseV1 GetTiersMainteneurs(Lanlavik.GC.Common.TestCustomerDataWS.GetTiersMainteneursRequestV1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerDataServiceV1/GetTiersMainteneurs", ReplyAction="http://tempuri.org/ICustomerDataServiceV1/GetTiersMainteneursResponse")]
        System.Threading.Tasks.Task<Lanlavik.GC.Common.TestCustomerDataWS.GetTiersMainteneursResponseV1> GetTiersMainteneursAsync(Lanlavik.GC.Common.TestCustomerDataWS.GetTiersMainteneursRequestV1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerDataServiceV1/GetTokenGS1FranceForGC", ReplyAction="http://tempuri.org/ICustomerDataServiceV1/GetTokenGS1FranceForGCResponse")]
        Lanlavik.GC.Common.TestCustomerDataWS.GetTokenGS1FranceForGCResponseV1 GetTokenGS1FranceForGC(Lanlavik.GC.Common.TestCustomerDataWS.GetTokenGS1FranceForGCRequestV1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerDataServiceV1/GetTokenGS1FranceForGC", ReplyAction="http://tempuri.org/ICustomerDataServiceV1/GetTokenGS1FranceForGCResponse")]
        System.Threading.Tasks.Task<Lanlavik.GC.Common.TestCustomerDataWS.GetTokenGS1FranceForGCResponseV1> GetTokenGS1FranceForGCAsync(Lanlavik.GC.Common.TestCustomerDataWS.GetTokenGS1FranceForGCRequestV1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerDataServiceV1/GetTokenPisteForGC", ReplyAction="http://tempuri.org/ICustomerDataServiceV1/GetTokenPisteForGCResponse")]
        Lanlavik.GC.Common.TestCustomerDataWS.GetTokenPisteForGCResponseV1 GetTokenPisteForGC(Lanlavik.GC.Common.TestCustomerDataWS.GetTokenPisteForGCRequestV1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerDataServiceV1/GetTokenPisteForGC", ReplyAction="http://tempuri.org/ICustomerDataServiceV1/GetTokenPisteForGCResponse")]
        System.Threading.Tasks.Task<Lanlavik.GC.Common.TestCustomerDataWS.GetTokenPisteForGCResponseV1> GetTokenPisteForGCAsync(Lanlavik.GC.Common.TestCustomerDataWS.GetTokenPisteForGCRequestV1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerDataServiceV1/IsKarnottAuthorizationCodeRequired", ReplyAction="http://tempuri.org/ICustomerDataServiceV1/IsKarnottAuthorizationCodeRequiredR" +
            "esponse")]
        Lanlavik.GC.Common.TestCustomerDataWS.IsKarnottAuthorizationCodeRequiredResponseV1 IsKarnottAuthorizationCodeRequired(Lanlavik.GC.Common.TestCustomerDataWS.IsKarnottAuthorizationCodeRequiredRequestV1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerDataServiceV1/IsKarnottAuthorizationCodeRequired", ReplyAction="http://tempuri.org/ICustomerDataServiceV1/IsKarnottAuthorizationCodeRequiredR" +
            "esponse")]
        System.Threading.Tasks.Task<Lanlavik.GC.Common.TestCustomerDataWS.IsKarnottAuthorizationCodeRequiredResponseV1> IsKarnottAuthorizationCodeRequiredAsync(Lanlavik.GC.Common.TestCustomerDataWS.IsKarnottAuthorizationCodeRequiredRequestV1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerDataServiceV1/GetKarnottAccessToken", ReplyAction="http://tempuri.org/ICustomerDataServiceV1/GetKarnottAccessTokenResponse")]
        Lanlavik.GC.Common.TestCustomerDataWS.GetKarnottAccessTokenResponseV1 GetKarnottAccessToken(Lanlavik.GC.Common.TestCustomerDataWS.GetKarnottAccessTokenRequestV1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerDataServiceV1/GetKarnottAccessToken", ReplyAction="http://tempuri.org/ICustomerDataServiceV1/GetKarnottAccessTokenResponse")]
        System.Threading.Tasks.Task<Lanlavik.GC.Common.TestCustomerDataWS.GetKarnottAccessTokenResponseV1> GetKarnottAccessTokenAsync(Lanlavik.GC.Common.TestCustomerDataWS.GetKarnottAccessTokenRequestV1 request);
    }
}
