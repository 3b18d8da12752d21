namespace Lanlavik.GC.ComptaMat.Declarations
{
    #region Using Directives

    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Windows;
    using Lanlavik.Data;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Input;
    using Tools.IW.Windows.GC;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.UIServices;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Rules;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.Declarations.SaisieExportRegistreDouaneEsp;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Tiers;
    using ParametreCst = Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
    using Lanlavik.GC.Common.Rules;
    using Lanlavik.GC.ComptaMat.Entities;
    using Lanlavik.GC.ComptaMat.Registres;
    using Lanlavik.GC.Common.Tiers;
    using System.Collections.Generic;
    #endregion

    /// <summary>
    /// Class SaisieExportRegistreDouaneEspModule
    /// </summary>
    public class SaisieExportRegistreDouaneEspModule : UIItemModule<ExportationDouaneEspUI, ExportationDouaneEspUIView>
    {
        #region Constantes
        // Numéro de version du fichier 
        private const string NUMVERSION = "V1.00";
        #endregion


        #region Properties


        // Déclaration des propriètés

        /// <summary>
        /// The _date cloture
        /// </summary>
        private DateTime _dateCloture;
        /// <summary>
        /// The _date debut
        /// </summary>
        private DateTime _dateDebut;
        /// <summary>
        /// The _entrepot
        /// </summary>
        private EntrFisc _entrepot;
        /// <summary>
        /// The _filtre
        /// </summary>
        private FiltreRegistreEsp _filtre;

        #region CheminCommand

        /// <summary>
        /// The chemin command property
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<ExportationDouaneEspUI>>.ViewCommandProperty<SaisieExportRegistreDouaneEspModule> CheminCommandProperty =
            new ViewBase<ItemOfEntity<ExportationDouaneEspUI>>.ViewCommandProperty<SaisieExportRegistreDouaneEspModule>("CheminCommand", CheminCommandProperty_Execute);

        /// <summary>
        /// Gets the chemin command.
        /// </summary>
        /// <value>The chemin command.</value>
        public ViewCommand CheminCommand
        {
            get { return this.GetValue(CheminCommandProperty); }
        }

        /// <summary>
        /// Handles the <see cref="E:CheminCommand" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ViewCommandExecutedEventArgs{SaisieExportRegistreDouaneEspModule}"/> instance containing the event data.</param>
        private static void CheminCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExportRegistreDouaneEspModule> e)
        {
            using (System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                folderBrowserDialog.Description = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.ChoixRepertoireSortieRegistre");
                // Opens on the current path; when it is empty the dialog uses its own default
                // start folder.
                folderBrowserDialog.SelectedPath = e.EntityView.CurrentItem.CheminSauvDouane;
                folderBrowserDialog.ShowNewFolderButton = false;

                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // BeginEdit is called only once, so a second pick while already editing does
                    // not nest edits.
                    if (!e.EntityView.CurrentItem.IsEditing)
                    {
                        e.EntityView.CurrentItem.BeginEdit();
                    }

                    // Renseigner le chemin de sauvegarde
                    e.EntityView.CurrentItem.CheminSauvDouane = folderBrowserDialog.SelectedPath ;
                }
            }
        }

        #endregion

        #endregion
        #region Constructions
        /// <summary>
        /// Initializes a new instance of the <see cref="SaisieExportRegistreDouaneEspModule" /> class.
        /// </summary>
        public SaisieExportRegistreDouaneEspModule()
        {
            // The save handler does the whole export; e.Success at the end is set from the merged
            // BusinessResult, so any failure in generation or closing reports the save as failed.
            this.Manager.SaveExecuted += this.Manager_SaveExecuted;
            // Path validation hooks the static property's Changing event, so every change to
            // CheminSauvDouane, including the folder dialog result, goes through
            // CheminSauvDouaneProperty_Changing.
            ExportationDouaneEspUIView.CheminSauvDouaneProperty.Changing += this.CheminSauvDouaneProperty_Changing;            
        }

        /// <summary>
        /// Cheminsauvdouaneproperties the changing.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangingEventArgs{ExportationDouaneEspUI,ExportationDouaneEspUIView,string}" /> instance containing the event data.</param>
        private void CheminSauvDouaneProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ExportationDouaneEspUI, ExportationDouaneEspUIView, string> e)
        {
            BusinessResult br = new BusinessResult();
            // An empty or null path is refused and the change is marked handled, so the export
            // never runs with no target folder.
            if (string.IsNullOrEmpty(e.ProposedValue))
            {
                br.AddError<string>(() => e.EntityView.CheminSauvDouane, BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoCheminSauvegarde, BusinessErrorResComptaMat.ImpressionDRM.ManqueInfoCheminSauvegarde);
                e.Handled = true;
            }
            else if (!Directory.Exists(e.ProposedValue))
            {
                br.AddError<string>(() => e.EntityView.CheminSauvDouane, BusinessErrorKindsCommon.ErreursCommunes.LeRepertoireNExistePas, BusinessErrorResCommon.ErreursCommunes.LeRepertoireNExistePas, e.ProposedValue);
                e.Handled = true;
            }

            // Runs even when br holds no error; only filled results stop the change.
            CheckBusinessResult(br);
        }
        #endregion

        #region Propriétés

        /// <summary>
        /// Gets the date cloture.
        /// </summary>
        public DateTime DateCloture
        {
            get { return this._dateCloture; }
        }

        /// <summary>
        /// Gets the date debut.
        /// </summary>
        public DateTime DateDebut
        {
            get { return this._dateDebut; }
        }

        /// <summary>
        /// Gets the entrepot.
        /// </summary>
        public EntrFisc Entrepot
        {
            get { return this._entrepot; }
        }

        /// <summary>
        /// Gets the filtre.
        /// </summary>
        public FiltreRegistreEsp Filtre
        {
            get { return this._filtre; }
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Managers the save executed.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">The <see cref="ExecutedEventArgs" /> instance containing the event data.</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // The rest of the handler runs only when the warehouse has a Spanish part; otherwise
            // e.Success is left untouched.
            Wait.ShowWaitStatus();

            if (this.Entrepot.EntrepotEsp != null)
            {
                // renseigner le chemin de sauvegarde un fois enregistrer(confirmation par user)
                this.Entrepot.EntrepotEsp.CheminSauvDouane = this.CurrentItem.CheminSauvDouane;

                // Sauvegarder le chemin de sauvegarde dans l'entrepot pour éviter de le resaisir à la prochaine utilisation
                BusinessResult br = ServiceProviderHelper<IEntrFiscService>.Instance.SauverCheminRegistreEntrFiscEsp(this.Entrepot);

                // The cached warehouse list is dropped only after a successful save, so it then
                // reloads with the new path; a failed save keeps the old cache and still goes on
                // to generate files.
                if (this.CheckBusinessResult(br))
                {
                    // Invalidation du service 
                    this.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.InvaliderListe();                    
                }

                // Registre que l'on souhaite
                DeclarationCst.RegistreEspagne registreDemande = 0;

                // Vérifier le cocher du registre élaboration pour l'inclut dans le retour
                if (this.CurrentItem.EstRegDouaneElaboration)
                {
                    registreDemande |= DeclarationCst.RegistreEspagne.Elaboration;
                }

                // Vérifier le cocher du registre matière première pour l'inclut dans le retour
                if (this.CurrentItem.EstRegDouaneMatPremiere)
                {
                    registreDemande |= DeclarationCst.RegistreEspagne.MatierePremiere;
                }

                // Vérifier le cocher du registre produit fini pour l'inclut dans le retour
                if (this.CurrentItem.EstRegDouaneProduitFini)
                {
                    registreDemande |= DeclarationCst.RegistreEspagne.ProduitFini;
                }

                // The progress bar is sized for 4 steps: after deserialisation and after each of
                // the three registers, whether or not that register was requested.
                Wait.DefaultWaitService.Start(WaitDialogMode.Hide, WaitOptions.None, 4, ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.GenerationFichiersEnCours"), ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.GenerationFichiersEnCours"));
              
                // The finally stops the wait dialog even if generation, file writing or the
                // closing call throws.
                try
                {
                    // Génération des registres sélectionnés (3 XML en retour)
                    RegistreEspGenFichierParameters registreParam = new RegistreEspGenFichierParameters()
                    {
                        RegistreARenvoyer = registreDemande,
                        DateDebut = this.DateDebut,
                        DateFin = this.DateCloture,
                        EntrFiscId = this.Entrepot.Id,
                        Filtre = this.Filtre
                    };

                    // Demande de récuparation du xml généré par le registre Espagne         
                    using (RegistreEspagneStreamResponse registreEspagneResponse = ServiceProviderHelper<IRegistreEspagneStreamingService>.Instance.ChargerEntiteRegistreXML(registreParam))
                    {
                        // Poursuivre uniquement si la génération du xml a réussi
                        if (this.CheckBusinessResult(registreEspagneResponse.Br))
                        {
                            // Déserialisation du retour pour récupérer un registre pour chaque produit ( elaboration, matiere première, produits fini)
                            DataContractSerializer serializerRetourSchemaXml = new DataContractSerializer(typeof(DrmEspXML));
                            // ReadObject reads the whole reply before the stream is closed; the
                            // using block still disposes the response afterwards.
                            DrmEspXML retourSchemaXml = (DrmEspXML)serializerRetourSchemaXml.ReadObject(registreEspagneResponse.Stream);
                            registreEspagneResponse.Stream.Close();

                            // Vérifier le type d'édtion pour savoir si les registres doivent être imprimé
                            bool retournerSortieRegistre = this.TypeEdition == DeclarationCst.TypeEditionDRMEnum.Valeurs;

                            // Incrementation barre d'avancement 
                            Wait.DefaultWaitService.ProgressOne();

                            // Nouvelle drm
                            DRMEsp drmEsp = new DRMEsp();          

                            // With a null reply nothing is generated, yet the progress steps
                            // inside are skipped and e.Success still follows br.
                            if (retourSchemaXml != null)
                            {
                                // Registre élaboration
                                if ((registreDemande & DeclarationCst.RegistreEspagne.Elaboration) == DeclarationCst.RegistreEspagne.Elaboration)
                                {
                                    // Mutation du registre uniquement s'il possède des mouvements.
                                    br.Merge(this.AlimenterRegistreElaboration(retourSchemaXml.RegDouElaboration));
                                    // br is shared across registers, so once one register fails
                                    // every later register is skipped as well, not only the
                                    // failing one.
                                    if (br.IsSuccess)
                                    {
                                        drmEsp.RegDouaneElaboration = this.ImprimerRegistreElaboration(retourSchemaXml.RegDouElaboration, retournerSortieRegistre);
                                    }                                
                                }

                                // Incrementation barre d'avancement
                                Wait.DefaultWaitService.ProgressOne();
                            
                                // Registre matière première
                                if ((registreDemande & DeclarationCst.RegistreEspagne.MatierePremiere) == DeclarationCst.RegistreEspagne.MatierePremiere)
                                {
                                    // Mutation du registre uniquement s'il possède des mouvements.
                                    br.Merge(this.AlimenterRegistreMatierePremiere(retourSchemaXml.RegDouMatierePremiere));
                                    if (br.IsSuccess)
                                    {
                                        drmEsp.RegDouaneMatierePremiere = this.ImprimerRegistreMatieresPremieres(retourSchemaXml.RegDouMatierePremiere, retournerSortieRegistre);
                                    }                                
                                }

                                // Incrementation barre d'avancement
                                Wait.DefaultWaitService.ProgressOne();

                                // Registre produit fini
                                if ((registreDemande & DeclarationCst.RegistreEspagne.ProduitFini) == DeclarationCst.RegistreEspagne.ProduitFini)
                                {
                                    // Same pattern as the registers above: header and partner data
                                    // are filled before the file is written.
                                    br.Merge(this.AlimenterRegistreProduitFini(retourSchemaXml.RegDouProduitFini));
                                    if (br.IsSuccess)
                                    {
                                        drmEsp.RegDouaneProduitFini = this.ImprimerRegistreProduitsFinis(retourSchemaXml.RegDouProduitFini, retournerSortieRegistre);
                                    }                                
                                }

                                // Incrementation barre d'avancement
                                Wait.DefaultWaitService.ProgressOne();

                                // Vérifier le type d'édtion pour savoir si besoin de lancé la service de clotûre
                                if (retournerSortieRegistre)
                                {
                                    // Trouver la Drm à partir de l'exercice de comptable matière (en cas d'utilisation d'un exercie négociant)
                                    // Exercice négociant
                                    BusinessResult<Guid> brResultat = ServiceProviderHelper<IImpressionDRMService>.Instance.TrouverOuCreerDRMPourRegistreEspagne(this.Entrepot.Id, this.DateCloture, this.ExoComptaNegociant);
                                    // The DRM lookup result is merged so a failure here makes the
                                    // whole save fail.
                                    br.Merge(brResultat);

                                    // Closing needs both a success and a non-empty DRM id; an
                                    // empty id skips the call without adding an error.
                                    if (this.CheckBusinessResult(br) && !Lanlavik.GuidHelper.IsNullOrEmpty(brResultat.Value))
                                    {
                                        // Envoyé les informations du registre generé à l'agence afin que la service de cloture soit effectué
                                        RegistreEspagneStreamParameters stream = new RegistreEspagneStreamParameters()
                                        {
                                            DrmId = brResultat.Value,
                                            DebutDeclaration = this.DateDebut,
                                            MoisDeclaration = this.DateCloture,
                                            EntrFicId = this.Entrepot.Id,
                                            ArchiveDouaneMatierePremiere = this.CurrentEntity.LibelleRegMatPrem,
                                            ArchiveDouaneElaboration = this.CurrentEntity.LibelleRegElaboration,
                                            ArchiveDouaneProduitFini = this.CurrentEntity.LibelleRegProdFini,
                                        };

                                        // Convertir l'objet du schéma drm en xml dans le stream
                                        DataContractSerializer serializerDRMEsp = new DataContractSerializer(typeof(DRMEsp));
                                        // The DRM object carrying the XLSX bytes of each register
                                        // is serialised into memory for the streaming call.
                                        using (stream.InStream = new MemoryStream())
                                        {
                                            serializerDRMEsp.WriteObject(stream.InStream, drmEsp);
                                            // Rewinds the stream after writing, otherwise the
                                            // service would read from the end and get no data.
                                            stream.InStream.Position = 0;

                                            // La clotûre génère aussi un registre 
                                            RegistreEspagneResponse regEspagneResponse = ServiceProviderHelper<IRegistreEspagneStreamingService>.Instance.ClotureEtSauvegardeRegistreDouaneDRMEspagne(stream);
                                            br.Merge(regEspagneResponse.Br);
                                            this.CheckBusinessResult(br);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    Wait.DefaultWaitService.Stop();
                }

                // Reflects every merged step: entrepot save, headers, suppliers, DRM lookup and
                // closing.
                e.Success = br.IsSuccess;
            }
        }

        /// <summary>
        /// Alimentations le registre elaboration.
        /// </summary>
        /// <param name="regDouElaborationXML">Le registre élaboration.</param>
        /// <returns>Un BusinessResult</returns>
        private BusinessResult AlimenterRegistreElaboration(RegDouElaborationXML regDouElaborationXML)
        {
            // Called only with a register present in the reply; a null register throws here
            // instead of later in the loop.
            Requires.NotNull(regDouElaborationXML, "regDouElaborationXML");

            BusinessResult br = new BusinessResult();

            // Mise à jour du nom de l'entreprise et de l'entête du registre 
            BusinessResult<RegEnTeteXML> brRegEnTeteXML = this.RenseignerEnTete(DeclarationCst.RegistreEspagne.Elaboration);
            br.Merge(brRegEnTeteXML);

            // Header, date and version are set only when the company header was found; lines are
            // converted either way.
            if (br.IsSuccess)
            {
                // Instanciation de l'entête contenant toutes les infos
                regDouElaborationXML.EnTete = brRegEnTeteXML.Value;
                // DateDeclaration is the moment of generation, not the closing date of the period.
                regDouElaborationXML.DateDeclaration = DateTime.Now;
                regDouElaborationXML.NumeroVersion = NUMVERSION;
            }

            // Convertir le libellé en valeur enum dans chacune des lignes
            foreach (RegLigneDouElaXML ligneDouaneExcise in regDouElaborationXML.LigneDeclaration)
            {
                // Lines carry the label as text; it is turned back into the enum value used by the
                // export manager.
                ligneDouaneExcise.Sens = EnumHelper.GetValueOfEnum<ParametreCst.MvtComptaMatSens>(ligneDouaneExcise.SensLib);
                ligneDouaneExcise.ProduitDerive = EnumHelper.GetValueOfEnum<ParametreCst.ProduitDerive>(ligneDouaneExcise.ProduitDeriveId);
            }

            return br;
        }

        /// <summary>
        /// Impression du registre elaboration.
        /// </summary>
        /// <param name="regDouElaborationXML">Le registre élaboration.</param>
        /// <param name="recupererSortieRegistre">if set to <c>true</c> [recuperer sortie registre].</param>
        /// <returns>Le contenu du fichier XLSX, ou null</returns>
        private byte[] ImprimerRegistreElaboration(RegDouElaborationXML regDouElaborationXML, bool recupererSortieRegistre)
        {
            // The same rule applies to all three Imprimer methods: the file name is the register
            // label plus ".xlsx" in the chosen folder.
            Requires.NotNull(regDouElaborationXML, "regDouElaborationXML");

            // Concaténation du chemin générique sur lequel sera imprimé l'ensemble des registres d'export par DRM
            string nomComplet = Path.Combine(this.CurrentItem.CheminSauvDouane, this.CurrentItem.LibelleRegElaboration) + ".xlsx";

            // FileMode.Create overwrites any file of the same name left by an earlier export.
            using (Stream streamRegistreProduitFini = new FileStream(nomComplet, FileMode.Create))
            {
                // Générer le registre au format XLSX avec l'objet xml
                RegDouElaborationExportManager regDouElaborationxportManager = new RegDouElaborationExportManager();
                regDouElaborationxportManager.Print(streamRegistreProduitFini, regDouElaborationXML);
            }

            // Récupérer le flux en sortie pour permettre la sérialination du XLSX 
            byte[] xlsxData = null;
            // The file is always written; reading it back into memory happens only in final mode,
            // otherwise null is returned.
            if (recupererSortieRegistre)
            {
                xlsxData = File.ReadAllBytes(nomComplet);
            }

            return xlsxData; 
        }

        /// <summary>
        /// Alimentations le registre matiere premiere.
        /// </summary>
        /// <param name="regDouMatierePremiereXML">Le registre mutières premières</param>
        /// <returns>Un BusinessResult</returns>
        private BusinessResult AlimenterRegistreMatierePremiere(RegDouMatierePremiereXML regDouMatierePremiereXML)
        {
            Requires.NotNull(regDouMatierePremiereXML, "regDouMatierePremiereXML");

            BusinessResult br = new BusinessResult();

            // Mise à jour du nom de l'entreprise et de l'entête du registre 
            BusinessResult<RegEnTeteXML> brRegEnTeteXML = this.RenseignerEnTete(DeclarationCst.RegistreEspagne.MatierePremiere);
            br.Merge(brRegEnTeteXML);

            if (br.IsSuccess)
            {
                // Instanciation de l'entête contenant toutes les infos
                regDouMatierePremiereXML.EnTete = brRegEnTeteXML.Value;
                regDouMatierePremiereXML.DateDeclaration = DateTime.Now;
                regDouMatierePremiereXML.NumeroVersion = NUMVERSION;

                // The supplier list is loaded only when there are lines, saving a remote call on
                // an empty register.
                if (regDouMatierePremiereXML.LigneDeclaration.Count != 0)
                {
                    BusinessResult brFournisseur;
                    List<Fournisseur> listFournisseur = TiersInteropServiceProxy.Instance.ChargerListeFournisseur(out brFournisseur);
                    br.Merge(brFournisseur);
                    if (br.IsSuccess)
                    {
                        foreach (RegLigneDouMatPremXML ligneDouMatiPremier in regDouMatierePremiereXML.LigneDeclaration)
                        {
                            ligneDouMatiPremier.Sens = EnumHelper.GetValueOfEnum<ParametreCst.MvtComptaMatSens>(ligneDouMatiPremier.SensLib);
                            ligneDouMatiPremier.ProduitDerive = EnumHelper.GetValueOfEnum<ParametreCst.ProduitDerive>(ligneDouMatiPremier.ProduitDeriveId);

                            // En Entrée récuperer les informations du fournisseur
                            if (ligneDouMatiPremier.Sens == ParametreCst.MvtComptaMatSens.Entree)
                            {
                                // Suppliers are matched by id for incoming movements only; an
                                // unknown id leaves name and identifier empty.
                                Fournisseur fournisseur = listFournisseur.FirstOrDefault(f => Lanlavik.GuidHelper.IsEqual(f.Id, ligneDouMatiPremier.FourDestId));

                                if (br.IsSuccess && fournisseur != null)
                                {
                                    ligneDouMatiPremier.FournisseurNom = fournisseur.Nom;

                                    // Vérification du code 
                                    switch (fournisseur.TypeIdentification)
                                    {
                                        case (int)CategorieIdentification.Nif:
                                            ligneDouMatiPremier.FourNifTvaAutre = fournisseur.CifNif;
                                            break;
                                        case (int)CategorieIdentification.Tva:
                                            ligneDouMatiPremier.FourNifTvaAutre = fournisseur.NrTVA;
                                            break;
                                        case (int)CategorieIdentification.CODE_TVA_FRA:
                                        case (int)CategorieIdentification.CODE_TVA_CEE:
                                        case (int)CategorieIdentification.LIBRE:
                                        case (int)CategorieIdentification.EXEMPTE:
                                        case (int)CategorieIdentification.DECLARATION_AU_CLIENT:
                                            ligneDouMatiPremier.FourNifTvaAutre = fournisseur.AutreIdentification;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Impression du registre matiere premiere.
        /// </summary>
        /// <param name="regDouMatierePremiereXML">Le registre mutières premières</param>
        /// <param name="recupererSortieRegistre">if set to <c>true</c> [recuperer sortie registre].</param>
        /// <returns>Le contenu du fichier XLSX, ou null</returns>
        private byte[] ImprimerRegistreMatieresPremieres(RegDouMatierePremiereXML regDouMatierePremiereXML, bool recupererSortieRegistre)
        {
            Requires.NotNull(regDouMatierePremiereXML, "regDouMatierePremiereXML");

            // Concaténation du chemin générique sur lequel sera imprimé l'ensemble des registres d'export par DRM
            string nomComplet = Path.Combine(this.CurrentItem.CheminSauvDouane, this.CurrentItem.LibelleRegMatPrem) + ".xlsx";

            using (Stream streamRegistreProduitFini = new FileStream(nomComplet, FileMode.Create))
            {
                // Générer le registre au format XLSX avec l'objet xml
                RegDouMatierePremiereExportManager regDouMatiPremExportManager = new RegDouMatierePremiereExportManager();
                regDouMatiPremExportManager.Print(streamRegistreProduitFini, regDouMatierePremiereXML);
            }

            // Récupérer le flux en sortie pour permettre la sérialination du XLSX 
            byte[] xlsxData = null;
            if (recupererSortieRegistre)
            {
                xlsxData = File.ReadAllBytes(nomComplet);
            }

            return xlsxData; 
        }

        /// <summary>
        /// Alimentations le registre produit fini
        /// </summary>
        /// <param name="regDouProduitFiniXML">Le registre prduits finis.</param>
        /// <returns>Un BusinessResult</returns>
        private BusinessResult AlimenterRegistreProduitFini(RegDouProduitFiniXML regDouProduitFiniXML)
        {
            Requires.NotNull(regDouProduitFiniXML, "regDouProduitFiniXML");

            BusinessResult br = new BusinessResult();

            // Mise à jour du nom de l'entreprise et de l'entête du registre 
            BusinessResult<RegEnTeteXML> brRegEnTeteXML = this.RenseignerEnTete(DeclarationCst.RegistreEspagne.ProduitFini);
            br.Merge(brRegEnTeteXML);

            if (br.IsSuccess)
            {
                // Instanciation de l'entête contenant toutes les infos
                regDouProduitFiniXML.EnTete = brRegEnTeteXML.Value;
                regDouProduitFiniXML.DateDeclaration = DateTime.Now;
                regDouProduitFiniXML.NumeroVersion = NUMVERSION;

                // Unlike the raw-materials register, the supplier list is loaded even when there
                // are no lines.
                BusinessResult brFournisseur;
                List<Fournisseur> listFournisseur = TiersInteropServiceProxy.Instance.ChargerListeFournisseur(out brFournisseur);
                br.Merge(brFournisseur);
                if (br.IsSuccess)
                {
                    foreach (RegLigneDouProdFiniXML ligneProduitFini in regDouProduitFiniXML.LigneDeclaration)
                    {
                        ligneProduitFini.Sens = EnumHelper.GetValueOfEnum<ParametreCst.MvtComptaMatSens>(ligneProduitFini.SensLib);

                        // En Sortie récuperer les informations du fournisseur
                        if (!Lanlavik.GuidHelper.IsNullOrEmpty(ligneProduitFini.FourDestId))
                        {
                            // Récupérer les informations du client
                            Fournisseur fournisseur = listFournisseur.FirstOrDefault(f => Lanlavik.GuidHelper.IsEqual(f.Id, ligneProduitFini.FourDestId));

                            if (br.IsSuccess && fournisseur != null)
                            {
                                ligneProduitFini.FourDestRaisonSociale = fournisseur.Nom;

                                // The country code is turned into a national, EU or export label
                                // at the declaration date.
                                ligneProduitFini.FourDestType = this.RenvoyerTypeDestExp(fournisseur.PaysCodeIsoId, regDouProduitFiniXML.DateDeclaration);

                                // Vérification du code 
                                switch (fournisseur.TypeIdentification)
                                {
                                    case (int)CategorieIdentification.Nif:
                                        ligneProduitFini.FourDestNifTvaAutre = fournisseur.CifNif;
                                        break;
                                    case (int)CategorieIdentification.Tva:
                                        ligneProduitFini.FourDestNifTvaAutre = fournisseur.NrTVA;
                                        break;
                                    case (int)CategorieIdentification.CODE_TVA_FRA:
                                    case (int)CategorieIdentification.CODE_TVA_CEE:
                                    case (int)CategorieIdentification.LIBRE:
                                    case (int)CategorieIdentification.EXEMPTE:
                                    case (int)CategorieIdentification.DECLARATION_AU_CLIENT:
                                        ligneProduitFini.FourDestNifTvaAutre = fournisseur.AutreIdentification;
                                        break;
                                }

                                // The excise number goes into the CAE column.
                                ligneProduitFini.FourDestCAE = fournisseur.NrAccise;
                            }
                            else
                            {
                                // The client fallback also runs when br has already failed, since
                                // the else branch covers both a missing supplier and an earlier
                                // error.
                                BusinessResult<Client> brResult = this.InstanceFor<TiersDataProvider>().ClientUIService.DonnerElement(ligneProduitFini.FourDestId);
                                br.Merge(brResult);
                                if (br.IsSuccess && brResult.Value != null)
                                {
                                    ligneProduitFini.FourDestRaisonSociale = brResult.Value.NomComplet;

                                    // 4GC-4152 - Affichage incorrect dans le registre du  code pays en cas d'export sur un client
                                    if (!string.IsNullOrEmpty(brResult.Value.PaysTxId))
                                    {
                                        ligneProduitFini.FourDestType = this.RenvoyerTypeDestExp(brResult.Value.PaysTxId, regDouProduitFiniXML.DateDeclaration);
                                    }

                                    // Vérification du code 
                                    switch (brResult.Value.TypeIdentification)
                                    {
                                        case (int)CategorieIdentification.Nif:
                                            ligneProduitFini.FourDestNifTvaAutre = brResult.Value.CifNif;
                                            break;
                                        case (int)CategorieIdentification.Tva:
                                            ligneProduitFini.FourDestNifTvaAutre = brResult.Value.NrTva;
                                            break;
                                        case (int)CategorieIdentification.CODE_TVA_FRA:
                                        case (int)CategorieIdentification.CODE_TVA_CEE:
                                        case (int)CategorieIdentification.LIBRE:
                                        case (int)CategorieIdentification.EXEMPTE:
                                        case (int)CategorieIdentification.DECLARATION_AU_CLIENT:
                                            ligneProduitFini.FourDestNifTvaAutre = brResult.Value.AutreIdentification;
                                            break;
                                    }

                                    ligneProduitFini.FourDestCAE = brResult.Value.NrAccise;
                                }
                            }
                        }

                        // Intégration des documents
                        if (!Lanlavik.GuidHelper.IsNullOrEmpty(ligneProduitFini.DocumentId))
                        {
                            // Renseigné la TVA ou pas
                            if (!DocumentInteropServiceProxy.Instance.EstDocumentAvecTVA(ligneProduitFini.DocumentId))
                            {
                                ligneProduitFini.FourDestRegime = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Suspension");
                            }
                            else
                            {
                                ligneProduitFini.FourDestRegime = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Generale");
                            }
                        }

                        // 4GC-6284 - Les mouvements ajoutés dans des CE postérieurs présentes des éléments non renseignés
                        else if (ligneProduitFini.TypeMouvement == EnumHelper.GetResourceString(DeclarationCst.TypeMvtRegistreEnum.SortieHorsEspagne)
                                 || ligneProduitFini.TypeMouvement == EnumHelper.GetResourceString(DeclarationCst.TypeMvtRegistreEnum.SortieCEE))
                        {
                            if (!string.IsNullOrEmpty(ligneProduitFini.DAA))
                            {
                                ligneProduitFini.FourDestRegime = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Suspension");
                            }
                            else
                            {
                                ligneProduitFini.FourDestRegime = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Generale");
                            }
                        }
                    } // Fin du for
                }
            }

            return br;
        }

        /// <summary>
        /// Impressions du registre produit fini.
        /// </summary>
        /// <param name="regDouProduitFiniXML">Le registre produit fini.</param>
        /// <param name="recupererSortieRegistre">si toute la sortie du registre doit incluse</param>
        /// <returns>Le contenu du fichier XLSX, ou null</returns>
        private byte[] ImprimerRegistreProduitsFinis(RegDouProduitFiniXML regDouProduitFiniXML, bool recupererSortieRegistre)
        {
            Requires.NotNull(regDouProduitFiniXML, "regDouProduitFiniXML");
            
            // Filtrage avancé en mode brouillon
            if (this.Filtre != null)
            {
                // This filtering runs only outside Valeurs mode, so a final register always holds
                // every line.
                if (this.Filtre.EstFiltreAvanceeCircu && !EnumerableHelper.IsNullOrEmpty(this.Filtre.ListeModeCircu) 
                    && this.TypeEdition != DeclarationCst.TypeEditionDRMEnum.Valeurs)
                {
                    List<string> listLibelleAComparer = new List<string>();
                    // Only the first entry of ListeModeCircu is looked at; "DAA" keeps lines whose
                    // DAA text equals the general label, "AUTRE" keeps those equal to the
                    // suspension label.
                    if (string.Equals(this.Filtre.ListeModeCircu[0], "DAA", StringComparison.Ordinal))
                    {
                        listLibelleAComparer.Add(ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Generale"));
                    }

                    if (string.Equals(this.Filtre.ListeModeCircu[0], "AUTRE", StringComparison.Ordinal))
                    {
                        listLibelleAComparer.Add(ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Suspension"));
                    }

                    // Boucler à l'envers
                    for (int i = regDouProduitFiniXML.LigneDeclaration.Count; i > 0; i--)
                    {
                        // With neither value matched the compare list is empty and every line is
                        // removed.
                        if (!listLibelleAComparer.Any(x => x.Equals(regDouProduitFiniXML.LigneDeclaration[i - 1].DAA, StringComparison.Ordinal)))
                        {
                            // suppression de l'élément
                            regDouProduitFiniXML.LigneDeclaration.Remove(regDouProduitFiniXML.LigneDeclaration[i - 1]);
                        }
                    }
                }
            }

            // Concaténation du chemin générique sur lequel sera imprimé l'ensemble des registres d'export par DRM
            string nomComplet = Path.Combine(this.CurrentItem.CheminSauvDouane, this.CurrentItem.LibelleRegProdFini) + ".xlsx";

            using (Stream streamRegistreProduitFini = new FileStream(nomComplet, FileMode.Create))
            {
                // Générer le registre au format XLSX avec l'objet xml
                RegDouProduitFiniExportManager registreProduitFiniExportManager = new RegDouProduitFiniExportManager();
                registreProduitFiniExportManager.Print(streamRegistreProduitFini, regDouProduitFiniXML);
            }

            // Récupérer le flux en sortie pour permettre la sérialination du XLSX 
            byte[] xlsxData = null;
            if (recupererSortieRegistre)
            {
                xlsxData = File.ReadAllBytes(nomComplet);
            }
                  
            return xlsxData;
        }

        /// <summary>
        /// Calculé l'entête en fonction du table référence
        /// </summary>
        /// <param name="registre">Le registre choisi</param>
        /// <returns>Retour avec l'entête</returns>
        private BusinessResult<RegEnTeteXML> RenseignerEnTete(DeclarationCst.RegistreEspagne registre)
        {
            BusinessResult<RegEnTeteXML> br = new BusinessResult<RegEnTeteXML>();

            // Trouver l'entreprise à renseigner dans le client
            BusinessResult<EntrepriseFacturante> brEntrepriseFacturante = this.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(this.Entrepot.SocieteId);
            br.Merge(brEntrepriseFacturante);

            // The title key stays empty for any register value other than the three handled,
            // giving a resource key with no suffix.
            if (this.CheckBusinessResult(brEntrepriseFacturante))
            {
                // Concaténer le titre du l'extraction du registre avec le libellé correspondant 
                string libelleTitreRegistre = string.Empty;
                switch (registre)
                {
                    case DeclarationCst.RegistreEspagne.MatierePremiere:
                        libelleTitreRegistre = "TitreRegMatPrem"; 
                        break;
                    case DeclarationCst.RegistreEspagne.Elaboration:
                        libelleTitreRegistre = "TitreRegEla";
                        break;
                    case DeclarationCst.RegistreEspagne.ProduitFini:
                        libelleTitreRegistre = "TitreRegProdFini";
                        break;
                }

                // Méthode qui renvoi la période selon un entrepot spécifié dans l'entête, 
                // Le clientNom provenant du service remontant le client par rapport au siren de l'entrefisc 
                br.Value = new RegEnTeteXML()
                {
                    Declaration = DRMRules.LibellePeriodiciteDouane(this.Entrepot.EntrepotEsp.TypeRegistreDouane, this.DateCloture, 1, System.Globalization.CultureInfo.CurrentCulture),
                    Titre = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm." + libelleTitreRegistre),
                    Entreprise = brEntrepriseFacturante.Value.Etablissement.Description.NomCommercial,
                    NIF = brEntrepriseFacturante.Value.Dossier.Entreprise.Siren,
                    DateDebutDeclaration = this.DateDebut,
                    DateFinDeclaration = this.TypeEdition == DeclarationCst.TypeEditionDRMEnum.Brouillon ? this.Filtre.DateFinFiltre : this.DateCloture
                };
            }

            return br; 
        }

        /// <summary>
        /// Renvoi l'origine du client fournisseur
        /// </summary>
        /// <param name="codePays">Indique le code pays du fournisseur</param>
        /// <param name="dt">Indique la date du </param>
        /// <returns>Un fournisseur</returns>
        private string RenvoyerTypeDestExp(string codePays, DateTime dt)
        {
            // Falls back to the raw country code when the lookup fails or finds nothing.
            string ret = codePays;

            Pays element;
            BusinessResult br;
            element = this.InstanceFor<PaysUIService>().DonnerPaysParCodeIso(codePays, out br);

            if (this.CheckBusinessResult(br) && element != null)
            {
                // The application country is compared on the alpha-3 code with ordinal comparison,
                // so case must match.
                if (string.Equals(element.IdAlpha3, UIContextBase<InfosAppliUIContext>.DefaultContext.PaysAppli, StringComparison.Ordinal))
                {
                    ret = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Nationaux");
                }
                else if (PaysRules.EstPaysUE(element, dt))
                {
                    ret = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Communautaires");
                }
                else
                {
                    ret = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Exportation");
                }
            }

            return ret;
        }

        /// <summary>
        /// Permet de récupérer les paramètres en variable locale pour la génération du gabarit XML
        /// </summary>
        /// <param name="paramInitialisation">Le paramètre d'initialisation</param>
        public void InitialisationContexte(ConteneurExportEsp paramInitialisation)
        {
            // Création de l'entité de l'export
            ExportationDouaneEspUI model = new ExportationDouaneEspUI();

            // Chargement de l'entrepot fiscal via son Id
            BusinessResult brEntrFisc;
            this._entrepot = ServiceProviderHelper<IEntrFiscService>.Instance.ChargerEntrFiscParId(
                paramInitialisation.EntrFiscId,
                out brEntrFisc);

            // On a failed warehouse load nothing is set and CurrentEntity stays unset.
            if (this.CheckBusinessResult(brEntrFisc))
            {
                // Alimenter les variables globales
                this._dateCloture = paramInitialisation.DateFinCloture;
                this._dateDebut = paramInitialisation.DateDebutCloture;
                this._filtre = paramInitialisation.Filtre;
                this.TypeEdition = paramInitialisation.TypeEdition;
                // One timestamp is taken so the three file labels share the same date.
                DateTime dateJour = DateTime.Now;

                // Alimenter le document UI chemin de sauvegarde et libellé fichiers
                string libelleRegistreDouane = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Douane");
                // Without a Spanish part the path and labels stay empty, and the later save does
                // nothing.
                if (this.Entrepot.EntrepotEsp != null)
                {
                    // chemin de sauvegarde (dans le EntrFiscUI)
                    model.CheminSauvDouane = SaisieExportRegistreDouaneEspModule.DonnerCheminExportFichier(this.Entrepot.EntrepotEsp);

                    // Libellé des fichiers d'export
                    model.LibelleRegElaboration = DRMRules.ConstrtuireChaineExportDouane(
                    this.Entrepot.NrAccise,
                    libelleRegistreDouane,
                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.RegElaboration"),
                    dateJour,
                    this.DateCloture,
                    1,
                    this.Entrepot.EntrepotEsp.TypeRegistreDouane,
                    this.TypeEdition);

                    model.LibelleRegMatPrem = DRMRules.ConstrtuireChaineExportDouane(
                    this.Entrepot.NrAccise,
                    libelleRegistreDouane,
                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.RegMatPrem"),
                    dateJour,
                    this.DateCloture,
                    1,
                    this.Entrepot.EntrepotEsp.TypeRegistreDouane,
                    this.TypeEdition);

                    model.LibelleRegProdFini = DRMRules.ConstrtuireChaineExportDouane(
                    this.Entrepot.NrAccise,
                    libelleRegistreDouane,
                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.RegProdFini"),
                     dateJour,
                    this.DateCloture,
                    1,
                    this.Entrepot.EntrepotEsp.TypeRegistreDouane,
                    this.TypeEdition);
                }

                // Renseigner l'entité pour la vue avec les info du document
                this.CurrentEntity = model;

                // Edit mode is opened before setting the flags so they are part of the pending
                // edit that Save commits.
                this.CurrentItem.BeginEdit();

                // Renseigner les variables
                this.CurrentItem.EstRegDouaneElaboration = paramInitialisation.EstRegDouaneElaboration;
                this.CurrentItem.EstRegDouaneMatPremiere = paramInitialisation.EstRegDouaneMatPremiere;
                this.CurrentItem.EstRegDouaneProduitFini = paramInitialisation.EstRegDouaneProduitFini;
            }
        }
        #endregion

        #region Propriété MetaDonnée

        /// <summary>
        /// The type edition property
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<ExportationDouaneEspUI>>.ViewValueProperty<SaisieExportRegistreDouaneEspModule, DeclarationCst.TypeEditionDRMEnum> TypeEditionProperty =
            new ViewBase<ItemOfEntity<ExportationDouaneEspUI>>.ViewValueProperty<SaisieExportRegistreDouaneEspModule, DeclarationCst.TypeEditionDRMEnum>("TypeEdition");

        /// <summary>
        /// Gets or sets the type edition.
        /// </summary>
        /// <value>The type edition.</value>
        public DeclarationCst.TypeEditionDRMEnum TypeEdition
        {
            get { return this.GetValue(TypeEditionProperty); }
            set { this.SetValue(TypeEditionProperty, value); }
        }

        /// <summary>
        /// Gets the type edition right.
        /// </summary>
        [DependOn("TypeEdition")]
        public RightType DroitTypeEdition
        {
            get
            {
                // The right is only shown in Valeurs mode; other modes hide it.
                if (this.TypeEdition == DeclarationCst.TypeEditionDRMEnum.Valeurs)
                {
                    return RightType.Check;
                }
                else
                {
                    return RightType.Hide;
                }
            }
        }

        /// <summary>
        /// Gets the visibility of the elaboration register.
        /// </summary>
        [DependOn("CurrentItem.EstRegDouaneElaboration")]
        public Visibility VisibiliteRegDouaneElaboration
        {
            get
            {
                if (this.CurrentItem != null && this.CurrentItem.EstRegDouaneElaboration)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Gets the visibility of the raw materials register.
        /// </summary>
        [DependOn("CurrentItem.EstRegDouaneMatPremiere")]
        public Visibility VisibiliteRegDouaneMatPremiere
        {
            get
            {
                if (this.CurrentItem != null && this.CurrentItem.EstRegDouaneMatPremiere)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Gets the visibility of the finished products register.
        /// </summary>
        [DependOn("CurrentItem.EstRegDouaneProduitFini")]
        public Visibility VisibiliteRegDouaneProduitFini
        {
            get
            {
                if (this.CurrentItem != null && this.CurrentItem.EstRegDouaneProduitFini)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Gets the exo compta negociant.
        /// </summary>
        /// <value>The exo compta negociant.</value>
        public Lanlavik.GC.Common.ExoComptaMat ExoComptaNegociant
        {
            get
            {
                Lanlavik.GC.Common.ExoComptaMat res = null;

                // 4GC-2184 Pb d'exercice comptable matière généré
                // L'exercice comptable matière n'est utile que pour les entrpots sur exercice comptable ou les entrepôts avec périodiciité particulière
                if (this.Entrepot != null && this.Societe != null && DRMRules.ComptaMatSurExoCompta(this.Entrepot.PeriodiciteCampagne))
                {
                    BusinessResult<Lanlavik.GC.Common.ExoComptaMat> brResult = this.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceComptaMatADate(this.Societe.Dossier.Code, this.DateCloture);

                    if (this.CheckBusinessResult(brResult))
                    {
                        res = brResult.Value;
                    }
                }

                return res;
            }
        }

        /// <summary>
        /// Gets the société.
        /// </summary>
        /// <value>The société.</value>
        public EntrepriseFacturante Societe
        {
            // Each read calls the service again; nothing is cached.
            get
            {
                BusinessResult br;
                EntrepriseFacturante entFac =
                    this.InstanceFor<Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService>().DonnerElement(this.Entrepot.SocieteId, out br);

                this.CheckBusinessResult(br);

                return entFac;
            }
        }
        #endregion
        #region Trucs & astuces

        /// <summary>
        /// Donners the chemin export fichier par étapes.
        /// </summary>
        /// <param name="entrFiscEsp">L'entrepot fiscal.</param>        
        /// <returns>Retourne le chemin concerné</returns>
        public static string DonnerCheminExportFichier(EntrFiscEsp entrFiscEsp)
        {
            // Priorité 1) valeur de la colonne
            if (entrFiscEsp != null && !string.IsNullOrEmpty(entrFiscEsp.CheminSauvDouane))
            {
                return entrFiscEsp.CheminSauvDouane;
            }

            // Priorité 2) Emplacement des interop + dossier Export
            string path = System.IO.Path.GetFullPath((Lanlavik.Progiciel.Windows.Application.Current as Lanlavik.GC.Common.GCApplication).InteropPath) + @"\EXPORT\";
            if (Directory.Exists(path))
            {
                return path;
            }

            // Cas par défaut aucun répertoire disponible
            return string.Empty;
        }
        #endregion
    }
}
