// Missing from the first commit, written from its caller (part 015's ChorusProWebServiceHelper): the PISTE token
// request of the customer-data web service, with the licence number and the gateway's environment it names.
namespace Lanlavik.GC.Common.CustomerDataWS {
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetTokenPisteForGCRequestV1
    {
        [DataMember] public int LicenceId { get; set; }
        [DataMember] public PisteEnvironment Environment { get; set; }
    }
}
