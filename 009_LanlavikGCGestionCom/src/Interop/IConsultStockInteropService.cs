/*
 * Four queries share one signature. Each takes a ConsultStockRequete and a ConsultStockParam and
 * returns ConsultStockDetailDocument rows, so a caller can switch between them without reshaping
 * inputs or outputs. All four report errors through an out BusinessResult.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IConsultStockInteropService
    {
        List<ConsultStockDetailDocument> DonnerListeCommandes(ConsultStockRequete requete, ConsultStockParam paramatrage, out BusinessResult businessResult);

        List<ConsultStockDetailDocument> DonnerListeCommandesArtAss(ConsultStockRequete requete, ConsultStockParam paramatrage, out BusinessResult businessResult);

        List<ConsultStockDetailDocument> DonnerListeReservations(ConsultStockRequete requete, ConsultStockParam paramatrage, out BusinessResult businessResult);

        List<ConsultStockDetailDocument> DonnerListeReservationsArtAss(ConsultStockRequete requete, ConsultStockParam paramatrage, out BusinessResult businessResult);

    }
}
