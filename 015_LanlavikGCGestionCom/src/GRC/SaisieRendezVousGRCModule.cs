/*
 * Drives the entry screen for a customer-relationship appointment tied to clients or suppliers.
 * InitialisationContexte is the entry point: it keeps the data container, then either adds a new
 * record or loads an existing one from the streaming service, and finally decides whether the
 * company field is shown. Two view events fill in defaults for new records and set whether the
 * client/supplier zone can be edited. After each successful save, a copy of the edited appointment
 * is serialized and sent back to the service, the created events are synchronised and time
 * conflicts for the appointment's collaborators are reported as a warning. Three view commands
 * open a map, the address dialog and the attachment.
 */
#region Directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.GC.GestionCom.GRC.UIRules;

#endregion

namespace Lanlavik.GC.GestionCom.GRC
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client;
    /// <summary>
    /// Représente le module de la saisie du rendez-vous.
    /// </summary>
    public class SaisieRendezVousGRCModule : UIItemModuleGC<RendezVousGRCUI, SaisieRendezVousGRC.RendezVousGRCUIView>
    {
        #region Champs privés

        /// <summary>
        /// Container passed to InitialisationContexte; the SetDefaultValues handler reads it, so it
        /// must be set before a new record gets its defaults.
        /// </summary>
        private ConteneurDonneesGRC _conteneur;

        #endregion

        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SaisieRendezVousGRCModule" />.
        /// <para>
        /// Ajoute un gestionnaire déclenché lors de l'exécution d'une sauvegarde.
        /// </para>
        /// </summary>
        public SaisieRendezVousGRCModule()
            : base()
        {
            Manager.SaveExecuted += Manager_SaveExecuted;
            SaisieRendezVousGRC.RendezVousGRCUIView.RendezVousGRCUIViewInstance.SetDefaultValues += RendezVousGRCUIViewInstance_SetDefaultValues;
            SaisieRendezVousGRC.RendezVousGRCUIView.RendezVousGRCUIViewInstance.Initialized += RendezVousGRCUIViewInstance_Initialized;
        }

        #endregion



        /// <summary>
        /// Sets the edit right on the client/supplier zone from how many third parties the
        /// appointment already has: none gives Write so the user can pick one, exactly one loads
        /// that party's short address and gives Read, several give Read with no address.
        /// </summary>
        private void RendezVousGRCUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<RendezVousGRCUI, SaisieRendezVousGRC.RendezVousGRCUIView> e)
        {
            //droit en création sur les zones cli/four réinitialise le droit lors de la création
            if (e.EntityView.RendezVous.TypeTiers == TypeTiersEnum.Client)
            {
                if (EnumerableHelper.IsNullOrEmpty(e.EntityView.RendezVous.ListeTiersId))
                {
                    e.EntityView.RendezVous.DroitModificationCliFour = RightType.Write;
                }
                else
                {
                    if (e.EntityView.RendezVous.ListeTiersId.Count == 1)
                    {
                        // With exactly one identifier, FirstOrDefault returns it; if the lookup
                        // fails or returns null, neither the address nor the right is changed
                        // here.
                        BusinessResult<Client> result = InstanceFor<ClientUIService>().DonnerElement(e.EntityView.RendezVous.ListeTiersId.FirstOrDefault());
                        if (CheckBusinessResult(result) && result.Value != null)
                        {
                            // Clients build the short address from their full name plus the
                            // billing address's postal code and town.
                            e.EntityView.AdresseCourte = GRCRules.CreerAdresseCourte(result.Value.NomComplet, result.Value.AdrFact.CodePostal, result.Value.AdrFact.Ville);
                            e.EntityView.RendezVous.DroitModificationCliFour = RightType.Read;
                        }
                    }
                    else
                    {
                        e.EntityView.RendezVous.DroitModificationCliFour = RightType.Read;
                    }
                }
            }
            else if (e.EntityView.RendezVous.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                if (EnumerableHelper.IsNullOrEmpty(e.EntityView.RendezVous.ListeTiersId))
                {
                    e.EntityView.RendezVous.DroitModificationCliFour = RightType.Write;
                }
                else
                {
                    if (e.EntityView.RendezVous.ListeTiersId.Count == 1)
                    {
                        BusinessResult<Fournisseur> result = InstanceFor<FournisseurUIService>().DonnerElement(e.EntityView.RendezVous.ListeTiersId.FirstOrDefault());
                        if (CheckBusinessResult(result) && result.Value != null)
                        {
                            // Suppliers pass first name and last name separately, followed by
                            // their own postal code and town, so this uses the four-argument form.
                            e.EntityView.AdresseCourte = GRCRules.CreerAdresseCourte(result.Value.Prenom, result.Value.Nom, result.Value.CodePostal, result.Value.Ville);
                            e.EntityView.RendezVous.DroitModificationCliFour = RightType.Read;
                        }
                    }
                    else
                    {
                        e.EntityView.RendezVous.DroitModificationCliFour = RightType.Read;
                    }
                }
            }
        }

        /// <summary>
        /// Fonction de gestion de l'événement SaveExecuted.
        /// </summary>
        /// <param name="sender">Objet auquel le gestionnaire a été attaché.</param>
        /// <param name="e">Contient les informations complémentaires sur l'opération de sauvegarde.</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Failed saves are ignored; only a successful save is sent on to the streaming
            // service.
            if (e.Success)
            {
                // Works on a deep copy, so the address validation and the synchro state set below
                // change only what is sent, not the entity still bound to the screen.
                RendezVousGRC rdv = CloneableManager.DeepCopy<RendezVousGRC>(CurrentItem.RendezVous.UpdatingEntity);

                // On valide les adresses/coordonnées livraison/facturation
                GRCUIRules.ValiderAdresseEtCoordonneesRendezVousGRC(rdv);

                // Sur un site central l'évènement est terminé, sinon il passe en attente de synchro
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    // The synchro state depends on where the folder runs: a central site marks the
                    // event finished, any other site marks it waiting for synchronisation.
                    rdv.EtatSynchroId = EnumHelper.GetDataValue(CommonCst.EtatSynchro.Termine);
                }
                else
                {
                    rdv.EtatSynchroId = EnumHelper.GetDataValue(CommonCst.EtatSynchro.AttenteSynchro);
                }

                EvenementGRCStreamParameters parametreFournisseur = new EvenementGRCStreamParameters();
                DataContractSerializer stream = new DataContractSerializer(typeof(RendezVousGRC));
                // The memory stream is assigned to the parameter object and disposed when the
                // block ends, after the service call has returned.
                using (parametreFournisseur.InStream = new MemoryStream())
                {
                    stream.WriteObject(parametreFournisseur.InStream, rdv);
                    // Rewinds after writing; without it the service would start reading at the end
                    // of the stream and find no data.
                    parametreFournisseur.InStream.Position = 0;
                    // The response carries the business result, the identifiers of the events
                    // created and the identifiers of collaborators with a conflicting appointment.
                    EvenementGRCResponse result = ServiceProviderHelper<IGRCStreamingService>.Instance.AjouterRendezVous(parametreFournisseur);
                    if (CheckBusinessResult(result.Br))
                    {
                        foreach (Guid iden in result.ListeEvenementId)
                        {
                            // Each created event is synchronised as a RendezVous event, one call
                            // per identifier.
                            Interop.ActionComInteropServiceProxy.Instance.SynchroniserEvenement(iden, GRCTypeEvenementEnum.RendezVous);
                        }
                        if (result.ListeCollaId.Count != 0)
                        {
                            string collabs = string.Empty;
                            foreach (Guid iden in result.ListeCollaId)
                            {
                                // Only conflicting collaborators that are attached to the current
                                // appointment are listed; each found code is appended after a line
                                // break, so codes C1 and C2 give a newline, C1, a newline, C2.
                                if (CurrentEntity.RendezVous.ListeCollaborateurId.Any(x => Equals(x, iden)))
                                {
                                    var resultCollaborateur = InstanceFor<CollaborateurGCUIService>().DonnerElement(iden);
                                    if (CheckBusinessResult(resultCollaborateur) && resultCollaborateur.Value != null)
                                    {
                                        collabs = collabs + Environment.NewLine + resultCollaborateur.Value.Code;
                                    }
                                }
                            }

                            // If no collaborator could be resolved, the text stays empty and no
                            // conflict warning is added.
                            if (!string.IsNullOrWhiteSpace(collabs))
                            {
                                result.Br.AddWarning(() => CurrentItem.DateDebut, BusinessErrorKindsGestionCom.GestionRelationClient.ConflitRDV, BusinessErrorResGestionCom.GestionRelationClient.ConflitRDV, collabs);
                            }

                            // Shows the service result again, now including the conflict warning
                            // when one was added.
                            CheckBusinessResult(result.Br);
                        }
                    }
                }
            }
        }

        #region Méthodes publiques

        /// <summary>
        /// Must be called to open the screen: an empty identifier means creation, otherwise the
        /// appointment with that identifier is loaded.
        /// </summary>
        public void InitialisationContexte(ConteneurDonneesGRC conteneur)
        {
            Requires.NotNull(conteneur, "conteneur");
            _conteneur = conteneur;

            // Both a null and an empty Guid are treated as creation.
            if (GuidHelper.IsNullOrEmpty(conteneur.Identifiant))
            {
                // Création
                Manager.Add();
            }
            else
            {
                // Récupération du rendez-vous

                EvenementGRCParameters parameters = new EvenementGRCParameters();
                parameters.EvenementId = conteneur.Identifiant;
                EvenementGRCStreamResponse parameOutpout = ServiceProviderHelper<IGRCStreamingService>.Instance.ChargerRendezVous(parameters);
                if (CheckBusinessResult(parameOutpout.Br))
                {
                    // A null stream leaves nothing loaded, so CurrentItem may still be null when
                    // the company check below runs.
                    if (parameOutpout.Stream != null)
                    {
                        var data = new DataContractSerializer(typeof(RendezVousGRC));
                        RendezVousGRC rendezVousModif = (RendezVousGRC)data.ReadObject(parameOutpout.Stream);

                        // A returned appointment with an empty Id is treated as missing, and the
                        // screen falls back to creating a new record.
                        if (!GuidHelper.IsNullOrEmpty(rendezVousModif.Id))
                        {
                            RendezVousGRCUI updatingEntity = new RendezVousGRCUI();
                            updatingEntity.RendezVous = rendezVousModif;
                            // Hours and minutes are split out and seconds dropped, so a start at
                            // 14:35:48 shows as 14:35 with its date kept in DateDebut.
                            updatingEntity.HeureDebut = new TimeSpan(rendezVousModif.DtDebut.Hour, rendezVousModif.DtDebut.Minute, 0);
                            updatingEntity.HeureFin = new TimeSpan(rendezVousModif.DtFin.Hour, rendezVousModif.DtFin.Minute, 0);
                            updatingEntity.DateDebut = rendezVousModif.DtDebut.Date;
                            updatingEntity.DateFin = rendezVousModif.DtFin.Date;

                            CurrentEntity = updatingEntity;
                            // An existing appointment always opens with the client/supplier zone
                            // read-only.
                            CurrentItem.RendezVous.DroitModificationCliFour = RightType.Read;

                            // On charge l'adresse courte des tiers concernés
                            BusinessResult<string> adresseCourte = GRCUIRules.ChargerAdresseCourte(rendezVousModif, this);

                            // The short address is set only when loading it succeeds; on failure
                            // the field keeps its current value.
                            if (CheckBusinessResult(adresseCourte))
                            {
                                CurrentItem.AdresseCourte = adresseCourte.Value;
                            }
                        }
                        else
                        {
                            //dans le cas ou le rdv n'existe pas en base
                            Manager.Add();
                        }
                    }
                }
            }
            // Gestion de l'afffichage de la société
            var listeSociete = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();
            // The CurrentItem check covers loads that produced no record.
            if (CheckBusinessResult(listeSociete) && CurrentItem != null)
            {
                // More than one invoicing company shows the company field; with one or none it is
                // Hidden, which in WPF keeps its layout space.
                if (listeSociete.Value.Count() > 1)
                {
                    CurrentItem.RendezVous.VisibiliteSociete = Visibility.Visible;
                }
                else
                {
                    CurrentItem.RendezVous.VisibiliteSociete = Visibility.Hidden;
                }
            }
        }

        #endregion



        /// <summary>
        /// Fonction de gestion de l'événement SetDefaultValues.
        /// </summary>
        /// <param name="sender">Objet auquel le gestionnaire a été attaché.</param>
        /// <param name="e">Contient les informations complémentaires sur le calcul des valeurs par défaut.</param>
        private void RendezVousGRCUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RendezVousGRCUI, SaisieRendezVousGRC.RendezVousGRCUIView> e)
        {
            // Defaults come from the stored container; errors in the result are displayed, but the
            // record is still marked recordable on the next line.
            CheckBusinessResult(GRCUIRules.InitialisationRendezVousGRCUI(e.NewEntity, _conteneur, this));
            e.IsRecordable = true;
        }

        #region Commandes

        [PropertyInformation(CategoryId = "MODULECOMMAND", Description = "Localise le rendez-vous sur le site Bing", IsReadOnly = true, IsRequired = false, Title = "Localiser")]
        public ViewCommand LocaliserCommand
        {
            get { return (ViewCommand)GetValue(LocaliserCommandProperty); }
        }

        /// <summary>
        /// Localise sur le site Bing le lieu du rendez-vous.
        /// </summary>
        /// <param name="sender">Objet auquel le gestionnaire a été attaché.</param>
        /// <param name="e">Les données associées à cet évènement.</param>
        public static readonly ViewCommandProperty<SaisieRendezVousGRCModule> LocaliserCommandProperty = new ViewCommandProperty<SaisieRendezVousGRCModule>("LocaliserCommand", (sender, e) =>
        {
            // Commune is checked as a character sequence, so a null or empty town skips the map
            // entirely.
            if (!EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItem.RendezVous.AdresseRDV.Commune))
            {
                // Spaces are encoded as %20 before the URL is checked; the country label is looked
                // up from the ISO code, and left empty when no country is found.
                var pays = e.EntityView.InstanceFor<PaysUIService>().DonnerPaysParCodeIso(e.EntityView.CurrentItem.RendezVous.AdresseRDV.Pays);
                string libellePays = pays.Value != null ? pays.Value.Libelle : string.Empty;
                // The address line, postal code, town and country label are joined with commas
                // into the map query, and Process.Start opens the checked URL with the system's
                // default handler.
                Process.Start(StringHelperGc.RetournerUrlValide(("http://www.bing.com/maps/?v=2&where1=" + e.EntityView.CurrentItem.RendezVous.AdresseRDV.LibelleAdresse + "," +
                    e.EntityView.CurrentItem.RendezVous.AdresseRDV.CodePostal + "," +
                    e.EntityView.CurrentItem.RendezVous.AdresseRDV.Commune + "," +
                    libellePays).Replace(" ", "%20")));
            }
        });

        [PropertyInformation(CategoryId = "MODULECOMMAND", Description = "Ouvre la fenêtre de modification de l'adresse du rendez-vous", IsReadOnly = true, IsRequired = false, Title = "Modifier l'adresse")]
        public ViewCommand ModifierAdresseCommand
        {
            get { return (ViewCommand)GetValue(ModifierAdresseCommandProperty); }
        }

        /// <summary>
        /// Ouvre la fenêtre de modification de l'adresse du rendez-vous.
        /// </summary>
        /// <param name="sender">Objet auquel le gestionnaire a été attaché.</param>
        /// <param name="e">Les données associées à cet évènement.</param>
        public static readonly ViewCommandProperty<SaisieRendezVousGRCModule> ModifierAdresseCommandProperty = new ViewCommandProperty<SaisieRendezVousGRCModule>("ModifierAdresseCommand", (sender, e) =>
        {
            // The dialog edits the address entity directly; the displayed address is refreshed
            // only when the user confirms with OK, and cancelling leaves the display as it was.
            if (UIFormProxy<SaisieAdresseFormProxy>.Instance.ShowDialogAvecPassageDeParametre(e.EntityView.CurrentItem.RendezVous.AdresseRDV.Entity) == DialogResult.OK)
            {
                e.EntityView.CurrentItem.RendezVous.AdresseRDV.Refresh();
            }
        });

        /// <summary>
        /// Retourne la commande qui ouvre la pièce jointe du rendez-vous.
        /// </summary>
        [PropertyInformation(DisplayFormatString = "Accessible en double-cliquant sur la pièce-jointe", Description = "Permet d'ouvrir la pièce jointe", IsReadOnly = true, IsRequired = false, Title = "Voir la pièce jointe", Placeholder = "Non défini")]
        public ViewCommand VoirPieceJointeCommand
        {
            get { return (ViewCommand)GetValue(VoirPieceJointeCommandProperty); }
        }

        /// <summary>
        /// Ouvre la fenêtre de la pièce jointe du rendez-vous.
        /// </summary>
        /// <param name="sender">Objet auquel le gestionnaire a été attaché.</param>
        /// <param name="e">Les données associées à cet évènement.</param>
        public static readonly ViewCommandProperty<SaisieRendezVousGRCModule> VoirPieceJointeCommandProperty = new ViewCommandProperty<SaisieRendezVousGRCModule>("VoirPieceJointeCommand", (sender, e) =>
        {
            // Delegates entirely to the appointment, which opens its own attachment window.
            e.EntityView.CurrentItem.RendezVous.AppelFenetrePieceJointe();
        });

        #endregion

        #region Propriétés

        /// <summary>
        /// Retourne l'identifiant de la fonctionnalité de création.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get 
            {
                // Any third-party type other than Client, supplier included, uses the supplier
                // agenda feature code.
                if (CurrentItem.RendezVous.TypeTiers == TypeTiersEnum.Client)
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
        /// Retourne l'identifiant de la fonctionnalité de modification.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get 
            {
                // Same rule as creation: client appointments use the client agenda code, all
                // others the supplier agenda code.
                if (CurrentItem.RendezVous.TypeTiers == TypeTiersEnum.Client)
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
        /// Retourne l'identifiant de la fonctionnalité de suppression.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get 
            {
                // Deletion follows the same rule as creation and modification, so the three rights
                // always point to the same feature for a given appointment.
                if (CurrentItem.RendezVous.TypeTiers == TypeTiersEnum.Client)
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
        /// Retourne l'identifiant de la fonctionnalité de consultation.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            // Viewing is checked against the GRC parameter feature whatever the third-party type.
            get { return IdentifiantsFonctionnalites.General.ParametreGRC; }
        }

        #endregion
    }
}
