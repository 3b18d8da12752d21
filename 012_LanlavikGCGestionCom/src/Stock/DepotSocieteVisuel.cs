/*
 * Flat view of a depot-company link with display labels and a Selectionne flag. Unlike
 * DepotSociete, it has no DataContract and its EntrFiscId is not nullable.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{

    public class DepotSocieteVisuel
    {

        public System.Guid SocieteId { get; set; }

        public System.Guid DepotId { get; set; }

        public System.Guid EntrFiscId { get; set; }

        public string SocieteLibelle { get; set; }

        public string EntrFiscLibelle { get; set; }

        public bool Selectionne { get; set; }

        public bool NrAcciseDifferent { get; set; }

        public string NrAcciseLieuExpe { get; set; }
    }
}
