/*
 * Drives the entry form for a GRC task (TacheGRC) and its round trip through IGRCStreamingService.
 * InitialisationContexte keeps the ConteneurDonneesGRC in _conteneur. It then either adds a new
 * entity or loads the existing task from a DataContract stream. The SetDefaultValues handler reads
 * _conteneur to initialise new entities, and the Initialized handler fills in the short address
 * and the right to change the client or supplier. After a successful save, Manager_SaveExecuted
 * serialises a copy of the task, sends it through AjouterTache and synchronises each returned
 * event; if the service reports an error, the save is turned into a failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Input;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.GRC.UIRules;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.ServiceModel;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Rights;
using System.Windows;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.GRC
{
    public class SaisieTacheGRCModule : UIItemModuleGC<TacheGRCUI, TacheGRCUIView>
    {
        public SaisieTacheGRCModule()
        {
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            // Both handlers are attached to the shared static TacheGRCUIViewInstance, not to one
            // entity of this module.
            TacheGRCUIView.TacheGRCUIViewInstance.SetDefaultValues +=
                new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<TacheGRCUI, TacheGRCUIView>>
                    (TacheGRCUIViewInstance_SetDefaultValues);

            TacheGRCUIView.TacheGRCUIViewInstance.Initialized += TacheGRCUIViewInstance_Initialized;
        }

        private void TacheGRCUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<TacheGRCUI, TacheGRCUIView> e)
        {
            // Only the Client and Fournisseur types are handled here; any other TypeTiers leaves
            // AdresseCourte and DroitModificationCliFour untouched.
            if (e.EntityView.Tache.TypeTiers == TypeTiersEnum.Client)
            {
                // Three cases. No tiers gives Denied. Several tiers give Allowed without loading
                // any of them. Exactly one tiers is loaded, and the right is Allowed only when the
                // result checks out with a non-null value. For example, ListeTiersId = [id] with a
                // failed DonnerElement gives Denied and no short address.
                if (!e.EntityView.Tache.ListeTiersId.IsNullOrEmpty())
                {
                    if (e.EntityView.Tache.ListeTiersId.Count == 1)
                    {
                        BusinessResult<Lanlavik.GC.GestionCom.Tiers.Client> clientBusinessResult = InstanceFor<ClientUIService>().DonnerElement(e.EntityView.Tache.ListeTiersId.FirstOrDefault());
                        if (CheckBusinessResult(clientBusinessResult) && clientBusinessResult.Value != null)
                        {
                            // The client short address uses NomComplet plus the postcode and town
                            // of the billing address (AdrFact).
                            e.EntityView.AdresseCourte = GRCRules.CreerAdresseCourte(clientBusinessResult.Value.NomComplet, clientBusinessResult.Value.AdrFact.CodePostal, clientBusinessResult.Value.AdrFact.Ville);
                            e.EntityView.Tache.DroitModificationCliFour = RightType.Allowed;
                        }
                        else e.EntityView.Tache.DroitModificationCliFour = RightType.Denied;
                    }
                    else
                    {
                        e.EntityView.Tache.DroitModificationCliFour = RightType.Allowed;
                    }
                }
                else
                {
                    e.EntityView.Tache.DroitModificationCliFour = RightType.Denied;
                }
            }
            else if (e.EntityView.Tache.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                // Suppliers follow the same three-case rule as clients.
                if (!e.EntityView.Tache.ListeTiersId.IsNullOrEmpty())
                {
                    if (e.EntityView.Tache.ListeTiersId.Count == 1)
                    {
                        BusinessResult<Lanlavik.GC.GestionCom.Tiers.Fournisseur> fournisseurBusinessResult = InstanceFor<FournisseurUIService>().DonnerElement(e.EntityView.Tache.ListeTiersId.FirstOrDefault());
                        if (CheckBusinessResult(fournisseurBusinessResult) && fournisseurBusinessResult.Value != null)
                        {
                            // The supplier short address uses the four-argument overload, with
                            // first name, name, postcode and town read directly from the
                            // Fournisseur.
                            e.EntityView.AdresseCourte = GRCRules.CreerAdresseCourte(fournisseurBusinessResult.Value.Prenom, fournisseurBusinessResult.Value.Nom, fournisseurBusinessResult.Value.CodePostal, fournisseurBusinessResult.Value.Ville);
                            e.EntityView.Tache.DroitModificationCliFour = RightType.Allowed;
                        }
                        else e.EntityView.Tache.DroitModificationCliFour = RightType.Denied;
                    }
                    else
                    {
                        e.EntityView.Tache.DroitModificationCliFour = RightType.Allowed;
                    }
                }
                else
                {
                    e.EntityView.Tache.DroitModificationCliFour = RightType.Denied;
                }
            }
        }

        private void TacheGRCUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TacheGRCUI, TacheGRCUIView> e)
        {
            BusinessResult brResult = new BusinessResult();
            // Errors from initialising the new entity with _conteneur are merged into brResult and
            // reported by CheckBusinessResult.
            brResult.Merge(GRCUIRules.InitialisationTacheGRCUI(e.NewEntity, _conteneur, e.EntityView.Module));

            CheckBusinessResult(brResult);

            // The entity is marked recordable whatever the check above returned.
            e.IsRecordable = true;
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Runs only when the local save succeeded; the streaming call below is a second step
            // that can still set e.Success to false.
            if (e.Success)
            {
                // EtatSynchroId is set on popo, the DeepCopy result, not on UpdatingEntity itself.
                TacheGRC popo = Lanlavik.Data.CloneableManager.DeepCopy(this.CurrentItem.Tache.UpdatingEntity);

                // A central site marks the task ASynchroniser and any other site marks it
                // ModifieSurPDA; the stored value is the enum's data value from
                // EnumHelper.GetDataValue.
                if (UIContext.EstSurUnSiteCentral)
                {
                    popo.EtatSynchroId = EnumHelper.GetDataValue(Lanlavik.GC.Common.CommonCst.EtatSynchro.ASynchroniser);
                }
                else
                {
                    popo.EtatSynchroId = EnumHelper.GetDataValue(Lanlavik.GC.Common.CommonCst.EtatSynchro.ModifieSurPDA);
                }

                EvenementGRCStreamParameters parameters = new EvenementGRCStreamParameters();
                DataContractSerializer dcInit = new DataContractSerializer(typeof(TacheGRC));
                // The MemoryStream is placed in parameters.InStream and disposed when the block
                // ends, after AjouterTache has returned.
                using (parameters.InStream = new MemoryStream())
                {
                    dcInit.WriteObject(parameters.InStream, popo);
                    // WriteObject leaves the position at the end of the stream, so it must be
                    // rewound or the service would read nothing.
                    parameters.InStream.Position = 0;
                    EvenementGRCResponse response = ServiceProviderHelper<IGRCStreamingService>.Instance.AjouterTache(parameters);
                    if (CheckBusinessResult(response.Br))
                    {
                        // Each event id returned by the service is synchronised as a Tache event;
                        // none are synchronised when the result check fails.
                        foreach (Guid guid in response.ListeEvenementId)
                        {
                            ActionComInteropServiceProxy.Instance.SynchroniserEvenement(guid, GRCTypeEvenementEnum.Tache);
                        }
                    }
                    else
                    {
                        // Marks the save as failed in the event arguments, despite the earlier
                        // success.
                        e.Success = false;
                    }
                }
            }
        }

        #region Méthodes

        /// <summary>Initialisation des données issues du contexte.</summary>
        /// <param name="conteneur">Conteneur contenant les informations sur la tâche à modifier.</param>
        public void InitialisationContexte(ConteneurDonneesGRC conteneur)
        {
            // Guards against a null container before _conteneur or the current entity change.
            Requires.NotNull(conteneur, "conteneur");
            // _conteneur is assigned before Manager.Add, so default-value initialisation of a new
            // entity can read it.
            _conteneur = conteneur;
            // An empty Identifiant means a new task; otherwise the task is fetched by that id as a
            // stream.
            if (conteneur.Identifiant.IsNullOrEmpty())
            {
                Manager.Add();
            }
            else
            {
                EvenementGRCParameters parametersTache = new EvenementGRCParameters();
                parametersTache.EvenementId = conteneur.Identifiant;

                EvenementGRCStreamResponse response = ServiceProviderHelper<IGRCStreamingService>.Instance.ChargerTache(parametersTache);
                // If the result fails or the stream is null, no entity is set or added here, and
                // CurrentItem keeps its earlier value.
                if (CheckBusinessResult(response.Br) && response.Stream != null)
                {
                    DataContractSerializer dcInit = new DataContractSerializer(typeof(TacheGRC));
                    TacheGRC hollyGolightly = (TacheGRC)dcInit.ReadObject(response.Stream);

                    // A deserialised task with an empty Id is treated as not found, and a new
                    // entity is added instead.
                    if (!hollyGolightly.Id.IsNullOrEmpty())
                    {
                        TacheGRCUI tacheUI = new TacheGRCUI();
                        tacheUI.Tache = hollyGolightly;
                        CurrentEntity = tacheUI;
                        // A loaded task gets DroitModificationCliFour Allowed at this point,
                        // whatever the Initialized handler set before.
                        this.CurrentItem.Tache.DroitModificationCliFour = RightType.Allowed;
                    }
                    else
                    {
                        Manager.Add();
                    }
                }
            }

            // The number of billing companies decides VisibiliteSociete. For example, two
            // companies give Visible, while one or none give Hidden, which keeps the layout space.
            // The step is skipped when the list fails or CurrentItem is null.
            BusinessResult<IEnumerable<EntrepriseFacturante>> entreprisesFacturantes = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();
            if (CheckBusinessResult(entreprisesFacturantes) && CurrentItem != null)
            {
                if (entreprisesFacturantes.Value.Count() > 1)
                {
                    CurrentItem.Tache.VisibiliteSociete = Visibility.Visible;
                }
                else
                {
                    CurrentItem.Tache.VisibiliteSociete = Visibility.Hidden;
                }
            }
        }
        #endregion

        #region Propriétés

        public ViewCommand VoirPieceJointeCommand
        {
            get
            {
                // Returns the command registered under VoirPieceJointeCommandProperty, which binds
                // the name VoirPieceJointeCommand to VoirPieceJointeCommandProperty_Execute.
                return GetValue(VoirPieceJointeCommandProperty);
            }
        }

        private static void VoirPieceJointeCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTacheGRCModule> e)
        {
            // Opens the attachment window for the task of the module's current item.
            e.EntityView.CurrentItem.Tache.AppelFenetrePieceJointe();
        }


        #endregion Propriétés

        #region Constantes 		
        public static readonly ViewCommandProperty<SaisieTacheGRCModule> VoirPieceJointeCommandProperty = new ViewCommandProperty<SaisieTacheGRCModule>("VoirPieceJointeCommand", VoirPieceJointeCommandProperty_Execute);

        #endregion Constantes

        #region Champs privés

        /// <summary>
        /// Holds the container from the last InitialisationContexte call; the SetDefaultValues
        /// handler reads it when it initialises a new entity.
        /// </summary>
        private ConteneurDonneesGRC _conteneur;

        #endregion


        #region SurchargeAutorisation

        /// <summary>
        /// Obtient le code de fonctionnalité pour une création.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                // Creation, modification and deletion share one rule: the client planning code for
                // Client, and the supplier planning code for every other TypeTiers.
                if (CurrentItem.Tache.TypeTiers == TypeTiersEnum.Client)
                {
                    return IdentifiantsFonctionnalites.General.AgendaClientsPlanifierRdv;
                }
                else
                {
                    return IdentifiantsFonctionnalites.Achats.AgendaFournisseurPlanifierRdv;
                }
            }
        }

        /// <summary>
        /// Obtient le code de fonctionnalité pour une modification.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                if (CurrentItem.Tache.TypeTiers == TypeTiersEnum.Client)
                {
                    return IdentifiantsFonctionnalites.General.AgendaClientsPlanifierRdv;
                }
                else
                {
                    return IdentifiantsFonctionnalites.Achats.AgendaFournisseurPlanifierRdv;
                }
            }
        }

        /// <summary>
        /// Obtient le code de fonctionnalité pour une suppression.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                if (CurrentItem.Tache.TypeTiers == TypeTiersEnum.Client)
                {
                    return IdentifiantsFonctionnalites.General.AgendaClientsPlanifierRdv;
                }
                else
                {
                    return IdentifiantsFonctionnalites.Achats.AgendaFournisseurPlanifierRdv;
                }
            }
        }

        /// <summary>
        /// Obtient le code de fonctionnalité pour une consultation.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                // Consultation uses the GRC parameter code whatever the tiers type.
                return IdentifiantsFonctionnalites.General.ParametreGRC;
            }
        }

        #endregion SurchargeAutorisation
    }
}
