// GC's own UI entity (Lanlavik GC client): the data that the DuplicationParametrages screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Utilitaires.SaisieDuplicationParametrages
{
    public partial class DuplicationParametragesUI
    {
        public List<Guid> ListeBureauxDouanes { get; set; } = new List<Guid>();
        public List<String> ListeCategoriesTarifaires { get; set; } = new List<String>();
        public List<Guid> ListeClients { get; set; } = new List<Guid>();
        public List<Guid> ListeCollaborateurs { get; set; } = new List<Guid>();
        public List<String> ListeDelaisReglements { get; set; } = new List<String>();
        public List<Guid> ListeDepots { get; set; } = new List<Guid>();
        public List<Guid> ListeFamilleTiers { get; set; } = new List<Guid>();
        public List<Guid> ListeFoiresSalons { get; set; } = new List<Guid>();
        public List<Guid> ListeFonctionsCollaborateurs { get; set; } = new List<Guid>();
        public List<Guid> ListeFormesImpression { get; set; } = new List<Guid>();
        public List<Guid> ListeFournisseurs { get; set; } = new List<Guid>();
        public List<Guid> ListeModesReglements { get; set; } = new List<Guid>();
        public List<Guid> ListeProfilsCommerciaux { get; set; } = new List<Guid>();
        public List<Guid> ListeRepresentants { get; set; } = new List<Guid>();
        public List<Guid> ListeReprFisc { get; set; } = new List<Guid>();
        public List<String> ListeSituationsTVA { get; set; } = new List<String>();
        public List<Guid> ListeTitres { get; set; } = new List<Guid>();
        public List<Guid> ListeTransporteurs { get; set; } = new List<Guid>();
        public List<Guid> ListeVendeurs { get; set; } = new List<Guid>();
        public List<Guid> ListeZonesLibresTiers { get; set; } = new List<Guid>();
        public Nullable<bool> RecuperationArticle { get; set; }
        public Nullable<bool> RecuperationArticleGeneral { get; set; }
        public Nullable<bool> RecuperationArticlesTotalisation { get; set; }
        public Nullable<bool> RecuperationBureauxDouanes { get; set; }
        public Nullable<bool> RecuperationCapsules { get; set; }
        public Nullable<bool> RecuperationCategoriesTarifaires { get; set; }
        public Nullable<bool> RecuperationClients { get; set; }
        public Nullable<bool> RecuperationCollaborateurs { get; set; }
        public Nullable<bool> RecuperationCommentairesPiedLigne { get; set; }
        public Nullable<bool> RecuperationConditionnements { get; set; }
        public Nullable<bool> RecuperationCuvees { get; set; }
        public Nullable<bool> RecuperationDelaisReglements { get; set; }
        public Nullable<bool> RecuperationDepots { get; set; }
        public Nullable<bool> RecuperationEmballages { get; set; }
        public Nullable<bool> RecuperationFamilles { get; set; }
        public Nullable<bool> RecuperationFamillesTiers { get; set; }
        public Nullable<bool> RecuperationFoiresSalons { get; set; }
        public Nullable<bool> RecuperationFonctionsCollaborateurs { get; set; }
        public Nullable<bool> RecuperationFormesImpression { get; set; }
        public Nullable<bool> RecuperationFournisseurs { get; set; }
        public Nullable<bool> RecuperationGestionDroits { get; set; }
        public Nullable<bool> RecuperationMatSeches { get; set; }
        public Nullable<bool> RecuperationMillesimes { get; set; }
        public Nullable<bool> RecuperationModesReglements { get; set; }
        public Nullable<bool> RecuperationNomenclaturesUE { get; set; }
        public Nullable<bool> RecuperationPalettes { get; set; }
        public Nullable<bool> RecuperationPaletteStandard { get; set; }
        public Nullable<bool> RecuperationProduitsOeno { get; set; }
        public Nullable<bool> RecuperationProfilsCommerciaux { get; set; }
        public Nullable<bool> RecuperationRepresentants { get; set; }
        public Nullable<bool> RecuperationReprFiscaux { get; set; }
        public Nullable<bool> RecuperationSituationsTVA { get; set; }
        public Nullable<bool> RecuperationStructurationCode { get; set; }
        public Nullable<bool> RecuperationTiers { get; set; }
        public Nullable<bool> RecuperationTitres { get; set; }
        public Nullable<bool> RecuperationTransporteurs { get; set; }
        public Nullable<bool> RecuperationUnitesVentes { get; set; }
        public Nullable<bool> RecuperationVendeurs { get; set; }
        public Nullable<bool> RecuperationZonesLibresArticles { get; set; }
        public Nullable<bool> RecuperationZonesLibresTiers { get; set; }
    }
}
