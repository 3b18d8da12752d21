namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Runtime.Serialization;

    using Lanlavik.Data;

    /// <summary>
    /// ParamImpressionAvanceStock
    /// </summary>
    /// <remarks>
    /// Cette classe à un autre emploi que le filtre de recherche avancée. 
    /// Elle nous servira également à enregistrer les paramétrages de l'impression en cours pour pouvoir la ressortir plus simplement par la suite
    /// </remarks>
    [DataContract]
    public class ParamImpressionAvanceeStock
    {
        /// <summary>
        /// Initialized only for instances built with new. Deserialization skips field initializers,
        /// so stored or received data without this member yields null.
        /// </summary>
        private System.Collections.Generic.List<ImpressionStockAvanceColonneAEditer> _listeChampAImprimer = new System.Collections.Generic.List<ImpressionStockAvanceColonneAEditer>();

        // Propriétés

        /// <summary>
        /// Propriété publique contenant l'id de l'impression en cours
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// No member sets a Name, so each property name is its serialized name. Because instances
        /// are also saved and reloaded, renaming a property makes older saved data leave that
        /// member at its default instead of failing. ImpressionOptions and ImpressionFiltres have
        /// no default and stay null until set.
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Propriété pour le 1er tri
        /// </summary>
        [DataMember]
        public string Tri1 { get; set; }

        /// <summary>
        /// Propriété pour le 2ème tri
        /// </summary>
        [DataMember]
        public string Tri2 { get; set; }

        /// <summary>
        /// Propriété pour le 3ème tri
        /// </summary>
        [DataMember]
        public string Tri3 { get; set; }

        /// <summary>
        /// Propriété pour le 4ème tri
        /// </summary>
        [DataMember]
        public string Tri4 { get; set; }

        /// <summary>
        /// Propriété représentant le libellé du 1er tri des mouvements
        /// </summary>
        [DataMember]
        public string DetailMvtTri1 { get; set; }

        /// <summary>
        /// Propriété représentant le libellé du 2ème tri des mouvements
        /// </summary>
        [DataMember]
        public string DetailMvtTri2 { get; set; }

        /// <summary>
        /// Propriété représentant le libellé du 3ème tri des mouvements
        /// </summary>
        [DataMember]
        public string DetailMvtTri3 { get; set; }

        /// <summary>
        /// Propriété représentant le libellé du 4ème tri des mouvements
        /// </summary>
        [DataMember]
        public string DetailMvtTri4 { get; set; }

        /// <summary>
        /// Propriété représentant si la totalisation au 1er tri des mouvements est souhaitée ou non
        /// </summary>
        [DataMember]
        public bool TotalisationTri1 { get; set; }

        /// <summary>
        /// Propriété représentant si la totalisation au 2ème tri des mouvements est souhaitée ou non
        /// </summary>
        [DataMember]
        public bool TotalisationTri2 { get; set; }

        /// <summary>
        /// Propriété représentant si la totalisation au 3ème tri des mouvements est souhaitée ou non
        /// </summary>
        [DataMember]
        public bool TotalisationTri3 { get; set; }

        /// <summary>
        /// Propriété représentant si la totalisation au 4ème tri des mouvements est souhaitée ou non
        /// </summary>
        [DataMember]
        public bool TotalisationTri4 { get; set; }

        /// <summary>
        /// Propriété représentant si la totalisation des sous-totaux(au premier tri) des mouvements est souhaitée ou non
        /// </summary>
        [DataMember]
        public bool TotalisationMvtTri1 { get; set; }

        /// <summary>
        /// Propriété représentant si la totalisation des sous-totaux(au deuxième tri) des mouvements est souhaitée ou non
        /// </summary>
        [DataMember]
        public bool TotalisationMvtTri2 { get; set; }

        /// <summary>
        /// Propriété représentant si la totalisation des sous-totaux(au troisième tri) des mouvements est souhaitée ou non
        /// </summary>
        [DataMember]
        public bool TotalisationMvtTri3 { get; set; }

        /// <summary>
        /// Propriété représentant si la totalisation des sous-totaux(au quatrième tri) des mouvements est souhaitée ou non
        /// </summary>
        [DataMember]
        public bool TotalisationMvtTri4 { get; set; }

        /// <summary>
        /// Propriété <see cref="ImpressionStockOptions"/> de la fenêtre impression avancée
        /// </summary>
        [DataMember]
        public ImpressionStockOptions ImpressionOptions { get; set; }

        /// <summary>
        /// Propriété représentant les différents filtres de la page impression avancée
        /// </summary>
        [DataMember]
        public ImpressionStockCritereFiltre ImpressionFiltres { get; set; }

        /// <summary>
        /// Propriété qui contient les champs sélectionnés (Id du champ / titre) à imprimer sur le document de sortie
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<ImpressionStockAvanceColonneAEditer> ListeChampAImprimer
        {
            get
            {
                return this._listeChampAImprimer;
            }

            // This setter is public, unlike the private list setters elsewhere in this namespace.
            // Callers can replace the list or assign null, so readers cannot assume it is
            // non-null.
            set
            {
                this._listeChampAImprimer = value;
            }
        }       
    }
}
