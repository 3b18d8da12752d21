/*
 * Message contract built on StreamResponse that adds one SOAP header, NomArchive, a string
 * returned with the response.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using Lanlavik.ServiceModel.Streaming;
    using System;
    using System.ServiceModel;

    [MessageContract]
    public class RegistreEspagneStreamResponse : StreamResponse
    {
        #region Propriétés

        [MessageHeader]
        public String NomArchive { get; set; }

        #endregion
    }
}
