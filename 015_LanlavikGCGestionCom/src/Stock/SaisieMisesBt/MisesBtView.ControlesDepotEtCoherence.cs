#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

#endregion

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    using Stock = Lanlavik.GC.GestionCom.Stock;
    using Common = Lanlavik.GC.Common;
    public partial class MisesBtView : EntityViewBase<Stock.MisesBt>
    {
        #region Méthodes

        #region Depot

        /// <summary>
        /// Méthode de contrôle lors du changement des actions commerciales.
        /// Elle contrôle que la société de la mise en bouteille est renseignée.
        /// Elle contrôle que le dépôt du produit utilisé lors de la mise en bouteille est renseigné.
        /// </summary>
        /// <param name="e">Evenement du contexte d'instance.</param>
        private static void ControlerSocieteDepotEmplacement(EntityInstancePropertyValidatingEventArgs<Stock.MisesBt, MisesBtView> e)
        {
            //Vérification de la Société
            if (GuidHelper.IsNullOrEmpty(e.EntityView.SocieteId))
            {
                // Violations are attached to the header entity under the property name, so the
                // form can show them on that field.
                e.BusinessResult.EntitiesRef[e.EntityView.Entity]
                 .PropertiesRef[SocieteIdProperty.Name]
                 .Violations.Add(Common.BusinessErrorKindsCommon.Societe.SocieteObligatoire,
                                 BusinessViolationLevel.Error,
                                 Common.BusinessErrorResCommon.Societe.SocieteObligatoire);
            }

            //Vérification ProduitUtilise avec le Dépot
            if (GuidHelper.IsNullOrEmpty(e.EntityView.ProduitUtiliseDepotId))
            {
                // An empty used-product depot is reported as a missing depot on that field.
                e.BusinessResult.EntitiesRef[e.EntityView.Entity]
                 .PropertiesRef[ProduitUtiliseDepotIdProperty.Name]
                 .Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotObligatoire,
                                 BusinessViolationLevel.Error,
                                 BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }
        }

        /// <summary>
        /// Méthode de contrôle du changement des champs d'action commerciale de la mise en bouteille.
        /// Elle contrôle que le dépôt utilisé lors de la mise en bouteille est dans une société
        /// embouteilleuse correcte et fiscale, présente dans le dossier en cours.
        /// Elle contrôle que le dépôt obtenu lors de la mise en bouteille est dans une société
        /// vinificatrice correcte, présente dans le dossier en cours.
        /// </summary>
        /// <param name="e">Evenement du contexte d'instance.</param>
        private static void ControlerDepots(EntityInstancePropertyValidatingEventArgs<Stock.MisesBt, MisesBtView> e)
        {
            //Vérification VinObtenu avec le Dépot
            if (GuidHelper.IsNullOrEmpty(e.EntityView.VinObtenuDepotId))
            {
                // The obtained depot being empty is reported with the company-required error kind
                // and message, not the depot one.
                e.BusinessResult.EntitiesRef[e.EntityView.Entity]
                 .PropertiesRef[VinObtenuDepotIdProperty.Name]
                 .Violations.Add(Common.BusinessErrorKindsCommon.Societe.SocieteObligatoire,
                                 BusinessViolationLevel.Error,
                                 Common.BusinessErrorResCommon.Societe.SocieteObligatoire);
            }

            // A null DepotSocieteUtilise means the used depot has no link to the current company;
            // the message is filled with the depot code and the dossier code, or empty text when
            // either is missing.
            if (e.EntityView.DepotSocieteUtilise == null)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity]
                 .PropertiesRef[ProduitUtiliseDepotIdProperty.Name]
                 .Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotHorsSociete,
                                 BusinessViolationLevel.Error,
                                 BusinessErrorResGestionCom.Depot.DepotHorsSociete,
                                 e.EntityView.DepotUtilise != null ? e.EntityView.DepotUtilise.Code : string.Empty,
                                 e.EntityView.SocieteGc != null ? e.EntityView.SocieteGc.Dossier.Code : string.Empty);
            }
            else
            {
                // The fiscal warehouse check runs only when the company link exists, so one depot
                // never receives both the out-of-company and the missing-warehouse errors at once.
                if (GuidHelper.IsNullOrEmpty(e.EntityView.DepotSocieteUtilise.EntrFiscId))
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity]
                     .PropertiesRef[ProduitUtiliseDepotIdProperty.Name]
                     .Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotSansEntrFisc,
                                     BusinessViolationLevel.Error,
                                     BusinessErrorResGestionCom.Depot.DepotSansEntrFisc,
                                     e.EntityView.DepotUtilise != null ? e.EntityView.DepotUtilise.Nom : " ");
                }
            }

            // Same two-step check as for the used depot, attached to the obtained depot field
            // instead.
            if (e.EntityView.DepotSocieteObtenu == null)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity]
                 .PropertiesRef[VinObtenuDepotIdProperty.Name]
                 .Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotHorsSociete,
                                 BusinessViolationLevel.Error,
                                 BusinessErrorResGestionCom.Depot.DepotHorsSociete,
                                 e.EntityView.DepotObtenu != null ? e.EntityView.DepotObtenu.Code : string.Empty,
                                 e.EntityView.SocieteGc != null ? e.EntityView.SocieteGc.Dossier.Code : string.Empty);
            }
            else
            {
                if (GuidHelper.IsNullOrEmpty(e.EntityView.DepotSocieteObtenu.EntrFiscId))
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity]
                     .PropertiesRef[VinObtenuDepotIdProperty.Name]
                     .Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotSansEntrFisc,
                                     BusinessViolationLevel.Error,
                                     BusinessErrorResGestionCom.Depot.DepotSansEntrFisc,
                                     e.EntityView.DepotObtenu != null ? e.EntityView.DepotObtenu.Nom : " ");
                }
            }

            BusinessResult businessResult;
            // The cross check asks the stock service whether the used and obtained depots belong
            // to the same fiscal warehouse for the company; it runs even when the earlier checks
            // already failed.
            var controleCoherence = e.EntityView.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService.MemeEntrFisc(e.EntityView.SocieteId, e.EntityView.ProduitUtiliseDepotId, e.EntityView.VinObtenuDepotId, out businessResult);
            // Errors raised by the service call are thrown before its boolean answer is used, so a
            // failed service call does not turn into a warehouse mismatch message.
            e.EntityView.ThrowBusinessResult(businessResult);

            if (!controleCoherence)
            {
                // The mismatch is attached to the used depot field only, not to the obtained
                // depot.
                e.BusinessResult.EntitiesRef[e.EntityView.Entity]
                 .PropertiesRef[ProduitUtiliseDepotIdProperty.Name]
                 .Violations.Add(BusinessErrorKindsGestionCom.MiseBt.EntrFiscDifferents,
                                 BusinessViolationLevel.Error,
                                 BusinessErrorResGestionCom.MiseBt.EntrFiscDifferents);
            }
        }

        #endregion

        #region Embouteilleur

        /// <summary>
        /// Méthode de contrôle lors du changement du champ d'action commerciale embouteilleur.
        /// Elle contrôle que l'embouteilleur de la mise en bouteille n'est pas indisponible.
        /// </summary>
        /// <param name="e">Evenement du contexte d'instance.</param>
        private static void ControlerEmbouteilleur(EntityInstancePropertyValidatingEventArgs<Stock.MisesBt, MisesBtView> e)
        {
            // A missing bottler is not an error here; only a bottler marked unusable is rejected.
            if (e.EntityView.EmbouteilleurUtilise != null && e.EntityView.EmbouteilleurUtilise.Inutilisable)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity]
                 .PropertiesRef[EmbouteilleurIdProperty.Name]
                 .Violations.Add(BusinessErrorKindsGestionCom.MiseBt.EmbouteilleurInutilisable,
                                 BusinessViolationLevel.Error,
                                 BusinessErrorResGestionCom.MiseBt.EmbouteilleurInutilisable);
            }
        }

        #endregion

        #region Coherence

        /// <summary>
        /// Méthode de contrôle lors du changement des champs d'action commerciale de la mise en bouteille.
        /// Elle contrôle que tous les produits obtenus dans la mise en bouteille correspondent aux caractéristiques du produit utilisé
        /// Elle contrôle que les lot / cuvée  / dépot soit cohérents avec les élément préenregistrés et permette de retrouver le lot.
        /// </summary>
        /// <param name="e">Evenement du contexte d'instance.</param>
        private static void ControlerCoherence(EntityInstancePropertyValidatingEventArgs<Stock.MisesBt, MisesBtView> e)
        {
            BusinessResult businessResult;
            var aDejaRegleMillesime = false;
            double degreProduitPrecedent = 0;

            // The RCA vintage rule is merged before the detail loop, so its error appears even
            // when there are no details.
            e.BusinessResult.Merge(ControlerPourRCA(e.EntityView));
            foreach (var detail in e.EntityView.Details)
            {
                #region Ajouter les messages des details

                // Each detail runs its own general consistency check; its result is merged only
                // when it holds violations, leaving the header result untouched otherwise.
                detail.Verifier_CoherenceGenerale(detail, out businessResult);
                if (businessResult.HasViolations())
                    e.BusinessResult.Merge(businessResult);

                #endregion

                #region MiseSaisieProduitCommercial

                // aDejaRegleMillesime limits the vintage error to one per validation, however many
                // details carry a different vintage, because the error points at a header field
                // rather than at the detail.
                if (!aDejaRegleMillesime && detail.VinAlcObtenu != null && detail.VinAlcObtenu.Millesime
                    && (e.EntityView.Module as SaisieMisesBtModule).MiseSaisieProduitCommercial
                    && !GuidHelper.IsEqual(e.EntityView.MillesimeObtenuId, detail.ProduitObtenu.MillesimeId))
                {
                    //Ajoute un message suivant contexte ou pas
                    e.BusinessResult.Merge(AjouterErreurSuivantContexte(e.EntityView));
                    // Once set, later details skip the vintage check entirely.
                    aDejaRegleMillesime = true;
                }

                #endregion

                #region Vérification du contrôle cohérence générale

                /* - Le type de VinAlc utilisé (VinAlcUtilise) doit être concerné par l'alcool pur.
                 * - Les produits obtenus ayant une quantité doivent avoir le même degré.
                 *0052111 : Il faut vérifier également avec celui de l'entête
                 */
                if (e.EntityView.VinAlcUtilise != null
                    && e.EntityView.Degre > 0
                    && ComptaMat.Parametre.VinAlcRules.EstConcerneParAlcoolPur(e.EntityView.VinAlcUtilise.TypeVinAlcId.GetValueOrDefault(), e.EntityView.VinAlcUtilise.QualiteAlcId, e.EntityView.VinAlcUtilise.DematLibelleFiscal)
                    && detail.ProduitObtenu != null
                    && detail.Quantite != 0
                    && detail.ProduitObtenu.Degre > 0)
                {
                    // degreProduitPrecedent is 0 until the first detail is checked, so that first
                    // degree is compared with the header Degre; later details are compared with
                    // the previous accepted degree. Example: header 12.5, details 12.5, 13, 12.5
                    // gives an error only on the second detail.
                    if ((degreProduitPrecedent > 0
                            && degreProduitPrecedent != detail.ProduitObtenu.Degre.Value)
                        || (degreProduitPrecedent == 0
                            && (detail.ProduitObtenu.Degre.Value != e.EntityView.Degre)))
                    {
                        // Setting -1 after a mismatch makes every later qualifying detail differ
                        // from it, so all following details with a quantity and a positive degree
                        // are also flagged, not only the first one that breaks the series.
                        degreProduitPrecedent = -1;
                        e.BusinessResult.EntitiesRef[detail.Entity]
                         .PropertiesRef[MisesBtDetailsView.ProduitIdProperty.Name]
                         .Violations.Add(BusinessErrorKindsGestionCom.MiseBt.DegreDifferent,
                                         BusinessViolationLevel.Error,
                                         BusinessErrorResGestionCom.MiseBt.DegreDifferent);
                    }
                    else
                    {
                        // Only a detail whose degree matched becomes the reference for the next
                        // one.
                        degreProduitPrecedent = detail.ProduitObtenu.Degre.Value;
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Méthode permettant d'ajouter une erreur suivant contexte
        /// </summary>
        /// <param name="misesBtView"></param>
        /// <returns></returns>
        private static BusinessResult AjouterErreurSuivantContexte(MisesBtView misesBtView)
        {
            var businessResult = new BusinessResult();
            // When either cellar register module is active the error points at the obtained
            // vintage; otherwise it points at the header vintage.
            if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif
                || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif)
            {
                businessResult.AddError(() => misesBtView.MillesimeObtenuId, BusinessErrorKindsGestionCom.MiseBt.MillesimeDifferent,
                                        BusinessErrorResGestionCom.MiseBt.MillesimeDifferent);
            }
            else
            {
                //0052150 : On pointe le millésime de l'entête et non de chaque produits
                businessResult.AddError(() => misesBtView.MillesimeId,
                                        BusinessErrorKindsGestionCom.MiseBt.MillesimeDifferent,
                                        BusinessErrorResGestionCom.MiseBt.MillesimeDifferent);
            }
            return businessResult;
        }

        /// <summary>
        /// Méthode permettant de controler pour RCA
        /// </summary>
        /// <param name="misesBtView"></param>
        /// <returns></returns>
        private static BusinessResult ControlerPourRCA(MisesBtView misesBtView)
        {
            // Applies only to a vintage wine that is not a reserve: the obtained vintage must be
            // filled in and equal to the header vintage, and a single error is added without a
            // target field.
            var businessResult = new BusinessResult();

            //Le vin doit être millésimé
            if (misesBtView.VinAlcUtilise != null && !misesBtView.VinAlcUtilise.EstReserve && misesBtView.VinAlcUtilise.Millesime)
            {
                //Controle de MillesimeObtinu
                if ((GuidHelper.IsNullOrEmpty(misesBtView.MillesimeObtenuId))
                    || !Object.Equals(misesBtView.MillesimeId, misesBtView.MillesimeObtenuId))
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.MiseBt.MillesimeObligatoire,
                                            BusinessErrorResGestionCom.MiseBt.MillesimeLotObligatoire);
                }
            }
            return businessResult;
        }

        #endregion

        /// <summary>
        /// Méthode de contrôle lors du changement des champs d'action commerciale de la mise en bouteille.
        /// Elle contrôle que l'article LotUtilise
        /// Elle contrôle que le degré
        /// Elle contrôle la Cohérence 
        /// </summary>
        /// <param name="e">Evenement du contexte d'instance.</param>
        private static void ControlerInformationsARenseigner(EntityInstancePropertyValidatingEventArgs<Stock.MisesBt, MisesBtView> e)
        {
            // Controle ou non pour projet
            if (Guid.Empty != e.EntityView.ProduitUtiliseId)
            {
                // La Cuvée coté produit utilisé est facultative
                if (!GuidHelper.IsNullOrEmpty(e.EntityView.CuveeUtiliseId) && e.EntityView.CuveeUtilise == null)
                {
                    // Only a cuvee id that is set but does not resolve to a cuvee is rejected; an
                    // empty id is allowed.
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity]
                     .PropertiesRef[CuveeUtiliseIdProperty.Name]
                     .Violations.Add(
                         BusinessErrorKindsGestionCom.Cuvee.CuveeInexistante,
                         BusinessViolationLevel.Error,
                         BusinessErrorResGestionCom.Cuvee.CuveeInexistante, ServiceProviderHelper<ICuveeService>.Instance.GetNotionCuveeResGenerique()
                     );
                }

                // Le Lot coté produit utilisé est facultatif
                // Si famille d'article avec détail de lot vrac ou Lot vrac obligatoire
                if (e.EntityView.LotUtilise == null && (e.EntityView.FamArtUtilise != null))
                {
                    // The lot becomes required only when the article family asks for bulk lot
                    // detail or makes a bulk lot mandatory; with no family the missing lot is
                    // accepted.
                    if ((e.EntityView.FamArtUtilise.StockDetailLotVrac == true) || (e.EntityView.FamArtUtilise.LotObligatoireVrac == true))
                    {
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity]
                         .PropertiesRef[LotUtiliseIdProperty.Name]
                         .Violations.Add(
                             BusinessErrorKindsGestionCom.MiseBt.LotUtiliseObligatoire,
                             BusinessViolationLevel.Error,
                             BusinessErrorResGestionCom.MiseBt.LotUtiliseObligatoire
                         );
                    }
                }
                // le champ Degré de l'en tête doit être >= 0, et renseigné si le VinAlc utilisé est concerné par l'alcool pur.
                if (e.EntityView.Degre < 0)
                {
                    // A negative degree is always an error; zero is checked only in the branch
                    // below.
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity]
                     .PropertiesRef[DegreProperty.Name]
                     .Violations.Add(
                         BusinessErrorKindsGestionCom.MiseBt.DegrePositif,
                         BusinessViolationLevel.Error,
                         BusinessErrorResGestionCom.MiseBt.DegrePositif
                     );
                }
                else if (e.EntityView.VinAlcUtilise != null && e.EntityView.Degre == 0
                         && ComptaMat.Parametre.VinAlcRules.EstConcerneParAlcoolPur(e.EntityView.VinAlcUtilise.TypeVinAlcId.GetValueOrDefault(), e.EntityView.VinAlcUtilise.QualiteAlcId, e.EntityView.VinAlcUtilise.DematLibelleFiscal)
                    )
                {
                    // A zero degree is refused only for a wine or alcohol type subject to pure
                    // alcohol; the message names the used product by its short label.
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity]
                     .PropertiesRef[DegreProperty.Name]
                     .Violations.Add(
                         BusinessErrorKindsCommon.ErreursCommunes.DegreObligatoire,
                         BusinessViolationLevel.Error,
                         BusinessErrorResGestionCom.Stock.DegreObligatoire, e.EntityView.ProduitUtilise.LibCourt
                     );
                }

                // Consistency checks run after the header fields so their errors are added to the
                // same result.
                ControlerCoherence(e);
            }

            // The entity rules are checked on the entity being updated, along with both wine or
            // alcohol types, used and obtained.
            e.BusinessResult.Merge(Stock.MisesBtRules.Controler(e.EntityView.UpdatingEntity, e.EntityView.VinAlcUtilise, e.EntityView.VinAlcObtenu));
        }

        #endregion
    }
}
