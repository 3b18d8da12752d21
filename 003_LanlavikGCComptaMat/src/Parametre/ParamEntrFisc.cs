using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Settings for one tax warehouse. It carries the DRMDematLogin and DRMDematPassword
    /// credentials, so anything that logs or caches this object carries them too.
    /// </summary>
    [DataContract]
    public class ParamEntrFisc
    {
        [DataMember]
        public string AdressePortailDematDRM { get; set; }

        [DataMember]
        public string CodeIIEE { get; set; }

        /// <summary>
        /// Détails surchargés pour le produit dérivé défini sur le resume de certification
        /// </summary>
        [DataMember]
        public string DetailResumCenti { get; set; }

        [DataMember]
        public string DRMDematLogin { get; set; }

        [DataMember]
        public string DRMDematMail { get; set; }

        [DataMember]
        public string DRMDematNom { get; set; }

        [DataMember]
        public string DRMDematPassword { get; set; }

        [DataMember]
        public string DRMDematPrenom { get; set; }

        [DataMember]
        public bool DRMDematUtiliserWebService { get; set; }

        [DataMember]
        public bool EditerBalanceDeclarant { get; set; }

        [DataMember]
        public bool EditerBalanceDouane { get; set; }

        [DataMember]
        public bool EditerBalanceInterprof1 { get; set; }

        [DataMember]
        public bool EditerBalanceInterprof2 { get; set; }

        [DataMember]
        public bool EstDematDRM { get; set; }

        [DataMember]
        public string FormDAA { get; set; }

        [DataMember]
        public string FormDSA { get; set; }

        [Key]
        [DataMember]
        public Guid Id { get; set; }

        ///<summary>
        /// Libellé surchargé pour le produit dérivé défini sur le resume de certification
        ///</summary>
        [DataMember]
        public string LigneResumCenti { get; set; }

        /// <summary>
        /// Left margin applied when printing; the unit is not stated here.
        /// </summary>
        [DataMember]
        public decimal MargeGauche { get; set; }

        /// <summary>
        /// Number of copies printed for each DAA or DSA form.
        /// </summary>
        [DataMember]
        public int NbExemplaireDAA { get; set; }

        [DataMember]
        public int NbExemplaireDSA { get; set; }

        /// <summary>
        /// Portal used for sending. PortailEditionDematDRM below selects the portal used for
        /// editing and printing, which can be a different one.
        /// </summary>
        [DataMember]
        public ParametreCst.TypeDRMPortailDemat PortailDematDRM { get; set; }

        [DataMember]
        public bool RegESArtsNonMvt { get; set; }

        /// <summary>
        /// declare si on doit utiliser pour le registre ES le tri sur le millesime
        /// </summary>
        [DataMember]
        public bool RegESTriMillesime { get; set; }

        [DataMember]
        public string RepertoireExportDRMDemat { get; set; }

        /// <summary>
        /// Surcharge du libellé fiscal et degré pour les statistiques Ciel
        /// </summary>
        [DataMember]
        public Dictionary<String, String> SurchargesProduitDeriveLibelleCiel { get { return _surchargesProduitDeriveLibelleCiel; } private set { _surchargesProduitDeriveLibelleCiel = value; } }
        /// <summary>
        /// Starts as an empty dictionary; the keys are strings whose format is set by the code that
        /// fills it.
        /// </summary>
        private Dictionary<String, String> _surchargesProduitDeriveLibelleCiel = new Dictionary<string, String>();

        /// <summary>
        /// The DataMember attribute sits above the doc comment, but it still applies to
        /// EstRegroupeProduitDerive.
        /// </summary>
        [DataMember]
        ///<summary>
        /// L'execution ciel avec ce parametre declenche le regroupement des produits dérivés dans les statistiques Ciel
        ///</summary>
        public bool EstRegroupeProduitDerive { get; set; }

        /// <summary>
        /// Portail de l'edition/impression des DRM démat
        /// </summary>
        [DataMember]
        public ParametreCst.TypeDRMPortailDemat PortailEditionDematDRM { get; set; }

        /// <summary>
        /// Balance de déclaration editable selon le service (démat) ou non
        /// </summary>
        [DataMember]
        public bool EditerBalanceDemat { get; set; }

        /// <summary>
        /// Afficher les ventilations en sortie sur la DRM démat
        /// </summary>
        [DataMember]
        public bool DRMDematAfficherVentilations { get; set; }
    }
}
