using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.ExportItalie;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.UI.Tiers;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    public partial class SaisieParamsDocItalieModule
    {
        #region Event

        /// <summary>
        /// Methode en charge de gérer le changement d'étape du fil d'ariane
        /// </summary>
        private void EtapeFilArianeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ParamsDocItalieUI>, SaisieParamsDocItalieModule, EtapeFilArianeEnum> e)
        {
            // OldValue is None only while the module is first set up, so no check or save runs
            // then; the step is just applied to the entity further down.
            if (e.OldValue != EtapeFilArianeEnum.None) // Initialisation du module
            {
                // This runs before any check or save, so leaving a step is handled even when the
                // move is later refused.
                GererChangementEtape(e.OldValue, e.CurrentValue);

                // Only a forward move (a later step in the enum order) is checked and saved; going
                // back to an earlier step is always allowed without validation.
                if (e.OldValue.CompareTo(e.CurrentValue) < 0)
                {
                    if (CurrentItem.ParamsDocItalie.IsRecordable) // On sauvegarde que s'il n'est pas persisté
                    {
                        //On controle que l'export type 1 ne soit pas cumulée avec l'export type 2
                        //Cette méthode regarde les paramétrages sans et avec enregistrement
                        if (!Manager.SaveExecutedDefault(sender))
                        {
                            // Sauvegarde impossible
                            EtapeFilAriane = e.OldValue;
                            // Returning here skips the reset of EstBoutonSuivantUtilise and
                            // DoitAccederDocument below. Setting EtapeFilAriane back is expected
                            // to raise this handler again, and that call does the reset.
                            return;
                        }
                    }
                    else
                    {
                        //On controle que l'export type 1 ne soit pas cumulée avec l'export type 2
                        //Cette méthode ne regarde que les paramétrages avec enregistrement
                        var resultatControlerTypeExport = DonnerListeTVASocietesPourExportItalie(CurrentItem.ParamsDocItalie.UpdatingEntity.ListeParamDocItalieSociete);

                        // If the VAT lookup for the billing companies fails, the step change is
                        // kept and no further check runs; only the result is shown to the user.
                        if (e.EntityView.CheckBusinessResult(resultatControlerTypeExport))
                        {
                            // The check needs the lists to configure and DoitAccederDocument, so
                            // both flags must still hold the values set by the Next button; they
                            // are reset only at the end of this handler.
                            var resultatControler = ParamsDocItalieRules.Controler(CurrentItem.UpdatingEntity.ParamsDocItalie, e.EntityView.EtapeCreationParamDocItalie, ListeMandataireAParametrer, ListeSocieteAParametrer, ListeClientAParametrer, ListeArticleCommentaireAParametrer, ListeTaxeAParametrer, resultatControlerTypeExport.Value, DoitAccederDocument);
                            AttraperErreurParamMandataire(resultatControler);

                            // On failure the breadcrumb is moved to the step that the rules report
                            // as invalid, which may be earlier than the old step, rather than
                            // simply restored to OldValue.
                            if (!e.EntityView.CheckBusinessResult(resultatControler))
                            {
                                // Validation impossible, on revient à l'ancienne étape
                                EtapeFilAriane = ParamsDocItalieUIRules.ConvertirEtapeCreationParamDocItalieVersEtapeFilAriane(resultatControler.Value);
                            }
                        }
                    }
                }
            }

            // This runs in every path, including the first setup and a rollback, so the entity's
            // creation step always matches the breadcrumb as it stands after the checks.
            e.EntityView.ChangerEtapeCreation(e.EntityView.EtapeFilAriane);

            // Réinitialisation des booléens pour l'action de change d'état (pour l'appui sur le bouton suivant) dans un second temps
            // En effet, nous avons besoin de ces informations pour controller
            EstBoutonSuivantUtilise = false;
            // Both flags are cleared only after the check above has read them, so each press of
            // Next is seen by exactly one step change.
            DoitAccederDocument = false;
        }

        /// <summary>
        /// Methode en charge de sauvegarder après une sauvegarde réussie du manager.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Local saving runs only after the manager reports success, so a failed save never
            // writes the module's data.
            if (e.Success)
                Sauvegarder();
        }

        /// <summary>
        /// Methode en charge de recuperer les parametres pour le mandataire en fonction du modele.
        /// </summary>
        private void ClientIdSelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamsDocItalie, ParamsDocItalieView, Guid> e)
        {
            // On recupere les parametres pour le mandataire uniquement s'il en existe.
            if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
                RecupererMandataire(e.CurrentValue);
        }

        /// <summary>
        /// Methode en charge de récupérer les mandataires dont les paramètres sont renseignés pour le modèle sélectionné.
        /// </summary>
        private void SaisieParamsDocItalieModule_Initialize(object sender, InitializeLookupModuleEventArgs<MandataireLookupFilter> e)
        {
            // When no agent needs settings, the lookup filter is left untouched and the lookup
            // gets no agent restriction.
            if (!EnumerableHelper.IsNullOrEmpty(ListeMandataireAParametrer))
            {
                var resultatListMandataire = new List<ClientListe>();
                if (!EnumerableHelper.IsNullOrEmpty(ListeParamMandataireUtilisable))
                {
                    foreach (var paramMandataireUtilisable in ListeParamMandataireUtilisable)
                    {
                        // The order follows ListeParamMandataireUtilisable, and an agent is added
                        // once for each usable setting that points to it.
                        resultatListMandataire.Add(ListeMandataireAParametrer.Find(x=>Equals(x.Id, paramMandataireUtilisable.ClientId)));
                    }
                }

                e.Params.ListeMandataire.AddRange(resultatListMandataire);
            }
        }
        #endregion

        

        #region Methodes privées

        /// <summary>
        /// Methode en charge d'initialiser les ParamDocItalieSociete si visibilité
        /// </summary>
        /// <param name="listeParamDocItalieSocieteRecupererBase">
        /// La liste des parametres de doc italie societe a recuperer à partir de la base
        /// </param>
        private void InitialiserParamDocSociete(List<ParamDocItalieSociete> listeParamDocItalieSocieteRecupererBase)
        {
            if (!EnumerableHelper.IsNullOrEmpty(ListeSocieteAParametrer))
            {
                foreach (var entrepriseFacturante in ListeSocieteAParametrer)
                {
                    var paramDocItalieSociete = new ParamDocItalieSociete();

                    // Si la liste des ParamDocItalieSociete à recuperer en base n'est pas vide, on réalise la recuperation des parametres qui existent en base
                    if (!EnumerableHelper.IsNullOrEmpty(listeParamDocItalieSocieteRecupererBase))
                    {
                        // A setting stored in the database replaces the new instance. A blank Id
                        // below means nothing was stored for this company, so defaults are then
                        // applied.
                        paramDocItalieSociete = ParamsDocItalieRules.RecupererParamSocieteEnregistre(listeParamDocItalieSocieteRecupererBase, entrepriseFacturante.Id);
                    }

                    if (GuidHelper.IsNullOrEmpty(paramDocItalieSociete.Id))
                        ParamsDocItalieRules.InitialiserParamSociete(paramDocItalieSociete, entrepriseFacturante.Id, null);
                    
                    // Every company to configure gets exactly one entry, whether it was stored or
                    // freshly set up.
                    CurrentEntity.ParamsDocItalie.ListeParamDocItalieSociete.Add(paramDocItalieSociete);
                }

                // Agent settings are rebuilt only from stored company settings and only after
                // every company entry has been added, because the recovery reads the full company
                // list.
                if (!EnumerableHelper.IsNullOrEmpty(listeParamDocItalieSocieteRecupererBase))
                {
                    if (EnumerableHelper.IsNullOrEmpty(ListeMandataireAParametrer))
                        ListeMandataireAParametrer = new List<ClientListe>();

                    var resultatRecuperationParamMandataire = RecupererParamMandataireEnregistre(listeParamDocItalieSocieteRecupererBase, CurrentEntity.ParamsDocItalie.ListeParamDocItalieSociete, ListeMandataireAParametrer);

                    // On a business failure the previous agent list is kept.
                    if (CheckBusinessResult(resultatRecuperationParamMandataire))
                        ListeMandataireAParametrer = resultatRecuperationParamMandataire.Value;
                }
            }
        }

        /// <summary>
        /// Methode en charge d'initialiser les ParamDocItalieClient
        /// </summary>
        /// <param name="listeParamDocItalieClientRecupererBase">
        /// La liste des parametres de doc italie client a recuperer à partir de la base
        /// </param>
        private void InitialiserParamDocItalieClient(List<ParamDocItalieClient> listeParamDocItalieClientRecupererBase)
        {
            if (!EnumerableHelper.IsNullOrEmpty(ListeClientAParametrer))
            {
                // Clients are qualified before their settings are built. This is the only step in
                // the file that runs on the whole list first.
                ParamsDocItalieUIRules.QualifierClient(CurrentItem.ParamsDocItalie, ListeClientAParametrer);

                foreach (var client in ListeClientAParametrer)
                {
                    var paramDocItalieClient = new ParamDocItalieClient();

                    // Si la liste des ParamDocItalieClient à recuperer en base n'est pas vide, on réalise la recuperation des parametres qui existent en base
                    if (!EnumerableHelper.IsNullOrEmpty(listeParamDocItalieClientRecupererBase))
                    {
                        paramDocItalieClient = ParamsDocItalieRules.RecupererParamClientEnregistre(listeParamDocItalieClientRecupererBase, client.Id);
                    }

                    // A blank TiersId marks a client with no stored setting; those get default
                    // values taken from the client itself.
                    if (GuidHelper.IsNullOrEmpty(paramDocItalieClient.TiersId))
                        ParamsDocItalieRules.InitialiserParamClient(paramDocItalieClient, client);

                    CurrentEntity.ParamsDocItalie.ListeParamDocItalieClient.Add(paramDocItalieClient);
                }
            }
        }

        /// <summary>
        /// Methode en charge d'initialiser les ParamDocItalieArticle 
        /// </summary>
        /// <param name="listeParamDocItalieArticleCommentaireRecupererBase">
        /// La liste des parametres de doc italie article recuperer à partir de la base
        /// </param>
        private void InitialiserParamDocItalieArticleCommentaire(List<ParamDocItalieArticle> listeParamDocItalieArticleCommentaireRecupererBase)
        {
            if (!EnumerableHelper.IsNullOrEmpty(ListeArticleCommentaireAParametrer))
            {
                CurrentItem.ParamsDocItalie.VisibiliteTableauArticleCommentaire = Visibility.Visible;

                foreach (var produitListe in ListeArticleCommentaireAParametrer)
                {
                    var ParamDocItalieArticle = new ParamDocItalieArticle();

                    // Si la liste des ParamDocItalieArticle à recuperer en base n'est pas vide, on réalise la recuperation des parametres qui existent en base
                    if (!EnumerableHelper.IsNullOrEmpty(listeParamDocItalieArticleCommentaireRecupererBase))
                    {
                        ParamDocItalieArticle = ParamsDocItalieRules.RecupererParamArticleCommentaireEnregistre(listeParamDocItalieArticleCommentaireRecupererBase, produitListe.Id);
                    }
                    
                    // ArticleId is the marker here: when it is blank, nothing was stored for this
                    // comment item.
                    if (GuidHelper.IsNullOrEmpty(ParamDocItalieArticle.ArticleId))
                        ParamsDocItalieRules.InitialiserParamArticle(ParamDocItalieArticle, produitListe.Id);

                    CurrentEntity.ParamsDocItalie.ListeParamDocItalieArticle.Add(ParamDocItalieArticle);
                }
            }
            else
            {
                CurrentItem.ParamsDocItalie.VisibiliteTableauArticleCommentaire = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Méthode en charge d'initialiser la liste qui sera alimentée par les Pickers
        /// </summary>
        /// <param name="listeParamDocItalieTVA">
        /// La liste des paramètres de doc italie TVA enregistrés, en base de donnée
        /// </param>
        /// <param name="listeParamDocItalieSociete">
        /// The liste param doc italie societe.
        /// </param>
        private void InitialiserListeParamDocItalieTVA(List<ParamDocItalieTVA> listeParamDocItalieTVA, List<ParamDocItalieSociete> listeParamDocItalieSociete)
        {
            // VAT is read only for companies that export to Italy; when that read fails, the
            // existing VAT list is left as it was.
            var resultatRecuperationTva = DonnerListeTVASocietesPourExportItalie(listeParamDocItalieSociete);

            if (CheckBusinessResult(resultatRecuperationTva))
            {
                // The list is cleared and refilled on every call, so repeated calls never
                // duplicate VAT entries. Working-date defaults come from the file's context.
                CurrentEntity.ParamsDocItalie.ListParamDocItalieTVA.Clear();
                CurrentEntity.ParamsDocItalie.ListParamDocItalieTVA.AddRange(ParamsDocItalieRules.InitialiserListeParamItalieCodeTVA(listeParamDocItalieTVA, resultatRecuperationTva.Value, UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail));

                // A pending edit is ended before the refresh, so the rebuilt list is what appears
                // on screen.
                if (CurrentItem.IsEditing)
                {
                    CurrentItem.EndEdit();
                }

                CurrentItem.Refresh();
            }
        }

        /// <summary>
        /// Methode privée en charge de donner la liste de tva des societés ayant la transformation italie.
        /// </summary>
        /// <param name="listeParamDocItalieSociete">
        /// The liste param doc italie societe.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        private BusinessResult<List<TaxeValeurAjoutee>> DonnerListeTVASocietesPourExportItalie(List<ParamDocItalieSociete> listeParamDocItalieSociete)
        {
            var resultat = new BusinessResult<List<TaxeValeurAjoutee>>();
            resultat.Value = new List<TaxeValeurAjoutee>();
            var listeTVATemporaire = new List<TaxeValeurAjoutee>();

            // The loop stops at the first failed read. Partly read VAT is dropped, because
            // resultat.Value is filled only when the merged result succeeds.
            foreach (var paramDocItalieSocieteCourant in listeParamDocItalieSociete)
            {
                if (ParamsDocItalieRules.EstSocietePourExportItalie(paramDocItalieSocieteCourant))
                {
                    var criteresListeTva = DeterminerCriteresListeTva(paramDocItalieSocieteCourant.SocieteId.Value);

                    // A company with no accounting year found is skipped without an error.
                    if (criteresListeTva != null && criteresListeTva.Exercice != null)
                    {
                        var resultatTvaCourante = InstanceFor<TvaBusinessDataProvider>(TvaBusinessDataProvider.DefaultDescription).LireListeTva(criteresListeTva);
                        // Errors are merged across companies, so one failure marks the whole
                        // result as failed.
                        resultat.Merge(resultatTvaCourante);

                        // On ne prend la tva renvoyé par le provider que s'il n'y a pas d'erreurs dans le résultat.
                        if (resultat.IsSuccess && resultatTvaCourante.Value != null)
                        {
                            listeTVATemporaire.AddRange(resultatTvaCourante.Value);
                        }
                    }
                }
                
                if (!resultat.IsSuccess)
                {
                    break;
                }
            }
            
            if (CheckBusinessResult(resultat))
            {
                resultat.Value.AddRange(listeTVATemporaire);
            }
            
            return resultat;
        }

        /// <summary>
        /// Methode privée en charge de chercher le code tva depuis la base de données
        /// </summary>
        /// <param name="societeId">
        /// L'identifiant de la société, nécessaire pour trouver l'éxercice du code tva dans la base.
        /// </param>
        private CriteresListeTva DeterminerCriteresListeTva(Guid societeId)
        {
            var societe = DonnerSociete(societeId);
            // The year is found through the company's file code. DateReference is null and both
            // purchase and sales VAT are requested.
            var exoComptaSocie = DonnerExercie(societe.Dossier.Code);

            return new CriteresListeTva
            {
                DateReference = null,
                TVAEtalon = false,
                Exercice = exoComptaSocie,
                Societe = societe,
                TypeTva = TypeTVA.Achat | TypeTVA.Vente,
            };
        }

        /// <summary>
        /// Recherche de la TVA d'un document, pour l'export italie
        /// </summary>
        private CriteresListeTva DeterminerCriteresListeTva(Guid societeId, string exerciceDocument)
        {
            var criteresRechercheTVA = new CriteresListeTva();
            var entrepriseFacturante = DonnerSociete(societeId);
            var exercice = InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerExerciceParCodeExerciceEtEntrepriseFacturante(exerciceDocument, societeId);

            // When the year lookup fails, empty criteria are returned and their Exercice stays
            // null; callers that test Exercice then skip them.
            if (CheckBusinessResult(exercice))
            {
                criteresRechercheTVA.DateReference = null;
                criteresRechercheTVA.TVAEtalon = false;
                criteresRechercheTVA.Exercice = exercice.Value;
                criteresRechercheTVA.Societe = entrepriseFacturante;
                criteresRechercheTVA.TypeTva = TypeTVA.Achat | TypeTVA.Vente;
            }

            return criteresRechercheTVA;
        }

        /// <summary>
        /// Methode en charge d'initialiser les ParamDocItalieReglement 
        /// </summary>
        /// <param name="listeParamDocItalieReglementRecupererBase">
        /// La liste des parametres de doc italie de reglement a recuperer depuis la base
        /// </param>
        private void InitialiserParamDocItalieReglement(List<ParamDocItalieReglement> listeParamDocItalieReglementRecupererBase)
        {
            if (!EnumerableHelper.IsNullOrEmpty(ListeModeReglementAParametrer))
            {
                CurrentItem.ParamsDocItalie.VisibiliteTableauReglement = Visibility.Visible;
                CurrentItem.ParamsDocItalie.VisibiliteTextePasModeReglement = Visibility.Collapsed;

                foreach (var modeReglement in ListeModeReglementAParametrer)
                {
                    var paramDocItalieReglement = new ParamDocItalieReglement();

                    // Si la liste des ParamDocItalieReglement à recuperer en base n'est pas vide, on réalise la recuperation des parametres qui existent en base
                    if (!EnumerableHelper.IsNullOrEmpty(listeParamDocItalieReglementRecupererBase))
                    {
                        paramDocItalieReglement = ParamsDocItalieRules.RecupererParamReglementEnregistre(listeParamDocItalieReglementRecupererBase, modeReglement.Code);
                    }

                    // Payment modes are matched by code rather than by Guid, so an empty code
                    // means no stored setting.
                    if (StringHelper.IsNullOrEmpty(paramDocItalieReglement.CodeModeReglement))
                        ParamsDocItalieRules.InitialiserParamReglement(paramDocItalieReglement, modeReglement.Code);

                    CurrentEntity.ParamsDocItalie.ListeParamDocItalieReglement.Add(paramDocItalieReglement);
                }
            }
            else
            {
                CurrentItem.ParamsDocItalie.VisibiliteTableauReglement = Visibility.Collapsed;
                CurrentItem.ParamsDocItalie.VisibiliteTextePasModeReglement = Visibility.Visible;
            }
        }

        /// <summary>
        /// Methode en charge d'initialiser les ParamDocItalieTaxe
        /// </summary>
        /// <param name="listeParamDocItalieTaxeRecuperesBase">
        /// La liste des parametres de doc italie taxe a recuperer à partir de la base
        /// </param>
        private void InitialiserParamDocItalieTaxe(List<ParamDocItalieTaxe> listeParamDocItalieTaxeRecuperesBase)
        {
            if (!EnumerableHelper.IsNullOrEmpty(ListeTaxeAParametrer))
            {
                CurrentItem.ParamsDocItalie.EstAuMoinsUneTaxeExistante = true;

                foreach (var taxe in ListeTaxeAParametrer)
                {
                    var paramDocItalieTaxe = new ParamDocItalieTaxe();

                    // Defaults are always applied first. A stored setting replaces them only when
                    // a stored entry with the same tax code exists, so an unmatched tax keeps its
                    // defaults.
                    ParamsDocItalieRules.InitialiserParamTaxe(paramDocItalieTaxe, taxe);

                    // Si la liste des ParamDocItalieTaxe à recuperer en base n'est pas vide, on réalise la recuperation des parametres qui existent en base
                    if (!EnumerableHelper.IsNullOrEmpty(listeParamDocItalieTaxeRecuperesBase) && listeParamDocItalieTaxeRecuperesBase.Find(x => Equals(x.CodeTaxe, taxe.Code)) != null)
                    {
                        paramDocItalieTaxe = ParamsDocItalieRules.RecupererParamTaxeEnregistre(listeParamDocItalieTaxeRecuperesBase, taxe);
                    }

                    CurrentEntity.ParamsDocItalie.ListeParamDocItalieTaxe.Add(paramDocItalieTaxe);
                }
            }
        }

        /// <summary>
        /// Methode en charge d'initialiser les ParamDocItalieDocument
        /// </summary>
        /// <param name="listeParamDocItalieDocumentRecuperesBase">
        /// La liste des parametres de doc italie document a recuperer à partir de la base
        /// </param>
        private void InitialiserParamDocItalieDocument(List<ParamDocItalieDocument> listeParamDocItalieDocumentRecuperesBase)
        {
            BusinessResult resultat;
            var listeDocuments = InstanceFor<DocumentUIService>(DocumentUIService.DefaultDescription).ChargerListeDocuments(GenererListeDocumentId(), DocumentChargementEnum.EnteteSupprimees | DocumentChargementEnum.EnteteEtTotaux | DocumentChargementEnum.Clients, DocumentDetailChargementEnum.AucunDetail, out resultat);

            if (CheckBusinessResult(resultat))
            {
                // The document list is rebuilt from scratch each time. It is cleared only after
                // the documents load without error, so a load failure keeps the previous list.
                CurrentEntity.ParamsDocItalie.ListeParamDocItalieDocument.Clear();

                if (!EnumerableHelper.IsNullOrEmpty(ListeDocumentAParametrer))
                {
                    foreach (var doc in ListeDocumentAParametrer)
                    {
                        // The document's client is matched by code against the client settings.
                        // With no match, null is passed to EstClientSupporte.
                        var paramDocItalieClientView = CurrentItem.ParamsDocItalie.ListeParamDocItalieClient.FirstOrDefault(x => x.ClientCourant != null && Equals(x.ClientCourant.Code, doc.ClientCode));
                        var clientEstSupporte = ParamsDocItalieRules.EstClientSupporte(paramDocItalieClientView?.Entity);

                        var paramDocItalieDocument = ParamsDocItalieRules.RecupererParamDocumentEnBase(listeParamDocItalieDocumentRecuperesBase, doc);
                        var docBase = listeDocuments.Find(x => Equals(x.Id, doc.Id));

                        // A document that is not found in the loaded list gives a null docBase and
                        // is left out.
                        InitialiserParamDocItalieDocumentSansDocBase(docBase, clientEstSupporte, doc.TypeDocument, paramDocItalieDocument, listeParamDocItalieDocumentRecuperesBase);
                    }
                }

                CurrentItem.ParamsDocItalie.ListeParamDocItalieDocument.Refresh();
            }
        }

        /// <summary>
        /// Methode en charge d'initialiser un ParamDocItalieDocument à partir du document.
        /// </summary>
        /// <param name="docBase">
        /// The doc base.
        /// </param>
        /// <param name="clientEstSupporte">
        /// The client est supporte.
        /// </param>
        /// <param name="typeDocument">
        /// The type document.
        /// </param>
        /// <param name="paramDocItalieDocumentAAjouter">
        /// The param doc italie document a ajouter.
        /// </param>
        /// <param name="listeParamDocItalieDocumentRecuperesBase">
        /// La liste des permamètres document à recuperer à partire de la base.
        /// </param>
        private void InitialiserParamDocItalieDocumentSansDocBase(DocumentBase docBase, bool clientEstSupporte, string typeDocument, ParamDocItalieDocument paramDocItalieDocumentAAjouter, List<ParamDocItalieDocument> listeParamDocItalieDocumentRecuperesBase)
        {
            if (docBase != null)
            {
                var clientDocResult = InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).DonnerElement(docBase.DocumentTiers.TiersId);

                if (CheckBusinessResult(clientDocResult))
                {
                    // On refait l'action a réalisé car selon la méthode le paramDocItalieDocument peut être "nul".
                    ParamsDocItalieRules.InitialiserActionARealiser(paramDocItalieDocumentAAjouter, clientEstSupporte, typeDocument, clientDocResult.Value);
                }

                if (paramDocItalieDocumentAAjouter != null)
                {
                    // Documents that already have a processing date are dropped unless the filter
                    // asks to include processed documents.
                    if ((paramDocItalieDocumentAAjouter.DateTraitement != null) && (!CurrentItem.ParamDocItalieDocumentFilter.InclureDocumentsTraites.Value))
                    {
                        paramDocItalieDocumentAAjouter = null;
                    }
                }

                // On supprime le parametre document à ajouter s'il ne fait pas parti des types de documents supportés. 
                if (!ParamsDocItalieRules.DocumentEstSupporte(docBase, CurrentEntity.ParamsDocItalie.ListeParamDocItalieSociete))
                {
                    paramDocItalieDocumentAAjouter = null;
                }

                // On ajoute le parametre document à ajouter si ce n'est pas null.
                if (paramDocItalieDocumentAAjouter != null)
                {
                    // Si le document existe dans les parametres recuperes en base, on determine s'il est à generer
                    if (listeParamDocItalieDocumentRecuperesBase.Any(x => GuidHelper.IsEqual(x.DocumentId, paramDocItalieDocumentAAjouter.DocumentId)))
                    {
                        paramDocItalieDocumentAAjouter.EstAGenerer = paramDocItalieDocumentAAjouter.DateTraitement == null && paramDocItalieDocumentAAjouter.TypeDocAGenerer != ITATypeDocumentAGenererEnum.Aucun;
                    }

                    CurrentEntity.ParamsDocItalie.ListeParamDocItalieDocument.Add(paramDocItalieDocumentAAjouter);
                }
            }
        }

        /// <summary>
        /// Methode en charge de filtrer uniquement sur les Guid des documents pour la recupération des documents à parametrer
        /// </summary>
        public List<Guid> GenererListeDocumentId()
        {
            var resultat = new List<Guid>();

            // Ids keep the order and any duplicates of ListeDocumentAParametrer; they feed the
            // single batch load of documents above.
            foreach (var documentListe in ListeDocumentAParametrer)
            {                
                resultat.Add(documentListe.Id);
            }

            return resultat;
        }

        #endregion
    }
}
