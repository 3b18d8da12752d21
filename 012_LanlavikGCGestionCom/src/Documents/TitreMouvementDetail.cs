/*
 * Serializable data for one product line of a movement title. TitreMouvement holds these lines in
 * its Details list, and each line points back to it through TitreMvtId. The class has no logic:
 * callers fill in the product, packaging, weight and volume fields and the references to related
 * records.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class TitreMouvementDetail
    {
        public TitreMouvementDetail() { }

        /// <summary>
        /// This is the line's own key. TitreMvtId below holds the parent title's Id and is not part
        /// of this key.
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }

        [DataMember]
        public string PaysId { get; set; }

        [DataMember]
        public Guid TitreMvtId { get; set; }

        [DataMember]
        public string NomenUE { get; set; }

        [DataMember]
        public string DescCommerciale { get; set; } 

        [DataMember]
        public string CodeProduitAccise { get; set; } 

        [DataMember]
        public string CategProduitVinicole { get; set; }

        /// <summary>
        /// Quantite and Degre are double, while PoidsB, PoidsN and Volume are decimal. C# has no
        /// implicit conversion between the two, so arithmetic that mixes them needs an explicit
        /// cast.
        /// </summary>
        [DataMember]
        public double Quantite { get; set; }

        [DataMember]
        public string TypeCol { get; set; }

        [DataMember]
        public int NbColis { get; set; }

        [DataMember]
        public decimal PoidsB { get; set; }

        [DataMember]
        public decimal PoidsN { get; set; }

        [DataMember]
        public double Degre { get; set; }

        [DataMember]
        public string Unite { get; set; }

        [DataMember]
        public string ZoneViti { get; set; }

        [DataMember]
        public string CodeCompl { get; set; }

        [DataMember]
        public string MarFisc { get; set; }

        /// <summary>
        /// This field is nullable, unlike the parent's Volume, so null means no volume was given
        /// rather than zero.
        /// </summary>
        [DataMember]
        public decimal? Volume { get; set; }

        /// <summary>
        /// Guid references that are not nullable default to Guid.Empty when unset, whereas ProduiId
        /// and DocDetailId use null.
        /// </summary>
        [DataMember]
        public Guid VinAlcId { get; set; }

        [DataMember]
        public Guid MvtComptaMatDetailId { get; set; }
        
        /// <summary>
        /// This list has no initializer, so it stays null until a caller sets it.
        /// </summary>
        [DataMember]
        public List<String> Manipulation {get;set;}

        /// <summary>
        /// Designation commerciale
        /// </summary>
        [DataMember]
        public string DesignationCommerciale { get; set; }
        /// <summary>
        /// Référence de l'entrepositaire.
        /// </summary>
        [DataMember]
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Autres informations.
        /// </summary>
        [DataMember]
        public string AutresInformations { get; set; }

        /// <summary>
        /// Indication des informations requises pour distinguer des produits accise de catégories voisines.
        /// </summary>
        [DataMember]
        public string IndicationOrigine { get; set; }

        /// <summary>
        /// Référence du dépot.
        /// </summary>
        [DataMember]
        public Guid DepotId { get; set; }
        /// <summary>
        /// Référence du producteur.
        /// </summary>
        [DataMember]
        public Guid? ProduiId { get; set; }

        /// <summary>
        /// Référence du document origine.
        /// </summary>
        [DataMember]
        public Guid? DocDetailId { get; set; }
    }
}
