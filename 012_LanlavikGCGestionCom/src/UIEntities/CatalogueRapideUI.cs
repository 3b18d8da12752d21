// GC's own UI entity (Lanlavik GC client): the data that the CatalogueRapide screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class CatalogueRapideUI
    {
        public List<FiltreCatalogueUI> ListeFiltreCatalogueUI { get; set; } = new List<FiltreCatalogueUI>();
        public List<ValeurFiltreCatalogue> ListeValeursFiltreCatalogueAffiches { get; set; } = new List<ValeurFiltreCatalogue>();
        public List<Lanlavik.GC.GestionCom.Produits.ProduitBaseUI> ListeProduits { get; set; } = new List<Lanlavik.GC.GestionCom.Produits.ProduitBaseUI>();
        public List<LigneProduitBaseUI> LignesProduitsAffiches { get; set; } = new List<LigneProduitBaseUI>();
        public System.Guid SocieteId { get; set; }
        public System.String CodeLibelleRecherche { get; set; }
    }
}
