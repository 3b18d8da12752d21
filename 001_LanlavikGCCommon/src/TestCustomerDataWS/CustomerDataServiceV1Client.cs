// Missing from the first commit, written from its callers (part 015's ChorusPro and CodeOnLine web-service helpers):
// the client of the customer-data web service's test instance, as the production client (CustomerDataWS) is.
#pragma warning disable 1591

namespace Lanlavik.GC.Common.TestCustomerDataWS {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CustomerDataServiceV1Client : System.ServiceModel.ClientBase<Lanlavik.GC.Common.TestCustomerDataWS.ICustomerDataServiceV1> {

        public CustomerDataServiceV1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public Lanlavik.GC.Common.TestCustomerDataWS.GetTokenGS1FranceForGCResponseV1 GetTokenGS1FranceForGC(Lanlavik.GC.Common.TestCustomerDataWS.GetTokenGS1FranceForGCRequestV1 request) {
            return base.Channel.GetTokenGS1FranceForGC(request);
        }

        public Lanlavik.GC.Common.TestCustomerDataWS.GetTokenPisteForGCResponseV1 GetTokenPisteForGC(Lanlavik.GC.Common.TestCustomerDataWS.GetTokenPisteForGCRequestV1 request) {
            return base.Channel.GetTokenPisteForGC(request);
        }
    }
}
