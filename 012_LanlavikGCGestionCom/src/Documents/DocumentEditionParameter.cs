/*
 * A message contract that puts the document Id in a message header and inherits everything else
 * from StreamParameters.
 */
using System;
using System.ServiceModel;
using Lanlavik.GC.Common;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.ComptaMat.Stock.Interop;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Documents
{
    [MessageContract]
    public class DocumentEditionParameter : StreamParameters
    {
        [MessageHeader]
        public Guid DocumentId { get; set; }
    }

}
