/*
 * Runs the screen for the general parameters of the tiers of one type, with its free zones (zones
 * libres). The constructor wires the data-manager events, moves to the first record and adds
 * display sorts. It also hooks preview handlers that refuse a new free zone once its list is full.
 * Loading splits the service's single free-zone list into four lists by zone type, and saving
 * merges them back into one list before calling the service. TypeTiers chooses both paths: only
 * Client or Fournisseur types load and save free zones and refresh the free-zone cache.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Parametre.ParamGenTiers;
using Lanlavik.GC.Res;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Events;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using System.Collections.Generic;
using System.Linq;


namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Module de gestion des paramètres généraux des tiers
    /// </summary>
    public class ParamGenTiersModule : UIItemModule<ParamGenTiersUI, ParamGenTiersUIView>
    {

        #region Constructeur

        /// <summary>
        /// TypeTiers is assigned before anything else because the load and save handlers, and the
        /// checks below, branch on its flags.
        /// </summary>
        public ParamGenTiersModule (TypeTiersEnum typeTiers)
        {
            TypeTiers = typeTiers;

            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;
            // The CurrentItem checks that follow depend on what the load produced.
            // TiersZoneLibreUI is only built for client or supplier types after a successful load.
            // ParamGenTiers stays null when the load result holds errors.
            Manager.MoveCurrentToFirst ();

            // Pour le cas où des zones libres sont rentrées dans la base mais n'ont jamais été sauvegardées via
            // l'écran de paramétrage des tiers, on tri les listes pour l'affichage uniquement; sinon en cas d'ajout
            // le tri sera appliqué systématiquement
            if ((TypeTiers.HasFlag (TypeTiersEnum.Client) || TypeTiers.HasFlag (TypeTiersEnum.Fournisseur)) && CurrentItem.TiersZoneLibreUI != null)
            {
                // The four free-zone lists are sorted ascending on the Ordre property, looked up
                // by its name. Sorting the list view leaves the stored order untouched.
                CurrentItem.TiersZoneLibreUI.TiersZoneLibreAlpha.SortDescriptions.Add (new SortDescription (TiersZoneLibreView.OrdreProperty.Name, ListSortDirection.Ascending));
                CurrentItem.TiersZoneLibreUI.TiersZoneLibreNum.SortDescriptions.Add (new SortDescription (TiersZoneLibreView.OrdreProperty.Name, ListSortDirection.Ascending));
                CurrentItem.TiersZoneLibreUI.TiersZoneLibreDate.SortDescriptions.Add (new SortDescription (TiersZoneLibreView.OrdreProperty.Name, ListSortDirection.Ascending));
                CurrentItem.TiersZoneLibreUI.TiersZoneLibreListe.SortDescriptions.Add (new SortDescription (TiersZoneLibreView.OrdreProperty.Name, ListSortDirection.Ascending));
            }
            if (CurrentItem.ParamGenTiers != null)
            {
                // The words to strip from codification are shown in alphabetical order of their
                // label.
                CurrentItem.ParamGenTiers.ListeMotsASupprimerCodification.SortDescriptions.Add (new SortDescription (MotASupprimerCodificationView.LibelleProperty.Name, ListSortDirection.Ascending));
            }

            // Lorsque l'utilisateur ajoute un item dans la liste, bloque son entrée si le nbmax de zones est atteint, pour fournir
            // un feedback visuel
            TiersZoneLibreUIView.TiersZoneLibreAlphaProperty.PreviewAddItem += TiersZoneLibreAlphaProperty_PreviewAddItem;
            // Each handler checks the limit for its own zone type, so every list enforces a
            // separate maximum.
            TiersZoneLibreUIView.TiersZoneLibreNumProperty.PreviewAddItem += TiersZoneLibreNumProperty_PreviewAddItem;
            TiersZoneLibreUIView.TiersZoneLibreDateProperty.PreviewAddItem += TiersZoneLibreDateProperty_PreviewAddItem;
            TiersZoneLibreUIView.TiersZoneLibreListeProperty.PreviewAddItem += TiersZoneLibreListeProperty_PreviewAddItem;
           
        }
        #endregion

        #region Gestion des événements

        /// <summary>
        /// Gestion des événements sur la collection spécifiée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TiersZoneLibreListeProperty_PreviewAddItem ( object sender, PreviewAddItemEventArgs<TiersZoneLibreView> e )
        {
            // The check runs on UpdatingEntity.CurrentItem, the entity being edited. When
            // CheckBusinessResult returns false the result holds the maximum-count error, and
            // setting Handled cancels the add.
            BusinessResult br = VerifierNombreMaxZonesLibresListe (UpdatingEntity.CurrentItem);
            if (CheckBusinessResult (br) == false)
            {
                e.Handled = true;
            }
        }
        private void TiersZoneLibreDateProperty_PreviewAddItem ( object sender, PreviewAddItemEventArgs<TiersZoneLibreView> e )
        {
            // Same as the list handler, for the date zones.
            BusinessResult br = VerifierNombreMaxZonesLibresDate (UpdatingEntity.CurrentItem);
            if (CheckBusinessResult (br) == false)
            {
                e.Handled = true;
            }
        }

        private void TiersZoneLibreNumProperty_PreviewAddItem ( object sender, PreviewAddItemEventArgs<TiersZoneLibreView> e )
        {
            // Same as the list handler, for the numeric zones.
            BusinessResult br = VerifierNombreMaxZonesLibresNum (UpdatingEntity.CurrentItem);
            if (CheckBusinessResult (br) == false)
            {
                e.Handled = true;
            }
        }
        private void TiersZoneLibreAlphaProperty_PreviewAddItem ( object sender, PreviewAddItemEventArgs<TiersZoneLibreView> e )
        {
            // Same as the list handler, for the text zones.
            BusinessResult br = VerifierNombreMaxZonesLibresAlpha (UpdatingEntity.CurrentItem);
            if (CheckBusinessResult (br) == false)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The check runs before the new item is added, hence &gt;= rather than &gt;. With a
        /// maximum of 10 and 10 zones already present the error is raised, so the list can reach 10
        /// but never 11. The error is attached to the list through the lambda, so the message
        /// targets that collection.
        /// </summary>
        public static BusinessResult VerifierNombreMaxZonesLibresAlpha (ParamGenTiersUI tiersZonesLibreUIView)
        {
            BusinessResult returnedBusinessResult = new BusinessResult ();

            if (tiersZonesLibreUIView.TiersZoneLibreUI.TiersZoneLibreAlpha.Count >= ParamGenTiersRules.DonnerNbMaxZoneLibre (TypeZoneLibreTiersEnum.TexteLibreTiers))
            {
                returnedBusinessResult.AddError (() => tiersZonesLibreUIView.TiersZoneLibreUI.TiersZoneLibreAlpha, BusinessErrorKindsGestionCom.ZonesLibresTiers.NombreMaximumZoneLibre, BusinessErrorResGestionCom.ZonesLibresTiers.NombreMaximumZoneLibre);
            }
            return returnedBusinessResult;
        }
        /// <summary>
        /// Same rule as the text zones, using the numeric maximum.
        /// </summary>
        public static BusinessResult VerifierNombreMaxZonesLibresNum ( ParamGenTiersUI tiersZonesLibreUIView )
        {
            BusinessResult returnedBusinessResult = new BusinessResult ();

            if (tiersZonesLibreUIView.TiersZoneLibreUI.TiersZoneLibreNum.Count >= ParamGenTiersRules.DonnerNbMaxZoneLibre (TypeZoneLibreTiersEnum.NumeriqueTiers))
            {
                returnedBusinessResult.AddError (() => tiersZonesLibreUIView.TiersZoneLibreUI.TiersZoneLibreNum, BusinessErrorKindsGestionCom.ZonesLibresTiers.NombreMaximumZoneLibre, BusinessErrorResGestionCom.ZonesLibresTiers.NombreMaximumZoneLibre);
            }
            return returnedBusinessResult;
        }
        /// <summary>
        /// Same rule as the text zones, using the date maximum.
        /// </summary>
        public static BusinessResult VerifierNombreMaxZonesLibresDate ( ParamGenTiersUI tiersZonesLibreUIView )
        {
            BusinessResult returnedBusinessResult = new BusinessResult ();

            if (tiersZonesLibreUIView.TiersZoneLibreUI.TiersZoneLibreDate.Count >= ParamGenTiersRules.DonnerNbMaxZoneLibre (TypeZoneLibreTiersEnum.DateLibreTiers))
            {
                returnedBusinessResult.AddError (() => tiersZonesLibreUIView.TiersZoneLibreUI.TiersZoneLibreDate, BusinessErrorKindsGestionCom.ZonesLibresTiers.NombreMaximumZoneLibre, BusinessErrorResGestionCom.ZonesLibresTiers.NombreMaximumZoneLibre);
            }
            return returnedBusinessResult;
        }
        /// <summary>
        /// Same rule as the text zones, using the list-type maximum.
        /// </summary>
        public static BusinessResult VerifierNombreMaxZonesLibresListe ( ParamGenTiersUI tiersZonesLibreUIView )
        {
            BusinessResult returnedBusinessResult = new BusinessResult ();

            if (tiersZonesLibreUIView.TiersZoneLibreUI.TiersZoneLibreListe.Count >= ParamGenTiersRules.DonnerNbMaxZoneLibre (TypeZoneLibreTiersEnum.ListeTiers))
            {
                returnedBusinessResult.AddError (() => tiersZonesLibreUIView.TiersZoneLibreUI.TiersZoneLibreListe, BusinessErrorKindsGestionCom.ZonesLibresTiers.NombreMaximumZoneLibre, BusinessErrorResGestionCom.ZonesLibresTiers.NombreMaximumZoneLibre);
            }
            return returnedBusinessResult;
        }
        #endregion

        #region Data Manager

        private void Manager_FirstExecuted ( object sender, ExecutedEventArgs e )
        {
            BusinessResult br;

            // The loaded entity becomes CurrentEntity even when br holds errors. The failure is
            // only shown and reported through e.Success.
            CurrentEntity = LoadEntity (out br);

            CheckBusinessResult (br);
            e.Success = br.IsSuccess;
        }

        /// <summary>
        /// Sauvegarde en BDD les données de l'écran des paramètres généraux des tiers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_SaveExecuted ( object sender, ExecutedEventArgs e )
        {
            // Validation and the merge below work on the object returned by DeepCopy, not on
            // CurrentItem.UpdatingEntity itself.
            ParamGenTiersUI updatedEntity = CloneableManager.DeepCopy (CurrentItem.UpdatingEntity);

            // Only ParamGenTiers is validated here. If validation fails, br keeps its errors, no
            // service is called and the interop call below is skipped.
            BusinessResult br = ParamGenTiersRules.Valider (updatedEntity.ParamGenTiers);

            if (CheckBusinessResult (br))
            {
                if (TypeTiers.HasFlag (TypeTiersEnum.Client) || TypeTiers.HasFlag (TypeTiersEnum.Fournisseur))
                {
                    // The flat ListeZonesLibres is rebuilt from the four typed lists in the order
                    // text, date, numeric, list. The service therefore receives every free zone of
                    // every type in one collection.
                    updatedEntity.ParamGenTiers.ListeZonesLibres.Clear ();
                    updatedEntity.ParamGenTiers.ListeZonesLibres.AddRange (updatedEntity.TiersZoneLibreUI.TiersZoneLibreAlpha);
                    updatedEntity.ParamGenTiers.ListeZonesLibres.AddRange (updatedEntity.TiersZoneLibreUI.TiersZoneLibreDate);
                    updatedEntity.ParamGenTiers.ListeZonesLibres.AddRange (updatedEntity.TiersZoneLibreUI.TiersZoneLibreNum);
                    updatedEntity.ParamGenTiers.ListeZonesLibres.AddRange (updatedEntity.TiersZoneLibreUI.TiersZoneLibreListe);

                    br = ServiceProviderHelper<IParamGenTiersService>.Instance.SauverParamGenTiersEtZonesLibres (updatedEntity.ParamGenTiers, TypeTiers);

                    if (br.IsSuccess == true)
                    {
                        // After a successful save the shared free-zone list cache is invalidated,
                        // so it is reloaded with the new definitions.
                        InstanceFor<ZonesLibresUIService>(ZonesLibresUIService.DefaultDescription).InvaliderListe();
                    }
                    else
                    {
                        // A failed save of parameters and free zones cancels the current edit. The
                        // branch for other tiers types does not do this.
                        CancelEdit ();
                    }
                }
                else
                {
                    br = ServiceProviderHelper<IParamGenTiersService>.Instance.SauverParamGenTiers (updatedEntity.ParamGenTiers);
                }
            }


            // At this point br holds either the validation errors or the result of the service
            // save. The interop service is only notified when both succeeded.
            if (CheckBusinessResult(br))
            {
                // Local cache refresh below runs whatever the outcome, so the next read goes back
                // to the service.
                TiersInteropServiceProxy.Instance.SauverParamGenTiers();//appel méthode service Interop
            }
            
            // Met à jour le cache local des paramètres généraux des tiers
            InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).ParamGenTiersUIService.InvaliderElement ();

            // The manager learns the outcome through e.Success, taken from the last result held in
            // br.
            e.Success = br.IsSuccess;
        }
        #endregion

        #region Méthodes Publiques

        /// <summary>
        /// Charge entièrement l'entité
        /// </summary>
        /// <returns>
        /// </returns>
        public ParamGenTiersUI LoadEntity ( out BusinessResult br )
        {
            // br starts empty and gathers the service result through Merge. The returned UI object
            // always exists, but its parts may be null.
            br = new BusinessResult ();
            ParamGenTiersUI paramGenTiersUI = new ParamGenTiersUI ();

            BusinessResult<ParamGenTiers> resultat;
            // Client and Fournisseur types load the free zones along with the parameters. Any
            // other type loads the parameters alone.
            if (TypeTiers.HasFlag (TypeTiersEnum.Client) || TypeTiers.HasFlag (TypeTiersEnum.Fournisseur))
            {
                resultat = ServiceProviderHelper<IParamGenTiersService>.Instance.ChargerParamGenTiersEtZonesLibres (TypeTiers);
                if (CheckBusinessResult (resultat))
                {
                    paramGenTiersUI.TiersZoneLibreUI = new TiersZoneLibreUI ();
                    // Each LINQ filter keeps only one TypeZoneLibre value. A zone whose type is
                    // none of the four is not placed in any list, so a later save drops it from
                    // ListeZonesLibres.
                    paramGenTiersUI.TiersZoneLibreUI.TiersZoneLibreNum.AddRange (from tiersZL in resultat.Value.ListeZonesLibres where tiersZL.TypeZoneLibre == TypeZoneLibreTiersEnum.NumeriqueTiers select tiersZL);
                    paramGenTiersUI.TiersZoneLibreUI.TiersZoneLibreAlpha.AddRange (from tiersZL in resultat.Value.ListeZonesLibres where tiersZL.TypeZoneLibre == TypeZoneLibreTiersEnum.TexteLibreTiers select tiersZL);
                    paramGenTiersUI.TiersZoneLibreUI.TiersZoneLibreDate.AddRange (from tiersZL in resultat.Value.ListeZonesLibres where tiersZL.TypeZoneLibre == TypeZoneLibreTiersEnum.DateLibreTiers select tiersZL);
                    paramGenTiersUI.TiersZoneLibreUI.TiersZoneLibreListe.AddRange (from tiersZL in resultat.Value.ListeZonesLibres where tiersZL.TypeZoneLibre == TypeZoneLibreTiersEnum.ListeTiers select tiersZL);
                }

                // When both flags are set the Client branch wins. Only the client default-family
                // lookup then receives the Initialize handler.
                if (TypeTiers.HasFlag (TypeTiersEnum.Client))
                {
                    UILookupModuleBase<FamTiersLookupModule, FamilleTiers, EntityViewBase<FamilleTiers>, Guid, FamTiersLookupFilter, EntityViewBase<FamTiersLookupFilter>>.LookupEvents[ParamGenTiersView.FamilleParDefautClientIdProperty].Initialize += ParamGenTiersModule_Initialize;
                }
                else if (TypeTiers.HasFlag (TypeTiersEnum.Fournisseur))
                {
                    UILookupModuleBase<FamTiersLookupModule, FamilleTiers, EntityViewBase<FamilleTiers>, Guid, FamTiersLookupFilter, EntityViewBase<FamTiersLookupFilter>>.LookupEvents[ParamGenTiersView.FamilleParDefautFournisseurtIdProperty].Initialize += ParamGenTiersModule_Initialize;
                }
            }
            else
            {
                resultat = ServiceProviderHelper<IParamGenTiersService>.Instance.ChargerParamGenTiers ();
                // The result of this check is not used directly. Its errors reach br through the
                // Merge below.
                CheckBusinessResult (resultat);
            }

            // Si l'ID est vide, l'entité est nouvelle et donc n'est pas encore présente en base, il faut donc l'initialiser
            if (GuidHelper.IsNullOrEmpty (resultat.Value.Id))
            {
                ParamGenTiersRules.Initialiser (resultat.Value);
            }
            br.Merge (resultat);

            // ParamGenTiers is assigned only when the merged result has no errors. Otherwise it
            // stays null, which the constructor checks for.
            if (CheckBusinessResult (br))
            {
                paramGenTiersUI.ParamGenTiers = resultat.Value;
            }
            return paramGenTiersUI;
        }


        void ParamGenTiersModule_Initialize ( object sender, InitializeLookupModuleEventArgs<FamTiersLookupFilter> e )
        {
            // Copies the module's TypeTiers into the family lookup filter, so the lookup opened
            // from the default-family field receives this tiers type.
            e.Params.TypeTiers = TypeTiers;
        }
        #endregion

        #region Propriétés publiques

        /// <summary>
        /// A flags value. The load and save paths test it with HasFlag, so a value may combine
        /// Client and Fournisseur.
        /// </summary>
        public TypeTiersEnum TypeTiers { get; set; }
        #endregion
    }
}
