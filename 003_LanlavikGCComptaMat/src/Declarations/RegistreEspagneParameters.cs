/*
 * Carries a register request as a WCF message contract whose three added values travel as SOAP
 * headers: the declaration month, DrmId and the register kind held in RegistreARenvoyer. These
 * come on top of whatever ParametersBase contributes.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System;
    using System.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;

    [MessageContract]
    public class RegistreEspagneParameters : ParametersBase
    {
        #region Propriétés

        [MessageHeader]
        public DateTime MoisDeclaration { get; set; }

        [MessageHeader]
        public Guid DrmId { get; set; }

        [MessageHeader]
        public DeclarationCst.RegistreEspagne RegistreARenvoyer{ get; set; }

        #endregion
    }
}
