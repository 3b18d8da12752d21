using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.ConsultStock
{
    /// <summary>
    /// Vue d'une ligne de commande ou de réservation d'un élément de la consultation de stock
    /// </summary>
    public partial class ConsultStockDetailDocumentView : EntityViewBase<ConsultStockDetailDocument>
    {
        public static readonly EntityInstanceProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView> ConsultStockDetailDocumentViewInstance = new EntityInstanceProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView>();
        public static readonly EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string> NrDocProperty = new EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string>("NrDoc");
        public static readonly EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string> TypDocProperty = new EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string>("TypDoc");
        public static readonly EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, Guid> SocieteIdProperty = new EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, Guid>("SocieteId");
        public static readonly EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, DateTime> DtDocProperty = new EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, DateTime>("DtDoc");
        public static readonly EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, Guid> ClientIdProperty = new EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, Guid>("ClientId");
        public static readonly EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, float> QteProperty = new EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, float>("Qte");
        public static readonly EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, Guid> ConditionnementIdProperty = new EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, Guid>("ConditionnementId");
        public static readonly EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string> UniteStockIdProperty = new EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string>("UniteStockId");
        public static readonly EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string> LibCourtProduitProperty = new EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string>("LibCourtProduit");
        public static readonly EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, Guid> ProduitIdProperty = new EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, Guid>("ProduitId");
        public static readonly EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string> NomClientProperty = new EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string>("NomClient");
        public static readonly EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string> PrenomClientProperty = new EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string>("PrenomClient");
        public static readonly EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string> AdresseClientProperty = new EntityValueProperty<ConsultStockDetailDocument, ConsultStockDetailDocumentView, string>("AdresseClient");

        public string NrDoc
        {
            get { return GetValue(NrDocProperty); }
            set { SetValue(NrDocProperty, value); }
        }

        public string TypDoc
        {
            get { return GetValue(TypDocProperty); }
            set { SetValue(TypDocProperty, value); }
        }

        public Guid SocieteId
        {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }

        public DateTime DtDoc
        {
            get { return GetValue(DtDocProperty); }
            set { SetValue(DtDocProperty, value); }
        }

        public Guid ClientId
        {
            get { return GetValue(ClientIdProperty); }
            set { SetValue(ClientIdProperty, value); }
        }

        public float Qte
        {
            get { return GetValue(QteProperty); }
            set { SetValue(QteProperty, value); }
        }

        public Guid ConditionnementId
        {
            get { return GetValue(ConditionnementIdProperty); }
            set { SetValue(ConditionnementIdProperty, value); }
        }

        public string UniteStockId
        {
            get { return GetValue(UniteStockIdProperty); }
            set { SetValue(UniteStockIdProperty, value); }
        }

        public string LibCourtProduit
        {
            get { return GetValue(LibCourtProduitProperty); }
            set { SetValue(LibCourtProduitProperty, value); }
        }

        public Guid ProduitId
        {
            get { return GetValue(ProduitIdProperty); }
            set { SetValue(ProduitIdProperty, value); }
        }

        public string NomClient
        {
            get { return GetValue(NomClientProperty); }
            set { SetValue(NomClientProperty, value); }
        }

        public string PrenomClient
        {
            get { return GetValue(PrenomClientProperty); }
            set { SetValue(PrenomClientProperty, value); }
        }

        public string AdresseClient
        {
            get { return GetValue(AdresseClientProperty); }
            set { SetValue(AdresseClientProperty, value); }
        }

    }
}
