/*
 * Routes commands from the native class TArticleInteropUIManager to .NET services for the article
 * template. CallFromNativeWorld compares e.Command, ignoring case, with six command names and runs
 * at most one branch. Each branch reads its input from the e.Arguments string, which holds a Guid
 * or a serialized container. Two branches write a reply to e.Result: a "True"/"False" string or a
 * yes/no code. The others send visibility notifications, clear product list caches or open forms.
 * A command that matches none of the names does nothing and leaves e.Result as it was.
 */
using System;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Proxy pour l'UI gérée dans les assemblies .Net pour le template 
    /// Article
    /// </summary>
    public class ArticleInteropUIManager : InteropServiceBase
    {
        #region Const

        /// <summary>
        /// Nom de la classe natif associé à cette interopérabilité .Net
        /// </summary>
        private const string ClassNameInterop = "TArticleInteropUIManager";

        /// <summary>
        /// The native side must send these string values, not the constant names, although letter
        /// case may differ.
        /// </summary>
        private const string CommandInvaliderNomencVisibilite = "InvaliderNomencVisibilite";
        private const string CommandDonnerVolumeStockFinComptaMat = "DonnerVolumeFinComptaMat";
        private const string CommandInvaliderCacheProduitsCuverie = "InvaliderCacheProduitsCuverie";
        private const string CommandeOuvrirExportConnecteur = "OuvrirExportConnecteur";
        private const string CommandeDonnerProduitConcerneParDelaiCommercialisation = "DonnerProduitConcerneParDelaiCommercialisation";
        private const string CommandeOuvrirParamCodeLine = "OuvrirParamCodeLine";

        #endregion Const

        #region Méthodes redéfinies depuis la classe mère

        /// <summary>
        /// A null e throws before any command is read; e.Command must also be non-null, because
        /// Equals is called on it.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            //Puis Compta Mat et Frais Accessoires ne font plus référence à la nomenclature et donc ne sont plus des objets nomenclatures
            if (e.Command.Equals(CommandInvaliderNomencVisibilite, StringComparison.OrdinalIgnoreCase))
            {
                // One change notification for each of eleven visibility areas: the stock entry
                // screens and the nomenclature objects of each sales document type.
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.EntreeStockPUI);
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.NomenclatureObjetDevis);
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.NomenclatureObjetBonEnlevement);
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.NomenclatureObjetBonCommande);
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.NomenclatureObjetBonLivraison);
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.NomenclatureObjetFactureChampagne);
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.NomenclatureObjetAvoirChampagne);
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.NomenclatureObjetFacture);
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.NomenclatureObjetAvoir);
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.EntreeStockFrais);
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.EntreeStockFab);
            }

            else if (e.Command.Equals(CommandDonnerVolumeStockFinComptaMat, StringComparison.OrdinalIgnoreCase))
            {
                // If Arguments is null, the && stops early and the reply is "False" without
                // calling the stock service. Otherwise Arguments must parse as a Guid, or new Guid
                // throws. The bool is formatted invariantly, so the reply is always "True" or
                // "False".
                e.Result = (e.Arguments != null && ServiceProviderHelper<ICalculStockServices>.Instance.StockZeroComptaMat(new Guid(e.Arguments), out var businessResult)).ToString(CultureInfo.InvariantCulture);
            }

            else if (e.Command.Equals(CommandInvaliderCacheProduitsCuverie, StringComparison.OrdinalIgnoreCase))
            {
                //Invalider aussi les produits de Cuverie
                this.InstanceFor<ParametresDataProvider>(ParametresDataProvider.DefaultDescription).ProduitAdditionnelUIService.InvaliderListe();
                // Goes on from the additional products list with the maintenance and oenological
                // product lists, each reached through the provider for the default description.
                this.InstanceFor<ParametresDataProvider>(ParametresDataProvider.DefaultDescription).ProduitEntretienUIService.InvaliderListe();
                this.InstanceFor<ParametresDataProvider>(ParametresDataProvider.DefaultDescription).ProduitOenologiqueUIService.InvaliderListe();
            }

            else if (e.Command.Equals(CommandeOuvrirExportConnecteur, StringComparison.OrdinalIgnoreCase))
            {
                // A null or empty argument opens nothing and sets no result.
                if (!StringHelper.IsNullOrEmpty(e.Arguments))
                {
                    // The argument must be a valid Guid string, or a FormatException escapes to
                    // the caller.
                    Guid produitStockID = new Guid(e.Arguments);
                    // ShowDialog blocks until the connector correspondence dialog closes, and its
                    // outcome is not sent back through e.Result.
                    UIFormProxy<SaisieCorrespondanceExterneProduitConnecteurProxy>.Instance.ShowDialog(produitStockID);
                }
            }

            else if (e.Command.Equals(CommandeDonnerProduitConcerneParDelaiCommercialisation, StringComparison.OrdinalIgnoreCase))
            {
                if (!StringHelper.IsNullOrEmpty(e.Arguments))
                {
                    // The container must hold at least two items: Items[0] is the product ID and
                    // Items[1] is the optional client ID. Fewer items make the indexing throw.
                    var conteneur = SerializeHelper.Deserialize<StringCollectionContainer2>(e.Arguments);
                    var prdID = new Guid(conteneur.Items[0].Valeur);
                    // An empty or whitespace client value gives a null client, so the check runs
                    // for the product alone. Any other value must parse as a Guid.
                    Guid? clientID = !string.IsNullOrWhiteSpace(conteneur.Items[1].Valeur) ? new Guid(conteneur.Items[1].Valeur) : (Guid?)null;
                    BusinessResult<bool> resultat = this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.EstProduitContexteChampagneRCA(prdID, clientID);
                    // The native side gets one of two shared code constants, never the raw bool.
                    e.Result = resultat.Value ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                }
            }

            else if (e.Command.Equals(CommandeOuvrirParamCodeLine, StringComparison.OrdinalIgnoreCase))
            {
                // Show does not wait for the form, takes no arguments and sets no result.
                UIFormProxy<SaisieCodeOnLineFormProxy>.Instance.Show();
            }
        }

        #endregion Méthodes redéfinies depuis la classe mère
    }

}
