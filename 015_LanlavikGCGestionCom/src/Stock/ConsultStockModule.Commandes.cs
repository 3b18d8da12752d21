/*
 * Wires the stock consultation view's commands, each an Execute handler paired with a CanExecute
 * test on the selected element (ElementSelectionne), its product type or its criterion. The
 * printing, inventory and article-works commands first get the article list from
 * DonnerListeCodesArticles. They project it to ids or codes and open the next screen only when the
 * returned BusinessResult succeeded; otherwise they pass it to ThrowBusinessResult. Other commands
 * open sales reservations or orders, the article card or the nomenclature stock through a
 * MenuInterop proxy or a form proxy. The settings command edits a deep copy in a modal dialog and
 * writes back only what changed.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Stock.ConsultStock;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common.Internal;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
   public partial class ConsultStockModule : UICustomModule<ConsultStockUI>
   {
       #region Commandes

       /// <summary>
       /// Builds the selected article ids, maps the selected element's product type to a product
       /// type code and opens the simplified stock print form modally with ids, code, company and
       /// depot. A null or empty article list becomes an empty list, so the form always gets a
       /// non-null list.
       /// </summary>
       private static void EtatStockCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockModule> e)
       {
           BusinessResult businessResult;
           List<Guid> listeIdArticle;
           var listCodesTechniqueArticle = e.EntityView.DonnerListeCodesArticles(out businessResult);
           if (listCodesTechniqueArticle != null && listCodesTechniqueArticle.Count > 0)
           {
               listeIdArticle = listCodesTechniqueArticle.Select(item => item.IdTechnique).ToList();
           }
           else
           {
               listeIdArticle = new List<Guid>();
           } 
           // The result is tested only after the projection, so on failure the id list is built
           // but not used.
           if(businessResult.IsSuccess)
           {
                 // The using block disposes the print form as soon as the modal call returns.
                 using (ImpressionSimplifieeStockForm frmParam = new ImpressionSimplifieeStockForm())
                 {
                     // Stays empty when nothing is selected or the type matches no case, for
                     // example Saisie, which CanExecute already rejects.
                     String typePdt = "";
                     if(e.EntityView.ElementSelectionne != null)
                     {
                         switch (e.EntityView.ElementSelectionne.ConsultStockTypeProduit)
                         {
                             // The mapping is not one to one: Produit gives
                             // PRODUIT_VIN_ALCOOL_VRAC, while Vrac and Bouteille both give
                             // COMMERCIALISABLE.
                             case ConsultStockTypeProduit.Produit:
                                 typePdt = Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;
                                 break;
                             case ConsultStockTypeProduit.Vrac:
                                 typePdt = Produits.ProduitCst.TypeProduit.COMMERCIALISABLE;
                                 break;
                             case ConsultStockTypeProduit.Bouteille:
                                 typePdt = Produits.ProduitCst.TypeProduit.COMMERCIALISABLE;
                                 break;
                             case ConsultStockTypeProduit.Capsule:
                                 typePdt = Produits.ProduitCst.TypeProduit.CAPSULE;
                                 break;
                             case ConsultStockTypeProduit.Emballage:
                                 typePdt = Produits.ProduitCst.TypeProduit.EMBALLAGE;
                                 break;
                             case ConsultStockTypeProduit.Palette:
                                 typePdt = Produits.ProduitCst.TypeProduit.PALETTE;
                                 break;
                             case ConsultStockTypeProduit.UM:
                                 typePdt = Produits.ProduitCst.TypeProduit.CONDITIONNEMENT;
                                 break;
                         }
                     }
                     frmParam.ShowModalAvecLstArticles(listeIdArticle, typePdt, e.EntityView.SocieteId,e.EntityView.DepotId);
                  }
          }
           else
           {
               // Reached only when DonnerListeCodesArticles reported a failure; the form is not
               // opened.
               e.EntityView.ThrowBusinessResult(businessResult);
           }
       }

       /// <summary>
       /// Enabled only when an element is selected and its product type is anything but Saisie.
       /// </summary>
       private static void EtatStockCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ConsultStockModule> e)
       {
           e.CanExecute = e.EntityView.ElementSelectionne != null
                          && e.EntityView.ElementSelectionne.ConsultStockTypeProduit !=
                          ConsultStockTypeProduit.Saisie;
       }

       [DependOn("EstChangementElementSelectionne")]
       [DependOn("ElementSelectionne.ConsultStockTypeProduit")]
       public ViewCommand InventaireCommand
       {
           get { return GetValue(InventaireCommandProperty); }
       }

        /// <summary>
        /// Uses the same list-building as the stock print command, then opens the inventory entry
        /// form with the selected product ids.
        /// </summary>
        private static void InventaireCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockModule> e)
        {
            BusinessResult businessResult;
            List<Guid> listeIdArticle;
            var listCodesTechniqueArticle = e.EntityView.DonnerListeCodesArticles(out businessResult);
            if (listCodesTechniqueArticle != null && listCodesTechniqueArticle.Count > 0)
            {
                listeIdArticle = listCodesTechniqueArticle.Select(item => item.IdTechnique).ToList();
            }
            else
            {
                listeIdArticle = new List<Guid>();
            }

            // On failure the inventory form is not opened and the result goes to the view instead.
            if (businessResult.IsSuccess)
            {
                UIFormProxy<SaisieInventaireFormProxy>.Instance.OuvrirAvecSelectionProduits(listeIdArticle);
            }
            else
            {
                e.EntityView.ThrowBusinessResult(businessResult);
            }

        }

        /// <summary>
        /// Same rule as the print command: a selection whose product type is not Saisie.
        /// </summary>
        private static void InventaireCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ConsultStockModule> e)
        {
            e.CanExecute = e.EntityView.ElementSelectionne != null
                          && e.EntityView.ElementSelectionne.ConsultStockTypeProduit !=
                          ConsultStockTypeProduit.Saisie;
        }

       /// <summary>
       /// No DependOn attribute and no CanExecute handler appear for this command in this part of
       /// the class.
       /// </summary>
       public ViewCommand RafraichirDonneesCommand
       {
           get { return GetValue(RafraichirDonneesCommandProperty); }
       }

       private static void RafraichirDonneesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockModule> e)
       {
           // Reloads the elements already loaded in the view; the meaning of the false flag lies
           // inside RaffraichirElementsCharges.
           e.EntityView.RaffraichirElementsCharges(false);
       }

       [DependOn("EstChangementElementSelectionne")]
       public ViewCommand ImprimerCarnetCommandeCommand
       {
           get { return GetValue(ImprimerCarnetCommandeCommandProperty); }
       }

       private static void ImprimerCarnetCommandeCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockModule> e)
       {
           // Printing itself is delegated to the view.
           e.EntityView.ImprimerCarnetCmd();
       }

       /// <summary>
       /// Enabled only for Bouteille, Vrac or Produit selections; every other product type,
       /// including Saisie, disables printing.
       /// </summary>
       private static void ImprimerCarnetCommandeCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ConsultStockModule> e)
       {
           e.CanExecute = ((e.EntityView.ElementSelectionne != null)
                               && ((e.EntityView.ElementSelectionne.ConsultStockTypeProduit
                                   == ConsultStockTypeProduit.Bouteille) ||
                                   (e.EntityView.ElementSelectionne.ConsultStockTypeProduit
                                   == ConsultStockTypeProduit.Vrac) ||
                                   (e.EntityView.ElementSelectionne.ConsultStockTypeProduit
                                   == ConsultStockTypeProduit.Produit)));
       }

       [DependOn("EstChangementElementSelectionne")]
       public ViewCommand ModifierReservationCommand
       {
           get { return GetValue(ModifierReservationCommandProperty); }
       }

       /// <summary>
       /// Finds the billing company of the current reservation's SocieteId, then opens sales
       /// reservation entry on that reservation's NrDoc within the company's Dossier code.
       /// </summary>
       private static void ModifierReservationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockModule> e)
       {
           using (Menus.MenuInterop proxy = new Menus.MenuInterop(true))
           {
               BusinessResult result;
               Common.Tiers.EntrepriseFacturante eltEntreprise = e.EntityView.CommonDataProvider.EntrepriseFacturanteUIService.DonnerElement(e.EntityView.ElementSelectionne.Reservations.CurrentItem.SocieteId, out result);
               // The lookup result is handed to ThrowBusinessResult whether or not it succeeded,
               // before the null check below.
               e.EntityView.ThrowBusinessResult(result);

               // A null company means no screen is opened; the proxy is still disposed by the
               // using block.
               if (eltEntreprise != null)
               {
                   proxy.OuvrirSaisieReservationsVentesSuivantNr(e.EntityView.ElementSelectionne.Reservations.CurrentItem.NrDoc, eltEntreprise.Dossier.Code);
               }
           }
       }

       /// <summary>
       /// Count is tested before CurrentItem, so an empty reservation list disables the command
       /// even if a current item is set.
       /// </summary>
       private static void ModifierReservationCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ConsultStockModule> e)
       {
           e.CanExecute = (e.EntityView.ElementSelectionne != null)
                          && (e.EntityView.ElementSelectionne.Reservations.Count > 0)
                          && (e.EntityView.ElementSelectionne.Reservations.CurrentItem != null);
       }

       [DependOn("EstChangementElementSelectionne")]
       public ViewCommand ModifierCommandeCommand
       {
           get { return GetValue(ModifierCommandeCommandProperty); }
       }

       /// <summary>
       /// Same steps as the reservation command, but reads the current order (Commandes) and opens
       /// sales order entry.
       /// </summary>
       private static void ModifierCommandeCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockModule> e)
       {
           using (Menus.MenuInterop proxy = new Menus.MenuInterop(true))
           {
               BusinessResult result;
               Common.Tiers.EntrepriseFacturante eltEntreprise = e.EntityView.CommonDataProvider.EntrepriseFacturanteUIService.DonnerElement(e.EntityView.ElementSelectionne.Commandes.CurrentItem.SocieteId, out result);
               e.EntityView.ThrowBusinessResult(result);

               if (eltEntreprise != null)
               {
                   proxy.OuvrirSaisieCommandesVentesSuivantNr(e.EntityView.ElementSelectionne.Commandes.CurrentItem.NrDoc, eltEntreprise.Dossier.Code);
               }
           }
       }

       /// <summary>
       /// Needs a selection, at least one order and a current order item.
       /// </summary>
       private static void ModifierCommandeCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ConsultStockModule> e)
       {
           e.CanExecute = (e.EntityView.ElementSelectionne != null)
                          && (e.EntityView.ElementSelectionne.Commandes.Count > 0)
                          && (e.EntityView.ElementSelectionne.Commandes.CurrentItem != null);
       }

       [DependOn("EstChangementElementSelectionne")]
       [DependOn("ElementSelectionne.ConsultStockTypeProduit")]
       public ViewCommand OuvrirTravauxArticleCommand
       {
           get { return GetValue(OuvrirTravauxArticleCommandProperty); }
       }

        /// <summary>
        /// Same pattern as the inventory command but projects each article's Code rather than
        /// IdTechnique, because the article works screen takes string codes.
        /// </summary>
        private static void OuvrirTravauxArticleCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockModule> e)
        {
            BusinessResult businessResult;
            List<String> listeCodeArticle;
            var listCodesTechniqueArticle = e.EntityView.DonnerListeCodesArticles(out businessResult);
            if (listCodesTechniqueArticle != null && listCodesTechniqueArticle.Count > 0)
            {
                listeCodeArticle = listCodesTechniqueArticle.Select(item => item.Code).ToList();
            }
            else
            {
                listeCodeArticle = new List<String>();
            }
            // The MenuInterop proxy is created only on success and disposed right after the works
            // screen is opened.
            if (businessResult.IsSuccess)
            {
                using (Menus.MenuInterop proxy = new Menus.MenuInterop(true))
                {
                    proxy.OuvrirTravauxArticlesWithParam(listeCodeArticle);
                }
            }
            else
            {
                e.EntityView.ThrowBusinessResult(businessResult);
            }
        }

        /// <summary>
        /// Permet de savoir si la Commande peut s'exécuter
        /// </summary>
        /// <param name="sender">L'objet ayant appelé la Commande</param>
        /// <param name="e">Le ViewCommandPropertyEventArgs pouvant être récupéré dans les règles associées à la Commande</param>
        private static void OuvrirTravauxArticleCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ConsultStockModule> e)
        {
            // Same selection rule as the print and inventory commands.
            e.CanExecute = e.EntityView.ElementSelectionne != null
                          && e.EntityView.ElementSelectionne.ConsultStockTypeProduit !=
                          ConsultStockTypeProduit.Saisie;
        }

       [DependOn("EstChangementElementSelectionne")]
       [DependOn("ElementSelectionne.ConsultStockCritere")]
       public ViewCommand OuvrirStockNomenclatureCommand
       {
            get { return GetValue(OuvrirStockNomenclatureCommandProperty); }
        }

       /// <summary>
       /// For the Element criterion the article id comes from the parent ConsultStockElementView;
       /// otherwise the selected element carries it itself.
       /// </summary>
       private static void OuvrirStockNomenclatureCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockModule> e)
       {
           Guid idArticle;
           if (e.EntityView.ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Element)
           {
               idArticle = (e.EntityView.ElementSelectionne.ParentView as ConsultStock.ConsultStockElementView).IdTechnique.Value;
           }
           else
           {
               idArticle = e.EntityView.ElementSelectionne.IdTechnique.Value;
           }
           Guid? guidArticleSelectionne;

            // The nomenclature dialog returns an optional article id; only a non-null, non-empty
            // id makes the view load that product's stocks for the current depot and company.
            guidArticleSelectionne = Lanlavik.GC.GestionCom.Interop.ArticleInteropServiceProxy.Instance.OuvrirStockNomenclature(idArticle);
            if (!GuidHelper.IsNullOrEmpty(guidArticleSelectionne))
            {
                e.EntityView.ChargerStocksDuProduit(guidArticleSelectionne.Value, e.EntityView.DepotId, e.EntityView.SocieteId);
            }
         
        }

       /// <summary>
       /// First enables the command only for the Produit or Element criteria, then narrows it
       /// further by asking the article service for the nomenclature.
       /// </summary>
       private static void OuvrirStockNomenclatureCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ConsultStockModule> e)
       {
           e.CanExecute = ((e.EntityView.ElementSelectionne != null) && (e.EntityView.ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Produit || e.EntityView.ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Element));

            if (e.CanExecute)
            {
               BusinessResult result;
               Guid idArticle;
               if (e.EntityView.ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Element)
               {
                   idArticle = (e.EntityView.ElementSelectionne.ParentView as ConsultStock.ConsultStockElementView).IdTechnique.Value;
               }
               else
               {
                   idArticle = e.EntityView.ElementSelectionne.IdTechnique.Value;
               }

               // This service call runs every time the command state is evaluated, using the same
               // id resolution as Execute and a single space as the second argument.
               var listeNomenclature = Lanlavik.GC.GestionCom.Interop.ArticleInteropServiceProxy.Instance.ChargerListeNomenclature(idArticle, " ", out result);

                // Enabled only when the call succeeded and returned a non-empty list; a successful
                // call with a null list just disables the command.
                if (result.IsSuccess && listeNomenclature != null)
                {
                    e.CanExecute = listeNomenclature.Count > 0;
                }
                else
                {
                    e.CanExecute = false;

                    // A failed call both disables the command and reports the result to the view.
                    if (!result.IsSuccess)
                    {
                        e.EntityView.ThrowBusinessResult(result);
                    }
                }
            }
        }

       [DependOn("EstChangementElementSelectionne")]
       [DependOn("ElementSelectionne.ConsultStockCritere")]
       public ViewCommand OuvrirFicheArticleCommand
       {
            get { return GetValue(OuvrirFicheArticleCommandProperty); }
        }

       /// <summary>
       /// Resolves the article id as the nomenclature command does, then picks the screen from the
       /// product's type. Bulk wine or alcohol opens its family form, an additional product opens
       /// its own form, and a derived product only shows a warning. Any other case opens the
       /// generic article entry.
       /// </summary>
       private static void OuvrirFicheArticleCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockModule> e)
       {
           Guid idArticle;
           GestionCom.Produits.Produit produitSelectionne = null;

           if (e.EntityView.ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Element)
           {
               idArticle = (e.EntityView.ElementSelectionne.ParentView as ConsultStock.ConsultStockElementView).IdTechnique.Value;
           }
           else
           {
               idArticle = e.EntityView.ElementSelectionne.IdTechnique.Value;
           }

           // With an empty id no product is loaded and control goes straight to the generic
           // article screen.
           if (!GuidHelper.IsNullOrEmpty(idArticle))
           {

               BusinessResult result;

               produitSelectionne = e.EntityView.ProduitDataProvider.ProduitUIService.DonnerElement(idArticle, out result);
               // The load result is reported before any type test, and a null product skips all
               // three special cases.
               e.EntityView.ThrowBusinessResult(result);
               

               // The family form needs FamPdtId, so a bulk wine or alcohol product without a
               // family falls through to the generic article screen.
               if (produitSelectionne!= null && produitSelectionne.TypeProduitId == GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC && !GuidHelper.IsNullOrEmpty(produitSelectionne.FamPdtId))
               {
                   GestionCom.Produits.FamilleArticle.SaisieFamVinAlcFormProxy.Instance.Show(produitSelectionne.FamPdtId.Value);
                   return;
               }

               if (produitSelectionne != null && produitSelectionne.TypeProduitId == GestionCom.Produits.ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL)
               {
                   // The additional product form is opened with the loaded product's own Id.
                   Cuverie.Parametres.SaisieProduitAdditionnelFormProxy.Instance.Show(produitSelectionne.Id);                   
                   return;
               }


               if (produitSelectionne != null && produitSelectionne.TypeProduitId == GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_DERIVE)
               {
                   // For derived products nothing is opened; the warning text comes from the
                   // FicheArticleProduitDerive resource key.
                   DialogBox.Warning(ObtenirResource("FicheArticleProduitDerive"));
                   return;
               }
           }

           // Reached for an empty id, a null product or any type that none of the three tests
           // above matched.
           using (Menus.MenuInterop proxy = new Menus.MenuInterop(true))
           {
               proxy.OuvrirSaisieArticleSuivantId(idArticle);
           }
       }
       
       /// <summary>
       /// Same criterion test as the nomenclature command, without its service call, so it is
       /// enabled even for an article with no nomenclature.
       /// </summary>
       private static void OuvrirFicheArticleCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ConsultStockModule> e)
       {          
           e.CanExecute = ((e.EntityView.ElementSelectionne != null) && (e.EntityView.ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Produit || e.EntityView.ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Element));
       }

       public ViewCommand OuvrirParametrageStockCommand
       {
           get { return GetValue(OuvrirParametrageStockCommandProperty); }
       }

       private static void OuvrirParametrageStockCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockModule> e)
       {
           ConsultStockParam eltParam;

           // The dialog gets a deep copy, so the live ConsultStockParam is untouched unless the
           // dialog returns Ok and the code below copies values back.
           ConsultStockParam eltParamCopie = e.EntityView.ConsultStockParam.Entity.DeepCopy();
           
           if (ConsultStockParamFormProxy.Instance.ShowModalAvecParametrage(eltParamCopie, out eltParam) == DialogResult.Ok)
           {
               // When the returned settings differ from UpdatingEntity, sort criteria, stock unit,
               // column width and digit count are copied, then the stock elements are rebuilt.
               if (!ConsultStockRules.EstConsultStockParamIdentique(e.EntityView.ConsultStockParam.UpdatingEntity, eltParam, true))
               {
                   e.EntityView.ConsultStockParam.BeginEdit();

                   // Clearing before re-adding makes the sort criteria match the dialog's list
                   // exactly, in the same order.
                   e.EntityView.ConsultStockParam.CriteresTri.Clear();
                   foreach (var item in eltParam.CriteresTri)
                   {
                       e.EntityView.ConsultStockParam.CriteresTri.Add(item);
                   }
                   e.EntityView.ConsultStockParam.UniteStockId = eltParam.UniteStockId;

                   e.EntityView.ConsultStockParam.LargeurColonnes = eltParam.LargeurColonnes;
                   // The view keeps its own width in step with the settings; reading Value assumes
                   // the dialog returned a width.
                   e.EntityView.LargeurColonnes = e.EntityView.ConsultStockParam.LargeurColonnes.Value;

                   e.EntityView.ConsultStockParam.NbrChiffres = eltParam.NbrChiffres;

                   // Called last so the rebuild uses every new setting.
                   e.EntityView.EffacerEtInitialiserStocksElementSuivantParametrage();
               }
               else
               {
                   // When the comparison reports them identical, a changed column width is still
                   // applied, but the stock elements are not rebuilt.
                   if(e.EntityView.ConsultStockParam.LargeurColonnes != eltParam.LargeurColonnes)
                   {
                        e.EntityView.ConsultStockParam.BeginEdit();

                        e.EntityView.ConsultStockParam.LargeurColonnes = eltParam.LargeurColonnes;
                        e.EntityView.LargeurColonnes = e.EntityView.ConsultStockParam.LargeurColonnes.Value;
                   }
               }
           }
       }
    #endregion
   }
}
