using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.ConsultStock
{
    /// <summary>
    /// Vue d'une ligne (produit, millésime, dépôt... selon le critère) de l'arbre de consultation de stock
    /// </summary>
    public partial class ConsultStockElementView : EntityViewBase<ConsultStockElement>
    {
        public static readonly EntityInstanceProperty<ConsultStockElement, ConsultStockElementView> ConsultStockElementViewInstance = new EntityInstanceProperty<ConsultStockElement, ConsultStockElementView>();
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, Guid?> IdTechniqueProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, Guid?>("IdTechnique");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, string> IdStringProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, string>("IdString");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, string> LibelleProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, string>("Libelle");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, string> UniteStockIdProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, string>("UniteStockId");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?> QteStockProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?>("QteStock");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?> QteCommandeProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?>("QteCommande");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?> QteReserveProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?>("QteReserve");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?> QteCommandeAchatProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?>("QteCommandeAchat");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?> VolStockProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?>("VolStock");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?> VolCommandeProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?>("VolCommande");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?> VolReserveProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?>("VolReserve");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?> VolCommandeAchatProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, double?>("VolCommandeAchat");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, ConsultStockCritere> ConsultStockCritereProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, ConsultStockCritere>("ConsultStockCritere");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, ConsultStockTypeProduit> ConsultStockTypeProduitProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, ConsultStockTypeProduit>("ConsultStockTypeProduit");
        public static readonly EntityValueProperty<ConsultStockElement, ConsultStockElementView, bool> GestionStockLotProperty = new EntityValueProperty<ConsultStockElement, ConsultStockElementView, bool>("GestionStockLot");
        public static readonly EntityListProperty<ConsultStockElement, ConsultStockElementView, ConsultStockDetailDocument, ConsultStockDetailDocumentView> CommandesProperty = new EntityListProperty<ConsultStockElement, ConsultStockElementView, ConsultStockDetailDocument, ConsultStockDetailDocumentView>("Commandes");
        public static readonly EntityListProperty<ConsultStockElement, ConsultStockElementView, ConsultStockDetailDocument, ConsultStockDetailDocumentView> ReservationsProperty = new EntityListProperty<ConsultStockElement, ConsultStockElementView, ConsultStockDetailDocument, ConsultStockDetailDocumentView>("Reservations");
        public static readonly EntityListProperty<ConsultStockElement, ConsultStockElementView, ConsultStockDetail, ConsultStockDetailView> DetailProperty = new EntityListProperty<ConsultStockElement, ConsultStockElementView, ConsultStockDetail, ConsultStockDetailView>("Detail");
        public static readonly EntityListProperty<ConsultStockElement, ConsultStockElementView, ConsultStockElement, ConsultStockElementView> DetailsProperty = new EntityListProperty<ConsultStockElement, ConsultStockElementView, ConsultStockElement, ConsultStockElementView>("Details");
        public static readonly EntityReferenceProperty<ConsultStockElement, ConsultStockElementView, ConsultStockInfosViti, ConsultStockInfosVitiView> ConsultStockInfosVitiProperty = new EntityReferenceProperty<ConsultStockElement, ConsultStockElementView, ConsultStockInfosViti, ConsultStockInfosVitiView>("ConsultStockInfosViti");

        public Guid? IdTechnique
        {
            get { return GetValue(IdTechniqueProperty); }
            set { SetValue(IdTechniqueProperty, value); }
        }

        public string IdString
        {
            get { return GetValue(IdStringProperty); }
            set { SetValue(IdStringProperty, value); }
        }

        public string Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }

        public string UniteStockId
        {
            get { return GetValue(UniteStockIdProperty); }
            set { SetValue(UniteStockIdProperty, value); }
        }

        public double? QteStock
        {
            get { return GetValue(QteStockProperty); }
            set { SetValue(QteStockProperty, value); }
        }

        public double? QteCommande
        {
            get { return GetValue(QteCommandeProperty); }
            set { SetValue(QteCommandeProperty, value); }
        }

        public double? QteReserve
        {
            get { return GetValue(QteReserveProperty); }
            set { SetValue(QteReserveProperty, value); }
        }

        public double? QteCommandeAchat
        {
            get { return GetValue(QteCommandeAchatProperty); }
            set { SetValue(QteCommandeAchatProperty, value); }
        }

        public double? VolStock
        {
            get { return GetValue(VolStockProperty); }
            set { SetValue(VolStockProperty, value); }
        }

        public double? VolCommande
        {
            get { return GetValue(VolCommandeProperty); }
            set { SetValue(VolCommandeProperty, value); }
        }

        public double? VolReserve
        {
            get { return GetValue(VolReserveProperty); }
            set { SetValue(VolReserveProperty, value); }
        }

        public double? VolCommandeAchat
        {
            get { return GetValue(VolCommandeAchatProperty); }
            set { SetValue(VolCommandeAchatProperty, value); }
        }

        public ConsultStockCritere ConsultStockCritere
        {
            get { return GetValue(ConsultStockCritereProperty); }
            set { SetValue(ConsultStockCritereProperty, value); }
        }

        public ConsultStockTypeProduit ConsultStockTypeProduit
        {
            get { return GetValue(ConsultStockTypeProduitProperty); }
            set { SetValue(ConsultStockTypeProduitProperty, value); }
        }

        public bool GestionStockLot
        {
            get { return GetValue(GestionStockLotProperty); }
            set { SetValue(GestionStockLotProperty, value); }
        }

        public ListView<ConsultStockDetailDocumentView> Commandes
        {
            get { return GetValue(CommandesProperty); }
        }

        public ListView<ConsultStockDetailDocumentView> Reservations
        {
            get { return GetValue(ReservationsProperty); }
        }

        public ListView<ConsultStockDetailView> Detail
        {
            get { return GetValue(DetailProperty); }
        }

        public ListView<ConsultStockElementView> Details
        {
            get { return GetValue(DetailsProperty); }
        }

        public ConsultStockInfosVitiView ConsultStockInfosViti
        {
            get { return GetValue(ConsultStockInfosVitiProperty); }
        }

    }
}
