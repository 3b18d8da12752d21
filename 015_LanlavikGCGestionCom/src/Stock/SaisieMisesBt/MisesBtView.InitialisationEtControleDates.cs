#region Références

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.ComponentModel.DataAnnotations;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Entities.Criteria;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.BonsEntree;
using Lanlavik.GC.GestionCom.Stock.BonsSortie;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Restrictions;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Froms;
using Lanlavik.GC.GestionCom.Referentiels.Fournisseurs;
using Lanlavik.GC.Cuverie.UIEntities;
using Lanlavik.GC.GestionCom.Stock.Mouvements;
using Lanlavik.Data;
using System.Linq.Expressions;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.Cuverie.Planification;
using CfgParams = Lanlavik.GC.ComptaMat.Parametre;
using GCGestCommEntities = Lanlavik.GC.GestionCom.Produits.Froms;

#endregion
namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    /// <content>
    /// définition de la vue de <see cref="MisesBt"/>.
    /// </content>
    public partial class MisesBtView
    {

        #region Propriétés

        #endregion

    #region Evenements

        /// <summary>
        /// Evénement déclenché avant l'initialisation de l'instance de la vue.
        /// </summary>
        /// <param name="sender">Vue.</param>
        /// <param name="e">Paramètres de l'évenement.</param>
        private static void MisesBtViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MisesBt, MisesBtView> e)
        {

            ////Génération de l'id
            e.NewEntity.Id = Guid.NewGuid();

            
            // Default parameters are only loaded for the tank or ERP configurations. Otherwise the
            // new entity only receives its generated Id.
            if (ApplicationRules.EstCuveOuERP(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif))
                {
                    //Les paramètres généraux Cuverie et Intervention sont chargés à la volée pour préinit les valeurs
                    BusinessResult oBrLocal;

                    // The cast assumes the provider returns a ParamGeneral. Module is used here
                    // before the null check made for the intervention parameters below.
                    ParamGeneral oParamGeneral = ((ParamGeneral)
                                       (e.EntityView.Module.InstanceFor<ParametresDataProvider>().ParamGeneralUIService.
                                                      DonnerElement(out oBrLocal)));
                    e.EntityView.CheckBusinessResult(oBrLocal);

                    ParamIntervention oParamIntervention = null;
                    if (e.EntityView.Module != null)
                    {
                        BusinessResult oBrLocal1;
                        oParamIntervention =
                            ((ParamIntervention)(e.EntityView.Module)
                                                   .InstanceFor<ParametresDataProvider>().ParamInterventionUIService.
                                                   DonnerElement(out oBrLocal1));
                        // The intervention result is merged into the general-parameter result and
                        // checked again, so a failure from either service is reported through the
                        // one result.
                        oBrLocal.Merge(oBrLocal1);
                        e.EntityView.CheckBusinessResult(oBrLocal);
                    }
            
                    // Pré-initialise l'heure avec l'heure courante
                    if (oParamGeneral != null
                                && oParamGeneral.UtiliserHeureCourante
                                && oParamIntervention != null
                                && oParamIntervention.UtiliserHeure)
                    {
                        DateTime dtHeureCourante = HeureHelper.DonnerHeureCourante();
                        // The seconds are dropped so the time is kept to the minute, e.g. 14:32:47
                        // becomes 14:32:00. Sub-second parts of the current time are not removed.
                        e.NewEntity.Heure = dtHeureCourante.AddSeconds(-dtHeureCourante.Second);
                    }
                }
        }

        /// <summary>
        /// Evénement déclenché quand la vue MisesBt est initialisée.
        /// </summary>
        /// <param name="sender">Vue.</param>
        /// <param name="e">Paramètres de l'évenement.</param>
        private static void MisesBtViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<MisesBt, MisesBtView> e)
        {

            #region VolEnCaveProduitId

            // On initialise Id du produit associé au volume en Cave,
            // Lors de son chargement dans la méthode "InitVolEnCave", la propriété est différente de System.Guid.Empty (Valeur par défaut)
            e.EntityView._volEnCaveProduitId = new System.Guid();

            // Si il n'y a pas de produit utilisé on met le produit de la latte à vin pour retrouver les tireBouche associés  pour avoir un volume en cave
            if (e.EntityView.ProduitUtiliseKey == null)
            {
                // An empty list product stands in for the drawn product so that a key always
                // exists before RenseignerProduitUtiliseKey runs.
                var oProduitUtilise = new Lanlavik.GC.GestionCom.Produits.ProduitListe() { };
                e.EntityView.ProduitUtiliseKey = Lanlavik.Data.EntityKey.Create(oProduitUtilise);
            }

            #endregion

            #region ProduitUtiliseKey

            // Si il a déjà des details associés -> _DetailsListe non vide; on regarde ce qu'il y'a dedans
            if (e.EntityView.Details.Count == 0)
            {
                /* Si ProduitUtilise n'a pas de valeur ou ProduitUtilise est null (pas en cache), on prend la configuration par défaut. Sinon :
                 * Si ProduitUtilise est du vin alcool vrac -> Lanlavik.GC.GestionCom.Produits.Produit.Classe est de classe ProduitVinAlcoolVrac (et son TypeProduitId == PRODUIT_VIN_ALCOOL_VRAC) -> tire bouche à OUI
                 * Sinon (si l'utilisé n'est pas VIN ALCOOL VRAC ou si on saisit pour la première fois) on reprend la valeur du paramètre par défaut_Sinon -> Tire bouche à NON
                 */
                if(GuidHelper.IsNullOrEmpty(e.EntityView.ProduitUtiliseId) || e.EntityView.ProduitUtilise == null)
                {
                    (e.EntityView.Module as SaisieMisesBtModule).MiseSaisieTireBouche = (e.EntityView.Module as SaisieMisesBtModule).ParamGeneralMiseSaisieTireBouche;
                }
                else if (string.Equals(e.EntityView.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase) &&
                    (e.EntityView.Module as SaisieMisesBtModule).MisesBtIntervention == null)
                {
                    (e.EntityView.Module as SaisieMisesBtModule).MiseSaisieTireBouche = true;
                }
                else
                {
                    (e.EntityView.Module as SaisieMisesBtModule).MiseSaisieTireBouche = (e.EntityView.Module as SaisieMisesBtModule).ParamGeneralMiseSaisieTireBouche;
                }
            }
            else
            {
                bool bPremierProduitObtenu = false;
                bool bPremierProduitObtenuAutre = false;
                // On boucle sur les liens pour déterminer la valeur de la propriété _MiseSaisieTireBouche
                foreach (var oMisesBtDetail in e.EntityView.Details)
                {
                    // When no obtained product is set, no detail line can decide, and the general
                    // parameter value is used.
                    if (!GuidHelper.IsNullOrEmpty(e.EntityView.ProduitObtenuId))
                    {
                        // On regarde s'il y a l'un des produits obtenus est du vin alcool vrac pour le controle SDC:265285
                        if (GuidHelper.IsEqual(e.EntityView.ProduitObtenuId, oMisesBtDetail.ProduitId) ||
                            ProduitRules.EstProduitVinAlcoolVrac(oMisesBtDetail.ProduitObtenu))
                        {
                            bPremierProduitObtenu = true;
                            break;
                        }
                        // On regarde s'il y a l'un des produits obtenus est un alcool non vrac pour le controle SDC:265285
                        else if (!GuidHelper.IsEqual(e.EntityView.ProduitObtenuId, oMisesBtDetail.ProduitId) &&
                                 ProduitRules.EstProduitVinAlcoolNonVrac(oMisesBtDetail.ProduitObtenu))
                        {
                            bPremierProduitObtenuAutre = true;
                            break;
                        }
                    }
                }
                if (bPremierProduitObtenu)
                {
                    (e.EntityView.Module as SaisieMisesBtModule).MiseSaisieTireBouche = true;
                }
                else if (bPremierProduitObtenuAutre)
                {
                    (e.EntityView.Module as SaisieMisesBtModule).MiseSaisieTireBouche = false;
                }
                else
                {
                    (e.EntityView.Module as SaisieMisesBtModule).MiseSaisieTireBouche = (e.EntityView.Module as SaisieMisesBtModule).ParamGeneralMiseSaisieTireBouche;
                }

            }

            RenseignerProduitUtiliseKey(e.EntityView);
            #endregion

            #region Calcul VolEcart, VolLies*, VolAddition, VolRestant
            // VolRestant is the cave volume minus the volume drawn, e.g. 1000 in cave and 750
            // drawn leaves 250. An empty VolEnCave or VolUtilise counts as 0.
            e.EntityView.VolRestant = e.EntityView.VolEnCave.GetValueOrDefault() - e.EntityView.VolUtilise.GetValueOrDefault();
            e.EntityView.VolAddition = CalculerVolumeAdditionnel(e.EntityView);
            // The discrepancy is drawn plus added minus obtained, e.g. 750 drawn + 20 added - 760
            // obtained = 10. It must run after VolAddition is set on the line above, and VolObtenu
            // falls back to 0 when either volume is empty.
            e.EntityView.VolEcart = e.EntityView.VolUtilise.GetValueOrDefault() + e.EntityView.VolAddition - e.EntityView.VolObtenu;
            #endregion Calculs

            #region Calcul de l'écart par défaut en fonction des motifs écarts présents (motifs pertes emb présent ou non)
            // Only discrepancy lines with a non-zero volume are counted. A null volume is not
            // equal to 0, so it is counted as well.
            int motifEcartCount = 0;
            string dernierMotifEcartId = null;

            foreach (MisesBtEcartsView item in e.EntityView.Ecarts)
            {
                if (item.Volume != 0)
                {
                    motifEcartCount++;
                    dernierMotifEcartId = item.MotifEcartId;
                }
            }

            // With exactly one counted reason, that reason becomes the default. With none, the
            // bottling-loss reason is used. With several, there is no single default, so it is
            // left null.
            if (motifEcartCount == 1)
            {
                e.EntityView.EcartIdParDefaut = dernierMotifEcartId;
            }
            else if (motifEcartCount == 0)
            {
                e.EntityView.EcartIdParDefaut = CfgParams.ParametreCst.MotifEcartCode.PertesEmb;
            }
            else
            {
                e.EntityView.EcartIdParDefaut = null;
            }
            
            #endregion

            #region Calcul LiesOuPertesEmb
            e.EntityView.HeureEnMinutes = e.EntityView.Heure.HasValue ? HeureHelper.ConvertirDateTimeEnMinutes(e.EntityView.Heure.Value) : ((int?)null);
            // Every reason other than the lees code is treated as a bottling loss. If several such
            // lines exist, the last one in the list wins instead of being summed.
            foreach (var item in e.EntityView.Ecarts)
            {
                if(string.Equals(item.MotifEcartId, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MotifEcartCode.Lies, StringComparison.OrdinalIgnoreCase))
                {
                    e.EntityView.VolLies = item.Volume.GetValueOrDefault(); 
                }
                else
                {
                    e.EntityView.VolPerteEmb = item.Volume.GetValueOrDefault(); 
                }
            }
            #endregion Calcul LiesOuPertesEmb

            
        }

        /// <summary>
        /// Retourne la somme des volumes additionels (liqueurs ou produits additionnels), zéro s'il n'y en a pas.
        /// </summary>
        /// <param name="miseBTView">Vue de la mise en bouteille.</param>
        /// <returns>Somme des volumes additionels.</returns>
        private static decimal CalculerVolumeAdditionnel(MisesBtView miseBTView)
        {
            // Only the entity being edited is read, so liqueurs or additional products not yet
            // saved are included.
            var entite = miseBTView.UpdatingEntity;
            decimal? decVolAdditionnel = null;
            
            //SDC:52831 -> On empêche la saisie de produits additionnels et de liqueurs à la fois.
            if (entite.Liqueurs.Any())
            {
                // Liqueurs take precedence. Additional products are only summed when there are no
                // liqueurs, because the two cannot both be entered. Null line volumes are skipped
                // by Sum.
                decVolAdditionnel =
                entite.Liqueurs.Sum(liqueur => liqueur.Volume);
            }
            else if (entite.ProduitsAdditionnels.Any())
            {
                decVolAdditionnel =
                entite.ProduitsAdditionnels.Sum(mcr => mcr.Volume);
            }

            // With no lines at all, the result is zero rather than null.
            return decVolAdditionnel.HasValue ? decVolAdditionnel.Value : decimal.Zero;
        }
        /// <summary>
        /// Evénement déclenché lorsque la propriété ProduitUtiliseDepotId sera changée.
        /// </summary>
        /// <param name="sender">Vue.</param>
        /// <param name="e">Paramètres de l'évenement.</param>
        private void ProduitUtiliseDepotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBt, MisesBtView, Guid> e)
        {
            if (IsEditing)
            {
                // Changing the depot clears the chosen location, since it belonged to the previous
                // depot.
                if (!GuidHelper.IsNullOrEmpty(e.EntityView.EmplacementUtiliseId))
                {
                    e.EntityView.EmplacementUtiliseId = null;
                }

                // Si on saisit sur le meme depot, le dépot d'origine et le dépot d'arrivée sont les memes
                if (!GuidHelper.IsEqual(e.EntityView.ProduitUtiliseDepotId, e.EntityView.VinObtenuDepotId) && !GuidHelper.IsNullOrEmpty(e.EntityView.ProduitUtiliseDepotId))
                {
                    e.EntityView.VinObtenuDepotId = e.EntityView.ProduitUtiliseDepotId;
                }

                // The containers and their contents are only cleared during editing. The cave
                // stock below is refreshed in every case.
                ViderContenantsEtContenus();
            }

            // Pour mettre à jour le stock en cave disponible
            e.EntityView.RechercherStockEnCave();
        }

        /// <summary>
        /// Controle de la date de saisie en rapport avec la campagne et la DRM
        /// </summary>
        /// <param name="e">Parametre d'evenement.</param>
        private static void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<MisesBt, MisesBtView> e)
        {
            if (e.EntityView.Dt.HasValue)
            {
                // Génération de la liste des produits sélectionnés traités dans le controle 
                List<System.Guid> listeProdId = new List<System.Guid>();
                // The names refer to products, but this list holds the two depot ids. A duplicate
                // is not added when both depots are the same.
                listeProdId.Add(e.EntityView.ProduitUtiliseDepotId);
                if (!listeProdId.Contains(e.EntityView.VinObtenuDepotId))
                    listeProdId.Add(e.EntityView.VinObtenuDepotId);

                // 1. Controle date dans campagne ouverte
                BusinessResult<Boolean> brCampagne = Lanlavik.ServiceModel.ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(e.EntityView.SocieteId, listeProdId, e.EntityView.Dt.Value);

                // The campaign result is merged first, so a service error stops the later checks.
                // The out-of-campaign error is only added when the call itself succeeded.
                e.BusinessResult.Merge(brCampagne);
                if (e.BusinessResult.IsSuccess && !brCampagne.Value)
                {
                    // 2. Controle date hors campagne ouverte
                    MisesBt oEntite = e.EntityView.Entity;
                    e.BusinessResult.AddError(() => oEntite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
                }

                // The declaration period check only runs when no error has been raised so far,
                // including the out-of-campaign error.
                if (e.BusinessResult.IsSuccess)
                {

                    // 3. Controle date dans DRM en cours
                    bool premierDepotEnTete;
                    DateTime dtDebutDrm;
                    BusinessResult<Boolean> brDrm = Lanlavik.ServiceModel.ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(e.EntityView.SocieteId, listeProdId, e.EntityView.Dt.Value, out premierDepotEnTete, out dtDebutDrm);
                    e.BusinessResult.Merge(brDrm);
                    if (e.BusinessResult.IsSuccess && !brDrm.Value)
                    {
                        // 4. Controle date hors DRM acceptée en avertissement après question
                        MisesBt oEntite = e.EntityView.Entity;
                        // When the date falls outside the current declaration period, the user is
                        // asked for confirmation only if premierDepotEnTete is true. In that case,
                        // answering anything other than Yes makes it an error, and Yes keeps it as
                        // a warning. Otherwise no message is added.
                        if (premierDepotEnTete)
                        {
                            if (DialogBox.ShowMessage(Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM", dtDebutDrm.ToString("MM/yyyy", CultureInfo.CurrentCulture), e.EntityView.Dt.Value.ToShortDateString()), MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                            {
                                e.BusinessResult.AddError(() => oEntite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                            else
                            {
                                e.BusinessResult.AddWarning(() => oEntite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evenement Validating sur la date pour ajouter des controles métier.
        /// </summary>
        /// <param name="e">Parametre d'evenement.</param>
        private static void ControlerDate(EntityInstancePropertyValidatingEventArgs<MisesBt, MisesBtView> e)
        {
            #region Controle content

            MisesBt oEntity = e.EntityView.UpdatingEntity;
            
            // Date-related rules are checked before the required-date test. Note that SituationDt
            // calls the service again on each read, using the date or its default value when it is
            // empty.
            e.EntityView.CheckBusinessResult(MisesBtRules.ControlerDonneesLieesADate(oEntity, e.EntityView.SituationDt));

            // A missing date stops validation here, so the closed-campaign check never runs
            // without a date.
            if (!e.EntityView.Dt.HasValue || e.EntityView.Dt.Equals(0))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[MisesBtView.DtProperty.Name].Violations.
                    Add(BusinessErrorKindsCommon.ErreursCommunes.DateObligatoire,
                        BusinessViolationLevel.Error,
                        BusinessErrorResCommon.ErreursCommunes.DateObligatoire);
                return;
            }

            
            // Dates falling in a closed campaign are rejected, and the message shows the entered
            // date.
            if (e.EntityView.SituationDt == CfgParams.ParametreCst.SituationDt.CampagneCloturee)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[MisesBtView.DtProperty.Name].Violations.Add(
                    BusinessErrorKindsComptaMat.Campagne.CampagneCloturee,
                    BusinessViolationLevel.Error,
                    BusinessErrorResComptaMat.Campagne.CampagneCloturee, new object[] {e.EntityView.Dt.Value.ToShortDateString()});
            }

            #endregion
        }
        #endregion
    }
}
