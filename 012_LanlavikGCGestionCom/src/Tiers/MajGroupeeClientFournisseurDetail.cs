using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Message "Client / Fournisseur - MAJ groupée - Détail"
    /// </summary>
    [DataContract]
    public class MajGroupeeClientFournisseurDetail
    {
        /// <summary>
        /// Identifiant fictif pour les outils
        /// </summary>
        [DataMember, Key]
        public Guid IdFictifOutils { get; private set; } = Guid.NewGuid();

        /// <summary>
        /// Id ZL concernés. (Null si autre propiriété en valeur).
        /// </summary>
        [DataMember]
        public System.Guid? ZoneLibreId { get; set; }

        /// <summary>
        /// Propriété à modifier.
        /// </summary>
        [DataMember]
        public ProprieteMajGroupeeClientFournisseurEnum ProprieteAModifier { get; set; }

        /// <summary>
        /// Valeur booléen, lorsque le paramètre ValeurVide est renseigné à false.
        /// </summary>
        [DataMember]
        public bool ValeurBooleen { get; set; }

        /// <summary>
        /// Valeur Date, lorsque le paramètre ValeurVide est renseigné à false.
        /// </summary>
        [DataMember]
        public DateTime? ValeurDt { get; set; }

        /// <summary>
        /// Valeur Guid, lorsque le paramètre ValeurVide est renseigné à false.
        /// </summary>
        [DataMember]
        public Guid? ValeurGuid { get; set; }

        /// <summary>
        /// Valeur nombre décimal, lorsque le paramètre ValeurVide est renseigné à false.
        /// </summary>
        [DataMember]
        public double? ValeurNum { get; set; }

        /// <summary>
        /// Valeur string, lorsque le paramètre ValeurVide est renseigné à false.
        /// </summary>
        [DataMember]
        public string ValeurString { get; set; }

        /// <summary>
        /// The Guid list is created empty and edited in place. Which value fields apply depends on
        /// ProprieteAModifier, and the property comments link them to ValeurVide being false.
        /// </summary>
        private List<System.Guid> _valeurListGuid = new List<System.Guid>();
        /// <summary>
        /// Valeur Liste Guid, lorsque le paramètre ValeurVide est renseigné à false.
        /// </summary>
        [DataMember]
        public List<System.Guid> ValeurListGuid { get => _valeurListGuid; private set => _valeurListGuid = value; }

        /// <summary>
        /// Valeur Type Denomination, lorsque le paramètre ValeurVide est renseigné à false.
        /// </summary>
        [DataMember]
        public TypeDenomination? ValeurTypeDenomination { get; set; }

        /// <summary>
        /// Statut de mouvement de produits soumis accises, lorsque le paramètre ValeurVide est renseigné à false.
        /// </summary>
        [DataMember]
        public StatutMvtProduitSoumisAccisesEnum? ValeurStatutMvtPrdtSoumisAccise { get; set; }

        /// <summary>
        /// Valeur du type de facturation, lorsque le paramètre ValeurVide est renseigné à false
        /// </summary>
        [DataMember]
        public TiersCst.TypeFacturationEnum? ValeurTypeDeFacturation { get; set; }

        /// <summary>
        /// Valeur vide ou non
        /// </summary>
        [DataMember]
        public bool ValeurVide { get; set; }
    }
}
