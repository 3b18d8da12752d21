// GC's own UI entity (Lanlavik GC client), written from its callers in part 015 (the harvest entry fills it, the
// reserve-volume (VCI) entry window reads it): what the VCI window is opened with, the harvest line, its product, the
// harvest date, the current and previous vintages and the label of the unit.
using System;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI
{
    public class ParamSaisieRecolteVCIUI
    {
        public RecolteDetail RecolteDetail { get; set; }
        public Produit ProduitDuDetail { get; set; }
        public DateTime DtRecolte { get; set; }
        public int? MillesimeEnCours { get; set; }
        public int? MillesimePrecedent { get; set; }
        public string LibelleUnite { get; set; }
    }
}
