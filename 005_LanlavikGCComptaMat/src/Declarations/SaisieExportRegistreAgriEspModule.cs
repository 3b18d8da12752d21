namespace Lanlavik.GC.ComptaMat.Declarations
{
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using GC.ComptaMat.Registres;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Declarations.SaisieExportRegistreAgriEsp;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Reference;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using ParametreCst = Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using GC = Lanlavik.GC;
using Lanlavik.Windows.Data.PropertyDescription;

/// <summary>
/// Représente un module de commandes pour l'édition du registre agri espagnol.
/// </summary>
public class SaisieExportRegistreAgriEspModule : UIItemModule<ExportationAgriEspUI, SaisieExportRegistreAgriEsp.ExportationAgriEspUIView>
{
    /// <summary>
    /// La version imposée par l'administration espagnole.
    /// </summary>
    private const string NUMVERSION = "V1.00";

    /// <summary>
    /// La date de fin de la période de l'état.
    /// </summary>
    private DateTime _dateCloture;
    ///<summary>La date de début de la période de l'état.</summary>
    private DateTime _dateDebut;

    /// <summary>
    /// L'entrepôt fiscal sur lequel est calculé les résultats de l'état.
    /// </summary>
    private EntrFisc _entrepot;
    /// <summary>
    /// Le filtre
    /// </summary>
    private FiltreRegistreEsp _filtre;

    /// <summary>
    /// Initialise une nouvelle instance de la classe<see cref="SaisieExportRegistreAgriEspModule" />.
    /// </summary>
    public SaisieExportRegistreAgriEspModule()
    {
        this.Manager.SaveExecuted += this.Manager_SaveExecuted;
        ExportationAgriEspUIView.CheminSauvAgriProperty.Changing += this.CheminSauvAgriProperty_Changing;
    }

    /// <summary>
    /// Méthode dédiée appelée avant le déclenchement de la méthode ValueChanged de la propriété CheminSauvAgriProperty
    /// </summary>
    /// <param name="sender">Sender du changing</param>
    /// <param name="e">Arguments de l'évènement</param>
    private void CheminSauvAgriProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ExportationAgriEspUI, ExportationAgriEspUIView, string> e)
    {
        // Si le chemin est vide
        BusinessResult br = new BusinessResult();
        // Marking the change as handled rejects the proposed path, so the field never keeps an
        // empty or nonexistent folder.
        if (string.IsNullOrEmpty(e.ProposedValue))
        {
            br.AddError(() => e.EntityView.CheminSauvAgri, BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoCheminSauvegarde, BusinessErrorResComptaMat.ImpressionDRM.ManqueInfoCheminSauvegarde);
            e.Handled = true;
        }
        else if (!Directory.Exists(e.ProposedValue))
        {
            // Sinon, si le chemin n'existe pas
            br.AddError(() => e.EntityView.CheminSauvAgri, Common.BusinessErrorKindsCommon.ErreursCommunes.LeRepertoireNExistePas, Common.BusinessErrorResCommon.ErreursCommunes.LeRepertoireNExistePas, e.ProposedValue);
            e.Handled = true;
        }

        // This runs even without an error; an empty BusinessResult is passed through unchanged.
        this.CheckBusinessResult(br);
    }
    /// <summary>
    /// Obtient la date de fin de la période de l'état.
    /// </summary>
    public DateTime DateCloture
    {
        get { return _dateCloture;}
    }

    /// <summary>
    /// Obtient la date de debut de la période de l'état.
    /// </summary>
    public DateTime DateDebut
    {
        get { return _dateDebut; }
    }

    /// <summary>
    /// Obtient l'entrepot fiscal sur lequel est calculé les résultats de l'état.
    /// </summary>
    public EntrFisc Entrepot
    {
        get { return _entrepot; }
    }
    /// <summary>
    /// Obtient les critères du filtre
    /// </summary>
    public FiltreRegistreEsp Filtre
    {
        get { return _filtre; }
    }
    /// <summary>
    /// Méthode dédiée à la récupération du bouton Save du manager.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">arguments</param>
    private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
    {
        Wait.ShowWaitStatus();

        if (this.Entrepot.EntrepotEsp != null)
        {
            // Le chemin de sauvegarde
            this.Entrepot.EntrepotEsp.CheminSauvAgri = this.CurrentEntity.CheminSauvAgri;

            // On sauve le chemin du fichier dans la BD
            BusinessResult br = ServiceProviderHelper<IEntrFiscService>.Instance.SauverCheminRegistreEntrFiscEsp(this.Entrepot);

            // Si la sauvegarde s'est bien déroulée
            if (this.CheckBusinessResult(br))
            {
                // The cached warehouse list is invalidated only after a successful save, so the
                // next read reloads the new export path.
                this.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.InvaliderListe();
            }

            // Le registre à renvoyer catégorisé dans un enum flag
            DeclarationCst.RegistreEspagne registreARenvoyer = 0;

            // Si le registre Mise en bouteille est coché
            if (this.CurrentItem.EstRegAgriMiseEnBouteille)
            {
                registreARenvoyer |= DeclarationCst.RegistreEspagne.RegAgriMiseEnBouteille;
            }

            // Si le registre Pratique Oenologique est coché
            if (this.CurrentItem.EstRegAgriPratOenologique)
            {
                registreARenvoyer |= DeclarationCst.RegistreEspagne.RegAgriPratOeno;
            }

            // Si le registre ES est coché
            if (this.CurrentItem.EstRegAgriES)
            {
                registreARenvoyer |= DeclarationCst.RegistreEspagne.RegAgriES;
            }

            // Les paramètres de la requête
            RegistreEspGenFichierParameters param = new RegistreEspGenFichierParameters()
            {
                RegistreARenvoyer = registreARenvoyer,
                DateDebut = this.DateDebut,
                DateFin = this.DateCloture,
                EntrFiscId = this.Entrepot.Id,
                Filtre = this.Filtre
            };

            // The step count of 4 matches the four ProgressOne calls: one after loading and one
            // after each register.
            Wait.DefaultWaitService.Start(WaitDialogMode.Indeterminate, WaitOptions.None, 4, ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreAgriEspForm.GenerationFichiersEnCours"), ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreAgriEspForm.GenerationFichiersEnCours"));
            try
            {
                // On va chercher l'objet XML avec les tiers pour chaque registre
                using (RegistreEspagneStreamResponse data = ServiceProviderHelper<IRegistreEspagneStreamingService>.Instance.ChargerEntiteRegistreXML(param))
                {
                    // s'il n'y a pas d'erreur
                    if (this.CheckBusinessResult(data.Br))
                    {
                        // The stream is read here and closed immediately, before the registers are
                        // built; the response object is still disposed by the using block.
                        var shareXML = (DrmEspXML)new DataContractSerializer(typeof(DrmEspXML)).ReadObject(data.Stream);
                        data.Stream.Close();

                        // Only a definitive edition reads the written files back as bytes and
                        // archives them with the excise declaration; a provisional edition only
                        // writes the spreadsheets to the folder.
                        bool resultatFichier = this.TypeEdition == DeclarationCst.TypeEditionDRMEnum.Definitive;
                        Wait.DefaultWaitService.ProgressOne();

                        DRMEsp drmEsp = new DRMEsp();
                        if (shareXML != null)
                        {
                            // Si le registre Mise en Bouteille est coché
                            if ((registreARenvoyer & DeclarationCst.RegistreEspagne.RegAgriMiseEnBouteille) == DeclarationCst.RegistreEspagne.RegAgriMiseEnBouteille)
                            {
                                // br is shared by all three registers, so one failure in a
                                // register prevents the files of every later register from being
                                // written. Registers already written stay on disk.
                                br.Merge(this.AlimenterRegistreMiseEnBouteille(shareXML.RegAgriMiseEnBouteille));

                                if (br.IsSuccess)
                                {
                                    drmEsp.RegAgriMiseEnBouteille = this.ImprimerRegistreMiseEnBouteille(shareXML.RegAgriMiseEnBouteille, resultatFichier);
                                }
                            }

                            Wait.DefaultWaitService.ProgressOne();

                            // Si le registre Pratique Oeno est coché
                            if ((registreARenvoyer & DeclarationCst.RegistreEspagne.RegAgriPratOeno) == DeclarationCst.RegistreEspagne.RegAgriPratOeno)
                            {
                                br.Merge(this.AlimenterRegistrePratiqueOenologique(shareXML.RegAgriPratOenologique));

                                if (br.IsSuccess)
                                {
                                    drmEsp.RegAgriPratiqueOeno = this.ImprimerRegistrePratiqueOenoLogique(shareXML.RegAgriPratOenologique, resultatFichier);
                                }
                            }

                            Wait.DefaultWaitService.ProgressOne();

                            // Si le registre ES est coché
                            if ((registreARenvoyer & DeclarationCst.RegistreEspagne.RegAgriES) == DeclarationCst.RegistreEspagne.RegAgriES)
                            {
                                br.Merge(this.AlimenterRegistreES(shareXML.RegAgriES));

                                if (br.IsSuccess)
                                {
                                    drmEsp.RegAgriES = this.ImprimerRegistreES(shareXML.RegAgriES, resultatFichier);
                                }
                            }

                            Wait.DefaultWaitService.ProgressOne();

                            if (resultatFichier)
                            {
                                BusinessResult<Guid> resultTrouverDRM = ServiceProviderHelper<IImpressionDRMService>.Instance.TrouverOuCreerDRMPourRegistreEspagne(this.Entrepot.Id, this.DateCloture, this.ExoComptaNegociant);
                                br.Merge(resultTrouverDRM);
                                // An empty declaration id means there is nothing to archive, so
                                // the archive call is skipped without reporting an error.
                                if (this.CheckBusinessResult(br) && !resultTrouverDRM.Value.IsNullOrEmpty())
                                {
                                    RegistreEspagneStreamParameters streamParam = new RegistreEspagneStreamParameters()
                                    {
                                        DrmId = resultTrouverDRM.Value,
                                        DebutDeclaration = this.DateDebut,
                                        MoisDeclaration = this.DateCloture,
                                        EntrFicId = this.Entrepot.Id,
                                        ArchiveAgriMiseEnBouteille = this.CurrentEntity.LibelleRegMiseEnBouteille,
                                        ArchiveAgriPratOenologique = this.CurrentEntity.LibelleRegPratOeno,
                                        ArchiveAgriES = this.CurrentEntity.LibelleRegES
                                    };

                                    DataContractSerializer xmls = new DataContractSerializer(typeof(DRMEsp));
                                    // The same MemoryStream is assigned to the request parameter
                                    // and disposed by the using block, so the service call has to
                                    // consume it before the block ends.
                                    using (Stream stream = streamParam.InStream = new MemoryStream())
                                    {
                                        xmls.WriteObject(streamParam.InStream, drmEsp);
                                        // The position is rewound after serialisation; otherwise
                                        // the service would read from the end of the stream and
                                        // get no content.
                                        streamParam.InStream.Position = 0;

                                        RegistreEspagneResponse archive = ServiceProviderHelper<IRegistreEspagneStreamingService>.Instance.ClotureEtSauvegardeRegistreAgriDRMEspagne(streamParam);
                                        br.Merge(archive.Br);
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

            // When the warehouse has no Spanish data, e.Success is never set, and the whole
            // export, including the saving of the path, is skipped.
            e.Success = br.IsSuccess;
        }
    }

    /// <summary>
    /// Méthode dédiée à l'initialisation du contexte du module courant
    /// </summary>
    /// <param name="paramInitialisation">Paramètre d'initialisation du contexte du module courant</param>
    public void InitialisationContexte(ConteneurExportEsp paramInitialisation)
    {
        Requires.NotNull(paramInitialisation, "paramInitialisation");

        ExportationAgriEspUI uiItem = new ExportationAgriEspUI();
        BusinessResult br;
        this._entrepot = ServiceProviderHelper<IEntrFiscService>.Instance.ChargerEntrFiscParId(paramInitialisation.EntrFiscId, out br);
        if (this.CheckBusinessResult(br))
        {
            this._dateCloture = paramInitialisation.DateFinCloture;
            this._dateDebut = paramInitialisation.DateDebutCloture;
            this._filtre = paramInitialisation.Filtre;
            this.TypeEdition = paramInitialisation.TypeEdition;

            DateTime now = DateTime.Now;
            string agri = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreAgriEspForm.Agri");

            if (this.Entrepot.EntrepotEsp != null)
            {
                int moisDebut = this.MoisDebut;
                uiItem.CheminSauvAgri = DonnerCheminExportFichier(this.Entrepot.EntrepotEsp);
                // The three labels are built with the same instant, now, so the three file names
                // of one export share one timestamp. They also serve as archive names on a
                // definitive edition.
                uiItem.LibelleRegMiseEnBouteille = DRMEspRules.ConstrtuireChaineExportAgri(this.Entrepot.NrAccise, agri, ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreAgriEspForm.RegMiseEnBouteille"), now, this.DateCloture, moisDebut, this.Entrepot.EntrepotEsp.TypeRegistreAgri, this.TypeEdition);
                uiItem.LibelleRegPratOeno = DRMEspRules.ConstrtuireChaineExportAgri(this.Entrepot.NrAccise, agri, ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreAgriEspForm.RegPratiqueOeno"), now, this.DateCloture, moisDebut, this.Entrepot.EntrepotEsp.TypeRegistreAgri, this.TypeEdition);
                uiItem.LibelleRegES = DRMEspRules.ConstrtuireChaineExportAgri(this.Entrepot.NrAccise, agri, ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreAgriEspForm.RegES"), now, this.DateCloture, moisDebut, this.Entrepot.EntrepotEsp.TypeRegistreAgri, this.TypeEdition);
            }

            this.CurrentEntity = uiItem;
            // Editing starts before the checkboxes are set, so the initial selection goes through
            // the edit session like a user change.
            this.CurrentItem.BeginEdit();
            this.CurrentItem.EstRegAgriMiseEnBouteille = paramInitialisation.EstRegAgriMiseEnbouteille;
            this.CurrentItem.EstRegAgriES = paramInitialisation.EstRegAgriES;
            this.CurrentItem.EstRegAgriPratOenologique = paramInitialisation.EstRegAgriPratiqueOeno;
        }
    }

    #region Propriétés
    /// <summary>
    /// Commante appelée lors de la modification du chemin du fichier d'export agri
    /// </summary>
    public static readonly ViewCommandProperty<SaisieExportRegistreAgriEspModule> CheminCommandProperty = new ViewCommandProperty<SaisieExportRegistreAgriEspModule>("CheminCommand", CheminCommandProperty_Execute);

    /// <summary>
    /// Propriété du type d'édition
    /// </summary>
    public static readonly ViewValueProperty<SaisieExportRegistreAgriEspModule, DeclarationCst.TypeEditionDRMEnum> TypeEditionProperty = new ViewValueProperty<SaisieExportRegistreAgriEspModule, DeclarationCst.TypeEditionDRMEnum>("TypeEdition");

    /// <summary>Permet de choisir le répertoire de sortie des registres.</summary>
    /// <value>La commande de vue.</value>
    public ViewCommand CheminCommand
    {
        get { return this.GetValue(CheminCommandProperty); }
    }

    /// <summary>
    /// Méthode dédiée appelée lors de la demande de choix du répertoire de sortie des registres
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">arguments</param>
    private static void CheminCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExportRegistreAgriEspModule> e)
    {
        // On ouvre la boîte de dialogue pour ouvrir le chemin du fichier agri
        using (System.Windows.Forms.FolderBrowserDialog dd = new System.Windows.Forms.FolderBrowserDialog())
        {
            dd.Description = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreAgriEspForm.ChoixRepertoireSortieRegistre");
            dd.SelectedPath = e.EntityView.CurrentItem.CheminSauvAgri;
            // Only existing folders can be chosen; this matches the Directory.Exists check in the
            // path validation.
            dd.ShowNewFolderButton = false;
            if (dd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // BeginEdit is called only when not already editing, which avoids nesting a second
                // edit session.
                if (!e.EntityView.CurrentItem.IsEditing)
                {
                    e.EntityView.CurrentItem.BeginEdit();
                }

                e.EntityView.CurrentItem.CheminSauvAgri = dd.SelectedPath;
            }
        }
    }

    /// <summary>
    /// Obtient ou définit le type d'édition
    /// </summary>
    public DeclarationCst.TypeEditionDRMEnum TypeEdition
    {
        get { return this.GetValue(TypeEditionProperty); }
        set { this.SetValue(TypeEditionProperty, value); }
    }

    /// <summary>
    /// Propriété dédiée à la modification des rôles du formulaire
    /// </summary>
    [DependOn("TypeEdition")]
    public Lanlavik.Rights.RightType DroitTypeEdition
    {
        get
        {
            // A definitive edition is shown; any other edition type falls back to the Security
            // right.
            if (this.TypeEdition == DeclarationCst.TypeEditionDRMEnum.Definitive)
            {
                return RightType.Show;
            }
            else
            {
                return RightType.Security;
            }
        }
    }

    /// <summary>
    /// Obtient la visibilité du registre Mise En Bouteille
    /// </summary>
    [DependOn("CurrentItem.EstRegAgriMiseEnBouteille")]
    public Visibility VisibiliteRegAgriMiseEnBouteille
    {
        get
        {
            if (this.CurrentItem != null && this.CurrentItem.EstRegAgriMiseEnBouteille)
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
    /// Obtient la visibilité du registre Pratique Oenologique
    /// </summary>
    [DependOn("CurrentItem.EstRegAgriPratOenologique")]
    public Visibility VisibiliteRegAgriPratOenologique
    {
        get
        {
            if (this.CurrentItem != null && this.CurrentItem.EstRegAgriPratOenologique)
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
    /// Obtient la visibilité du registre
    /// </summary>
    [DependOn("CurrentItem.EstRegAgriES")]
    public Visibility VisibiliteRegAgriES
    {
        get
        {
            if (this.CurrentItem != null && this.CurrentItem.EstRegAgriES)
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
    /// Donnée le mois de début de période d'un exercice dossier ou comptamat : 
    /// janvier pour Civil (hors période spéciale) 
    /// août pour vendage 
    /// première date de début des exo pour Période spéciale, 
    /// Mois début campagne pour Campagnes
    /// </summary>
    public int MoisDebut
    {
        get
        {
            // Example: a harvest-year warehouse gives 8 (August) and a calendar-year one gives 1.
            // For the special period, the start month comes from the company's latest financial
            // year, so this getter makes a service call each time it is read.
            switch (this.Entrepot.PeriodiciteCampagne)
            {
                case ParametreCst.PeriodiciteCampagneEnum.Vendage:
                    return 8;
                case ParametreCst.PeriodiciteCampagneEnum.Civil:
                    return 1;
                case ParametreCst.PeriodiciteCampagneEnum.PeriodeSpeciale:
                    BusinessResult br;
                    ExoComptaSocie exo = ServiceProviderHelper<IEntrepriseFacturanteService>.Instance.DonnerDernierExercice(this.Entrepot.SocieteId, out br);
                    if (!this.CheckBusinessResult(br))
                    {
                        return 0;
                    }

                    return exo.DtDebut.Month;
                case ParametreCst.PeriodiciteCampagneEnum.Campagne:
                    // Throws if MoisDebutCampagne has no value for a warehouse set up by campaign.
                    return this.Entrepot.MoisDebutCampagne.Value;
            }

            // An unlisted periodicity gives 0, which is not a valid month.
            return 0;
        }
    }

    /// <summary>
    /// Donne l'exercice ComptaMat du négociant sur lequel doit porter la DRM
    /// </summary>
    /// <remarks>null si périodicité Civil ou vendage</remarks>
    public ExoComptaMat ExoComptaNegociant
    {
        get
        {
            ExoComptaMat exo = null;
            // This stays null unless the periodicity keeps the stock accounts on a financial year.
            // Reading EntrepriseFacturante here triggers a service call.
            if (Entrepot != null && EntrepriseFacturante != null && DRMRules.ComptaMatSurExoCompta(Entrepot.PeriodiciteCampagne))
            {
                var exoResult = this.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceComptaMatADate(EntrepriseFacturante.Dossier.Code, this.DateCloture);
                if (this.CheckBusinessResult(exoResult))
                {
                    exo = exoResult.Value;
                }
            }

            return exo;
        }
    }

    /// <summary>
    /// Donne l'entreprise facturante
    /// </summary>
    public EntrepriseFacturante EntrepriseFacturante
    {
        get
        {
            BusinessResult br;
            // Not cached: every read reloads the company from the service.
            EntrepriseFacturante ef = this.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(Entrepot.SocieteId, out br);
            this.CheckBusinessResult(br);
            return ef;
        }
    }
    #endregion

    #region Methode public static

    /// <summary>
    /// Donne le chemin du fichier de sortie du tout dernier registre enregistré
    /// </summary>
    /// <param name="entrFiscEsp">entrepot fiscal</param>
    /// <returns>Le chemin du fichier</returns>
    public static String DonnerCheminExportFichier(EntrFiscEsp entrFiscEsp)
    {
        // The last saved path takes priority, even if the folder no longer exists; the Changing
        // validation reports that case later.
        if (entrFiscEsp != null && !String.IsNullOrEmpty(entrFiscEsp.CheminSauvAgri))
        {
            return entrFiscEsp.CheminSauvAgri;
        }

        // Fallback: the EXPORT subfolder under the interop path, with a trailing separator. It is
        // used only if it exists; otherwise an empty string is returned, which the path validation
        // rejects.
        String chemin = Path.GetFullPath((GCApplication.Current as GCApplication).InteropPath) + "\\EXPORT\\";

        if (Directory.Exists(chemin))
        {
            return chemin;
        }

        return String.Empty;
    }
    #endregion

    /// <summary>
    /// Renseigner les informations à partir de l'objet XML fournit par le service web pour le registre Mise en bouteille
    /// </summary>
    /// <param name="regAgriMiseEnBouteilleXML">Elément enrichi par le module UI</param>
    /// <returns></returns>
    private BusinessResult AlimenterRegistreMiseEnBouteille(RegAgriMiseEnBouteilleXML regAgriMiseEnBouteilleXML)
    {
        Requires.NotNull(regAgriMiseEnBouteilleXML, "regAgriMiseEnBouteilleXML");

        BusinessResult br = new BusinessResult();

        // on récupère la configuration
        BusinessResult<RegEnTeteXML> resultTetePage = RenseignerEnTete(Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.RegistreEspagne.RegAgriMiseEnBouteille);
        br.Merge(resultTetePage);
        // The header is skipped on failure, but the lines are still processed only if br is still
        // successful, so a header error also leaves partner names unset.
        if (br.IsSuccess)
        {
            // on renseigne les informations restantes
            regAgriMiseEnBouteilleXML.EnTete = resultTetePage.Value;
            // The declaration date is the time of generation, not the end of the period.
            regAgriMiseEnBouteilleXML.DateDeclaration = DateTime.Now;
            regAgriMiseEnBouteilleXML.NumeroVersion = NUMVERSION;
        }

        // Si il y a des informations à afficher sur qui impact le frontal
        if (regAgriMiseEnBouteilleXML.LigneDeclaration.Count > 0)
        {
            BusinessResult crossBr;
            // The full supplier list is loaded once for each register and matched in memory,
            // rather than fetched once per line.
            List<Fournisseur> clientFournisseurGestCom = GC.GestionCom.Interop.TiersInteropServiceProxy.Instance.ChargerListeFournisseur(out crossBr);
            br.Merge(crossBr);

            if (br.IsSuccess)
            {
                foreach (RegLigneAgriMiseEnBouteilleXML item in regAgriMiseEnBouteilleXML.LigneDeclaration)
                {
                    // Sens is derived from the text label sent by the service, because the XML
                    // carries the direction as text.
                    item.Sens = EnumHelper.GetValueOfEnum<ParametreCst.MvtComptaMatSens>(item.SensLib);

                    if (!item.TiersId.IsNullOrEmpty())
                    {
                        // The party is looked up first among suppliers and then as a customer; a
                        // party in neither list keeps an empty origin/destination.
                        Fournisseur clientFournisseur = clientFournisseurGestCom.FirstOrDefault(f => f.Id.IsEqual(item.TiersId));

                        if (clientFournisseur != null)
                        {
                            item.OrigineDestination = clientFournisseur.Nom;
                        }
                        else
                        {
                            // Chargement du client
                            BusinessResult<Lanlavik.GC.GestionCom.Tiers.Client> resultClient = this.InstanceFor<TiersDataProvider>().ClientUIService.DonnerElement(item.TiersId);
                            // One failed customer lookup makes br unsuccessful; the later lines
                            // then skip their customer fallback but still get supplier names.
                            br.Merge(resultClient);
                            if (br.IsSuccess && resultClient.Value != null)
                            {
                                item.OrigineDestination = resultClient.Value.NomComplet;
                            }
                        }
                    }
                }
            }
        }

        return br;
    }

    /// <summary>
    /// on imprime le registre Mise En Bouteille
    /// </summary>
    /// <param name="regAgriMiseEnBouteilleXML">Elément enrichi par le module UI</param>
    /// <param name="recupererSortieRegistre">Permet de savoir si on doit envoyer en paramètre de sortie le registre edité</param>
    /// <returns>null si pas d'édition sinon il renvoie le registre en byte array</returns>
    private byte[] ImprimerRegistreMiseEnBouteille(RegAgriMiseEnBouteilleXML regAgriMiseEnBouteilleXML, bool recupererSortieRegistre)
    {
        Requires.NotNull(regAgriMiseEnBouteilleXML, "regAgriMiseEnBouteilleXML");

        // FileMode.Create overwrites any existing file with the same label in the folder.
        string pathMiseEnBouteille = Path.Combine(this.CurrentItem.CheminSauvAgri, this.CurrentItem.LibelleRegMiseEnBouteille) + ".xlsx";
        using (Stream myStreamMiseEnBouteille = new FileStream(pathMiseEnBouteille, FileMode.Create))
        {
            RegAgriMiseEnBouteilleExportManager miseEnBouteilleExportManager = new RegAgriMiseEnBouteilleExportManager();
            miseEnBouteilleExportManager.Print(myStreamMiseEnBouteille, regAgriMiseEnBouteilleXML);
        }

        if (recupererSortieRegistre)
        {
            // The file is read back after the stream is closed, so the archived bytes are exactly
            // what was written to disk.
            return File.ReadAllBytes(pathMiseEnBouteille);
        }

        return null;
    }

    /// <summary>
    /// Renseigner les informations à partir de l'objet XML fournit par le service web pour le registre Pratique Oenologique
    /// </summary>
    /// <param name="regAgriPratOenologiqueXML">Elément enrichi par le module UI</param>
    /// <returns></returns>
    private BusinessResult AlimenterRegistrePratiqueOenologique(RegAgriPratOenologiqueXML regAgriPratOenologiqueXML)
    {
        Requires.NotNull(regAgriPratOenologiqueXML, "regAgriPratOenologiqueXML");

        BusinessResult br = new BusinessResult();

        // on récupère la configuration
        BusinessResult<RegEnTeteXML> resultTetePage = RenseignerEnTete(Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.RegistreEspagne.RegAgriPratOeno);
        br.Merge(resultTetePage);
        if (br.IsSuccess)
        {
            // on renseigne les informations restantes
            regAgriPratOenologiqueXML.EnTete = resultTetePage.Value;
            regAgriPratOenologiqueXML.DateDeclaration = DateTime.Now;
            regAgriPratOenologiqueXML.NumeroVersion = NUMVERSION;
        }

        // Si il y a des informations à afficher sur qui impact le frontal
        if (regAgriPratOenologiqueXML.LigneDeclaration.Count > 0)
        {
            BusinessResult crossBr;
            List<Fournisseur> clientFournisseurGestCom = GC.GestionCom.Interop.TiersInteropServiceProxy.Instance.ChargerListeFournisseur(out crossBr);
            br.Merge(crossBr);

            if (br.IsSuccess)
            {
                foreach (RegLigneAgriPratOenologiqueXML item in regAgriPratOenologiqueXML.LigneDeclaration)
                {
                    item.Sens = EnumHelper.GetValueOfEnum<ParametreCst.MvtComptaMatSens>(item.SensLib);

                    // Unlike the other registers, only suppliers are looked up here; there is no
                    // customer fallback, so other parties keep an empty business name and
                    // identifier.
                    if (!item.FourDestId.IsNullOrEmpty())
                    {
                        Fournisseur clientFournisseur = clientFournisseurGestCom.FirstOrDefault(f => f.Id.IsEqual(item.FourDestId));

                        if (clientFournisseur != null)
                        {
                            item.FourDestRaisonSociale = clientFournisseur.Nom;

                            // The identifier shown depends on the identification type. Any type
                            // not listed leaves FourNifTvaAutre unchanged.
                            switch (clientFournisseur.TypeIdentification)
                            {
                                case Common.TypeIdenFiscEnum.Siret:
                                    item.FourNifTvaAutre = clientFournisseur.CifNif;
                                    break;
                                case Common.TypeIdenFiscEnum.Tva:
                                    item.FourNifTvaAutre = clientFournisseur.NrTVA;
                                    break;
                                case Common.TypeIdenFiscEnum.TaxIdentificationNumber:
                                case Common.TypeIdenFiscEnum.FiscalCode:
                                case Common.TypeIdenFiscEnum.Autre:
                                case Common.TypeIdenFiscEnum.RNA:
                                case Common.TypeIdenFiscEnum.RIDET:
                                    item.FourNifTvaAutre = clientFournisseur.AutreIdentification;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        return br;
    }

    /// <summary>
    /// on imprime le registre Pratique Oenologique
    /// </summary>
    /// <param name="regAgriPratOenologiqueXML">Elément enrichi par le module UI</param>
    /// <param name="recupererSortieRegistre">Permet de savoir si on doit envoyer en paramètre de sortie le registre edité</param>
    /// <returns>null si pas d'édition sinon il renvoie le registre en byte array</returns>
    private byte[] ImprimerRegistrePratiqueOenoLogique(RegAgriPratOenologiqueXML regAgriPratOenologiqueXML, bool recupererSortieRegistre)
    {
        Requires.NotNull(regAgriPratOenologiqueXML, "regAgriPratOenologiqueXML");

        string pathPratiqueOeno = Path.Combine(this.CurrentItem.CheminSauvAgri, this.CurrentItem.LibelleRegPratOeno) + ".xlsx";
        using (Stream myStreamPratiqueOeno = new FileStream(pathPratiqueOeno, FileMode.Create))
        {
            RegAgriPratiqueOenologiqueExportManager pratOenologiqueExportManager = new RegAgriPratiqueOenologiqueExportManager();
            pratOenologiqueExportManager.Print(myStreamPratiqueOeno, regAgriPratOenologiqueXML);
        }

        if (recupererSortieRegistre)
        {
            return File.ReadAllBytes(pathPratiqueOeno);
        }

        return null;
    }

    /// <summary>
    /// Renseigner les informations à partir de l'objet XML fournit par le service web pour le registre ES
    /// </summary>
    /// <param name="regAgriESXML">Elément enrichi par le module UI</param>
    /// <returns></returns>
    private BusinessResult AlimenterRegistreES(RegAgriESXML regAgriESXML)
    {
        Requires.NotNull(regAgriESXML, "regAgriESXML");

        BusinessResult br = new BusinessResult();

        // on récupère la configuration
        BusinessResult<RegEnTeteXML> resultTetePage = RenseignerEnTete(Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.RegistreEspagne.RegAgriES);
        br.Merge(resultTetePage);
        if (br.IsSuccess)
        {
            // on renseigne les informations restantes
            regAgriESXML.EnTete = resultTetePage.Value;
            regAgriESXML.DateDeclaration = DateTime.Now;
            regAgriESXML.NumeroVersion = NUMVERSION;
        }

        // Si il y a des informations à afficher sur qui impact le frontal
        if (regAgriESXML.LigneDeclaration.Count > 0)
        {
            BusinessResult crossBr;
            List<Fournisseur> clientFournisseurGestCom = GC.GestionCom.Interop.TiersInteropServiceProxy.Instance.ChargerListeFournisseur(out crossBr);
            br.Merge(crossBr);

            if (br.IsSuccess)
            {
                foreach (RegLigneAgriESXML item in regAgriESXML.LigneDeclaration)
                {
                    item.Sens = EnumHelper.GetValueOfEnum<ParametreCst.MvtComptaMatSens>(item.SensLib);

                    if (!item.TiersId.IsNullOrEmpty())
                    {
                        Fournisseur clientFournisseur = clientFournisseurGestCom.FirstOrDefault(f => f.Id.IsEqual(item.TiersId));

                        if (clientFournisseur != null)
                        {
                            item.OrigineDestination = clientFournisseur.Nom;
                        }
                        else
                        {
                            // Chargement du client
                            BusinessResult<Lanlavik.GC.GestionCom.Tiers.Client> resultClient = this.InstanceFor<TiersDataProvider>().ClientUIService.DonnerElement(item.TiersId);
                            br.Merge(resultClient);
                            if (br.IsSuccess && resultClient.Value != null)
                            {
                                item.OrigineDestination = resultClient.Value.NomComplet;
                            }
                        }
                    }
                }
            }
        }

        return br;
    }

    /// <summary>
    /// on imprime le registre ES
    /// </summary>
    /// <param name="regAgriESXML">Elément enrichi par le module UI</param>
    /// <param name="recupererSortieRegistre">Permet de savoir si on doit envoyer en paramètre de sortie le registre edité</param>
    /// <returns>null si pas d'édition sinon il renvoie le registre en byte array</returns>
    private byte[] ImprimerRegistreES(RegAgriESXML regAgriESXML, bool recupererSortieRegistre)
    {
        Requires.NotNull(regAgriESXML, "regAgriESXML");

        string pathES = Path.Combine(this.CurrentItem.CheminSauvAgri, this.CurrentItem.LibelleRegES) + ".xlsx";
        using (Stream myStreamES = new FileStream(pathES, FileMode.Create))
        {
            RegAgriESExportManager eSExportManager = new RegAgriESExportManager();
            eSExportManager.Print(myStreamES, regAgriESXML);
        }

        if (recupererSortieRegistre)
        {
            return File.ReadAllBytes(pathES);
        }

        return null;
    }

    /// <summary>
    /// Méthode dédiée à la génération de la tête de page du registre
    /// </summary>
    /// <param name="registre">Registre pour lequel on doit générer la tête de page</param>
    /// <returns>les informations de tête de page</returns>
    private BusinessResult<RegEnTeteXML> RenseignerEnTete(Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.RegistreEspagne registre)
    {
        BusinessResult<RegEnTeteXML> br = new BusinessResult<RegEnTeteXML>();

        BusinessResult<EntrepriseFacturante> entrepriseFacturestResult = this.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(this.Entrepot.SocieteId);
        br.Merge(entrepriseFacturestResult);

        // On failure, br carries the error and Value stays null; the callers then skip assigning
        // the header.
        if (this.CheckBusinessResult(entrepriseFacturestResult))
        {
            string libelleTitreRegistre = String.Empty;

            // An unexpected register leaves the key empty, so the title lookup uses the bare
            // resource prefix.
            switch (registre)
            {
                case Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.RegistreEspagne.RegAgriMiseEnBouteille:
                    libelleTitreRegistre = "TitreRegMiseEnBouteille";
                    break;
                case Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.RegistreEspagne.RegAgriPratOeno:
                    libelleTitreRegistre = "TitreRegPratiqueOeno";
                    break;
                case Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.RegistreEspagne.RegAgriES:
                    libelleTitreRegistre = "TitreRegES";
                    break;
            }

            // Les informations de tête de page
            br.Value = new RegEnTeteXML()
            {
                Declaration = DRMEspRules.LibellePeriodiciteAgriculture(this.Entrepot.EntrepotEsp.TypeRegistreAgri, this.DateCloture, this.DateDebut, this.MoisDebut, CultureInfo.CurrentCulture),
                Titre = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreAgriEspForm." + libelleTitreRegistre),
                Entreprise = EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturestResult.Value),
                CAE = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreAgriEspForm.CAE") + this.Entrepot.NrAccise,
                NIF = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreAgriEspForm.CIFNIF") + EntrepriseFacturanteRules.DonnerSiret(entrepriseFacturestResult.Value),
                DateDebutDeclaration = this.DateDebut,
                DateFinDeclaration = (this.TypeEdition == DeclarationCst.TypeEditionDRMEnum.Provisoire) ? this.Filtre.DateFinFiltre : this.DateCloture
            };
        }

        return br;
    }
}
}
