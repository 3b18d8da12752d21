/*
 * Reply to a streamed inventory save: a generated piece number and three identifiers, all nullable
 * and sent as message headers on top of what ResponseBase defines.
 */
using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Stock
{
    [MessageContract]
    public class InventaireEnregistrerStreamResponse : ResponseBase
    {
        [MessageHeader]
        public int? NrPieceGenere { get; set; }
        [MessageHeader]
        public Guid? IdMvtStock { get; set; }
        [MessageHeader]
        public Guid? IdMvtComptaMat { get; set; }
        [MessageHeader]
        public Guid? IdInventaireFinCpg { get; set; }
    }
}
