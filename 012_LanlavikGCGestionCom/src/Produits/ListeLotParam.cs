using Lanlavik.GC.GestionCom.Stock;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Paramètres pour la liste des lots.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ListeLotParam
    {
        /// <summary>
        /// Article
        /// </summary>
        [DataMember(Order = 0)]
        public string Artic { get; set; }

        /// <summary>
        /// Dépôt
        /// </summary>
        [DataMember(Order = 1)]
        public string Depot { get; set; }

        /// <summary>
        /// Type d'unité
        /// </summary>
        [DataMember(Order = 2)]
        public string TypUnite { get; set; }
        /// <summary>
        /// Lot
        /// </summary>
        [DataMember(Order = 3)]
        public Guid LotId { get; set; }
        /// <summary>
        /// Millésime
        /// </summary>
        [DataMember(Order = 4)]
        public Guid MillesimeId { get; set; }

        /// <summary>
        /// Cuvée
        /// </summary>
        [DataMember(Order = 5)]
        public Guid CuveeId { get; set; }

        /// <summary>
        /// Id du conditionnement
        /// </summary>
        [DataMember(Order = 6)]
        public Guid CondiId { get; set; }

        /// <summary>
        /// Etat Fiscal
        /// </summary>
        [DataMember(Order = 7)]
        public string EtatFiscalId { get; set; }
        
        /// <summary>
        /// Détention droit
        /// </summary>
        [DataMember(Order = 8)]
        public string DetentionDroitId { get; set; }

        /// <summary>
        /// Est-ce que le lot existe pour le vrac VinAlc
        /// </summary>
        [DataMember(Order = 9)]
        public bool EstVracVinAlc { get; set; }

        /// <summary>
        /// Est-ce que l'article gère le millésime
        /// </summary>
        [DataMember(Order = 10)]
        public bool EstMillesime { get; set; }

        /// <summary>
        /// Est-ce que l'article gère les cuvées
        /// </summary>
        [DataMember(Order = 11)]
        public bool GereStockCuvee { get; set; }


        /// <summary>
        /// Identifiant de la société.
        /// </summary>
        [DataMember(Order = 12)]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// Identifiant de l'emplacement
        /// </summary>
        [DataMember(Order = 13)]
        public Guid EmplacementId { get; set; }
        
        /// <summary>
        /// Identifiant du dépôt
        /// </summary>
        [DataMember(Order = 14)]
        public Guid DepotId { get; set; }
        
        /// <summary>
        /// Indique si le dépôt gère les emplacements
        /// </summary>
        [DataMember(Order = 15)]
        public bool GereEmplacement { get; set; }

        /// <summary>
        /// Date de création.
        /// </summary>
        [DataMember(Order = 16)]
        public DateTime DateCreation { get; set; }

        /// <summary>
        /// Fournisseur
        /// </summary>
        [DataMember(Order = 17)]
        public string Fournisseur { get; set; }

        /// <summary>
        /// Code du lot.
        /// </summary>
        [DataMember(Order = 18)]
        public string CodeLot { get; set; }

        /// <summary>
        /// Indique si on surcharge le paramétrage
        /// </summary>
        [DataMember(Order = 19)]
        public bool SurchargerParametrage { get; set; }

        /// <summary>
        /// Type de commercialisation
        /// </summary>
        [DataMember(Order = 20)]
        public int TypeCommercialisation { get; set; }

        /// <summary>
        /// Date de tirage.
        /// </summary>
        [DataMember(Order = 21)]
        public DateTime DtTirage { get; set; }

        /// <summary>
        /// Indique si le lot doit ne doit pas sélectionner le stock par rapport à la société et au dépôt.
        /// </summary>
        [DataMember(Order = 22)]
        public bool EstSansSelectionStockSocieDepotAutorise { get; set; }

        /// <summary>
        /// Indique si l'on doit filtrer les lots selon le renseigné dans TypeCommercialisation.
        /// </summary>
        [DataMember(Order = 23)]
        public bool FiltrerSelonTypeCommercialisation { get; set; }

        /// <summary>
        /// Indique si l'on doit exclure les lots de commercialisation de type standard.
        /// </summary>
        [DataMember(Order = 24)]
        public bool ExclureTypeCommercialisationStandard { get; set; }

        /// <summary>
        /// Indique si l'on doit autoriser la modification du type de commercialisation dans le cas d'une modification de lot.
        /// </summary>
        [DataMember(Order = 25)]
        public bool AutoriserModificationTypeCommercialisation { get; set; }
        
        /// <summary>
        /// Date d'inventaire
        /// </summary>
        [DataMember(Order = 26)]
        public DateTime DateInventaire { get; set; }
    }
}
