// Missing from the first commit, written from its callers (the Cuverie rules and services): the
// numbered Cuverie error codes, one static class per area, each area a range of its own placed
// after the previous one (as in BusinessErrorKindsCommon). The callers open it as a namespace.
using Lanlavik.Data;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie
{
    internal static class Plages
    {
        private const int CuverieErreurBase = 50000;
        private const int MaxErreurParPlage = 99;

        internal static int Base(int rang)
        {
            return BusinessErrorKinds.GetNewBaseId(ApplicationsBusinessErrorKinds.GCBase, CuverieErreurBase + rang * (MaxErreurParPlage + 1), MaxErreurParPlage);
        }
    }

    public static partial class Analyses
    {
        private static readonly int PlageBase = Plages.Base(0);
        public static readonly int DoitConcernerUnContenant = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int DtResultatPosterieurOuEgalDtEchantillon = BusinessErrorKinds.GetNewId(PlageBase, 2);
    }

    public static class Batiments
    {
        private static readonly int PlageBase = Plages.Base(1);
        public static readonly int DateReformeSuperieureDatePremUti = BusinessErrorKinds.GetNewId(PlageBase, 1);
    }

    public static partial class Contenants
    {
        private static readonly int PlageBase = Plages.Base(2);
        public static readonly int DateReformeSuperieureDateAchat = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int DateReformeSuperieureDateFabrication = BusinessErrorKinds.GetNewId(PlageBase, 2);
        public static readonly int DateReformeSuperieureDatePremUti = BusinessErrorKinds.GetNewId(PlageBase, 3);
    }

    public static class CourbesAnalytiques
    {
        private static readonly int PlageBase = Plages.Base(3);
        public static readonly int ValeurMinInferieurValeurMax = BusinessErrorKinds.GetNewId(PlageBase, 1);
    }

    public static class CriteresMesures
    {
        private static readonly int PlageBase = Plages.Base(4);
        public static readonly int SeuilMinInferieurSeuilMax = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int ValeurMinInferieureValeurMax = BusinessErrorKinds.GetNewId(PlageBase, 2);
    }

    public static class Degorgement
    {
        private static readonly int PlageBase = Plages.Base(5);
        public static readonly int ArticleLotDegorgeDifferentArticleGCDestination = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int ContenantBDVDoitEtreDifferentContenantsLiqueurRetourDoseuse = BusinessErrorKinds.GetNewId(PlageBase, 2);
        public static readonly int ContenantRetourDoseuseDifferentContenantsLiqueurBVD = BusinessErrorKinds.GetNewId(PlageBase, 3);
        public static readonly int NbBouteilleLotOrigineSuperieurNbBouteilleLotObtenu = BusinessErrorKinds.GetNewId(PlageBase, 4);
    }

    public static class Encepagement
    {
        private static readonly int PlageBase = Plages.Base(6);
        public static readonly int DateReformeInferieureDatePlantation = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int DateReformeInferieureDateUtilisationLotVendange = BusinessErrorKinds.GetNewId(PlageBase, 2);
    }

    public static class Entretiens
    {
        private static readonly int PlageBase = Plages.Base(7);
        public static readonly int BatimentsMultiples = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int MaterielsMultiples = BusinessErrorKinds.GetNewId(PlageBase, 2);
    }

    public static class Fermentations
    {
        private static readonly int PlageBase = Plages.Base(8);
        public static readonly int DoitConcernerUnContenant = BusinessErrorKinds.GetNewId(PlageBase, 1);
    }

    public static partial class GroupeMesures
    {
        private static readonly int PlageBase = Plages.Base(9);
        public static readonly int DoitAvoirUneMesure = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int DtGroupeMesureAnterieurDtRemplissageContenu = BusinessErrorKinds.GetNewId(PlageBase, 2);
    }

    public static partial class Interventions
    {
        private static readonly int PlageBase = Plages.Base(10);
        public static readonly int ApporteurApportObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int AssociationDateHeureAnterieureDtCreationContenu = BusinessErrorKinds.GetNewId(PlageBase, 2);
        public static readonly int CepageApportObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 3);
        public static readonly int DestinationInventaireDepartObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 4);
        public static readonly int DestinationOuParcelleApportObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 5);
        public static readonly int DestinationOuParcelleRemplissageObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 6);
        public static readonly int DestinationTransfertObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 7);
        public static readonly int ErreurGenerationTracabilite = BusinessErrorKinds.GetNewId(PlageBase, 8);
        public static readonly int InterventionIncomplete = BusinessErrorKinds.GetNewId(PlageBase, 9);
        public static readonly int NrInterprofessionApportObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 10);
        public static readonly int NumeroApportObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 11);
        public static readonly int OperationSansCuve = BusinessErrorKinds.GetNewId(PlageBase, 12);
        public static readonly int OperationSansParcelle = BusinessErrorKinds.GetNewId(PlageBase, 13);
        public static readonly int OriginePerteObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 14);
        public static readonly int OrigineSortieObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 15);
        public static readonly int OrigineTransfertObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 16);
        public static readonly int PerteIssueDegorgementNonModifiableEtSupprimable = BusinessErrorKinds.GetNewId(PlageBase, 17);
        public static readonly int PerteNonModifiableEtSupprimable = BusinessErrorKinds.GetNewId(PlageBase, 18);
        public static readonly int PoidsNetapportObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 19);
        public static readonly int UniteLotVendangeHomogene = BusinessErrorKinds.GetNewId(PlageBase, 20);
    }

    public static class Materiels
    {
        private static readonly int PlageBase = Plages.Base(11);
        public static readonly int DateReformeSuperieureDateAchat = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int DateReformeInferieureDateDerniereUtilisation = BusinessErrorKinds.GetNewId(PlageBase, 2);
        public static readonly int TypeMaterielNonModifiable = BusinessErrorKinds.GetNewId(PlageBase, 3);
        public static readonly int UtiliseDansModeleIntervention = BusinessErrorKinds.GetNewId(PlageBase, 4);
    }

    public static class ModelesInterventions
    {
        private static readonly int PlageBase = Plages.Base(17);
        public static readonly int DateReformeInferieureDateDerniereUtilisation = BusinessErrorKinds.GetNewId(PlageBase, 1);
    }

    public static class ModelesOperations
    {
        private static readonly int PlageBase = Plages.Base(12);
        public static readonly int ModeleOperationIncomplet = BusinessErrorKinds.GetNewId(PlageBase, 1);
    }

    public static class Operations
    {
        private static readonly int PlageBase = Plages.Base(13);
        public static readonly int DetailObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int OperationIncomplete = BusinessErrorKinds.GetNewId(PlageBase, 2);
    }

    public static class Parcelle
    {
        private static readonly int PlageBase = Plages.Base(14);
        public static readonly int DoitAvoirEncepagement = BusinessErrorKinds.GetNewId(PlageBase, 1);
    }

    public static class SynchroERP
    {
        private static readonly int PlageBase = Plages.Base(15);
        public static readonly int ProduitObtenuObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 1);
    }

    public static class SynchronisationApports
    {
        private static readonly int PlageBase = Plages.Base(16);
        public static readonly int ImpossibleTraiterApportPlusTard = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int ContenantInexistantACetteDate = BusinessErrorKinds.GetNewId(PlageBase, 2);
    }

    public static class Unites
    {
        private static readonly int PlageBase = Plages.Base(18);
        public static readonly int UtiliseeParLotVendange = BusinessErrorKinds.GetNewId(PlageBase, 1);
    }

    public static class Chaptalisations
    {
        private static readonly int PlageBase = Plages.Base(19);
        public static readonly int CuveVinBaseEtLiqueurIdentique = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int TeneurSucreObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 2);
        public static readonly int LiqueurObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 3);
        public static readonly int LotPdtAdditionnelObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 4);
        public static readonly int VolumeHLGenereObligatoire = BusinessErrorKinds.GetNewId(PlageBase, 5);
        public static readonly int SocietePdtAdditionnelDifferente = BusinessErrorKinds.GetNewId(PlageBase, 6);
        public static readonly int DepotSansEntrFisc = BusinessErrorKinds.GetNewId(PlageBase, 7);
    }

    public static partial class MvtDetails
    {
        private static readonly int PlageBase = Plages.Base(20);
        public static readonly int QuantiteSuperieureALaCapacite = BusinessErrorKinds.GetNewId(PlageBase, 1);
    }
}
