using Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Module de la fenêtre de Saisie des paramètrages de documents Italie
    /// </summary>
    public partial class SaisieParamsDocItalieModule : UIItemModuleGC<ParamsDocItalieUI, SaisieParamsDocItalie.ParamsDocItalieUIView>
    {
        /// <summary>
        /// Initialise la liste des params doc itali mandataires.
        /// </summary>
        private void InitialiserParamDocItalieMandataire()
        {
            // The previous content is cleared before it is rebuilt, so running this again does not
            // keep documents from an earlier pass. The list is then replaced when the entity has
            // documents.
            if (!ListeDocumentMandataireAParametrer.IsNullOrEmpty())
            {
                ListeDocumentMandataireAParametrer.Clear();
            }
            if (!CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.IsNullOrEmpty())
            {
                ListeDocumentMandataireAParametrer = ParamsDocItalieRules.RecupererDocumentAGenererAuNomMandataire(CurrentEntity.ParamsDocItalie.ListeParamDocItalieDocument);
            }

            // The grid and the "no document for a representative" text are shown in turn, so
            // exactly one of them is visible.
            if (!ListeDocumentMandataireAParametrer.IsNullOrEmpty())
            {
                CurrentItem.ParamsDocItalie.VisibiliteTableauMandataire = System.Windows.Visibility.Visible;
                CurrentItem.ParamsDocItalie.VisibiliteTextePasDocAGenererAuNomMandataire = System.Windows.Visibility.Collapsed;
                foreach (var documentMandataire in ListeDocumentMandataireAParametrer)
                {
                    var paramDocItalieMandataire = new ParamDocItalieMandataire();
                    // With no stored settings, the new empty instance is kept and is then set up
                    // as a new entry below.
                    if (!ListeParamDocItalieMandataireEnBase.IsNullOrEmpty())
                    {
                        paramDocItalieMandataire = ParamsDocItalieRules.RecupererParamMandataireEnregistre(ListeParamDocItalieMandataireEnBase, documentMandataire.DocumentId);
                    }

                    // Si le mandataire n'a pas été récupéré en base, alors on initialise le paramMandataireDocument.
                    if (paramDocItalieMandataire.MandataireId.IsNullOrEmpty())
                    {
                        ParamsDocItalieRules.InitialiserParamMandataire(paramDocItalieMandataire, documentMandataire.DocumentId);
                    }

                    // On ajoute le paramDocItalieMandataire à la liste dans l'entity s'il n'y est pas déjà.
                    if (!CurrentEntity.ParamsDocItalie.ListeParamDocItalieMandataire.Contains(paramDocItalieMandataire))
                    {
                        CurrentEntity.ParamsDocItalie.ListeParamDocItalieMandataire.Add(paramDocItalieMandataire);
                        CurrentItem.SetValues(CurrentEntity, false); // Refait la liaison du mandataire avec le paramDocItalieMandataire
                    }

                    InitialiserParamDocItalieMandataireAvecCeuxRecuperesEnBase(paramDocItalieMandataire);
                    CurrentItem.ParamsDocItalie.TrierParamMandataire();
                }
            }
            else
            {
                CurrentItem.ParamsDocItalie.VisibiliteTableauMandataire = System.Windows.Visibility.Collapsed;
                CurrentItem.ParamsDocItalie.VisibiliteTextePasDocAGenererAuNomMandataire = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Initialise le mandataire dans le paramDocItalieMandataire à partir des mandataire récupérés en base.
        /// </summary>
        /// <param name="paramDocItalieMandataire">The param doc italie mandataire.</param>
        private void InitialiserParamDocItalieMandataireAvecCeuxRecuperesEnBase(ParamDocItalieMandataire paramDocItalieMandataire)
        {
            // Only settings that carry a representative are matched against the companies. With no
            // MandataireId, the selection is left as it is.
            if (!paramDocItalieMandataire.MandataireId.IsNullOrEmpty())
            {
                foreach (var itemParamDocItalieMandataire in CurrentItem.ParamsDocItalie.ListeParamDocItalieMandataire)
                {
                    if (itemParamDocItalieMandataire.DocumentId.IsEqual(paramDocItalieMandataire.DocumentId))
                    {
                        // => Il faut pouvoir alimenter les mandataires de la liste avec les clients de cette liste.
                        var paramDocItalieSociete = CurrentEntity.ParamsDocItalie.ListeParamDocItalieSociete.Find(x => x.Id.IsEqual(paramDocItalieMandataire.MandataireId));

                        // The stored representative is found among the companies by Id. If it is
                        // not found, or the company has no client, the section number and the
                        // representative are cleared, so no old value stays selected.
                        if (paramDocItalieSociete != null && !paramDocItalieSociete.ClientId.IsNullOrEmpty())
                        {
                            itemParamDocItalieMandataire.MandataireIdSelectionne = paramDocItalieSociete.ClientId.Value;
                        }
                        // Si le mandataire n'a pas été trouvé dans la liste des sociétés en base, alors on efface la valeur du mandataire
                        // dans le paramDocItalieMandataire.
                        else
                        {
                            itemParamDocItalieMandataire.SetValueWithoutEdit<ParamDocItalieMandataireView, String>(ParamDocItalieMandataireView.NrSectionProperty, null);
                            itemParamDocItalieMandataire.SetValueWithoutEdit<ParamDocItalieMandataireView, Guid>(ParamDocItalieMandataireView.MandataireIdProperty, Guid.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Récupère le param mandataire enregistré.
        /// </summary>
        /// <param name="listeParamDocItalieSociete">The liste param doc italie societe.</param>
        /// <param name="listeParamDocItalieSocieteAAlimenter">The liste param doc italie societe.</param>
        /// <param name="listeMandataireAParametrer">The liste mandataire.</param>
        /// <returns>BusinessResult<List<ClientListe>>.</returns>
        private BusinessResult<List<ClientListe>> RecupererParamMandataireEnregistre(List<ParamDocItalieSociete> listeParamDocItalieSociete, List<ParamDocItalieSociete> listeParamDocItalieSocieteAAlimenter, List<ClientListe> listeMandataireAParametrer)
        {
            BusinessResult<List<ClientListe>> resultat = new BusinessResult<List<ClientListe>>();

            // Companies with no client, or whose client lookup fails, returns null or is unusable,
            // are skipped and not added to the list to fill.
            foreach (var paramDocItalieSociete in listeParamDocItalieSociete)
            {
                if (!paramDocItalieSociete.ClientId.IsNullOrEmpty())
                {
                    BusinessResult<ClientListe> resultatRecupClient = InstanceFor<ClientListeUIService>(UIAncServiceCacheBase<ClientListeUIService, Guid, ClientListe>.DefaultDescription).DonnerElement(paramDocItalieSociete.ClientId.Value);
                    // Errors from every client lookup are merged into the result.
                    resultat.Merge(resultatRecupClient);

                    if (resultatRecupClient.IsSuccess && resultatRecupClient.Value != null && !resultatRecupClient.Value.Inutilisable)
                    {
                        listeParamDocItalieSocieteAAlimenter.Add(paramDocItalieSociete);
                        // The result is replaced by that of AjouterClientALaListe, so anything
                        // merged for earlier companies is lost once an eligible client is found.
                        resultat = ParamsDocItalieRules.AjouterClientALaListe(resultatRecupClient.Value, listeMandataireAParametrer);
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Gères les changements d'étape sur le FilAriane.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="currentValue">The current value.</param>
        private void GererChangementEtape(EtapeFilArianeEnum oldValue, EtapeFilArianeEnum currentValue)
        {
            // Vérifier si une société a une exercice à la date travail
            if (oldValue == EtapeFilArianeEnum.Etape1 && currentValue == EtapeFilArianeEnum.Etape2)
            {
                // Vérifier si les sociétés de la liste sont exportables 
                VerifierExerciceADateTravail();
                BusinessResult<Boolean> resultatSocieteExportable = ParamsDocItalieUIRules.ControlerSiSocieteExportable(CurrentItem.ParamsDocItalie.ListeParamDocItalieSociete);
                // Si on a une société non exportable alors on affiche un message 
                if (!resultatSocieteExportable.GetAllViolationMessages().IsNullOrEmpty())
                {
                    DialogBox.Warning(resultatSocieteExportable.GetAllViolationMessages());
                    resultatSocieteExportable.Clear(BusinessErrorKindsGestionCom.ParamDocItalie.SocieteNonExportable);
                }

                CheckBusinessResult(resultatSocieteExportable);
                // When no company can be exported, Yes closes the window and No sends the wizard
                // back to the previous step. In both cases the later step handlers are skipped.
                if (!resultatSocieteExportable.Value)
                {
                    if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.MessageSiAucuneSocieteExportable"), System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                    {
                        FermerFenetre();
                        return;
                    }
                    else
                    {
                        EtapeFilAriane = oldValue;
                        return;
                    }
                }
            }
            else if (oldValue == EtapeFilArianeEnum.Etape2 && currentValue == EtapeFilArianeEnum.Etape3)
            {
                // Vérifier si les clients de la liste sont exportables 
                string clientRepresentantFiscalNonExportable = String.Empty;
                string clientOrganisationStableItalie = String.Empty;
                // The codes of failing clients are built up through each call, so a single message
                // can list every client.
                foreach (var paramDocItalieClient in CurrentItem.ParamsDocItalie.ListeParamDocItalieClient)
                {
                    clientRepresentantFiscalNonExportable = ParamsDocItalieRules.ControlerSiClientEstRepresentantFiscal(paramDocItalieClient.UpdatingEntity, paramDocItalieClient.ClientCourant.Code, clientRepresentantFiscalNonExportable);
                    clientOrganisationStableItalie = ParamsDocItalieRules.ControlerSiClientOrganisationStableItalie(paramDocItalieClient.UpdatingEntity, paramDocItalieClient.ClientCourant.Code, clientOrganisationStableItalie);
                }
                CheckBusinessResult(ParamsDocItalieRules.AfficherMessageSiClientNonExportable(clientRepresentantFiscalNonExportable, clientOrganisationStableItalie));
                // S'il n'y a pas de client, on demande si on veut continuer.
                if (ListeClientAParametrer.IsNullOrEmpty())
                {
                    if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.MessageSiAucunClient"), System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                    {
                        FermerFenetre();
                    }
                    else
                    {
                        EtapeFilAriane = oldValue;
                    }
                }
            }

            // Gérer la prise en comptes des étapes 3 à 6
            GererChangementEtape3A6(oldValue, currentValue);

            // Gérer la prise en comptes des étapes 7 à 8
            GererChangementEtapeSuivantDocument(oldValue, currentValue);
        }

        /// <summary>
        /// Gères les changements d'étape sur le FilAriane pour les étapes 3 à 6.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="currentValue">The current value.</param>
        private void GererChangementEtape3A6(EtapeFilArianeEnum oldValue, EtapeFilArianeEnum currentValue)
        {
            Boolean etape5bisVide = false;
            Boolean etape6bisVide = false;

            // Si le bouton suivant est utilisé, on remontre à l'étape 5 si on accède à l'étape 4 et que la liste des modalités est vide.
            if (EstBoutonSuivantUtilise && ListeModeReglementAParametrer.IsNullOrEmpty() && oldValue == EtapeFilArianeEnum.Etape3 && currentValue == EtapeFilArianeEnum.Etape4)
            {
                etape5bisVide = true;
                EtapeFilAriane = EtapeFilArianeEnum.Etape5;
            }

            // Si le bouton suivant est utilisé, on remonte à l'étape 6 si on accède à l'étape 5 et que la liste des taxes est vide.
            if (EstBoutonSuivantUtilise && ListeTaxeAParametrer.IsNullOrEmpty())
            {
                // A skip to step 5 above counts as arriving at step 5, so an empty tax list then
                // moves on again to step 6.
                if (etape5bisVide || (oldValue == EtapeFilArianeEnum.Etape4 && currentValue == EtapeFilArianeEnum.Etape5))
                {
                    etape6bisVide = true;
                    EtapeFilAriane = EtapeFilArianeEnum.Etape6;
                }
            }

            // Si on accède à l'étape 6 depuis le clique sur FilAriane, alors on doit initialiser la liste TVA avec l'entity,
            // dans le cas où on a coché des choses sur l'étape 6 puis on a cliqué sur le bouton retour ou sur l'étape 5.
            if (etape6bisVide || (oldValue == EtapeFilArianeEnum.Etape5 && currentValue == EtapeFilArianeEnum.Etape6))
            {
                CurrentItem.ParamsDocItalie.MettreAJourVisibiliteColonneSocieteTVA();
                InitialiserListeParamDocItalieTVA(ListeParamDocItalieTVAEnBase, CurrentItem.ParamsDocItalie.Entity.ListeParamDocItalieSociete);
            }
        }

        /// <summary>
        /// Vérifier si les sociétés qui ont du se voir alimentées à nouveau avec les
        /// information sur l'exercie à la date travail ont trouver un exercice à la date travail.
        /// </summary>
        private void VerifierExerciceADateTravail()
        {
            foreach (ParamDocItalieSociete paramDocItalieSociete in CurrentItem.ParamsDocItalie.UpdatingEntity.ListeParamDocItalieSociete)
            {
                // Only companies used for the Italy export are checked. Each one with no fiscal
                // year at the working date gets its own warning, but this does not block the step.
                if (ParamsDocItalieRules.EstSocietePourExportItalie(paramDocItalieSociete))
                {
                    // DonnerSociete returns null when the lookup fails; such a company is
                    // skipped.
                    EntrepriseFacturante entrepriseFacturante = DonnerSociete((Guid)paramDocItalieSociete.SocieteId);
                    if (entrepriseFacturante == null)
                    {
                        continue;
                    }
                    ExoComptaSocie exercice = DonnerExercie(entrepriseFacturante.Dossier.Code);
                    if (exercice == null)
                    {
                        DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.AucuneExerciceOuvertSociete"),
                                        System.Windows.MessageBoxButton.OK,
                                        entrepriseFacturante.Dossier.Code,
                                        entrepriseFacturante.Dossier.Entreprise.Description.Nom,
                                         UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail);
                    }
                }
            }
        }

        /// <summary>
        /// Fournit une entreprise facturante.
        /// </summary>
        /// <param name="societeId">identifiant de la société</param>
        /// <returns>renvoi la société facturante correspondant (null si pas de société facturante correspondante)</returns>
        private EntrepriseFacturante DonnerSociete(Guid societeId)
        {
            EntrepriseFacturante entrepriseFacturante = null;

            BusinessResult<EntrepriseFacturante> result = InstanceFor<EntrepriseFacturanteUIService>(UIAncServiceCacheBase<EntrepriseFacturanteUIService, Guid, EntrepriseFacturante>.DefaultDescription).DonnerElement(societeId);
            if (CheckBusinessResult(result))
            {
                entrepriseFacturante = result.Value;
                var keyProvince = InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription).DonneIdProvince(entrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Departement, out BusinessResult resultDonneIdProvince);
                // The province id replaces the department on the returned cached object, but only
                // when the province lookup succeeds. Otherwise the original department is kept.
                if (CheckBusinessResult(resultDonneIdProvince))
                {
                    entrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Departement = keyProvince;
                }
            }

            return entrepriseFacturante;
        }

        /// <summary>
        /// Fournit l'exercice de la société facturante.
        /// </summary>
        /// <param name="codeSociete">identifiant de la société</param>
        /// <returns>renvoi l'exercice correspondant (null si pas d'exercice correspondant)</returns>
        private ExoComptaSocie DonnerExercie(String codeSociete)
        {
            ExoComptaSocie exercice = null;

            BusinessResult<ExoComptaSocie> result = InstanceFor<ExoComptaSocieUIService>(UIAncServiceCacheBase<ExoComptaSocieUIService, EntityKey, ExoComptaSocie>.DefaultDescription).DonnerExercice(codeSociete);
            if (CheckBusinessResult(result))
            {
                exercice = result.Value;
            }

            return exercice;
        }

        /// <summary>
        /// Gères les changements d'étape suivant le document à produire sur le FilAriane.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="currentValue">The current value.</param>
        public void GererChangementEtapeSuivantDocument(EtapeFilArianeEnum oldValue, EtapeFilArianeEnum currentValue)
        {
            // Si au moins un client est inutilisable alors la saisie des paramètres est bloquée 
            // Si aucun document n'est séléctionné à générer alors la suite ne peut pas continuée
            if (ExisteClientInutilisable(oldValue, currentValue) || !VerifierNbDocumentParametre(oldValue, currentValue))
            {
                EtapeFilAriane = EtapeFilArianeEnum.Etape7;
                return;
            }

            // Documents left untreated get today's date with no time part, but only if they have
            // no processing date yet, so a date already set is kept. The list is put into edit
            // mode once, before the first such write.
            if (currentValue == EtapeFilArianeEnum.Etape8)
            {
                foreach (ParamDocItalieDocumentView item in CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument)
                {
                    if (item.ActionARealiser == ITATypeActionARealiserEnum.ANonTraiter && !item.DateTraitement.HasValue)
                    {
                        if (!CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.IsEditing)
                        {
                            CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.BeginEdit();
                        }

                        item.SetValueWithoutEdit<ParamDocItalieDocumentView, DateTime?>(ParamDocItalieDocumentView.DateTraitementProperty, DateTime.Now.Date);
                    }
                }
            }

            GererGenerationResume(currentValue);
            ChargerNumeroGeneration(currentValue);
        }

        /// <summary>
        /// Charger le numéro de génération
        /// </summary>
        private void ChargerNumeroGeneration(EtapeFilArianeEnum etapeCourante)
        {
            // Entered on step 8 or 9, but only while NumeroGeneration is still 0, so coming back
            // to these steps keeps the number already shown instead of asking the counter again.
            // If the counter call fails, the number stays 0 and the next visit asks again.
            if (etapeCourante == EtapeFilArianeEnum.Etape9 || etapeCourante == EtapeFilArianeEnum.Etape8)
            {
                if (NumeroGeneration == 0)
                {
                    BusinessResult<int> resultat = ServiceProviderHelper<IParamsDocItalieService>.Instance.DonnerCompteur();
                    if (CheckBusinessResult(resultat))
                    {
                        // The proposed number is the stored counter plus one. With a counter of
                        // 41, both the number and its minimum become 42, and the minimum records
                        // that first proposed value.
                        NumeroGeneration = resultat.Value + 1; // ajout de 1 au numéro
                        NumeroGenerationMinimum = resultat.Value + 1; // ajout de 1 au numéro
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the numero generation minimum.
        /// </summary>
        /// <value>The numero generation minimum.</value>
        public Int32 NumeroGenerationMinimum { get; set; }

        /// <summary>
        /// Gets or sets the numero generation.
        /// </summary>
        /// <value>The numero generation.</value>
        public Int32 NumeroGeneration
        {
            get
            {
                return GetValue(NumeroGenerationProperty);
            }
            set
            {
                SetValue(NumeroGenerationProperty, value);
            }
        }

        /// <summary>
        /// Indique si un client inutilisable a un document à générer.
        /// </summary>
        /// <returns>Si au moins un client inutilisable a un document à générer</returns>
        public Boolean ExisteClientInutilisable(EtapeFilArianeEnum oldValue, EtapeFilArianeEnum currentValue)
        {
            if (oldValue == EtapeFilArianeEnum.Etape7 && currentValue == EtapeFilArianeEnum.Etape8)
            {
                System.Text.StringBuilder clients = new System.Text.StringBuilder();
                foreach (var item in CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument)
                {
                    if (item.Client.Inutilisable)
                    {
                        // Each unusable client is listed only once, checked by searching the text
                        // built so far for its code. Because this is a substring check, a code
                        // that is contained in a longer code already in the list is left out.
                        if (item.EstAGenerer.Value && !clients.ToString().Contains(item.Client.Code))
                        {
                            clients.Append(System.Environment.NewLine);
                            clients.Append("   - ");
                            clients.Append(item.Client.Code);
                            clients.Append(" - ");
                            clients.Append(item.Client.Nom);
                            clients.Append(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator);
                        }
                    }
                }

                if (clients.Length > 0)
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.MessageSiClientInutilisable", clients), System.Windows.MessageBoxButton.OK);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Vérifie qu'au moins un document est paramétré.
        /// </summary>
        /// <returns>Si au moins un document est à générer</returns>
        public Boolean VerifierNbDocumentParametre(EtapeFilArianeEnum oldValue, EtapeFilArianeEnum currentValue)
        {
            if (oldValue == EtapeFilArianeEnum.Etape7 && currentValue == EtapeFilArianeEnum.Etape8)
            {
                // EstAGenerer.Value is read directly, so every document must have that value set.
                if (!CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.Any(x => x.EstAGenerer.Value))
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.MessageSiAucunDocumentParametre"), System.Windows.MessageBoxButton.OK);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Gères la generation du resumé suivant le document à produire sur le FilAriane.
        /// </summary>
        public void GererGenerationResume(EtapeFilArianeEnum etapeCourante)
        {
            if (etapeCourante == EtapeFilArianeEnum.Etape8)
            {
                // Documents that already have a processing date in the stored list are keyed by
                // DocumentId. ToDictionary throws if two of them share the same DocumentId.
                var documentABloquer = ListeParamDocItalieDocumentEnBase.Where(x => x.DateTraitement.HasValue).ToDictionary(x => x.DocumentId);
                // Only documents marked for generation count as to be processed. Documents to be
                // sent are taken whatever their generation flag.
                var documentATraiter = UpdatingEntity.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.Where(x => x.EstAGenerer && x.ActionARealiser == ITATypeActionARealiserEnum.ATraiter).ToList();
                var documentAEnvoyer = UpdatingEntity.CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.Where(x => x.ActionARealiser == ITATypeActionARealiserEnum.AEnvoyer).ToList();

                CurrentItem.SetValueWithoutEdit(ParamsDocItalieUIView.ParamDocItalieResumeProperty, ParamsDocItalieRules.GenererResumeParamDocItalie(documentABloquer, documentATraiter, documentAEnvoyer));
            }
        }

        /// <summary>
        /// Ouvre la sélection du répertoire de destination.
        /// </summary>
        public void RechercherDossier()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The chosen path is written only when the dialog ends with OK. Cancel leaves the
                // current folder unchanged.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    String path = dialog.SelectedPath;
                    CurrentItem.ParamsDocItalie.SetValueWithoutEdit<ParamsDocItalieView, String>(ParamsDocItalieView.RepertoireDestinationProperty, path);
                }
            }
        }

        /// <summary>
        /// Méthode permettant de sauvegarder le paramDocItalie sans fermer la fenêtre.
        /// </summary>
        private void Sauvegarder()
        {
            if (CurrentItem != null)
            {
                Wait.ShowWaitStatus();
                // At step 6 the representative settings are emptied before saving.
                if (EtapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.Etape6 && !CurrentItem.ParamsDocItalie.ListeParamDocItalieMandataire.IsNullOrEmpty())
                {
                    CurrentItem.ParamsDocItalie.ListeParamDocItalieMandataire.Clear();
                }
                if (CheckBusinessResult(ServiceProviderHelper<IParamsDocItalieService>.Instance.SauverParamsDocItalie(CurrentItem.UpdatingEntity.ParamsDocItalie, EtapeCreationParamDocItalie, true)))
                {
                    // After a save at step 8, the stored VAT lines for every company that was just
                    // set up are replaced by the new lines. This keeps later rebuilds of step 6 in
                    // step with what was saved.
                    if (EtapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.Etape8)
                    {
                        //On supprime les anciennes lignes de TVA correspondantes aux entreprises paramétrées
                        ListeParamDocItalieTVAEnBase.RemoveAll(tva => CurrentItem.UpdatingEntity.ParamsDocItalie.ListParamDocItalieTVA.Any(tvaParam => tvaParam.SocieteId.IsEqual(tva.SocieteId)));
                        //On ajoute les nouvelles lignes de TVA correspondantes aux entreprises paramétrées
                        ListeParamDocItalieTVAEnBase.AddRange(CurrentItem.UpdatingEntity.ParamsDocItalie.ListParamDocItalieTVA);
                    }
                }
            }
        }
    }
}
