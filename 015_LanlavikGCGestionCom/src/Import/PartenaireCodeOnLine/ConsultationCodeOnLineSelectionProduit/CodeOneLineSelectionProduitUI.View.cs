/*
 * Displays one product in the CodeOnLine product consultation, read-only. The only stored value is
 * ProduitId; the product's code and short label are derived on demand from the product fetched
 * through ProduitUIService.
 */
using System;
using System.CodeDom.Compiler;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Server;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Primitives;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Linq;
using Lanlavik.Windows.UI;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.ConsultationCodeOnLineSelectionProduit
{
    public class CodeOneLineSelectionProduitUIView : EntityViewBase<CodeOneLineSelectionProduitUI>
    {
        public CodeOneLineSelectionProduitUIView()
        {
        }

        public static readonly EntityInstanceProperty<CodeOneLineSelectionProduitUI, CodeOneLineSelectionProduitUIView> CodeOneLineSelectionProduitUIViewInstance
            = new EntityInstanceProperty<CodeOneLineSelectionProduitUI, CodeOneLineSelectionProduitUIView>();
        public static readonly EntityValueProperty<CodeOneLineSelectionProduitUI, CodeOneLineSelectionProduitUIView, Guid> ProduitIdProperty
            = new EntityValueProperty<CodeOneLineSelectionProduitUI, CodeOneLineSelectionProduitUIView, Guid>("ProduitId");

        #region Properties

        /// <summary>
        /// Obtient l'instance de Produit
        /// </summary>
        public Produit Produit
        {
            get
            {
                // Nothing is cached: every read queries the service with the current ProduitId,
                // passes the result to CheckBusinessResult, then returns its Value.
                BusinessResult<Produit> result = Module.InstanceFor<ProduitUIService>().DonnerElement(ProduitId);
                CheckBusinessResult(result);
                return result.Value;
            }
        }

        /// <summary>
        /// Obtient le code du produit
        /// </summary>
        public string CodeProduit
        {
            get
            {
                // Produit is read twice here, once for the null test and once for the code, so
                // each read of CodeProduit makes two service lookups. A missing product gives an
                // empty string, not null.
                if (Produit != null)
                {
                    return Produit.Code;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Obtient le libellé court du produit
        /// </summary>
        public string LibelleProduit
        {
            get
            {
                // Follows the same pattern as CodeProduit but returns LibCourt, or an empty string
                // when no product is found.
                if (Produit != null)
                {
                    return Produit.LibCourt;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public Guid ProduitId
        {
            get { return GetValue(ProduitIdProperty); }
            set { SetValue(ProduitIdProperty, value); }
        }
        #endregion Properties

    }
}
