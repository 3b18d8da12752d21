// Stand-in for the maker's accounting product reached from the GC (Lanlavik.Compta.External.*):
// its V1 entities and services of accounts, journals, VAT codes and analytic activities. The
// product is outside these sources; its services are reached through the ServiceProvider.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Comptes
{
    public enum TypeCompteV1 { NonDefini, TiersClient, TiersFournisseur }

    [DataContract]
    public partial class CompteV1
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid EntrepriseId { get; set; }
        [DataMember] public string Numero { get; set; }
        [DataMember] public string CodeAlpha { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public bool EstAccesColonneTVA { get; set; }
        [DataMember] public TypeCompteV1 TypeCompte { get; set; }
    }

    [ServiceContract]
    public partial interface ICompteServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2<List<CompteV1>> ChargerListeComptesParPage(ExternalContextV1 contexte, Guid entrepriseId, Guid exerciceId, Guid? dernierId, out Guid? suivantId);

        [OperationContract]
        SimpleBusinessResultV2<List<CompteV1>> ChargerListeComptesEtalonParPage(ExternalContextV1 contexte, Guid entrepriseId, Guid? dernierId, out Guid? suivantId);
    }
}

namespace Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Journaux
{
    public enum TypeJournalV1 { Aucun, Achat, Avis, OD, Bordereau, Caisse, CPC, Immobilisation, OperationCourante, PaimentTIP, Relance, Reapprovisionnement, Vente = 12 }

    [DataContract]
    public partial class JournalV1
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public bool EstMensuel { get; set; }
        [DataMember] public Guid EntrepriseId { get; set; }
        [DataMember] public Guid? ExerciceId { get; set; }
        [DataMember] public TypeJournalV1 TypeJournal { get; set; }
    }

    [ServiceContract]
    public partial interface IJournalServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2<List<JournalV1>> ChargerListeJournal(ExternalContextV1 contexte, Guid entrepriseId, Guid exerciceId);

        [OperationContract]
        SimpleBusinessResultV2<List<JournalV1>> ChargerListeJournalEtalon(ExternalContextV1 contexte, Guid entrepriseId);

        // the silent year closing (015): the journal of this code in the year of this code of the dossier, created there
        // when missing (the service decides whether it must create it or take the one of the year's settings)
        [OperationContract]
        SimpleBusinessResultV2<JournalV1> CreerJournalEnAutomatique(ExternalContextV1 contexte, string codeDossier, int codeExercice, string codeJournal);
    }
}

namespace Lanlavik.Compta.External.ComptaGenerale.TVAs
{
    public enum TypeCodeTvaV1
    {
        TVAAchat, TVAVente, TVAMixte,
        // named by callers (part 014's VAT-code archive) for the purchase and sale codes
        Achat = TVAAchat, Vente = TVAVente,
    }

    [DataContract]
    public partial class ValeurTauxTVAV1
    {
        [DataMember] public DateTime? DateDebut { get; set; }
        [DataMember] public DateTime? DateFin { get; set; }
        [DataMember] public decimal? Taux { get; set; }
    }

    [DataContract]
    public partial class TVAV1
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public bool EstTvaAutoLiquidation { get; set; }
        [DataMember] public bool NecessiteCodeAutoLiquidation { get; set; }
        [DataMember] public DateTime? DateDebut { get; set; }
        [DataMember] public DateTime? DateFin { get; set; }
        [DataMember] public Guid? CompteId { get; set; }
        [DataMember] public decimal? Taux { get; set; }
        [DataMember] public List<ValeurTauxTVAV1> ListeValeurTaux { get; set; }
        [DataMember] public TypeCodeTvaV1 TypeCode { get; set; }
    }

    [DataContract]
    public partial class TVAParamV1
    {
        [DataMember] public bool ChargerHistoValeurTaux { get; set; }
        [DataMember] public Guid DossierId { get; set; }
        [DataMember] public Guid EntrepriseId { get; set; }
        [DataMember] public Guid ExerciceId { get; set; }
        [DataMember] public bool InclureInexistantSurExercice { get; set; }
        // named by the GC's rate check (LookupServiceUIManager): the date at which the rates are read
        [DataMember] public DateTime DateReference { get; set; }
    }

    [ServiceContract]
    public partial interface ITvaServiceV2
    {
        [OperationContract]
        SimpleBusinessResultV2<List<TVAV1>> ChargerListeTVA(ExternalContextV1 contexte, TVAParamV1 parametres);

        [OperationContract]
        SimpleBusinessResultV2<List<TVAV1>> ChargerListeTVAEtalon(ExternalContextV1 contexte, TVAParamV1 parametres);
    }
}

namespace Lanlavik.Compta.External.ComptaGenerale.Analytiques.Parametrages
{
    [DataContract]
    public partial class ActiviteAnalytiqueV1
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Decoupe { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public Guid EntrepriseId { get; set; }
        [DataMember] public Guid? ExerciceId { get; set; }
        [DataMember] public bool EstAffectable { get; set; }
    }

    [ServiceContract]
    public partial interface IActiviteServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2<List<ActiviteAnalytiqueV1>> ChargerListeActivitesAnalytiquesParPage(ExternalContextV1 contexte, Guid entrepriseId, Guid exerciceId, Guid? pageId, ref Guid? pageSuivanteId);

        [OperationContract]
        SimpleBusinessResultV2<List<ActiviteAnalytiqueV1>> ChargerListeActivitesAnalytiquesEtalon(ExternalContextV1 contexte, Guid entrepriseId);
    }
}

namespace Lanlavik.Data
{
    public static partial class BusinessResultHelper
    {
        /// <summary>A business result holding the violations of an external service's result under this error kind.</summary>
        public static BusinessResult CreateFrom(this SimpleBusinessResultV2 external, int errorKind)
        {
            var result = new BusinessResult();
            foreach (var violation in external.Violations)
            {
                if (violation.Level == SimpleViolationLevelV2.ERROR)
                {
                    result.AddError(errorKind, violation.Message);
                }
                else
                {
                    result.AddWarning(errorKind, violation.Message);
                }
            }
            return result;
        }

        public static BusinessResult CreateFrom<T>(SimpleBusinessResultV2 external, int errorKind)
        {
            return CreateFrom(external, errorKind);
        }
    }
}

namespace Lanlavik
{
    /// <summary>The application's wait status, shown while a long call runs; no window here.</summary>
    public partial class Wait
    {
        public static void ShowWaitStatus()
        {
        }
    }
}
