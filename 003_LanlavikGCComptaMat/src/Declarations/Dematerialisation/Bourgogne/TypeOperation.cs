using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne
{
    #region Bericht Enums

    /// <summary>
    /// The E_ prefix marks entries and S_ marks exits; the _NV and _NP suffixes mark separate
    /// series. Members are only ever appended, so their integer values do not change.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "HELIX")]
    public enum TypeOperation
    {
        /// <summary>
        /// The names are serialised as they stand, so spellings such as SOUSTIRAGE next to
        /// SOUTIRAGE must both stay as written.
        /// </summary>
        [EnumMember] E_RECOLTE,

        [EnumMember] E_VIN_DE_RESERVE,

        [EnumMember] E_REINTEGRATION_VCI,
        [EnumMember] E_REMPLACEMENT_VCI,
        [EnumMember] E_VCI_NOUVEAU,
        [EnumMember] E_SUBSTITUTION_VCI,
        [EnumMember] E_EMBOUTEILLAGE_HORS_CHAI,
        [EnumMember] E_TRAVAIL_A_FACON,
        [EnumMember] E_TRAVAIL_A_FACON_SANS_SORTIE_CHAI,
        [EnumMember] E_RETOUR_PRODUITS_SORTIS_SUSPENSION,
        [EnumMember] E_RETOUR_PRODUITS_SORTIS_ACQUITTE,
        [EnumMember] E_DISTILLATION_A_FACON,
        [EnumMember] E_MOUVEMENTS_INTERNES_SANS_SORTIE_CHAI,
        [EnumMember] E_RELOGEMENT,
        [EnumMember] E_MANIPULATION,
        [EnumMember] E_EXCEDENT_INVENTAIRE,
        [EnumMember] E_COUPAGE,

        /// <summary>
        /// E_DRA and S_DRA form a matching entry and exit pair.
        /// </summary>
        [EnumMember] E_DRA,

        [EnumMember] S_VENTE,

        [EnumMember] S_VENTE_SOUS_CONTRAT,

        [EnumMember] S_REVENDICATION_VCI,
        [EnumMember] S_TRAVAIL_A_FACON,
        [EnumMember] S_TRAVAIL_A_FACON_SANS_SORTIE_CHAI,
        [EnumMember] S_RESERVE,
        [EnumMember] S_CONSO_FAMILIALE_DEGUST_SUR_PLACE,
        [EnumMember] S_EMBOUTEILLAGE_HORS_CHAI,
        [EnumMember] S_PERTES_MANIPULATION_SOUSTIRAGE,
        [EnumMember] S_DISTILLATION,
        [EnumMember] S_MOUVEMENTS_INTERNES_SANS_SORTIE_CHAI,
        [EnumMember] S_DISTILLATION_SANS_SORTIE_CHAI,
        [EnumMember] S_FABRICATION_AUTRE_PRODUIT,
        [EnumMember] S_LIES_BOURBES,
        [EnumMember] S_ACCIDENT_CAVE,
        [EnumMember] S_MANQUANTS_TAXABLES,
        [EnumMember] S_RELOGEMENT,
        [EnumMember] S_DRA,
        [EnumMember] S_CADEAU,
        [EnumMember] S_COUPAGE,
        /// <summary>
        /// This entry sits among the exit codes because members are appended at the end rather than
        /// grouped.
        /// </summary>
        [EnumMember] E_FABRICATION_AUTRE_PRODUIT,
        /// <summary>
        /// E_CONTRE_ECRITURE and S_CONTRE_ECRITURE form an entry and exit pair that balance each
        /// other.
        /// </summary>
        [EnumMember] E_CONTRE_ECRITURE,
        [EnumMember] S_CONTRE_ECRITURE,
        [EnumMember] E_LIES_BOURBES_RECOLTE,
        /// <summary>
        /// ACQ codes are the counterparts of the plain codes for paid-duty stock, for example
        /// S_ACQ_VENTE alongside S_VENTE.
        /// </summary>
        [EnumMember] E_ACQ_TRAVAIL_A_FACON,
        [EnumMember] E_ACQ_RETOUR_PRODUIT,
        [EnumMember] E_ACQ_RELOGEMENT,
        [EnumMember] E_ACQ_CONTRE_ECRITURE,
        [EnumMember] E_ACQ_EXCEDENT_INVENTAIRE,
        [EnumMember] S_ACQ_VENTE,
        [EnumMember] S_ACQ_VENTE_SOUS_CONTRAT,
        [EnumMember] S_ACQ_CADEAU,
        [EnumMember] S_ACQ_CONSO_FAMILIALE_DEGUST_SUR_PLACE,
        [EnumMember] S_ACQ_ACCIDENT_CAVE,
        [EnumMember] S_ACQ_MANQUANT,
        [EnumMember] S_ACQ_RELOGEMENT,
        [EnumMember] S_ACQ_CONTRE_ECRITURE,
        /// <summary>
        /// An exit with no E_ counterpart in this list.
        /// </summary>
        [EnumMember] S_BAILLEUR,

        /// <summary>
        /// Appended at the end of the base series, just before the NV block.
        /// </summary>
        [EnumMember] S_DESTRUCTION_CTRL_DOUANE,


        /********************************************************NV************************************************/
        [EnumMember] E_VOLUME_PRODUIT_NV,
        /// <summary>
        /// NV series: mirrors many base operations with an _NV suffix and adds some of its own,
        /// such as E_ACHAT_NV.
        /// </summary>
        [EnumMember] E_ACHAT_NV,
        [EnumMember] E_RESERVE_NV,
        [EnumMember] E_STOCK_NV,
        [EnumMember] E_EMBOUTEILLAGE_HORS_CHAI_NV,
        [EnumMember] E_TRAVAIL_A_FACON_NV,
        [EnumMember] E_TRAVAIL_A_FACON_SANS_SORTIE_CHAI_NV,
        [EnumMember] E_RETOUR_PRODUITS_SORTIS_SUSPENSION_NV,
        [EnumMember] E_RETOUR_PRODUITS_SORTIS_ACQUITTE_NV,
        [EnumMember] E_DISTILLATION_A_FACON_NV,
        [EnumMember] E_MOUVEMENTS_INTERNES_SANS_SORTIE_CHAI_NV,
        [EnumMember] E_RELOGEMENT_NV,
        [EnumMember] E_MANIPULATION_NV,

        [EnumMember] E_FABRICATION_AUTRE_PRODUIT_NV,
        [EnumMember] E_EXCEDENT_INVENTAIRE_NV,
        [EnumMember] E_CONTRE_ECRITURE_NV,

        /// <summary>
        /// Paid-duty variants within the NV series.
        /// </summary>
        [EnumMember] E_ACQ_ACHAT_NV,
        [EnumMember] E_ACQ_TRAVAIL_A_FACON_NV,
        [EnumMember] E_ACQ_RETOUR_PRODUITS_SORTIS_ACQUITTE_NV,
        [EnumMember] E_ACQ_RELOGEMENT_NV,
        [EnumMember] E_ACQ_EXCEDENT_INVENTAIRE_NV,
        [EnumMember] E_ACQ_CONTRE_ECRITURE_NV,
        [EnumMember] E_COUPAGE_NV,
        [EnumMember] E_LIES_NV,
        [EnumMember] E_AUTRES_ENTREES_NV,

        [EnumMember] S_VENTE_NV,

        [EnumMember] S_TRAVAIL_A_FACON_NV,
        [EnumMember] S_TRAVAIL_A_FACON_SANS_SORTIE_CHAI_NV,
        [EnumMember] S_RETOUR_CRB_NV,
        [EnumMember] S_RESERVE_NV,
        [EnumMember] S_LIBERATION_VCI_NV,
        [EnumMember] S_CONSO_FAMILIALE_DEGUST_SUR_PLACE_NV,
        [EnumMember] S_CADEAU_NV,
        [EnumMember] S_EMBOUTEILLAGE_HORS_CHAI_NV,
        [EnumMember] S_PERTES_MANIPULATION_SOUSTIRAGE_NV,
        [EnumMember] S_DISTILLATION_NV,
        [EnumMember] S_MOUVEMENTS_INTERNES_SANS_SORTIE_CHAI_NV,
        [EnumMember] S_FABRICATION_AUTRE_PRODUIT_NV,
        [EnumMember] S_ACCIDENT_CAVE_NV,
        [EnumMember] S_DESTRUCTION_CTRL_DOUANE_NV,
        [EnumMember] S_RELOGEMENT_NV,
        [EnumMember] S_LIES_BOURBES_NV,
        [EnumMember] S_MANQUANTS_TAXABLES_NV,
        [EnumMember] S_CONTRE_ECRITURE_NV,

        [EnumMember] S_ACQ_VENTE_NV,
        [EnumMember] S_ACQ_CONSO_FAMILIALE_DEGUST_SUR_PLACE_NV,
        [EnumMember] S_ACQ_ACCIDENT_CAVE_NV,
        [EnumMember] S_ACQ_RELOGEMENT_NV,
        [EnumMember] S_ACQ_CADEAU_NV,
        [EnumMember] S_ACQ_CONTRE_ECRITURE_NV,
        [EnumMember] S_COUPAGE_NV,
        /// <summary>
        /// Has no _NV suffix even though it sits inside the NV block; it was appended here.
        /// </summary>
        [EnumMember] E_DEBLOCAGE_RESERVE,

        /// <summary>
        /// The transfer exit exists both with and without the _NV suffix.
        /// </summary>
        [EnumMember] S_TRANSFERT_LOGISTIQUE,
        [EnumMember] S_TRANSFERT_LOGISTIQUE_NV,
        [EnumMember] S_AUTRES_SORTIES_NV,

        [EnumMember] S_SUITE_PRESTATION_NV,

        /********************************************************NP*************************************************/
        [EnumMember] E_AUTRES_ENTREES,
        /// <summary>
        /// The NP block opens with E_AUTRES_ENTREES and S_AUTRES_SORTIES, which carry no suffix.
        /// </summary>
        [EnumMember] S_AUTRES_SORTIES,
        /// <summary>
        /// NP series: a further suffixed copy of the operations, each with its own serialised name.
        /// </summary>
        [EnumMember] E_VOLUME_PRODUIT_NP,
        [EnumMember] E_ACHAT_NP,
        [EnumMember] E_EMBOUTEILLAGE_HORS_CHAI_NP,
        [EnumMember] E_TRAVAIL_A_FACON_NP,

        [EnumMember] E_RETOUR_PRODUITS_SORTIS_SUSPENSION_NP,
        [EnumMember] E_PRODUITS_SORTIS_ACQUITTES_NP,
        [EnumMember] E_EXCEDENT_INVENTAIRE_NP,
        [EnumMember] E_CONTRE_ECRITURE_NP,
        [EnumMember] E_COUPAGE_NP,
        [EnumMember] E_AUTRES_ENTREES_NP,

        [EnumMember] S_VENTE_NP,
        [EnumMember] S_TRAVAIL_A_FACON_NP,
        [EnumMember] S_CONSO_FAMILIALE_DEGUST_SUR_PLACE_NP,
        [EnumMember] S_CADEAU_NP,
        [EnumMember] S_EMBOUTEILLAGE_HORS_CHAI_NP,
        [EnumMember] S_PERTES_MANIPULATION_SOUTIRAGE_NP,
        [EnumMember] S_FABRICATION_AUTRE_PRODUIT_NP,
        [EnumMember] S_ACCIDENT_CAVE_NP,
        [EnumMember] S_LIES_BOURBES_NP,
        [EnumMember] S_MANQUANTS_TAXABLES_NP,
        [EnumMember] S_CONTRE_ECRITURE_NP,
        [EnumMember] S_COUPAGE_NP,
        [EnumMember] S_AUTRES_SORTIES_NP,
        [EnumMember] S_EXONERATION_DROITS_NP,

        /// <summary>
        /// Paid-duty NP codes; several are spelt differently from their NV equivalents, for example
        /// ACHATS instead of ACHAT.
        /// </summary>
        [EnumMember] E_ACQ_ACHATS_NP,
        [EnumMember] E_ACQ_AUTRES_ENTREES_NP,
        [EnumMember] E_ACQ_CONTRE_ECRITURE_NP,
        [EnumMember] E_ACQ_EXCEDENT_INVENTAIRE_NP,
        [EnumMember] E_ACQ_RETOUR_PRODUITS_SORTIS_ACQUITTE_NP,
        [EnumMember] S_ACQ_AUTRES_SORTIES_NP,
        [EnumMember] S_ACQ_CADEAU_NP,
        [EnumMember] S_ACQ_CONTRE_ECRITURE_NP,
        [EnumMember] S_ACQ_CONSO_FAMILIALE_DEGUSTATION_SUR_PLACE_NP,
        /// <summary>
        /// The name REPLACEMENT is serialised as written.
        /// </summary>
        [EnumMember] S_ACQ_REPLACEMENT_NP,
        [EnumMember] S_ACQ_VENTE_NP,
    }
    #endregion
}
