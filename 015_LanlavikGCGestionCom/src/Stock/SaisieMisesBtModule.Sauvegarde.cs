/*
 * Saves a bottling entry from this module in several steps. The obtained volume may first be split
 * across the selected tank contents, then missing product degrees are filled in, the bottler's
 * address is built, optional warnings are shown for sparkling wine and beer, and the gap volumes
 * are set from their motive. The bottling is then persisted through IMisesBtService, reloaded by
 * its new id, and the screen, navigation list and caches are refreshed. RepartirVolumeContenant
 * supplies the per-content volume map that SauverMiseBt passes to Sauver, and SauverMiseBt calls
 * ActiverIndicationLotObligatoire only when the ERP module is active. Violations from the steps
 * are gathered in one BusinessResult and reported at the end, while e.Success carries the outcome
 * and any early exit.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.SynchroERP;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.SaisieMisesBt;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;

#endregion

namespace Lanlavik.GC.GestionCom.Stock
{

    /// <summary>
    /// Module de saisie/modification d'une mise BT
    /// </summary>
    public partial class SaisieMisesBtModule :
        SaisieMetierUIItemModule<MisesBtUI, MisesBtUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>,
        INomencConsoView
    {

        /// <summary>
        /// Répartit le volume de la mise sur les contenus sélectionnés (logiciel cuverie uniquement)
        /// </summary>
        /// <param name="e">Paramètres d'exécution</param>
        /// <returns>Le volume à affecter par contenu</returns>
        private Dictionary<Guid, decimal> RepartirVolumeContenant(ExecutedEventArgs e)
        {
            // The map starts empty and stays empty unless this is the cellar software and the
            // bottling is not yet synchronized with the tanks; the caller passes it to Sauver in
            // every case.
            Dictionary<Guid, decimal> repartitionVolumeAAffecter = new Dictionary<Guid, decimal>();
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve && !CurrentEntity.MiseBt.EstMiseSynchroniseeAvecCuve)
            {
                //Récupération de la liste des contenus sélectionnés par l'utilisateur
                BusinessResult<IEnumerable<ContenuListe>> listeContenusResult = InstanceFor<ListeContenusUIService>().DonnerListe();
                // e.Success both reports the load and gates what follows: if the content list
                // fails to load, no split is computed and SauverMiseBt then skips the whole save.
                e.Success = CheckBusinessResult(listeContenusResult);
                if (e.Success)
                {
                    // The rule splits VolObtenu, VolEcart and VolAddition as an outgoing (Sortie)
                    // stock movement over the bottling's content list, and its out flag tells
                    // whether the user must confirm the split in a dialog.
                    BusinessResult<RepartitionVolumeContenants> repartirVolumeContenantResult = RepartitionVolumeContenantsRules.RepartirVolumeContenant(CurrentEntity.MiseBt.ListeContenuId, CurrentItem.MiseBt.VolObtenu, CurrentItem.MiseBt.VolEcart, listeContenusResult.Value, LibelleMvtRepartitionEnum.Produits, TitreRepartitionVolumeContenantEnum.Stock, StockCst.MvtStockSensCode.Sortie, out bool estRepartitionVolumeContenantNecessaire, CurrentItem.MiseBt.VolAddition);
                    e.Success = CheckBusinessResult(repartirVolumeContenantResult);
                    if (e.Success && estRepartitionVolumeContenantNecessaire)
                    {
                        // Closing the dialog with anything but Valid sets e.Success to false, so
                        // no volume is recorded and nothing is saved.
                        e.Success = RepartitionVolumeContenantFormProxy.Instance.ShowDialog(repartirVolumeContenantResult.Value) == DialogResult.Valid;
                    }
                    if (e.Success)
                    {
                        foreach (VolumeContenant volumeContenant in repartirVolumeContenantResult.Value.Contenants)
                        {
                            // Dictionary.Add throws ArgumentException if two contenants carry the
                            // same ContenuId; a contenant with no ContenuId is stored under
                            // Guid.Empty.
                            repartitionVolumeAAffecter.Add(volumeContenant.ContenuId.GetValueOrDefault(), volumeContenant.Volume);
                        }
                    }
                }
            }
            return repartitionVolumeAAffecter;
        }

        /// <summary>
        /// Procédure de sauvegarde d'une mise BT
        /// </summary>
        /// <param name="e">Paramètres d'exécution</param>
        private void SauverMiseBt(ExecutedEventArgs e)
        {
            BusinessResult resultat;

            // The split runs first because the user can still cancel in its dialog before anything
            // is written or any product is updated.
            Dictionary<Guid, decimal> repartitionVolumeAAffecter = RepartirVolumeContenant(e);

            // When the split failed or was cancelled, the method ends here without raising any
            // violation, and e.Success stays false.
            if (e.Success)
            {
                Guid newId = Guid.Empty;
                // viol collects the violations of every later step; the save block below runs only
                // while it is still clean, and it is reported once at the end.
                BusinessResult viol = new BusinessResult();

                // Maj du degré des produits utilisés s'il est à 0
                if (viol.IsSuccess && CurrentItem.MiseBt.Degre.GetValueOrDefault() != 0 && CurrentItem.MiseBt.VinAlcUtilise != null)
                {
                    // Only products that have no degree, or a degree of 0, receive the bottling's
                    // degree. For example, with Degre 12.5, a detail whose product has no degree
                    // is added to the list, while one at 11 is left as it is.
                    List<Guid> produitlist = new List<Guid>();
                    // En saisie tire bouché on ne fait rien, le produit existe ou non on le laisse.
                    if (!MiseSaisieTireBouche)
                    {
                        foreach (var det in CurrentItem.MiseBt.Details)
                        {
                            if (det.ProduitObtenu != null && (!det.ProduitObtenu.Degre.HasValue || det.ProduitObtenu.Degre.Value == 0))
                            {
                                produitlist.Add(det.ProduitId);
                            }
                        }
                    }

                    if (produitlist.Count > 0)
                    {
                        BusinessResult brMajViol;
                        // One call updates all collected products; Degre.Value cannot be null here
                        // because the enclosing test required a non-zero degree.
                        ArticleInteropServiceProxy.Instance.MajDegre(produitlist, CurrentItem.MiseBt.Degre.Value, out brMajViol);

                        // Only violations are merged, so a clean result leaves viol untouched.
                        if (brMajViol.HasViolations())
                        {
                            viol.Merge(brMajViol);
                        }
                    }

                }

                // The address stays null when no bottler is set or the supplier cannot be loaded,
                // and Sauver then receives null.
                string adresseEmbouteilleur = null;
                if (!(GuidHelper.IsNullOrEmpty(CurrentEntity.MiseBt.EmbouteilleurId)))
                {
                    BusinessResult brFourn;
                    var fourn = TiersInteropServiceProxy.Instance.ChargerFournParGuid(CurrentEntity.MiseBt.EmbouteilleurId.Value, out brFourn);
                    // The load result is merged unconditionally, so a failed supplier load makes
                    // viol fail and skips the save block below.
                    viol.Merge(brFourn);
                    // The full address is built from the supplier's billing address; the country
                    // goes into two slots and empty strings fill the unused ones.
                    if (viol.IsSuccess && fourn != null)
                        adresseEmbouteilleur = AdressePostaleRules.AdresseComplete(string.Empty, fourn.AdresFac.Nom, fourn.AdresFac.Prenom, fourn.AdresFac.Libelle, string.Empty, fourn.AdresFac.Cp, fourn.AdresFac.Commune, fourn.AdresFac.Pays, string.Empty, fourn.AdresFac.Pays);
                }

                // Persisting happens only when the degree update and the supplier load produced no
                // violation.
                if (viol.IsSuccess)
                {
                    // mise is the entity sent to Sauver, so the changes below to liqueurs,
                    // additional products and gaps alter what gets saved.
                    MisesBt mise = CurrentEntity.MiseBt;

                    //Evolution 16194 : Affichage des mesages pour les mises effervescentes sans volume d'additions
                    if (EstConcerneGroupeEffervescents() && CurrentItem.VinAlc != null)
                    {
                        if (CurrentItem.VinAlc.TypeVinAlcId.HasValue)
                        {
                            if (VinAlcRules.EstVinEffervescent(CurrentItem.VinAlc.TypeVinAlcId.Value))
                            {
                                bool mvtAdditionSaisi = false;
                                //Données volume d'addition + saisie d'addition (liqueur ou produit additionnel)
                                SaisieMisesBtAdditionEffervescentModule saisieMiseBtAdditionEffervescentModule = this.Submodule;
                                // The addition data is taken only when the submodule exists and
                                // validates; EndEdit commits its pending edits before
                                // CurrentEntity is read.
                                if (saisieMiseBtAdditionEffervescentModule != null && saisieMiseBtAdditionEffervescentModule.Validate(System.Globalization.CultureInfo.CurrentUICulture))
                                {
                                    saisieMiseBtAdditionEffervescentModule.EndEdit();
                                    // Both lists are cleared so that only the chosen addition type
                                    // is saved. For example, TypeAddition Liqueur with two
                                    // liqueurs entered gives the bottling those two liqueurs and
                                    // no additional products.
                                    mise.Liqueurs.Clear();
                                    mise.ProduitsAdditionnels.Clear();
                                    switch (saisieMiseBtAdditionEffervescentModule.CurrentEntity.TypeAddition)
                                    {
                                        case TypeAdditionEnum.Liqueur:
                                            if (saisieMiseBtAdditionEffervescentModule.CurrentEntity.Liqueurs.Any())
                                            {
                                                mvtAdditionSaisi = true;
                                                mise.Liqueurs.AddRange(saisieMiseBtAdditionEffervescentModule.CurrentEntity.Liqueurs);
                                            }
                                            break;
                                        case TypeAdditionEnum.Produit:

                                            if (saisieMiseBtAdditionEffervescentModule.CurrentEntity.ProduitsAdditionnels.Any())
                                            {
                                                mvtAdditionSaisi = true;
                                                mise.ProduitsAdditionnels.AddRange(saisieMiseBtAdditionEffervescentModule.CurrentEntity.ProduitsAdditionnels);
                                            }
                                            break;
                                    }
                                }

                                //Affichage du message pour les effervescents sans volume d'addition
                                if (!mvtAdditionSaisi && !CurrentEntity.MiseBt.EstMiseSynchroniseeAvecCuve)
                                {
                                    // This setting decides whether the "no addition" warning
                                    // appears for a sparkling wine with no addition entered,
                                    // unless the bottling is already synchronized with the tanks.
                                    BusinessResult<bool> brMsgMiseBtSansAddition = ServiceProviderHelper<IParamStockService>.Instance.VoirMsgMiseBtEffervescentSansAddition();

                                    // A failed read of the setting ends the save and sets
                                    // e.Success to false.
                                    if (!CheckBusinessResult(brMsgMiseBtSansAddition))
                                    {
                                        e.Success = false;
                                        return;
                                    }
                                    if (brMsgMiseBtSansAddition.Value)
                                    {
                                        using (var msgOption = new MessageOptionnelForm())
                                        {
                                            var messageOptionnelParam = new MessageOptionnelParam
                                            {
                                                Message = ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.MiseBt.AvertissementMsgMiseSansAddition),
                                                Titre = ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.MiseBt.AvertissementTitreMiseSansAddition)
                                            };
                                            // Ignore aborts the save with e.Success false. Valid
                                            // continues, and if "do not show again" is ticked the
                                            // setting is stored as false so later saves skip the
                                            // warning. Any other result also lets the save go on.
                                            var resultDialog = msgOption.ShowDialog(messageOptionnelParam);
                                            switch (resultDialog)
                                            {
                                                case DialogResult.Ignore:
                                                    e.Success = false;
                                                    return;

                                                case DialogResult.Valid:
                                                    if (msgOption.NePlusVoirMsg)
                                                    {
                                                        ServiceProviderHelper<IParamStockService>.Instance.SauverVoirMsgMiseBtEffervescentSansAddition(false);
                                                    }
                                                    break;
                                            }
                                        }
                                    }

                                }
                            }
                        }

                    }

                    //Evolution 16194 : Affichage du message pour les mises en biere sans volume d'addition
                    if (CurrentItem.VinAlc != null)
                    {
                        if (CurrentItem.VinAlc.TypeVinAlcId.HasValue)
                        {
                            // For beer, the warning depends only on the setting, whatever
                            // additions were entered.
                            if (CurrentItem.VinAlc.TypeVinAlcId.Value == EnumHelper.GetNumericValue(TypeVinAlcEnum.Biere))
                            {
                                BusinessResult<bool> brMsgMiseBtSansAddition = ServiceProviderHelper<IParamStockService>.Instance.VoirMsgMiseBtBiere();

                                // CheckBusinessResult reports a failed read of the setting, and
                                // the save then ends before anything is written.
                                if (!CheckBusinessResult(brMsgMiseBtSansAddition))
                                {
                                    return;
                                }
                                if (brMsgMiseBtSansAddition.Value)
                                {
                                    using (var msgOption = new MessageOptionnelForm())
                                    {
                                        var messageOptionnelParam = new MessageOptionnelParam
                                        {
                                            Message = ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.MiseBt.AvertissementMsgMiseBtBiere),
                                            Titre = ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.MiseBt.AvertissementTitreMiseBtBiere)
                                        };
                                        // The dialog works like the sparkling one: Ignore cancels,
                                        // and Valid with "do not show again" stores the setting as
                                        // false, this time with the store result passed to
                                        // CheckBusinessResult.
                                        var resultDialog = msgOption.ShowDialog(messageOptionnelParam);
                                        switch (resultDialog)
                                        {
                                            case DialogResult.Ignore:
                                                e.Success = false;
                                                return;

                                            case DialogResult.Valid:
                                                if (msgOption.NePlusVoirMsg)
                                                {
                                                    CheckBusinessResult(ServiceProviderHelper<IParamStockService>.Instance.SauverVoirMsgMiseBtBiere(false));
                                                }

                                                break;
                                        }
                                    }
                                }

                            }
                        }
                    }


                    //Indépendamment du paramétrage des écarts et du formatage du volume en sortie, on cherche à écarter le cas ou le VolLies et le VolPert seraient de signe opposé.
                    //On met donc à jour leur valeur suivant le motif. Le backend fera ensuite le mouvement correspondant à leur valeur.
                    foreach (var ec in mise.Ecarts)
                    {
                        // A gap with motive Lies takes VolLies and every other motive takes
                        // VolPerteEmb. For example, one Lies gap and one other gap receive VolLies
                        // and VolPerteEmb respectively.
                        if (object.Equals(ec.MotifEcartId, ParametreCst.MotifEcartCode.Lies))
                        {
                            ec.Volume = CurrentItem.MiseBt.VolLies;
                        }
                        else
                        {
                            ec.Volume = CurrentItem.MiseBt.VolPerteEmb;
                        }
                    }

                    // #49094 Activation de l'indicateur "Lot Obligatoire" sur les produits obtenus à la mise.
                    if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif)
                        viol.Merge(ActiverIndicationLotObligatoire());

                    // Just before this, when the ERP module is active, the lot-required flags are
                    // set and their violations merged; those violations do not stop the call to
                    // Sauver below.
                    var estRegistreDeCave = ApplicationRules.EstRegistreDeCave(UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);
                    // Sauver returns its own violations and outputs the new id used to reload the
                    // bottling. It also receives the address, the cellar flag, the content volume
                    // map, the ERP and register flags, and the obtained cellar product.
                    var viol2 = ServiceProviderHelper<IMisesBtService>.Instance.Sauver(mise, ExoComptaNegociant, adresseEmbouteilleur, out newId,
                                                        UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve,
                                                        repartitionVolumeAAffecter,
                                                        UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif,
                                                        estRegistreDeCave,
                                                        CurrentItem.MiseBt.ProduitCuverieObtenuId);

                    // On success, the bottling's content lists are copied from the main cache into
                    // the entry cache, and both the content and container list caches are then
                    // invalidated so their next read reloads them.
                    if (viol2.HasViolations())
                    {
                        viol.Merge(viol2);
                    }
                    else
                    {
                        //Recopie des caches listes de contenus et contenants
                        BusinessResult brRecopie = new BusinessResult();
                        InstanceFor<ListeContenusUIService>().CopierContenusListesDuCachePrincipalVersCacheSaisie(CurrentEntity.MiseBt.ListeContenuId, ref brRecopie);
                        viol.Merge(brRecopie);

                        //Invalidation des caches des listes de contenus et contenants
                        InstanceFor<ListeContenusUIService>().InvaliderListe();
                        InstanceFor<ListeContenantsUIService>().InvaliderListe();
                    }
                }

                MisesBtUI res = null;
                // Reloading and UI refresh happen only if every previous step, including Sauver,
                // left viol clean.
                if (viol.IsSuccess)
                {
                    // Cost prices are updated only when stock valuation is on and manufacturing is
                    // valued at cost price. Each detail's PrixUnitaire is turned into text with
                    // the current UI culture, so 4.5 becomes "4,5" under a French culture.
                    if (this.ParamStock != null && this.ParamStock.ValorisationStock
                        && this.ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PrixRevient)
                    {
                        // Mis à jour du prix de Revient utilisé pour la valorisation physique.
                        List<ArticlePrixRevient> articlePrixRevientToUpdate = new List<ArticlePrixRevient>();
                        foreach (var det in CurrentItem.MiseBt.Details)
                            articlePrixRevientToUpdate.Add(new ArticlePrixRevient { PrixRevient = Convert.ToString(det.PrixUnitaire, System.Globalization.CultureInfo.CurrentUICulture), ProduitId = det.ProduitId });
                        viol.Merge(PrixRevientUIService.MettreAJourPrixRevient(articlePrixRevientToUpdate));
                    }

                    // IsAdded is read before the reload and decides whether the navigation list
                    // gets a new element or an update to an existing one.
                    bool estRajout = CurrentItem.IsAdded;
                    // The bottling is reloaded by newId so the screen shows values computed on
                    // save, such as the piece number and container codes.
                    res = TransfererEntiteVersUIEntite(ServiceProviderHelper<IMisesBtService>.Instance.ChargerParId(newId, out List<ContenuListe> contenusCaveList, out resultat));

                    if (resultat.HasViolations())
                        viol.Merge(resultat);

                    // A null reload result skips the UI refresh and makes e.Success false below.
                    if (res != null)
                    {
                        //Affichage du numéro de mouvement s'il est différent
                        if (CurrentEntity.MiseBt.NrPiece != res.MiseBt.NrPiece)
                        {
                            CurrentEntity.MiseBt.NrPiece = res.MiseBt.NrPiece;
                            MisesBtView.MisesBtViewInstance.RaisePropertiesChanged(CurrentItem.MiseBt);
                        }
                        CurrentEntity.MiseBt.EstMiseSynchroniseeAvecCuve = res.MiseBt.EstMiseSynchroniseeAvecCuve;
                        // SetValueWithoutEdit writes server-computed values without opening an
                        // edit on the item.
                        CurrentItem.MiseBt.SetValueWithoutEdit(MisesBtView.LiesContenuIdProperty, res.MiseBt.LiesContenuId);
                        //On met à jour le code contenant saisie dans l'UI avec la valeur calculée (mais non renseignée par l'utilisateur)
                        foreach (var detailUI in CurrentItem.MiseBt.Details)
                        {
                            // Details are matched by Id; a screen detail that is not found in the
                            // reloaded record keeps its current container code.
                            MisesBtDetails detailsMise = res.MiseBt.Details.FirstOrDefault(d => GuidHelper.IsEqual(d.Id, detailUI.Id));
                            if (detailsMise != null)
                            {
                                detailUI.SetValueWithoutEdit(MisesBtDetailsView.CodeContenantProperty, detailsMise.CodeContenant);
                            }
                        }

                        if (estRajout)
                        {
                            // For a new bottling, the bottler is remembered as the default for the
                            // next entry.
                            EmbouteilleurIdParDefaut = CurrentEntity.MiseBt.EmbouteilleurId;
                            Manager.AjouterElement(MisesBtVersListeNavigationTransformation(CurrentEntity.MiseBt));
                        }
                        else
                        {
                            Manager.ModifierElement(MisesBtVersListeNavigationTransformation(CurrentEntity.MiseBt));
                        }
                    }

                    //Maj du DP VinAlcUIService et VinAlcMillesimeUIService si nécessaire
                    //en cas de maj done (donc vinAlcUtilise non null) et degré <> 0
                    if (CurrentItem.MiseBt != null)
                    {
                        // The wine and alcohol caches are invalidated only when the degree the
                        // bottling relies on may have changed, which requires a non-zero degree
                        // and a product in use.
                        if (CurrentItem.MiseBt.Degre.GetValueOrDefault() != 0 && CurrentItem.MiseBt.VinAlcUtilise != null)
                        {
                            if (CurrentItem.MiseBt.VinAlcUtilise.Millesime)
                            {
                                if (!GuidHelper.IsNullOrEmpty(CurrentItem.MiseBt.MillesimeId))
                                {
                                    BusinessResult getViol;
                                    // Charger le millésime en cours d'utilisation
                                    var millesime = ParametreComptaMatDataProvider.VinAlcMillesimeUIService.DonnerElementParEntityKey(CurrentItem.MiseBt.VinAlcUtilise.Id, CurrentItem.MiseBt.MillesimeId.Value, out getViol);
                                    // A violation raised while loading the vintage is reported
                                    // here, separately from viol.
                                    ThrowBusinessResult(getViol);

                                    // Si le degré a été modifié lors de la mise BT 
                                    if (millesime == null || !MathHelper.IsDoubleNull(CurrentItem.MiseBt.VinAlcUtilise.DegreNonMillesime - millesime.Degre))
                                        ParametreComptaMatDataProvider.VinAlcMillesimeUIService.InvaliderListe();
                                }
                            }
                            else
                            {
                                // Si le degré a été modifié lors de la mise BT 
                                if (!MathHelper.IsDoubleNull(CurrentItem.MiseBt.VinAlcUtilise.DegreNonMillesime - CurrentItem.MiseBt.Degre.Value))
                                    ParametreComptaMatDataProvider.VinAlcUIService.InvaliderListe();
                            }
                        }
                    }
                }

                // Success requires both a reloaded record and no violation at all.
                e.Success = res != null && viol.IsSuccess;

                //Gestion des violations sur la sauvegarde
                if (viol.HasViolations())
                {
                    // All violations gathered during the save are reported together here, whether
                    // or not the save itself went through.
                    this.ThrowBusinessResult(viol);
                }
            }
        }

        /// <summary>
        /// Fonction d'activation des produits obtenus à la mise avec l'indicateur "Lot obligatoire" (ou de leur famille d'articles dans le cas du produit = article de TireBouche) et invalidation des DPs associés
        /// </summary>
        /// <remarks>Cette fonction n'est à éxécuter que dans le cas de l'existence du module ERP.</remarks>
        /// <returns>Le résultat métier de cette maj</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DontCatchGeneralExceptionTypes", Justification = "Utilisation dans le cadre d'un bloc globale de gestion des erreurs")]
        public BusinessResult ActiverIndicationLotObligatoire()
        {
            // Only details with a positive quantity are handled, and violations are merged while
            // the loop goes on to the next detail after a failure.
            BusinessResult viol = new BusinessResult();
            foreach (var detail in CurrentItem.MiseBt.Details)
            {
                if (detail.Quantite > 0)
                {
                    // A bulk wine/alcohol product does not get the flag itself; its article family
                    // is flagged for tire-bouché lots instead.
                    if (!Equals(detail.ProduitObtenu.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC))
                    {
                        //Mise à jour du produit (en client car l'article appartient au service de stock)
                        if (!detail.ProduitObtenu.IndicationLot)
                        {
                            // The product is updated only if its flag is not already set, and its
                            // product caches are invalidated only when the update succeeds.
                            var viol3 = ArticleInteropServiceProxy.Instance.MajIndicationLotObligatoire(detail.ProduitObtenu.Id, true);
                            viol.Merge(viol3);
                            if (viol3.IsSuccess)
                            {
                                //Invalidation caches produits
                                InstanceFor<ProduitDataProvider>().ProduitUIService.InvaliderElement(detail.ProduitObtenu.Id);
                                InstanceFor<ProduitDataProvider>().ProduitBaseUIService.InvaliderElement(detail.ProduitObtenu.Id);
                            }
                        }
                    }
                    else
                    {
                        //Il faut mettre à jour la FA du produit obtenu n'est pas en lot obligatoire
                        FamArt famArt = detail.FamArtObtenu;
                        if (famArt != null)
                        {
                            if (!famArt.LotObligatoireTireBouche)
                            {
                                // The flag is set on the family object before ModifierFamArt sends
                                // it, and the family list cache is invalidated only when the save
                                // succeeds.
                                famArt.LotObligatoireTireBouche = true;
                                FamArtInteropServiceProxy.Instance.ModifierFamArt(famArt, out BusinessResult viol3);
                                viol.Merge(viol3);
                                if (viol3.IsSuccess)
                                {
                                    //Invalidation du cache des FA
                                    InstanceFor<ProduitDataProvider>().FamArtUIService.InvaliderListe();
                                }
                            }
                        }
                    }
                }
            }

            // The returned result merges every product and family update, and SauverMiseBt adds it
            // to its own violations.
            return viol;
        }



    }

}
