namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region Planning de charge TRAVAUX
        /// <summary>
        /// Workload planning codes. Client work, internal work and unavailability each have their
        /// own five-code set.
        /// </summary>
        public static class Travplanning
        {
            public static readonly string GroupeTravaux = "GROUPTRAV";
            public static readonly string TravauxEtaPlanning = "PLANNING";
            public static readonly string TravauxEtaPlanningTravail = "PLANCLI";
            public static readonly string TravauxEtaPlanningTravailCreation = "PLANCLICR";
            public static readonly string TravauxEtaPlanningTravailModification = "PLANCLIMO";
            public static readonly string TravauxEtaPlanningTravailSuppression = "PLANCLISU";

            public static readonly string TravauxEtaPlanningTravailConsultation = "PLANCLICO";
            public static readonly string TravauxEtaPlanningTravailModifierPrixDeVente = "PLANCLIPX";
            public static readonly string TravauxEtaPlanningTravailValorisation = "PLANCLIVA";

            public static readonly string TravauxEtaPlanningTravailInterne = "PLANINT";
            public static readonly string TravauxEtaPlanningTravailInterneCreation = "PLANINTCR";
            public static readonly string TravauxEtaPlanningTravailInterneModification = "PLANINTMO";
            public static readonly string TravauxEtaPlanningTravailInterneSuppression = "PLANINTSU";
            public static readonly string TravauxEtaPlanningTravailInterneConsultation = "PLANINTCO";

            public static readonly string TravauxEtaPlanningIndisponibilite = "PLANIND";
            public static readonly string TravauxEtaPlanningIndisponibiliteCreation = "PLANINDCR";
            public static readonly string TravauxEtaPlanningIndisponibiliteModification = "PLANINDMO";
            public static readonly string TravauxEtaPlanningIndisponibiliteSuppression = "PLANINDSU";
            public static readonly string TravauxEtaPlanningIndisponibiliteConsultation = "PLANINDCO";

            public static readonly string TravauxEtaTravauxImpressions = "PLANTRVIMP";
            public static readonly string TravauxEtaFacturation = "PLANFACT";
            public static readonly string TravauxEtaTableauDeBord = "PLANTABLE";
            /// <summary>
            /// Each action on the planning dashboard (mark as done, invoice, print, table view,
            /// table print, table export) is a separate right.
            /// </summary>
            public static readonly string TravauxEtaTableauDeBordPasserEnRealiser = "PLANTRVPRE";
            public static readonly string TravauxEtaTableauDeBordFacturer = "PLANTRVFAC";
            public static readonly string TravauxEtaTableauDeBordImprimer = "PLANTRVIM";
            public static readonly string TravauxEtaTableauDeBordTableau = "PLANTRVTAB";
            public static readonly string TravauxEtaTableauDeBordTableauEdition = "PLANTRVED";
            public static readonly string TravauxEtaTableauDeBordTableauExport = "PLANTRVEX";
        }
        #endregion
    }
}
