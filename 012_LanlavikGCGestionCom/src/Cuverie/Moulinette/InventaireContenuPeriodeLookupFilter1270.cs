// Missing from the first commit, written from its caller (InventaireDAL1270.DonnerContenusIdsParInventaireContenuLookupFilter),
// modelled on InventaireContenuPeriodeLookupFilter: the criteria of a search of 1270 contents over a period.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class InventaireContenuPeriodeLookupFilter1270
    {
        public DateTime? DtDebut { get; set; }
        public DateTime? DtFin { get; set; }
        public bool TypeRemplissageVide { get; set; }
        private List<Guid> _ProduitIds = new List<Guid>();
        public List<Guid> ProduitIds { get { return _ProduitIds ?? (_ProduitIds = new List<Guid>()); } set { _ProduitIds = value; } }
        private List<Guid> _MillesimeIds = new List<Guid>();
        public List<Guid> MillesimeIds { get { return _MillesimeIds ?? (_MillesimeIds = new List<Guid>()); } set { _MillesimeIds = value; } }
        private List<Guid> _ContenantIds = new List<Guid>();
        public List<Guid> ContenantIds { get { return _ContenantIds ?? (_ContenantIds = new List<Guid>()); } set { _ContenantIds = value; } }
    }
}
