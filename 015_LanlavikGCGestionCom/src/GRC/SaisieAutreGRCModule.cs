/*
 * Drives the entry screen for one GRC "Autre" record. InitialisationContexte either adds a blank
 * entity or loads an existing AutreGRC from IGRCStreamingService as a stream, deserializes it with
 * DataContractSerializer and wraps it in an AutreGRCUI. It then shows the company selector only
 * when more than one billing company exists. The constructor hooks three events. SetDefaultValues
 * seeds new entities from the ConteneurDonneesGRC kept in _conteneur. Initialized builds the short
 * address and sets the edit right of the client/supplier field. SaveExecuted streams a deep copy
 * of the saved record back to the service and synchronises each event id returned.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.ManagerModel;
using Lanlavik.GC.Balance;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.GRC.SaisieAutreGRC;
using Lanlavik.GC.GestionCom.GRC.UIRules;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.Assurance;
using Lanlavik.GC.GestionCom.Tiers.Logistique;
using Lanlavik.GC.GestionCom.UI;
using Lanlavik.GC.GestionCom.UIRules;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System.IO;

namespace Lanlavik.GC.GestionCom.GRC
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client;
    public class SaisieAutreGRCModule : UIItemModuleGC<AutreGRCUI, AutreGRCUIView>
    {
        #region Private fields

        /// <summary>
        /// Set only by InitialisationContexte(conteneur), before any Manager.Add() call it makes,
        /// and read when default values are set for a new entity; stays null on a fresh module
        /// opened through the parameterless InitialisationContexte.
        /// </summary>
        private ConteneurDonneesGRC _conteneur;

        #endregion

        #region Constructeur

        public SaisieAutreGRCModule()
        {
            // AutreGRCUIViewInstance is reached through the type, so each new module adds its own
            // handlers to that same shared instance.
            Manager.SaveExecuted += Manager_SaveExecuted;
            AutreGRCUIView.AutreGRCUIViewInstance.SetDefaultValues += AutreGRCUIViewInstance_SetDefaultValues;
            AutreGRCUIView.AutreGRCUIViewInstance.Initialized += AutreGRCUIViewInstance_Initialized;
        }

        #endregion
        #region Initialisation des labels et droits du tiers du contexte

        /// <summary>
        /// Chooses the client/supplier edit right and fills the short address. With no ids the
        /// right is FullAccess. With exactly one id that loads, the address is built and the right
        /// is ReadOnly. With one id whose lookup fails or returns null, the right is FullAccess.
        /// With two or more ids the right is ReadOnly and no address is built. TypeTiers values
        /// other than Client and Fournisseur leave both untouched.
        /// </summary>
        void AutreGRCUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<AutreGRCUI, AutreGRCUIView> e)
        {
            if (e.EntityView.Autre.TypeTiers == TypeTiersEnum.Client)
            {
                if (!EnumerableHelper.IsNullOrEmpty(e.EntityView.Autre.ListeTiersId))
                {
                    if (e.EntityView.Autre.ListeTiersId.Count == 1)
                    {
                        // Count is 1 here, so FirstOrDefault returns the only id.
                        BusinessResult<Client> br = InstanceFor<ClientUIService>().DonnerElement(e.EntityView.Autre.ListeTiersId.FirstOrDefault());

                        if (CheckBusinessResult(br) && br.Value != null)
                        {
                            // For a client, the address combines NomComplet with the postal code
                            // and town of the billing address AdrFact.
                            e.EntityView.AdresseCourte = GRCRules.CreerAdresseCourte(br.Value.NomComplet, br.Value.AdrFact.CodePostal, br.Value.AdrFact.Ville);
                            e.EntityView.Autre.DroitModificationCliFour = RightType.ReadOnly;
                        }
                        else
                        {
                            e.EntityView.Autre.DroitModificationCliFour = RightType.FullAccess;
                        }
                    }
                    else
                    {
                        e.EntityView.Autre.DroitModificationCliFour = RightType.ReadOnly;
                    }

                }
                else
                {
                    e.EntityView.Autre.DroitModificationCliFour = RightType.FullAccess;
                }

            }
            else if (e.EntityView.Autre.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                if (!EnumerableHelper.IsNullOrEmpty(e.EntityView.Autre.ListeTiersId))
                {
                    if (e.EntityView.Autre.ListeTiersId.Count == 1)
                    {
                        BusinessResult<Fournisseur> br = InstanceFor<FournisseurUIService>().DonnerElement(e.EntityView.Autre.ListeTiersId.FirstOrDefault());

                        if (CheckBusinessResult(br) && br.Value != null)
                        {
                            // For a supplier, first and last name go in separately with the
                            // supplier's own CodePostal and Ville, through the four-argument
                            // overload.
                            e.EntityView.AdresseCourte = GRCRules.CreerAdresseCourte(br.Value.Prenom, br.Value.Nom, br.Value.CodePostal, br.Value.Ville);
                            e.EntityView.Autre.DroitModificationCliFour = RightType.ReadOnly;
                        }
                        else
                        {
                            e.EntityView.Autre.DroitModificationCliFour = RightType.FullAccess;
                        }
                    }
                    else
                    {
                        // Several linked suppliers: no lookup, no address, field stays read-only.
                        e.EntityView.Autre.DroitModificationCliFour = RightType.ReadOnly;
                    }

                }
                else
                {
                    e.EntityView.Autre.DroitModificationCliFour = RightType.FullAccess;
                }
            }
        }

        #endregion
        #region Gestion de la valeur par défaut

        /// <summary>
        /// Passes the new entity, the stored container and the module to
        /// GRCUIRules.InitialisationAutreGRCUI, and reports any error through CheckBusinessResult.
        /// The entity is marked recordable whatever that check returns.
        /// </summary>
        void AutreGRCUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<AutreGRCUI, AutreGRCUIView> e)
        {
            BusinessResult br = new BusinessResult();

            br.Merge(GRCUIRules.InitialisationAutreGRCUI(e.NewEntity, _conteneur,e.EntityView.Module));

            CheckBusinessResult(br);

            e.IsRecordable = true;
        }

        #endregion

        #region Gestion du module

        public void InitialisationContexte(ConteneurDonneesGRC conteneur)
        {
            Requires.NotNull(conteneur, "conteneur");
            _conteneur = conteneur;

            #region Chargement des données.

            // A null or empty Identifiant means creation; any other value is the id of the event
            // to load.
            if (GuidHelper.IsNullOrEmpty(conteneur.Identifiant))
            {
                Manager.Add();
            }
            else
            {
                // Chargement de l'événement.
                var parameters = new EvenementGRCParameters
                {
                    EvenementId = conteneur.Identifiant,
                };
                // The response carries a BusinessResult and a stream holding one serialized
                // AutreGRC.
                var response = ServiceProviderHelper<IGRCStreamingService>.Instance.ChargerAutre(parameters);
                if (CheckBusinessResult(response.Br))
                {
                    // With no stream, or a failed result, no entity is added, so the company
                    // visibility below is skipped.
                    if (response.Stream != null)
                    {
                        // The serializer type must match the one used for writing in
                        // Manager_SaveExecuted, AutreGRC.
                        var ser = new DataContractSerializer(typeof (AutreGRC));
                        var obj = (AutreGRC) ser.ReadObject(response.Stream);
                        // A deserialized object with an empty Id counts as not found, so a new
                        // entity is added instead.
                        if (!GuidHelper.IsNullOrEmpty(obj.Id))
                        {
                            var objUI = new AutreGRCUI();
                            objUI.Autre = obj;
                            // Only hour and minute are kept: a Date of 14:35:50 gives a Heure of
                            // 14:35:00.
                            objUI.Heure = new TimeSpan(obj.Date.Hour, obj.Date.Minute, 0);
                            CurrentEntity = objUI;

                            // The lookup receives this module after the loaded entity has become
                            // current.
                            var resultAdresseCourte = GRCUIRules.ChargerAdresseCourte(obj, this);

                            if (CheckBusinessResult(resultAdresseCourte))
                            {
                                // If the lookup fails, the error is reported and AdresseCourte
                                // keeps its previous value.
                                CurrentItem.AdresseCourte = resultAdresseCourte.Value;
                            }

                            // A loaded record always gets a read-only client/supplier field,
                            // regardless of how many tiers ids it lists.
                            CurrentItem.Autre.DroitModificationCliFour = RightType.ReadOnly;
                        }
                        else
                        {
                            base.Manager.Add();
                        }
                    }
                }
            }

            // Runs for both creation and loading; the CurrentItem check skips it when loading
            // added no entity.
            var brListeEnr = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();
            if (CheckBusinessResult(brListeEnr) && CurrentItem != null)
            {
                // With zero or one company the selector is Hidden, which still keeps its layout
                // space; with two or more it is Visible.
                if (brListeEnr.Value.Count() > 1)
                    CurrentItem.Autre.VisibiliteSociete = Visibility.Visible;
                else
                    CurrentItem.Autre.VisibiliteSociete = Visibility.Hidden;
            }
            
            #endregion
        }

        /// <summary>
        /// Creation without a container; _conteneur keeps whatever value it held before.
        /// </summary>
        public void InitialisationContexte()
        {
            base.Manager.Add();
        }
        #endregion

        #region Gestion des événements

        /// <summary>
        /// Runs after the save. A successful save is sent again through the streaming service for
        /// synchronisation, and a failed sync result turns e.Success back to false.
        /// </summary>
        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (e.Success)
            {
                #region Synchronisation

                // A deep copy, so setting EtatSynchroId below leaves the edited UpdatingEntity
                // unchanged.
                var toSynchAutreGrc = CloneableManager.DeepCopy(CurrentItem.Autre.UpdatingEntity);

                // On a central site the copy is marked Pret; on any other site it is marked
                // NonPret.
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    toSynchAutreGrc.EtatSynchroId = EnumHelper.GetDataValue(CommonCst.EtatSynchro.Pret);
                }
                else
                {
                    toSynchAutreGrc.EtatSynchroId = EnumHelper.GetDataValue(CommonCst.EtatSynchro.NonPret);
                }

                var streamParams = new EvenementGRCStreamParameters();
                var ser = new DataContractSerializer(typeof (AutreGRC));

                // The memory stream belongs to this using block and is disposed once the service
                // call has returned.
                using (streamParams.InStream = new MemoryStream())
                {
                    ser.WriteObject(streamParams.InStream, toSynchAutreGrc);
                    // Rewinds after writing; otherwise the service would start reading at the end
                    // of the stream and find no data.
                    streamParams.InStream.Position = 0;
                    var response = ServiceProviderHelper<IGRCStreamingService>.Instance.AjouterAutre(streamParams);

                    if (CheckBusinessResult(response.Br))
                    {
                        foreach (
                            var idEvenement in response.ListeEvenementId)
                        {
                            // Each event id returned is synchronised as type Inter.
                            ActionComInteropServiceProxy.Instance.SynchroniserEvenement(idEvenement, GRCTypeEvenementEnum.Inter);
                        }
                    }
                    else
                    {
                        e.Success = false;
                    }
                }
                #endregion
            }
        }

        #endregion
        #region VoirPieceJointeCommand
        /// <summary>
        /// Identifie la propriété mettant à disposition la commande qui permet de voir la pièce jointe.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<AutreGRCUI>>.ViewCommandProperty<SaisieAutreGRCModule> VoirPieceJointeCommandProperty = new ViewBase<ItemOfEntity<AutreGRCUI>>.ViewCommandProperty<SaisieAutreGRCModule>("VoirPieceJointeCommand", VoirPieceJointeCommandProperty_Execute);

        /// <summary>
        /// Static handler registered through VoirPieceJointeCommandProperty; it opens the
        /// attachment window of the current item's AutreGRC.
        /// </summary>
        private static void VoirPieceJointeCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieAutreGRCModule> e)
        {
            e.EntityView.CurrentItem.Autre.AppelFenetrePieceJointe();
        }




        /// <summary>
        /// Obtient la commande pour voir la pièce jointe sélectionnée.
        /// </summary>
        public ViewCommand VoirPieceJointeCommand
        {
            get { return GetValue(VoirPieceJointeCommandProperty); }
        }
        #endregion

        #region Méthodes abstraites Droits

        public override string CodeFonctionnaliteCreation
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteModification
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteConsultation
        {
            get { return string.Empty; }
        }

        #endregion
    }
}
