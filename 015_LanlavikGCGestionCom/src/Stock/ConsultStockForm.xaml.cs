/*
 * Stock consultation window that forwards its opening parameter to a ConsultStockModule. The
 * parameter is a Guid array holding product, depot and company. ParamChanged reads it by position
 * and, with a product, switches the depot context, applies the product's stock unit and loads its
 * stocks. ShowModalSurArticleDepot opens the window in restricted mode and returns the product id
 * chosen by serial/lot. The scroll handler keeps the column headers aligned with the tree.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using ViewModelBase = Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Stock.ConsultStockUI>;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ConsultStockForm : UIFormGC
    {
        private void InitializeModule() { Module = new ConsultStockModule(); }
        /// <summary>
        /// The typed Module hides the base one and casts the shared InternalModule, so it yields
        /// null until InitializeModule has run.
        /// </summary>
        public new ConsultStockModule Module { get { return (ConsultStockModule)base.InternalModule; } set { base.InternalModule = value; } }

        public ConsultStockForm()
        {
            this.InitializeComponent();
            // The module is created before the handlers are attached, because
            // ConsultStockForm_ParamChanged relies on Module.
            InitializeModule();

            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(ConsultStockForm_ParamChanged);
            this.Closed += new EventHandler(ConsultStockForm_Closed);
        }

        void ConsultStockForm_Closed(object sender, EventArgs e)
        {
            // Removal works with fresh delegate instances because delegates compare by target and
            // method; the Closed handler also detaches itself.
            this.ParamChanged -= new EventHandler<ParamChangeEventArgs>(ConsultStockForm_ParamChanged);
            this.Closed -= new EventHandler(ConsultStockForm_Closed);
        }

        void ConsultStockForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            Guid? idProduit = null,
                  idDepot = null,
                  idSociete = null;

            // Any other parameter type leaves all three ids null, so nothing happens; a
            // two-element array sets product and depot and leaves the company null.
            if (e.Param is Guid[])
            {
                var arrParam = (Guid[])e.Param;
                if (arrParam.Length >= 1)
                {
                    idProduit = arrParam[0];
                }
                if (arrParam.Length >= 2)
                {
                    idDepot = arrParam[1];
                }
                if (arrParam.Length >= 3)
                {
                    idSociete = arrParam[2];
                }
            }

            // A product id takes precedence. The depot and company switch the depot and company
            // context, then filter the product's stocks. With no product, a depot alone switches
            // the depot and company context.
            if (GuidHelper.IsNullOrEmpty(idProduit) == false)
            {
                if (GuidHelper.IsNullOrEmpty(idDepot) == false)
                {
                    Module.ChangerDeDepotSociete(idDepot, idSociete);
                }

                BusinessResult result;

                // The product is read first so its stock unit, when present, is applied before
                // ChargerStocksDuProduit runs.
                var monProduit = Module.ProduitDataProvider.ProduitUIService.DonnerElement(idProduit.Value, out result);
                ((ViewModelBase)Module).ThrowBusinessResult(result);
                if (monProduit != null && string.IsNullOrEmpty(monProduit.UniteStockId) == false)
                {
                    Module.ChangerUniteStock(monProduit.UniteStockId);
                }

                // The depot and company are passed as received, even when null or empty.
                Module.ChargerStocksDuProduit(idProduit.Value, idDepot, idSociete);
            }
            else if (GuidHelper.IsNullOrEmpty(idDepot) == false)
            {
                Module.ChangerDeDepotSociete(idDepot, idSociete);
            }
        }

        public override bool IsScrollableDefault { get { return false; } }

        public DialogResult ShowModalSurArticleDepot(Guid idProduit, Guid idDepot, Guid idSociete, out Guid idProduitSelectionne)
        {
            // The element order must match the positions read in ConsultStockForm_ParamChanged.
            Guid[] donnée = { idProduit, idDepot, idSociete };
            Module.ModeOuverture = ModeOuvertureConsultationStock.Restreint;
            // Sized to the primary screen minus 300 in each dimension, for example a
            // 1080-pixel-high screen gives 780.
            Height = SystemParameters.PrimaryScreenHeight - 300;
            Width = SystemParameters.PrimaryScreenWidth - 300;
            var result = ShowDialog(donnée);
            // This stays Empty unless the dialog returns Ok with a last selection made by
            // serial/lot criterion; IdTechnique.Value then throws if that id is null.
            idProduitSelectionne = Guid.Empty;

            if (result == Lanlavik.Windows.DialogResult.Ok
                && Module.DernierElementSelectionneAvantValidation != null
                && Module.DernierElementSelectionneAvantValidation.ConsultStockCritere == ConsultStockCritere.NumeroSerieLot)
            {
                idProduitSelectionne = Module.DernierElementSelectionneAvantValidation.IdTechnique.Value;
            }

            return result;
        }

        // #117121 : Appeler la méthode 'Module.ChangerDeDepotSociete(idDepot, idSociete)', dans 'ConsultStockForm_ParamChanged'
        // Sinon il n'est pas possible de consulter les "infos dépôt", "commandes", "réservations" et autres d'une manière générale

        private void xTreeViewConsultStock_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Horizontal offset and header width follow the tree's scroll offset and extent so the
            // columns line up.
            xConteneurTreeView.ScrollToHorizontalOffset(e.HorizontalOffset);
            xTitreColonnes.Width = e.ExtentWidth;
        }

    }
}
