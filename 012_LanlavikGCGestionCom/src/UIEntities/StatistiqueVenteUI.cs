// GC's own UI entity (Lanlavik GC client): the data that the till customer's sales history shows (HistoriqueClientModule),
// written from what that module reads and writes. In TPV.UIEntities, where its module names it (UIEntities.StatistiqueVenteUI).
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.TPV.UIEntities
{
    public partial class StatistiqueVenteUI
    {
        public StatistiqueVenteUI()
        {
            Societes = new List<EntrepriseFacturante>();
            Periodes = new List<PeriodeVente>();
        }

        /// <summary>The billing companies the history is filtered on.</summary>
        public List<EntrepriseFacturante> Societes { get; set; }

        /// <summary>The customer whose sales are shown.</summary>
        public Client Client { get; set; }

        /// <summary>The sales periods of the customer.</summary>
        public List<PeriodeVente> Periodes { get; set; }
    }
}
