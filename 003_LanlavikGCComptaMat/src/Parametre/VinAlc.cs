using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Main product record; the empty namespace and Order values 0 to 52 fix its wire layout, so
    /// new members take Order 53 and up.
    /// </summary>
    [DataContract(Namespace = "")]
    public class VinAlc : IVisibiliteEntite
    {
        /// <summary>
        /// Both lists start empty so a fresh instance never exposes a null collection.
        /// </summary>
        List<DroitsTaxesDouane> _DroitsTaxes = new List<DroitsTaxesDouane>();
        List<VinAlcEntrFisc> _listeVinAlcEntrFisc = new List<VinAlcEntrFisc>();

        [DataMember(Order = 0)]
        [Key]
        public Guid Id { get; set; }

        [DataMember(Order = 1)]
        public string PaysId { get; set; }

        /// <summary>
        /// Nullable ids mean the link is optional; a null id goes with a null navigation object.
        /// </summary>
        [DataMember(Order = 2)]
        public int? InaoAppelationId { get; set; }

        [DataMember(Order = 3)]
        public int? InaoDenominationId { get; set; }

        /// <summary>
        /// When false the product has no vintage and DegreNonMillesime holds its degree.
        /// </summary>
        [DataMember(Order = 4)]
        public bool Millesime { get; set; }

        [DataMember(Order = 5)]
        public string QualiteAlcId { get; set; }

        [DataMember(Order = 6)]
        public string ZoneViticoleId { get; set; }

        [DataMember(Order = 7)]
        public int? TypeVinAlcId { get; set; }

        [DataMember(Order = 8)]
        public string CodeInterProf { get; set; }

        [DataMember(Order = 9)]
        public int? InaoProduitId { get; set; }

        [DataMember(Order = 10)]
        public string Code { get; set; }

        /// <summary>
        /// DtJourLib and DtMoisLib are plain ints, so an unset value is 0 and not null.
        /// </summary>
        [DataMember(Order = 11)]
        public int DtJourLib { get; set; }

        [DataMember(Order = 12)]
        public int DtMoisLib { get; set; }

        [DataMember(Order = 13)]
        public string Libelle { get; set; }

        /// <summary>
        /// Id couleur en base de données. Couleur correspondante dans data contract: propriété Couleur (ne pas mettre multiple DataMember)
        /// </summary>
        [DataMember(Order = 14)]
        public string CouleurId { get; set; }

        /// <summary>
        /// Id RevendicCru en base de données. RevendicCru correspondante dans data contract: propriété RevendicCru (ne pas mettre multiple DataMember)
        /// </summary>
        [DataMember(Order = 15)]
        public string RevendicCruId { get; set; }

        /// <summary>
        /// TauxLie and TauxPerteDAI are nullable decimals, so null means no rate was set, not zero.
        /// </summary>
        [DataMember(Order = 16)]
        public decimal? TauxLie { get; set; }

        [DataMember(Order = 17)]
        public ParametreCst.AnneeLibVinAlcEnum AnneeLiberation { get; set; }

        /// <summary>
        /// Each of CouleurId and Couleur carries its own DataMember; do not put a second DataMember
        /// on the same value.
        /// </summary>
        [DataMember(Order = 18)]
        public Couleur Couleur { get; set; }

        [DataMember(Order = 19)]
        public bool SeparerVinCepageComptaMat { get; set; }

        /// <summary>
        /// CepageId pairs with the Cepage object; callers must keep both consistent.
        /// </summary>
        [DataMember(Order = 20)]
        public int? CepageId { get; set; }

        [DataMember(Order = 21)]
        public Cepage Cepage { get; set; }

        [DataMember(Order = 22)]
        public INAOProduit INAOProduit { get; set; }

        [DataMember(Order = 23)]
        public TypeVinAlc TypeVinAlc { get; set; }

        /// <summary>
        /// The private setter stops callers from replacing the list, yet the serializer can still
        /// set it.
        /// </summary>
        [DataMember(Order = 24)]
        public List<DroitsTaxesDouane> DroitsTaxes
        {
            get { return _DroitsTaxes; }
            private set { _DroitsTaxes = value; }
        }

        /// <summary>
        /// A public field, not a property; it serializes like the others but cannot be used by
        /// property-based binding.
        /// </summary>
        [DataMember(Order = 25)]
        public INAODenomination INAODenomination;

        /// <summary>
        /// INAO Appellation associé au type VinAlc
        /// </summary>
        [DataMember(Order = 26)]
        public INAOAppellation INAOAppellation { get; set; }

        /// <summary>
        /// Zone viticole associé au type VinAlc
        /// </summary>
        [DataMember(Order = 27)]
        public ZoneViticole ZoneViticole { get; set; }

        /// <summary>
        /// Qualité alc associé au type VinAlc
        /// </summary>
        [DataMember(Order = 28)]
        public QualiteAlc QualiteAlcool { get; set; }

        /// <summary>
        /// Revendic CRU associé au type VinAlc
        /// </summary>
        [DataMember(Order = 29)]
        public RevendicCru RevendicCru { get; set; }

        /// <summary>
        /// A double, so it defaults to 0 when the product never had this value set.
        /// </summary>
        [DataMember(Order = 30)]
        public double DegreNonMillesime { get; set; }

        /// <summary>
        /// Sort position used when listing products.
        /// </summary>
        [DataMember(Order = 31)]
        public int OrdreTri { get; set; }

        [DataMember(Order = 32)]
        public decimal? TauxPerteDAI { get; set; }

        [DataMember(Order = 33)]
        public bool EstSansCapsuleCRD { get; set; }

        [DataMember(Order = 34)]
        public bool EstPaiementMiseBt { get; set; }

        /// <summary>
        /// One row per EntrFisc with an optional end of production date.
        /// </summary>
        [DataMember(Order = 35)]
        public List<VinAlcEntrFisc> ListeVinAlcEntrFisc
        {
            get { return _listeVinAlcEntrFisc; }
            private set { _listeVinAlcEntrFisc = value; }
        }

        /// <summary>
        /// Implements IVisibiliteEntite.
        /// </summary>
        [DataMember(Order = 36)]
        public bool Visibilite { get; set; }

        /// <summary>
        /// Nullable so that no value differs from zero.
        /// </summary>
        [DataMember(Order = 37)]
        public int? PotentielGarde { get; set; }

        /// <summary>
        /// Code VinAlc dans la convention EBacchus
        /// </summary>
        [DataMember(Order = 38)]
        public string EBacchusCode { get; set; }

        /// <summary>
        /// Libellé fiscal, attribut obligatoire lors de la génération d'un fichier D1
        /// </summary>
        [DataMember(Order = 39)]
        public string DematLibelleFiscal { get; set; }

        /// <summary>
        /// Code INAO, attribut obligatoire lors de la génération d'un fichier D1
        /// </summary>
        [DataMember(Order = 40)]
        public string DematCodeINAO { get; set; }

        /// <summary>
        /// Lebellé CIEL, attribut obligatoire lors de la génération d'un fichier D1
        /// </summary>
        [DataMember(Order = 41)]
        public string DematLibelleCiel { get; set; }

        /// <summary>
        /// Uniquement acquittés
        /// </summary>
        [DataMember(Order = 42)]
        public bool UniquementAcquittes { get; set; }

        /// <summary>
        /// Gestion VCI
        /// </summary>
        [DataMember(Order = 43)]
        public bool GestionVCI { get; set; }

        /// <summary>
        /// Gestion VCI
        /// </summary>
        [DataMember(Order = 44)]
        public string CodeVCI { get; set; }

        /// <summary>
        /// Gestion VCI
        /// </summary>
        [DataMember(Order = 45)]
        public string LibelleVCI { get; set; }

        /// <summary>
        /// Gestion VCI
        /// </summary>
        [DataMember(Order = 46)]
        public string CodeINAOVCI { get; set; }

        /// <summary>
        /// Gestion VCI
        /// </summary>
        [DataMember(Order = 47)]
        public bool EstFamilleVCI { get; set; }

        /// <summary>
        /// Gestion VCI
        /// </summary>
        [DataMember(Order = 48)]
        public int NbMoisAvantCommercialisation { get; set; }

        /// <summary>
        /// Gestion VCI
        /// </summary>
        [DataMember(Order = 49)]
        public Guid? IdVCI { get; set; }

        /// <summary>
        /// VinAlc réserve ou autre
        /// </summary>
        [DataMember(Order = 50)]
        public bool EstReserve { get; set; }

        /// <summary>
        /// Mode de gestion du lot du registre cave
        /// </summary>
        [DataMember(Order = 51)]
        public ModeGestionLotRegistreCaveEnum ModeGestionLotRegistreCave { get; set; }

        /// <summary>
        /// Last ordered member at 52; the next one added should take Order 53.
        /// </summary>
        [DataMember(Order = 52)]
        public string CertificationVinAlcId { get; set; }
    }
}
