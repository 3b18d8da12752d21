/*
 * Message contract for a register response; it adds no members, and its constructor only runs the
 * ResponseBase constructor.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using Lanlavik.ServiceModel.Streaming;
    using System;
    using System.ServiceModel;

    [MessageContract]
    public class RegistreEspagneResponse : ResponseBase
    {
        #region Constructeurs

        public RegistreEspagneResponse()
            : base()
        {
        }

        #endregion
    }
}
