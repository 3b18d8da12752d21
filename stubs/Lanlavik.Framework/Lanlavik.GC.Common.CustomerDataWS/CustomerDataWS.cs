// Stand-in for the generated message contracts of the maker's customer-data web service
// (CustomerDataWS and its test instance TestCustomerDataWS) and for the generated setting that held
// the address of the maker's auditing web service. Those servers are not rebuilt: no address of
// them is known here, so every call to them fails (is refused) and the callers fall back.
using System;
using System.Runtime.Serialization;
namespace Lanlavik.GC.Common.CustomerDataWS
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetTiersMainteneursRequestV1
    {
        [DataMember] public string ApplicationCode { get; set; }
        [DataMember] public Version ApplicationVersion { get; set; }
        [DataMember] public string ClientId { get; set; }
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetTiersMainteneursResponseV1
    {
        [DataMember] public bool IsTiersMainteneurLANLAVIK { get; set; }
        [DataMember] public string[] TiersMainteneurs { get; set; }
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetTokenGS1FranceForGCRequestV1
    {
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetTokenGS1FranceForGCResponseV1
    {
    }
    // (GetTokenPisteForGCRequestV1 is in part 001, beside the PisteEnvironment it carries)
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetTokenPisteForGCResponseV1
    {
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class IsKarnottAuthorizationCodeRequiredRequestV1
    {
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class IsKarnottAuthorizationCodeRequiredResponseV1
    {
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetKarnottAccessTokenRequestV1
    {
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetKarnottAccessTokenResponseV1
    {
    }
}

namespace Lanlavik.GC.Common.TestCustomerDataWS
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetTokenGS1FranceForGCRequestV1
    {
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetTokenGS1FranceForGCResponseV1
    {
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetTokenPisteForGCRequestV1
    {
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetTokenPisteForGCResponseV1
    {
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class IsKarnottAuthorizationCodeRequiredRequestV1
    {
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class IsKarnottAuthorizationCodeRequiredResponseV1
    {
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetKarnottAccessTokenRequestV1
    {
    }
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public partial class GetKarnottAccessTokenResponseV1
    {
    }
}

namespace Lanlavik.GC.Common.Properties
{
    /// <summary>The addresses of the maker's web services, none of which is known here.</summary>
    public sealed partial class Settings
    {
        private static readonly Settings _default = new Settings();

        public static Settings Default
        {
            get { return _default; }
        }

        /// <summary>The auditing web service's address: none.</summary>
        public string GC_Common_Client_com_telrevel_auditeur_wsAuditeur
        {
            get { return null; }
        }
    }
}
