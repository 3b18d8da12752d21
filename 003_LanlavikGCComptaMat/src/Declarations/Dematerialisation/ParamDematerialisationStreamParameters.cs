using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Soap parameters header
    /// </summary>
    [MessageContract]
    [DataContract]
    public class ParamDematerialisationStreamParameters: StreamParameters
    {
        /// <summary>
        /// Parametres de la Démat
        /// </summary>
        [DataMember]
        [MessageHeader]
        public ParamDematerialisation ParamDematerialisation { get; set; }
    }
}
