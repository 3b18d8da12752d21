// Stand-in for the generated message contracts of the maker's customer-data web service (CustomerDataWS and its test
// instance TestCustomerDataWS): the members of the GS1 France and PISTE token requests and answers that the
// CodeOnLine and ChorusPro helpers (part 015) read and write. The servers are not rebuilt: no address is known here.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.CustomerDataWS
{
    public partial class GetTokenGS1FranceForGCRequestV1
    {
        [DataMember] public int idLicenceP2013 { get; set; }
    }

    public partial class GetTokenGS1FranceForGCResponseV1
    {
        [DataMember] public string Token { get; set; }
        [DataMember] public string ErrorMessage { get; set; }
        [DataMember] public string ExpireOn { get; set; }
    }

    public partial class GetTokenPisteForGCResponseV1
    {
        [DataMember] public string Token { get; set; }
        [DataMember] public string ErrorMessage { get; set; }
        [DataMember] public string ExpiresIn { get; set; }
    }
}

namespace Lanlavik.GC.Common.TestCustomerDataWS
{
    /// <summary>The PISTE gateway's environments, as the test server names them.</summary>
    [DataContract(Name = "PisteEnvironment", Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public enum PisteEnvironment
    {
        [EnumMember] TEST = 0,
        [EnumMember] PROD = 1
    }

    public partial class GetTokenGS1FranceForGCRequestV1
    {
        [DataMember] public int idLicenceP2013 { get; set; }
    }

    public partial class GetTokenGS1FranceForGCResponseV1
    {
        [DataMember] public string Token { get; set; }
        [DataMember] public string ErrorMessage { get; set; }
        [DataMember] public string ExpireOn { get; set; }
    }

    public partial class GetTokenPisteForGCRequestV1
    {
        [DataMember] public int LicenceId { get; set; }
        [DataMember] public PisteEnvironment Environment { get; set; }
    }

    public partial class GetTokenPisteForGCResponseV1
    {
        [DataMember] public string Token { get; set; }
        [DataMember] public string ErrorMessage { get; set; }
        [DataMember] public string ExpiresIn { get; set; }
    }
}
