using Lanlavik.Data;
using Lanlavik.GC.Common;
using System;
using System.Globalization;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.ConsultStock
{
    /// <summary>
    /// Vue d'un item du detail de consultation de stock
    /// </summary>
    public class ConsultStockDetailView : EntityViewBase<ConsultStockDetail>
    {
        public ConsultStockTypeProduit ConsultStockTypeProduit { get; set; }

        /// <summary>
        /// Formattage à appliquer à Qté ou Volume
        /// </summary>
        [DependOnUICulture]
        [DependOn("QteVolStock")]
        public string FormattageAAppliquer
        {
            get { return RenvoyerFormattageNbreAAppliquer(UniteStockId, this.ConsultStockTypeProduit, NbrChiffresApresVirgule); }
        }

        /// <summary>
        /// Qté ou Volume du Stock
        /// </summary>
        public double QteVolStock
        {
            get { return GetValue(QteVolStockProperty); }
            set { SetValue(QteVolStockProperty, value); }
        }

        /// <summary>
        /// Qté ou Volume de commande
        /// </summary>
        public double QteVolCommande
        {
            get { return GetValue(QteVolCommandeProperty); }
            set { SetValue(QteVolCommandeProperty, value); }
        }

        /// <summary>
        /// Qté ou Volume de Réservation
        /// </summary>
        public double QteVolReserve
        {
            get { return GetValue(QteVolReserveProperty); }
            set { SetValue(QteVolReserveProperty, value); }
        }

        /// <summary>
        /// Qté ou Volume de commande d'achat
        /// </summary>
        public double QteVolCommandeAchat
        {
            get { return GetValue(QteVolCommandeAchatProperty); }
            set { SetValue(QteVolCommandeAchatProperty, value); }
        }

        /// <summary>
        /// Qte ou Volume disponible
        /// </summary>
        public double QteVolDispo
        {
            get { return GetValue(QteVolDispoProperty); }
            set { SetValue(QteVolDispoProperty, value); }
        }

        /// <summary>
        /// Nombre de chiffres après la virugle pour afficher les stocks
        /// </summary>
        public int NbrChiffresApresVirgule { get; set; }

        /// <summary>
        /// Renvoyer le formattage à appliquer à Qté ou Volume
        /// </summary>
        /// <param name="uniteStockId">Code de l'unité de stock</param>
        /// <param name="typeProduit">Type de produit</param>
        /// <param name="nbDecimal">Nombre de décimales</param>
        /// <returns>formattage à appliquer à Qté ou Volume</returns>
        private static string RenvoyerFormattageNbreAAppliquer(string uniteStockId, ConsultStockTypeProduit typeProduit, int nbDecimal)
        {
            if (typeProduit == ConsultStockTypeProduit.Produit)
            {
                if (uniteStockId == StockCst.UniteStockCode.Volume)
                {
                    return string.Format(CultureInfo.CurrentUICulture, ApplicationResources.Instance.GetString("GestionCom.Stock.ConsultStockForm.QuantiteLitre"), StringFormatHelperGC.FormatString(nbDecimal));
                }
                else
                {
                    return string.Format(CultureInfo.CurrentUICulture, ApplicationResources.Instance.GetString("GestionCom.Stock.ConsultStockForm.QuantiteCol"), StringFormatHelperGC.FormatString(nbDecimal));
                }
            }
            else
            {
                return StringFormatHelperGC.FormatString(nbDecimal);
            }
        }

        /// <summary>
        /// Renvoyer la quantité soit en qté soit en volume
        /// </summary>
        /// <param name="qte">Quantité</param>
        /// <param name="vol">Volume</param>
        /// <param name="uniteStockId">Code de l'unité de stock</param>
        /// <param name="typeProduit">Type de produit</param>
        /// <returns>La quantité soit en qté soit en volume</returns>
        private static double RenvoyerQteVol(double? qte, double? vol, string uniteStockId, ConsultStockTypeProduit typeProduit)
        {
            if (typeProduit == ConsultStockTypeProduit.Produit)
            {
                if (uniteStockId == StockCst.UniteStockCode.Volume && vol != null)
                {
                    if (vol != 0)
                    {
                        return (double)vol;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    if (qte != 0 && qte != null)
                    {
                        return (double)qte;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            else
            {
                if (qte != 0 && qte != null)
                {
                    return (double)qte;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Initialisation des données
        /// </summary>
        public void InitialiserDonnees()
        {
            QteVolCommande = RenvoyerQteVol(QteCommande, VolCommande, UniteStockId, this.ConsultStockTypeProduit);
            QteVolCommandeAchat = RenvoyerQteVol(QteCommandeAchat, VolCommandeAchat, UniteStockId, this.ConsultStockTypeProduit);
            QteVolReserve = RenvoyerQteVol(QteReserve, VolReserve, UniteStockId, this.ConsultStockTypeProduit);
            QteVolStock = RenvoyerQteVol(QteStock, VolStock, UniteStockId, this.ConsultStockTypeProduit);
            QteVolDispo = QteVolStock - QteVolReserve - QteVolCommande + QteVolCommandeAchat;
        }

        public static readonly ViewValueProperty<ConsultStockDetail, ConsultStockDetailView, double> QteVolStockProperty = new ViewValueProperty<ConsultStockDetail, ConsultStockDetailView, double>("QteVolStock");
        public static readonly ViewValueProperty<ConsultStockDetail, ConsultStockDetailView, double> QteVolCommandeProperty = new ViewValueProperty<ConsultStockDetail, ConsultStockDetailView, double>("QteVolCommande");
        public static readonly ViewValueProperty<ConsultStockDetail, ConsultStockDetailView, double> QteVolReserveProperty = new ViewValueProperty<ConsultStockDetail, ConsultStockDetailView, double>("QteVolReserve");
        public static readonly ViewValueProperty<ConsultStockDetail, ConsultStockDetailView, double> QteVolCommandeAchatProperty = new ViewValueProperty<ConsultStockDetail, ConsultStockDetailView, double>("QteVolCommandeAchat");
        public static readonly ViewValueProperty<ConsultStockDetail, ConsultStockDetailView, double> QteVolDispoProperty = new ViewValueProperty<ConsultStockDetail, ConsultStockDetailView, double>("QteVolDispo");

        #region Code généré par EntityViewCodeDomGenerator

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ConsultStockDetail, ConsultStockDetailView> ConsultStockDetailViewInstance = new EntityInstanceProperty<ConsultStockDetail, ConsultStockDetailView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, Guid> SocieteIdProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, Guid>("SocieteId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, Guid> DepotIdProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, Guid>("DepotId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, string> DepotLibelleProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, string>("DepotLibelle");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, Guid> EmplacementIdProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, Guid>("EmplacementId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, string> EmplacementLibelleProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, string>("EmplacementLibelle");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?> QteStockProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?>("QteStock");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?> QteCommandeProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?>("QteCommande");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?> QteReserveProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?>("QteReserve");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?> QteCommandeAchatProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?>("QteCommandeAchat");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, string> UniteStockIdProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, string>("UniteStockId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?> VolStockProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?>("VolStock");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?> VolCommandeProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?>("VolCommande");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?> VolReserveProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?>("VolReserve");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?> VolCommandeAchatProperty = new EntityValueProperty<ConsultStockDetail, ConsultStockDetailView, double?>("VolCommandeAchat");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string DepotLibelle
        {
            get { return GetValue(DepotLibelleProperty); }
            set { SetValue(DepotLibelleProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid EmplacementId
        {
            get { return GetValue(EmplacementIdProperty); }
            set { SetValue(EmplacementIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string EmplacementLibelle
        {
            get { return GetValue(EmplacementLibelleProperty); }
            set { SetValue(EmplacementLibelleProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? QteStock
        {
            get { return GetValue(QteStockProperty); }
            set { SetValue(QteStockProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? QteCommande
        {
            get { return GetValue(QteCommandeProperty); }
            set { SetValue(QteCommandeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? QteReserve
        {
            get { return GetValue(QteReserveProperty); }
            set { SetValue(QteReserveProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? QteCommandeAchat
        {
            get { return GetValue(QteCommandeAchatProperty); }
            set { SetValue(QteCommandeAchatProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockId
        {
            get { return GetValue(UniteStockIdProperty); }
            set { SetValue(UniteStockIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? VolStock
        {
            get { return GetValue(VolStockProperty); }
            set { SetValue(VolStockProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? VolCommande
        {
            get { return GetValue(VolCommandeProperty); }
            set { SetValue(VolCommandeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? VolReserve
        {
            get { return GetValue(VolReserveProperty); }
            set { SetValue(VolReserveProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? VolCommandeAchat
        {
            get { return GetValue(VolCommandeAchatProperty); }
            set { SetValue(VolCommandeAchatProperty, value); }
        }
        #endregion
    }
}
