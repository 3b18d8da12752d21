/*
 * Streamed inventory-save request; the added ExoComptaMat value travels as a SOAP header, not in
 * the body.
 */
using System;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Stock
{
    [MessageContract]
    public class InventaireEnregistrerStreamParameters : StreamParameters
    {
        [MessageHeader]
        public ExoComptaMat ExoComptaNegociant { get; set; }
    }
}
