/*
 * Serializable settings of one fiscal warehouse, keyed by a Guid and attached to a company through
 * SocieteId. It stores the registration numbers, declaration and tax payment periodicities,
 * caution details, capsule usage flags and payment modes, and campaign timing. Two links appear
 * twice, once as a foreign id and once as a loaded object (SocieteId and Societe, AdressePostaleId
 * and AdressePostale); they are separate auto-properties, so setting one does not set the other.
 * Further settings hang off EntrepotEsp, an EntrFiscEsp keyed by an EntrFiscId.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class EntrFisc
    {
        #region Propriétés

        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public string NrCVI { get; set; }

        [DataMember]
        public string NrAccise { get; set; }

        [DataMember]
        public string NrIdentInterProf { get; set; }

        [DataMember]
        public ParametreCst.StatutDeclarantEnum StatutDeclarant { get; set; }

        [DataMember]
        public ParametreCst.SystValidationTitreEnum SystemeValidationTitre { get; set; }

        [DataMember]
        public Guid SocieteId { get; set; }

        [DataMember]
        public Guid AdressePostaleId { get; set; }

        /// <summary>
        /// This is a plain flag, and nothing here ties it to AdressePostale, so the flag and the
        /// address are both stored and serialized on their own.
        /// </summary>
        [DataMember]
        public Boolean AdrIdemAdrSocie { get; set; }

        [DataMember]
        public AdressePostale AdressePostale { get; set; }

        [DataMember]
        public EntrepriseFacturante Societe { get; set; }

        [DataMember]
        public ParametreCst.PeriodDeclarImpotEnum PeriodDeclarImpot { get; set; }

        [DataMember]
        public ParametreCst.PeriodicitePaieTaxeEnum PeriodicitePaieTaxe { get; set; }

        [DataMember]
        public ParametreCst.PeriodPaieTaxeSucreEnum PRPeriodPaieTaxeSucre { get; set; }

        [DataMember]
        public Boolean DispenseCaution { get; set; }

        [DataMember]
        public String NumeroCaution { get; set; }

        [DataMember]
        public String RaisonSocialeCaution { get; set; }

        [DataMember]
        public String LibelleDouane { get; set; }

        [DataMember]
        public String ParamRegionId { get; set; }

        /// <summary>
        /// Payment modes exist only for the Perso and Banal capsule kinds. The Banac kind below has
        /// a usage flag but no mode of its own.
        /// </summary>
        [DataMember]
        public ParametreCst.ModePaieCapsEnum ModePaieCapsPerso { get; set; }

        [DataMember]
        public ParametreCst.ModePaieCapsEnum ModePaieCapsBanal { get; set; }

        [DataMember]
        public Boolean CapsBanalUtilisee { get; set; }

        [DataMember]
        public Boolean CapsBanacUtilisee { get; set; }

        [DataMember]
        public Boolean CapsPersoUtilisee { get; set; }

        [DataMember]
        public ParametreCst.InscrPertesComptaMatEnum PRInscrPerteForce { get; set; }

        [DataMember]
        public ParametreCst.PeriodiciteCampagneEnum PeriodiciteCampagne { get; set; }

        /// <summary>
        /// Nullable, so a campaign with no start month serializes as null rather than as 0.
        /// </summary>
        [DataMember]
        public Nullable<int> MoisDebutCampagne { get; set; }

        /// <summary>
        /// Id param entrepot fiscal si actif, null sinon
        /// </summary>
        [DataMember]
        public Nullable<Guid> ParamEntrFiscId { get; set; }

        /// <summary>
        /// This flag and TypeSortieForceCRD below are value types, so each reads as its zero value
        /// until set.
        /// </summary>
        [DataMember]
        public Boolean CapsCRDForce { get; set; }

        [DataMember]
        public TypeBrasserie TypeBrasserie { get; set; }

        [DataMember]
        public ParametreCst.TypeSortieCRD TypeSortieForceCRD { get; set; }

        /// <summary>
        /// Paramètres Douane et Agricultres de l'entrepot fiscal, null si l'entrepôt fiscal n'a pas de paramétres autres que public.
        /// </summary>
        [DataMember]
        public EntrFiscEsp EntrepotEsp { get; set; }

        /// <summary>
        /// Si coché avertir à la sauvegarde de saisir une date en dehors de la drm
        /// </summary>
        [DataMember]
        public bool AfficherAvertDateHorsDRM { get; set; }
        #endregion
    }
}
