/*
 * WCF message contract whose only added member, a ControleIntegriteFiltre, travels as a message
 * header.
 */
using Lanlavik.ServiceModel.Streaming;
using System;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
    [MessageContract]
    public class ControleIntegriteChargerParameters : ParametersBase
    {        
        [MessageHeader]
        public ControleIntegriteFiltre ControleIntegriteFiltre { get; set; }
    }
}
