namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region "Statistiques"
        /// <summary>
        /// Statistics managers, custom statistics, commercial actions and reviews, geomarketing and
        /// query lists or cross tables, each under separate codes.
        /// </summary>
        public static class Statistiques
        {
            #region "Groupe des Statistiques"
            public static readonly string GroupeStatistiques = "GROUPSTAT";

            public static readonly string StatistiquesGestionnaire = "GESTION";
            public static readonly string StatistiquesGestionnaireCreation = "SGESTCRE";
            public static readonly string StatistiquesGestionnaireEdition = "SGESTEDI";
            public static readonly string StatistiquesGestionnaireExport = "SGESTEXP";
            public static readonly string StatistiquesGestionnaireModification = "SGESTMOD";
            public static readonly string StatistiquesGestionnaireSuppression = "SGESTSUP";
            public static readonly string StatistiquesGestionnaireImporterArborescence = "SGESTIMP";
            public static readonly string StatistiquesGestionnaireExporterArborescence = "SGESTEXPA";
            public static readonly string StatistiquesPerso = "SSTAPERSO";
            public static readonly string StatistiquesPersoCreation = "SSTACRE";
            public static readonly string StatistiquesPersoModification = "SSTAMOD";
            public static readonly string StatistiquesPersoSuppression = "SSTASUP";
            public static readonly string StatistiquesPersoConsultation = "SSTATCON";
            public static readonly string StatistiquesPersoEdition = "SSTATEDI";
            public static readonly string StatistiquesPersoExport = "SSTATEXP";
            public static readonly string StatistiquesPersoGenererQuid = "SSTAGQU";
            public static readonly string StatistiquesActionCommerciale = "ACTCOM";
            public static readonly string StatistiquesActionCommercialeCreation = "ACTCOMCRE";
            public static readonly string StatistiquesActionCommercialeTableau = "ACTCOMTAB";
            public static readonly string StatistiquesActionCommercialeModification = "ACTCOMMOD";
            public static readonly string StatistiquesActionCommercialeConsultation = "ACTCOMCON";
            public static readonly string StatistiquesActionCommercialeSuppression = "ACTCOMSUP";
            public static readonly string StatistiquesBilanCommercial = "BILCOMM";
            public static readonly string StatistiquesBilanCommercialAcces = "BILCOMACC";
            public static readonly string StatistiquesBilanCommercialExport = "BILCOMEXP";
            public static readonly string StatistiquesGeomarketing = "GEOMARK";
            public static readonly string StatistiquesGeomarketingCreation = "GEOCRE";
            public static readonly string StatistiquesGeomarketingModification = "GEOMOD";
            public static readonly string StatistiquesGeomarketingSuppression = "GEOSUP";
            public static readonly string StatistiquesGeomarketingConsultation = "GEOCONS";
            public static readonly string StatistiquesGeomarketingEdition = "GEOEDIT";

            public static readonly string StatistiquesGroupeQuid = "GROUPQUID";

            /// <summary>
            /// "QUID" is the query entry, distinct from the "GROUPQUID" group code above it.
            /// </summary>
            public static readonly string StatistiquesQuid = "QUID";

            public static readonly string StatistiquesQuidListe = "QUIDLIST";
            public static readonly string StatistiquesQuidListeCreation = "QUILICRE";
            public static readonly string StatistiquesQuidListeEdition = "QUILIEDI";
            public static readonly string StatistiquesQuidListeExport = "QUILIEXP";
            public static readonly string StatistiquesQuidTableauCroise = "QUIDTAB";
            public static readonly string StatistiquesQuidTableauCroiseCreation = "QUITACRE";
            public static readonly string StatistiquesQuidTableauCroiseEdition = "QUITAEDI";
            public static readonly string StatistiquesQuidTableauCroiseExport = "QUITAEXP";

            #endregion
        }


        #endregion
    }
}
