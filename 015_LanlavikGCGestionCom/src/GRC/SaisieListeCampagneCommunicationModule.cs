/*
 * Lists e-mail communication campaigns for either clients or suppliers and keeps them in step with
 * the remote mailing service through its REST API. Initialiser sets TypeTiers and loads the list.
 * ChargerListeCampagne fetches campaigns from the database and can first run
 * SynchroniserDonneesOdyssey. That routine creates the remote sub-account if needed, imports or
 * updates campaigns from remote jobs, and records reception and opening events as GRC entries. The
 * shared state is the campaign parameters, read again through ParamCampagneCommunicationUIService
 * at almost every step and invalidated after each save, plus the MiseAJourVolumetrie flag, which
 * any sync step can raise so that a quota message is shown afterwards. The static command handlers
 * check user rights and the campaign's creation step, then open the edit form, launch a browser
 * URL or delete the campaign.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;
using System.Xml.Serialization;

using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls;
using static Lanlavik.ApplicationResources.RessourcesData;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Data.Licence;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Tiers;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.CommandeVente;
using Lanlavik.GC.GestionCom.Facture;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.GRC.Odyssey;
using Lanlavik.GC.GestionCom.Params;
using Lanlavik.GC.GestionCom.Params.VentilPays;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.Immobilise;
using Lanlavik.GC.GestionCom.Tiers;

using Lanlavik.Net;
using Lanlavik.Net.Data;
using Lanlavik.Net.Rules;
using Lanlavik.Net.Services;

using Lanlavik.CFGIP.General.Entities.Runtime;
using Lanlavik.CFGIP.General.Entities.Contracts;
using Lanlavik.CFGIP.General.Entities;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
using Lanlavik.CFGIP.Common.Carriers;
using Lanlavik.CFGIP.Common.Parametres;
using Lanlavik.CFGIP.Common.Tiers;
using Lanlavik.CFGIP.Common.Tiers.Contrats;
using Lanlavik.CFGIP.General.Tools;
using Lanlavik.CFGIP.Client.DataExchangeService;
using Lanlavik.CFGIP.Entities.Autres;


namespace Lanlavik.GC.GestionCom.GRC
{
  /// <summary>
  /// Module view pour l'affiche de la liste des Campagnes de Communication par mail.
  /// </summary>
  public class SaisieListeCampagneCommunicationModule : UIListModuleGC<CampagneCommunicationUI, CampagneCommunicationUIView>
  {
    /// <see cref="CodeFonctionnaliteCreation"/>
    public override string CodeFonctionnaliteCreation
    {
      get
      {
        // Only the Client value selects the client code; any other TypeTiers, including Aucun,
        // falls through to the supplier code.
        if (this.TypeTiers == TypeTiersEnum.Client)
          return IdentifiantsFonctionnalites.Campemail.ClientsCampagneCommunicationCreation;
        else
          return IdentifiantsFonctionnalites.Campemail.FournisseurCampagneCommunicationCreation;
      }
    }

    /// <see cref="CodeFonctionnaliteConsultation"/>
    public string CodeFonctionnaliteConsultation
    {
      get
      {
        // The consultation code is read only by VisualiserStatsCommand, where it is OR-ed with the
        // creation right.
        if (this.TypeTiers == TypeTiersEnum.Client)
          return IdentifiantsFonctionnalites.Campemail.ClientsCampagneCommunicationConsultation;
        else
          return IdentifiantsFonctionnalites.Campemail.FournisseurCampagneCommunicationConsultation;
      }
    }

    /// <see cref="CodeFonctionnaliteModification"/>
    public override string CodeFonctionnaliteModification
    {
      get 
      {
        // An empty code is returned for both tiers types, unlike the creation, consultation and
        // deletion codes, which depend on TypeTiers.
        return String.Empty;
      }
    }

    /// <see cref="CodeFonctionnaliteSuppression"/>
    public override string CodeFonctionnaliteSuppression
    {
      get
      {
        // SupprimerCommand checks this code before it asks for confirmation.
        if (this.TypeTiers == TypeTiersEnum.Client)
          return IdentifiantsFonctionnalites.Campemail.ClientsCampagneCommunicationSuppression;
        else
          return IdentifiantsFonctionnalites.Campemail.FournisseurCampagneCommunicationSuppression;
      }
    }

    /// <summary>
    /// Static, so it can be read without a module instance; it mirrors the
    /// PossedeModuleMultiSocActif flag of the default dossier context.
    /// </summary>
    public static bool EstColonneEntrepriseObligatoire
    {
      get
      {
        if (Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleMultiSocActif)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Set by Initialiser. It selects the rights codes, limits the listed rows to campaigns of the
    /// same tiers type, is copied into campaigns imported from remote jobs, and chooses between
    /// client and supplier lookups when relations are created. While it equals Aucun,
    /// ChargerListeCampagne loads nothing.
    /// </summary>
    private TypeTiersEnum TypeTiers
    { get; set; }

    /// <summary>
    /// Obtient ou définie la propriété permettant d'afficher le message bloquant l'affichage des
    /// campagnes superieur à 200
    /// </summary>
    public bool AfficherMessageSup200Campagnes
    { get; set; }

    /// <summary>
    /// Booléen permettant de définir si on met à jour la volumétrie mail.
    /// </summary>
    public bool MiseAJourVolumetrie
    { get; set; }

    /// <summary>
    /// The constructor subscribes to FilterChanged on this initial instance, and
    /// ChargerListeCampagne reads its Filtre.UpdatingEntity as the database query filter.
    /// </summary>
    private FiltreCampagneCommunicationModule _filtreModule = new FiltreCampagneCommunicationModule();

    /// <summary>
    /// Obtient le filtre de saisie
    /// </summary>
    public FiltreCampagneCommunicationModule FiltreModule
    {
      get
      {
        return _filtreModule;
      }
      set
      {
        _filtreModule = value;
      }
    }

    /// <summary>
    /// ItemSaveMode and ItemSaveConfirm are passed to the list base class.
    /// </summary>
    public SaisieListeCampagneCommunicationModule()
      : base(UIListModuleOptions.ItemSaveMode, UIListModuleOptions.ItemSaveConfirm)
    {
      // The yearly quota reset is checked before anything is loaded, so the first listing already
      // works with the moved start date and the zeroed counters.
      this.VerifierReinitialisationVolumetrie();

      // A filter change reloads the list without a remote sync, so the user does not wait for web
      // calls each time a criterion changes.
      this._filtreModule.FilterChanged += new FiltreListeModule<FiltreCampagneCommunication, SaisieListeCampagneCommunication.FiltreCampagneCommunicationView>.FilterChangedEventHandler(FiltreCampagneCommunicationModule_FilterChanged);
      
      // LoadExecuted is subscribed before LoadExecutedDefault runs, so the default load already
      // goes through Manager_LoadExecuted and ChargerListeCampagne.
      this.Manager.LoadExecuted += new System.EventHandler<ExecutedEventArgs>(Manager_LoadExecuted);
      this.Manager.LoadExecutedDefault(this);

      // New rows created through the shared view instance get an empty CampagneCommunication, so
      // bindings on CampagneCommunication never find null.
      CampagneCommunicationUIView.CampagneCommunicationUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<CampagneCommunicationUI, CampagneCommunicationUIView>>(CampagneCommunicationUIViewInstance_SetDefaultValues);

      // Any campaign edit form left open is closed when the list module is built. The commands
      // below do the reverse: they open that form and close the list form.
      UIFormProxy<SaisieCampagneCommunicationFormProxy>.Instance.FermerFenetre();
    }

    /// <summary>
    /// Call this after construction. The loads run from the constructor happen while TypeTiers is
    /// still unset and, if it equals Aucun, do nothing.
    /// </summary>
    public void Initialiser(TypeTiersEnum typeTiersInitialisation)
    {
      TypeTiers = typeTiersInitialisation;
      // Only the first load and ActualiserCommand pass true, so the remote sync runs at most once
      // per opening unless the user refreshes. The filter receives TypeTiers after this load.
      ChargerListeCampagne(true);
      FiltreModule.TypeTiers = TypeTiers;
    }

    /// <summary>
    /// Filter changes reload from the database only, with no remote sync.
    /// </summary>
    private void FiltreCampagneCommunicationModule_FilterChanged(object sender, EventArgs e)
    {
      ChargerListeCampagne(false);
    }

    /// <summary>
    /// Gives a newly added UI row its own empty campaign entity.
    /// </summary>
    private void CampagneCommunicationUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CampagneCommunicationUI, CampagneCommunicationUIView> e)
    {
      e.NewEntity.CampagneCommunication = new CampagneCommunication();
    }

    /// <summary>
    /// Manager load events reload without a remote sync.
    /// </summary>
    private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
    {
      ChargerListeCampagne(false);
    }

    #region Methodes

    /// <summary>
    /// Charger la liste des campagnes
    /// </summary>
    public void ChargerListeCampagne(bool synchroniserOdyssey)
    {
      // The flag is cleared on every call, so the over-200 message shows only for the latest load.
      this.AfficherMessageSup200Campagnes = false;
      // With no tiers type chosen, the method returns before any service call and leaves
      // CurrentEntities as they were.
      if (this.TypeTiers != TypeTiersEnum.Aucun)
      {
        // Récupérer la liste des Campagnes en BDD
        BusinessResult<IEnumerable<CampagneCommunication>> brListeCampagneCommunication = ServiceProviderHelper<ICampagneCommunicationService>.Instance.ChargerListeCampagneCommunication(this.FiltreModule.Filtre.UpdatingEntity);
        // If the database load fails, the sync is skipped and the grid is not cleared.
        if (this.CheckBusinessResult(brListeCampagneCommunication))
        {
          if (synchroniserOdyssey)
          {
            // The sync works on the campaign objects just loaded, and its updates are saved to the
            // database. The grid below is built from these same objects, so it reflects the sync
            // without a second query. Campaigns the sync imports are not in this list; they are
            // created hidden anyway.
            this.CheckBusinessResult(this.SynchroniserDonneesOdyssey(brListeCampagneCommunication.Value));
          }

          List<CampagneCommunicationUI> listeCampagneCommunicationUI = new List<CampagneCommunicationUI>();

          // A null or empty result still reaches the Clear below, so the grid ends up empty rather
          // than stale.
          if (!brListeCampagneCommunication.Value.IsNullOrEmpty())
          {
            // The comparator compares y with x, which puts the newest first: for creation times t1
            // earlier than t2, Compare(t2, t1) is positive, so t1 is placed after t2.
            List<CampagneCommunication> listeCampagnSort = brListeCampagneCommunication.Value.ToList();

            // On trie les listes d'apres la date de creation par ordre décroissant
            listeCampagnSort.Sort((x, y) => { return DateTime.Compare(y.DtCreation, x.DtCreation); });

            // Count is checked after every campaign, but it grows only for matches. When the 200th
            // matching campaign is added, the flag is raised and the loop stops, so the grid holds
            // at most the 200 most recent.
            foreach (CampagneCommunication campagne in listeCampagnSort)
            {
              // Hidden campaigns, such as those imported from remote jobs or hidden by a delete,
              // are kept out of the grid, and so are campaigns of the other tiers type.
              if (campagne.EstVisible && campagne.TypeTiers == this.TypeTiers)
              {
                CampagneCommunicationUI campagneUI = new CampagneCommunicationUI { CampagneCommunication = campagne };
                listeCampagneCommunicationUI.Add(campagneUI);
              }
              if (listeCampagneCommunicationUI.Count > 199)
              {
                this.AfficherMessageSup200Campagnes = true;
                break;
              }
            }
          }

          // CurrentEntities is cleared first so that LoadFrom replaces the rows rather than
          // appending to them.
          this.CurrentEntities.Clear();
          this.CurrentEntities.LoadFrom(listeCampagneCommunicationUI);
        }
      }
    }

    /// <summary>
    /// Runs from the constructor. Once today reaches the stored start date plus one year, it moves
    /// the start date forward one year and zeroes the e-mail counters.
    /// </summary>
    private void VerifierReinitialisationVolumetrie()
    {
      // A failed read, missing parameters or a missing start date all leave everything unchanged.
      BusinessResult<ParamCampagneCommunication> brParamCampagneCommunication = InstanceFor<ParamCampagneCommunicationUIService>().DonnerElement();
      if (this.CheckBusinessResult(brParamCampagneCommunication))
      {
        if (brParamCampagneCommunication.Value != null)
        {
          if (brParamCampagneCommunication.Value.DtDemarrage.HasValue)
          {
            // Only one year is added per call. Example: with start date D, a check on or after D
            // plus one year moves the start to D plus one year. If D plus two years has also
            // passed, a later call moves it again.
            if (System.DateTime.Today.IsGreaterThanOrEqualTo(brParamCampagneCommunication.Value.DtDemarrage.Value.AddYears(1)))
            {
              brParamCampagneCommunication.Value.DtDemarrage = brParamCampagneCommunication.Value.DtDemarrage.Value.AddYears(1);
              // Every save of the parameters in this class first passes them through
              // EncoderInformationsCompteOdyssey; the account fields are never saved as they were
              // read.
              brParamCampagneCommunication.Value = CampagneCommunicationRules.EncoderInformationsCompteOdyssey(brParamCampagneCommunication.Value);
              if (this.CheckBusinessResult(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverParamCampagneCommunication(brParamCampagneCommunication.Value)))
              {
                // The element held by the UI service is invalidated so that the next DonnerElement
                // call reflects the saved start date.
                this.InstanceFor<ParamCampagneCommunicationUIService>().InvaliderElement();
                // The three volume counters are reset to zero only when the new start date was
                // saved, so the start date and the counters change together.
                this.CheckBusinessResult(ServiceProviderHelper<IProtectionService>.Instance.SauverVolumetriesCampagneCommunication(0, 0, 0));
              }
            }
          }
        }
      }
    }

    #endregion

    #region CreerNouvelleCampagneCommand

    /// <summary>
    /// The grid view behind the list. It is set from outside and stays null until then; the export,
    /// copy and print helpers do nothing while it is null.
    /// </summary>
    public IListeCampagneCommunication ListeCampagneCommunication { get; set; }

    /// <summary>
    /// Obtient une ViewCommand permettant d'afficher le nouveau popup
    /// </summary>
    public ViewCommand CreerNouvelleCampagneCommand
    {
      get
      {
        return GetValue(CreerNouvelleCampagneCommandProperty);
      }
    }

    /// <summary>
    /// Each command is a static ViewCommandProperty bound by name. Its handler receives the module
    /// instance as e.EntityView, so the handlers are static yet work on the instance state.
    /// </summary>
    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> CreerNouvelleCampagneCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>
            ("CreerNouvelleCampagneCommand", CreerNouvelleCampagneCommandProperty_Execute);

    /// <summary>
    /// Opens the edit form for a brand-new campaign. It requires the creation right and remote
    /// credentials that are already saved.
    /// </summary>
    private static void CreerNouvelleCampagneCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      // The right is checked for the authenticated user against the code matching the current
      // TypeTiers.
      BusinessResult<bool> brDroitUtilisateurPourFonctionnalite = ManagerDroitsGC.PossedeDroitUtilisateurPourFonctionnalite(ClientContext.Current.AuthenticatedUser.Id, e.EntityView.CodeFonctionnaliteCreation);
      if (e.EntityView.CheckBusinessResult(brDroitUtilisateurPourFonctionnalite))
      {
        if (brDroitUtilisateurPourFonctionnalite.Value)
        {
          BusinessResult<ParamCampagneCommunication> brParamCampagneCommunication = e.EntityView.InstanceFor<ParamCampagneCommunicationUIService>().DonnerElement();
          // Both the remote identifier and the password must be non-empty. A missing parameters
          // record or a failed read falls into the error branch.
          if (brParamCampagneCommunication.IsSuccess && brParamCampagneCommunication.Value != null
            && !brParamCampagneCommunication.Value.IdentifiantOdyssey.IsNullOrEmpty() && !brParamCampagneCommunication.Value.MdpOdyssey.IsNullOrEmpty())
          {
            // The edit form is shown before the list form is closed. Typetiers carries the
            // module's tiers type into the new campaign.
            UIFormProxy<SaisieCampagneCommunicationFormProxy>.Instance.Show(new InfosFenetreCampagneCommunication { Dupliquer = false, Typetiers = e.EntityView.TypeTiers });
            UIFormProxy<SaisieListeCampagneCommunicationFormProxy>.Instance.FermerFenetre();
          }
          else
          {
            // The account error is added to the parameters result itself and shown through
            // CheckBusinessResult. The result may already hold the failure from DonnerElement.
            brParamCampagneCommunication.AddError(BusinessErrorKindsGestionCom.CampagneCommunication.ErreurWebService, ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.ErreurCompteOdyssey"));
            e.EntityView.CheckBusinessResult(brParamCampagneCommunication);
          }
        }
      }
    }

    #endregion

    #region CreerCampagneCommand

    /// <summary>
    /// Obtient une ViewCommand permettant d'afficher le nouveau popup
    /// </summary>
    public ViewCommand CreerCampagneCommand
    {
      get
      {
        return GetValue(CreerCampagneCommandProperty);
      }
    }

    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> CreerCampagneCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>
            ("CreerCampagneCommand", CreerCampagneCommandProperty_Execute);

    /// <summary>
    /// Resumes the creation of the current campaign at the mail selection step. It needs the
    /// creation right and does nothing at any other step.
    /// </summary>
    private static void CreerCampagneCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      BusinessResult<bool> brDroitUtilisateurPourFonctionnalite = ManagerDroitsGC.PossedeDroitUtilisateurPourFonctionnalite(ClientContext.Current.AuthenticatedUser.Id, e.EntityView.CodeFonctionnaliteCreation);
      if (e.EntityView.CheckBusinessResult(brDroitUtilisateurPourFonctionnalite))
      {
        if (brDroitUtilisateurPourFonctionnalite.Value)
        {
          // A campaign at any other step is ignored without a message. The current row is used
          // rather than the selection, and a null current row is not checked for.
          if (e.EntityView.CurrentItems.CurrentItem.CampagneCommunication.EtapeCreation == EtapeCreationEnum.SelectionMail)
          {
            UIFormProxy<SaisieCampagneCommunicationFormProxy>.Instance.Show(new InfosFenetreCampagneCommunication { CampagneCommunication = e.EntityView.CurrentItems.CurrentItem.CampagneCommunication.Entity, Dupliquer = false, Typetiers = e.EntityView.TypeTiers });
            UIFormProxy<SaisieListeCampagneCommunicationFormProxy>.Instance.FermerFenetre();
          }
        }
      }
    }

    #endregion

    #region CreerListeDestinatairesCommand

    /// <summary>
    /// Obtient une ViewCommand permettant d'afficher le nouveau popup
    /// </summary>
    public ViewCommand CreerListeDestinatairesCommand
    {
      get
      {
        return GetValue(CreerListeDestinatairesCommandProperty);
      }
    }

    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> CreerListeDestinatairesCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>
            ("CreerListeDestinatairesCommand", CreerListeDestinatairesCommandProperty_Execute);

    /// <summary>
    /// Resumes the current campaign at the commercial recipients step, with the same rights rule as
    /// the other creation commands.
    /// </summary>
    private static void CreerListeDestinatairesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      BusinessResult<bool> brDroitUtilisateurPourFonctionnalite = ManagerDroitsGC.PossedeDroitUtilisateurPourFonctionnalite(ClientContext.Current.AuthenticatedUser.Id, e.EntityView.CodeFonctionnaliteCreation);
      if (e.EntityView.CheckBusinessResult(brDroitUtilisateurPourFonctionnalite))
      {
        if (brDroitUtilisateurPourFonctionnalite.Value)
        {
          if (e.EntityView.CurrentItems.CurrentItem.CampagneCommunication.EtapeCreation == EtapeCreationEnum.DestinatairesCommerciaux)
          {
            UIFormProxy<SaisieCampagneCommunicationFormProxy>.Instance.Show(new InfosFenetreCampagneCommunication { CampagneCommunication = e.EntityView.CurrentItems.CurrentItem.CampagneCommunication.Entity, Dupliquer = false, Typetiers = e.EntityView.TypeTiers });
            UIFormProxy<SaisieListeCampagneCommunicationFormProxy>.Instance.FermerFenetre();
          }
        }
      }
    }

    #endregion

    #region CreerMessageEnvoiCommand

    /// <summary>
    /// Obtient une ViewCommand permettant d'envoyer le nouveau mail
    /// </summary>
    public ViewCommand CreerMessageEnvoiCommand
    {
      get
      {
        return GetValue(CreerMessageEnvoiCommandProperty);
      }
    }

    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> CreerMessageEnvoiCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>
            ("CreerMessageEnvoiCommand", CreerMessageEnvoiCommandProperty_Execute);

    /// <summary>
    /// Launches the remote send for a campaign at the summary (Resume) step, unless a remote job
    /// with that campaign already exists.
    /// </summary>
    private static void CreerMessageEnvoiCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      // Every outcome is collected here and shown once at the end, including "already sent" and
      // launch failures.
      BusinessResult brEnregistrement = new BusinessResult();
      CampagneCommunication campagneCommunication = e.EntityView.CurrentItems.CurrentItem.Entity.CampagneCommunication;
      // At any other step, nothing happens apart from checking the still-empty result.
      if (campagneCommunication.EtapeCreation == EtapeCreationEnum.Resume)
      {
        // With no connection, an information dialog is shown and the empty result reports success.
        if (InternetConnection.CheckInternetConnection(true))
        {
          BusinessResult<ParamCampagneCommunication> brParamCampagneCommunication = e.EntityView.InstanceFor<ParamCampagneCommunicationUIService>().DonnerElement();
          brEnregistrement.Merge(brParamCampagneCommunication);
          // A failed read of the parameters is kept in brEnregistrement and stops the send. A
          // successful read that returns null stops it too, but adds no error.
          if (brParamCampagneCommunication.IsSuccess && brParamCampagneCommunication.Value != null)
          {
            BusinessResult<ListeJobsOdyssey> brListeJobCampagne;
            ErreurOdyssey erreurWebService;
            WebServiceRESTHelper webServiceRESTHelper = InitialiserWebServiceRESTHelper();
            // The remote jobs are looked up by campaign name using the stored account credentials.
            // The service error comes back through the out parameter and is turned into a business
            // error below.
            brListeJobCampagne = webServiceRESTHelper.LancerRequeteGET<ListeJobsOdyssey, ErreurOdyssey>(
                                                                        CampagneCommunicationRules.CreerRequeteRecuperationNumeroJobOdyssey(campagneCommunication.NomCampagne), 
                                                                        CampagneCommunicationRules.InitialiserHeadersRequetesOdyssey(brParamCampagneCommunication.Value.IdentifiantOdyssey, brParamCampagneCommunication.Value.MdpOdyssey),
                                                                        out erreurWebService);

            brEnregistrement.Merge(brListeJobCampagne);
            brEnregistrement.Merge(CampagneCommunicationRules.AjouterErreurWebServiceOdyssey(erreurWebService));

            // Both the HTTP result and the service error must be clean. The list itself must also
            // be non-null before any job is examined.
            if (brEnregistrement.IsSuccess && brListeJobCampagne.Value != null)
            {
              JobOdyssey jobCampagne = null;
              // An empty job list leaves jobCampagne null, which MAJListeCampagne reads as "not
              // sent yet" and answers by launching the send.
              if (brListeJobCampagne.Value.JobsOdyssey.Count > 0)
              {
                jobCampagne = RecupererCampagneOdyssey(campagneCommunication, brListeJobCampagne.Value);
              }

              // This replaces brEnregistrement instead of merging into it, so the errors reported
              // are those of the launch step. The parameters result is merged back inside
              // MAJListeCampagne when the launch succeeds.
              brEnregistrement = MAJListeCampagne(e.EntityView.CurrentItems.CurrentItem.Entity.CampagneCommunication, brParamCampagneCommunication, jobCampagne);
            }
          }
        }
        else
        {
          DialogBox.ShowInformation(BusinessErrorResGestionCom.CampagneCommunication.ConnectionInternetIndisponibleOperation);
        }
      }

      e.EntityView.CheckBusinessResult(brEnregistrement);
    }

    /// <summary>
    /// Every remote call in this class builds its own helper through this method, so all requests
    /// and responses use the same JSON data-contract reader and writer.
    /// </summary>
    private static WebServiceRESTHelper InitialiserWebServiceRESTHelper()
    {
      return new WebServiceRESTHelper(TypeSerialisationEnum.JSON)
      {
        LecteurReponse = new DataContractJsonLecteurResponse(),
        RedacteurRequete = new DataContractJsonRedacteurRequete()
      };
    }

    /// <summary>
    /// Lance l'envoi de la campagne sur Odyssey si elle n'a pas déjà été envoyée.
    /// </summary>
    private static BusinessResult MAJListeCampagne(CampagneCommunication campagneCommunication, BusinessResult<ParamCampagneCommunication> brParamCampagneCommunication, JobOdyssey jobOdyssey)
    {
      // A found job means the campaign already exists remotely, and an EnvoiDejaEffectue error is
      // returned without launching anything.
      BusinessResult brEnregistrement = new BusinessResult();

      // On lance le logiciel odyssey pour l'envoi.
      if (jobOdyssey != null)
      {
        brEnregistrement.AddError(BusinessErrorKindsGestionCom.CampagneCommunication.EnvoiDejaEffectue, BusinessErrorResGestionCom.CampagneCommunication.EnvoiDejaEffectue);
      }
      else
      {
        try
        {
          // The send URL is built from the campaign, the address-list file name derived from the
          // campaign name, and the stored credentials. Its AbsoluteUri is handed to the shell,
          // which opens it as a web page.
          System.Diagnostics.Process.Start(new ProcessStartInfo
            (
              CampagneCommunicationRules.CreerURLEnvoiCampagneMailOdyssey(campagneCommunication, CampagneCommunicationRules.CreerNomFichierListeAdresses(campagneCommunication.NomCampagne), brParamCampagneCommunication.Value.IdentifiantOdyssey, brParamCampagneCommunication.Value.MdpOdyssey).AbsoluteUri
            ));

          // On a successful launch, the parameters result is merged so that its messages reach the
          // caller.
          brEnregistrement.Merge(brParamCampagneCommunication);
        }
        catch (Exception ex)
        {
          // Any exception from building the URL or starting the process becomes an
          // ErreurInattendue business error carrying the exception message, instead of
          // propagating.
          brEnregistrement.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, ex.Message);
        }
      }
      return brEnregistrement;
    }

    #endregion

    #region VisualiserStatsCommand

    /// <summary>
    /// Obtient une ViewCommand permettant d'afficher les stats d'une campagne
    /// </summary>
    public ViewCommand VisualiserStatsCommand
    {
      get
      {
        return GetValue(VisualiserStatsCommandProperty);
      }
    }

    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> VisualiserStatsCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>("VisualiserStatsCommand", VisualiserStatsCommandProperty_Execute);

    /// <summary>
    /// Opens the remote statistics page of a finished campaign. Either the consultation right or
    /// the creation right is enough.
    /// </summary>
    private static void VisualiserStatsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      // Both rights are requested before the test.
      BusinessResult<bool> brDroitUtilisateurPourFonctionnaliteConsult = ManagerDroitsGC.PossedeDroitUtilisateurPourFonctionnalite(ClientContext.Current.AuthenticatedUser.Id, e.EntityView.CodeFonctionnaliteConsultation);
      BusinessResult<bool> brDroitUtilisateurPourFonctionnaliteCreation = ManagerDroitsGC.PossedeDroitUtilisateurPourFonctionnalite(ClientContext.Current.AuthenticatedUser.Id, e.EntityView.CodeFonctionnaliteCreation);
      // && binds tighter than ||, so this reads (consultation checked and granted) or (creation
      // checked and granted). The creation result is checked only when the consultation branch is
      // false.
      if (e.EntityView.CheckBusinessResult(brDroitUtilisateurPourFonctionnaliteConsult) && brDroitUtilisateurPourFonctionnaliteConsult.Value ||
        e.EntityView.CheckBusinessResult(brDroitUtilisateurPourFonctionnaliteCreation) && brDroitUtilisateurPourFonctionnaliteCreation.Value)
      {
        // Only campaigns at the Termine step have a remote code to show statistics for; others are
        // ignored silently.
        if (e.EntityView.CurrentItems.CurrentItem.CampagneCommunication.EtapeCreation == EtapeCreationEnum.Termine)
        {
          if (InternetConnection.CheckInternetConnection(true))
          {
            BusinessResult<ParamCampagneCommunication> brParamCampagneCommunication = e.EntityView.InstanceFor<ParamCampagneCommunicationUIService>().DonnerElement();
            // A null parameters record stops here without a message.
            if (e.EntityView.CheckBusinessResult(brParamCampagneCommunication) && brParamCampagneCommunication.Value != null)
            {
              try
              {
                // The URL carries the campaign's CodeOdyssey and the stored credentials. Any
                // exception is turned into an ErreurInattendue error on the parameters result.
                System.Diagnostics.Process.Start(CampagneCommunicationRules.CreerURLAccesStatistiquesOdyssey(e.EntityView.CurrentItems.CurrentItem.CampagneCommunication.CodeOdyssey, brParamCampagneCommunication.Value.IdentifiantOdyssey, brParamCampagneCommunication.Value.MdpOdyssey));
              }
              catch (Exception ex)
              {
                brParamCampagneCommunication.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, ex.Message);
                e.EntityView.CheckBusinessResult(brParamCampagneCommunication);
              }
            }
          }
          else
          {
            DialogBox.ShowInformation(BusinessErrorResGestionCom.CampagneCommunication.ConnectionInternetIndisponibleOperation);
          }
        }
      }
    }

    #endregion
    
    #region DuppliquerCommand

    /// <summary>
    /// Obtient une ViewCommand permettant de dupliquer la campagne sélectionnée
    /// </summary>
    public ViewCommand DuppliquerCommand
    {
      get
      {
        return GetValue(DuppliquerCommandProperty);
      }
    }

    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> DuppliquerCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>
            ("DuppliquerCommand", DuppliquerCommandProperty_Execute);

    /// <summary>
    /// Opens the edit form with Dupliquer set to true, on the current campaign. It requires exactly
    /// one selected row.
    /// </summary>
    private static void DuppliquerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      BusinessResult<bool> brDroitUtilisateurPourFonctionnalite = ManagerDroitsGC.PossedeDroitUtilisateurPourFonctionnalite(ClientContext.Current.AuthenticatedUser.Id, e.EntityView.CodeFonctionnaliteCreation);
      if (e.EntityView.CheckBusinessResult(brDroitUtilisateurPourFonctionnalite))
      {
        if (brDroitUtilisateurPourFonctionnalite.Value)
        {
          // With zero or several selected rows, nothing happens. The form then receives
          // CurrentItem, not SelectedItems[0].
          if (e.EntityView.CurrentItems.SelectedItems.Count == 1)
          {
            // The entity is passed with Dupliquer = true; the form itself decides how the copy is
            // made.
            UIFormProxy<SaisieCampagneCommunicationFormProxy>.Instance.Show(new InfosFenetreCampagneCommunication { CampagneCommunication = e.EntityView.CurrentItems.CurrentItem.CampagneCommunication.Entity, Dupliquer = true, Typetiers = e.EntityView.TypeTiers });
            UIFormProxy<SaisieListeCampagneCommunicationFormProxy>.Instance.FermerFenetre();
          }
        }
      }
    }

    #endregion


    #region SupprimerCommand

    /// <summary>
    /// Obtient une ViewCommand permettant de supprimer la campagne de communication
    /// </summary>
    public ViewCommand SupprimerCommand
    {
      get
      {
        return GetValue(SupprimerCommandProperty);
      }
    }

    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> SupprimerCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>
            ("SupprimerCommand", SupprimerCommandProperty_Execute);

    /// <summary>
    /// Deletes or hides the selected campaign after confirmation, then drops it from the cache and
    /// the grid.
    /// </summary>
    private static void SupprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      // The deletion right is checked, not the creation right.
      BusinessResult<bool> brDroitUtilisateurPourFonctionnalite = ManagerDroitsGC.PossedeDroitUtilisateurPourFonctionnalite(ClientContext.Current.AuthenticatedUser.Id, e.EntityView.CodeFonctionnaliteSuppression);
      if (e.EntityView.CheckBusinessResult(brDroitUtilisateurPourFonctionnalite))
      {
        if (brDroitUtilisateurPourFonctionnalite.Value)
        {
          // Exactly one row must be selected, and that row is the one deleted.
          if (e.EntityView.CurrentItems.SelectedItems.Count == 1)
          {
            // Any answer other than Yes leaves the campaign untouched.
            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieListeCampagneCommunicationForm.ConfirmerSuppression"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
              // SupprimerCampagneCommunication can delete the campaign, hide it, or refuse. Its
              // Value tells whether the row should leave the grid.
              BusinessResult<bool> brSuppressionCampagne = e.EntityView.SupprimerCampagneCommunication(e.EntityView.CurrentItems.SelectedItems[0].UpdatingEntity.CampagneCommunication);
              if (e.EntityView.CheckBusinessResult(brSuppressionCampagne))
              {
                // The Value is false when the campaign was refused or the connection was missing.
                // In that case the cache and the grid are left alone.
                if (brSuppressionCampagne.Value)
                {
                  // The whole campaign cache is cleared, so later list loads go back to the
                  // service.
                  CacheHelper.ClearAllCache(CampagneCommunicationUIService.CampagneCommunicationCacheDescription);
                  // The row is removed from the grid directly instead of reloading. A hidden
                  // campaign would drop out on the next load anyway, because hidden rows are
                  // filtered.
                  e.EntityView.CurrentItems.Remove(e.EntityView.CurrentItems.SelectedItems[0]);
                }
              }
            }
          }
        }
      }
    }

    #endregion

    #region QuestionsReponsesCommand

    /// <summary>
    /// Obtient une ViewCommand permettant d'ouvrir l'aide pour les Questions reponses de la module
    /// </summary>
    public ViewCommand QuestionsReponsesCommand
    {
      get
      {
        return GetValue(QuestionsReponsesCommandProperty);
      }
    }

    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> QuestionsReponsesCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>
            ("QuestionsReponsesCommand", QuestionsReponsesCommandProperty_Execute);

    /// <summary>
    /// Opens the communication Q&amp;A help page, which needs the internet.
    /// </summary>
    private static void QuestionsReponsesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      if (InternetConnection.CheckInternetConnection(true))
      {
        try
        {
          // A failure while opening the help becomes an ErreurInattendue error instead of an
          // unhandled exception.
          AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.QuestionsReponses.OptionCommunication);
        }
        catch (Exception ex)
        {
          BusinessResult brAide = new BusinessResult();
          brAide.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, ex.Message);
          e.EntityView.CheckBusinessResult(brAide);
        }
      }
      else
      {
        DialogBox.ShowInformation(BusinessErrorResGestionCom.CampagneCommunication.ConnectionInternetIndisponibleOperation);
      }
    }
    #endregion

    #region Synchronisation Odyssey

    /// <summary>
    /// Synchronise les campagnes avec les données du compte Odyssey et met à jour la volumétrie mail si nécessaire.
    /// </summary>
    private BusinessResult SynchroniserDonneesOdyssey(IEnumerable<CampagneCommunication> listeCampagnesCommunication)
    {
      // Returns the merged result of all sync steps. The quota part at the end runs even when the
      // connection check fails.
      BusinessResult brSynchronisation = new BusinessResult();
      if (InternetConnection.CheckInternetConnection(true))
      {
        // The same resource text is used as both the title and the message of the progress wait
        // dialog.
        string messageAttente = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieListeCampagneCommunicationForm.MajCompteur");
        Wait.ShowWaitStatus();
        Wait.DefaultWaitService.Start(WaitDialogMode.Progress, WaitOptions.None, 0, messageAttente, messageAttente);
        // The finally block stops the wait service even when a step throws.
        try
        {
          BusinessResult<ParamCampagneCommunication> brParamCampagneCommunication = this.InstanceFor<ParamCampagneCommunicationUIService>().DonnerElement();
          brSynchronisation.Merge(brParamCampagneCommunication);
          // An account counts as missing when there is no parameters record, or when both the
          // identifier and the password are empty. A record with only one of the two filled goes
          // straight to the sync branch.
          if (brParamCampagneCommunication.IsSuccess
            && (brParamCampagneCommunication.Value == null
                || (brParamCampagneCommunication.Value.IdentifiantOdyssey.IsNullOrEmpty() && brParamCampagneCommunication.Value.MdpOdyssey.IsNullOrEmpty())))
          {
            // Pas encore de compte Odyssey : on le crée avant de synchroniser
            brSynchronisation.Merge(this.CreerSousCompteOdyssey(brParamCampagneCommunication.Value));
            // The campaign sync runs only if creating or finding the sub-account left the result
            // successful. A failed creation skips both sync steps.
            if (brSynchronisation.IsSuccess)
            {
              // Campaigns are imported and updated first. Open-event relations are then created
              // for the campaigns of the same list, whose flags the first step may have just set.
              brSynchronisation.Merge(this.RecupererCampagnesOdyssey(listeCampagnesCommunication));
              brSynchronisation.Merge(this.CreerRelationOuvertureMailDepuisStatistiquesOdyssey(listeCampagnesCommunication));
            }
          }
          else
          {
            // With an existing account, the same two steps run in the same order.
            brSynchronisation.Merge(this.RecupererCampagnesOdyssey(listeCampagnesCommunication));
            brSynchronisation.Merge(this.CreerRelationOuvertureMailDepuisStatistiquesOdyssey(listeCampagnesCommunication));
          }
        }
        finally
        {
          Wait.DefaultWaitService.Stop();
        }
      }

      // The flag is raised by any step that changed send counts or created a campaign. It is
      // cleared once the message has been shown.
      if (this.MiseAJourVolumetrie)
      {
        // The licence volume is found by code, case-insensitively. Without such a volume, the
        // total stays 0.
        Volume volumeEmails = ClientContext.Current.InstalledLicence.Volumes.FirstOrDefault(v => string.Equals(v.Code, CommonCst.Protection2013.Volumetries.Emails, StringComparison.OrdinalIgnoreCase));
        int nbMailsTotal = 0;
        if (volumeEmails != null)
        {
          // The volume value is cast to int to compute the total.
          nbMailsTotal = (int)volumeEmails.Value;
        }
        // Available starts equal to the total, so when no usage is reported the whole quota is
        // shown as available.
        int nbMailsDisponibles = nbMailsTotal;

        BusinessResult<Dictionary<string, int?>> brVolumetries = ServiceProviderHelper<IProtectionService>.Instance.ObtenirVolumetries();
        brSynchronisation.Merge(brVolumetries);
        // This checks the whole accumulated sync result, so an earlier sync error also skips the
        // usage subtraction.
        if (this.CheckBusinessResult(brSynchronisation) && brVolumetries.Value != null)
        {
          int? nbMailsUtilises = brVolumetries.Value[CommonCst.Protection2013.Volumetries.Emails];
          if (nbMailsUtilises.HasValue && nbMailsUtilises.Value > 0)
          {
            // Example: a total of 5000 and 1200 used gives 3800 available. A used value that is
            // null or 0 leaves available equal to the total.
            nbMailsDisponibles = nbMailsTotal - nbMailsUtilises.Value;
          }
        }

        // The message shows available mails first and the total second, formatted by the resource
        // string.
        DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieListeCampagneCommunicationForm.NbMailsDisponibles", nbMailsDisponibles, nbMailsTotal), MessageBoxButton.OK);
        this.MiseAJourVolumetrie = false;
      }

      return brSynchronisation;
    }

    /// <summary>
    /// Crée (ou retrouve) le sous-compte Odyssey de l'utilisateur et enregistre ses identifiants.
    /// </summary>
    private BusinessResult CreerSousCompteOdyssey(ParamCampagneCommunication param)
    {
      // Looks up the user's sub-account under the main account and creates it if absent, then
      // saves the identifier and password in the parameters. Every failure adds a final
      // account-creation error.
      BusinessResult brCreation = new BusinessResult();
      // The main-account credentials come from a constant and are used only for the sub-account
      // list and creation requests.
      string identifiantsComptePrincipal = GestionComCst.CampagneCommunication.IdsCpOdyssey;
      WebServiceRESTHelper webServiceRESTHelper = InitialiserWebServiceRESTHelper();
      ErreurOdyssey erreurWebService;
      BusinessResult<List<InfosSousCompteOdyssey>> brListeSousComptes = webServiceRESTHelper.LancerRequeteGET<List<InfosSousCompteOdyssey>, ErreurOdyssey>(
                                                                          CampagneCommunicationRules.CreerRequeteRecuperationSousComptesOdyssey(),
                                                                          CampagneCommunicationRules.InitialiserHeadersRequetesCpOdyssey(identifiantsComptePrincipal),
                                                                          out erreurWebService);
      brCreation.Merge(brListeSousComptes);
      brCreation.Merge(CampagneCommunicationRules.AjouterErreurWebServiceOdyssey(erreurWebService));

      // An empty or null sub-account list adds no error and saves nothing, so the caller goes on
      // to sync with no stored credentials.
      if (brCreation.IsSuccess && !brListeSousComptes.Value.IsNullOrEmpty())
      {
        // The padded domain identifier is both the key matched against Adresse2 and the login for
        // a new sub-account.
        string identifiantCompteUtilisateur = CreerIdentifiantCompteUtilisateurOdyssey();
        InfosSousCompteOdyssey sousCompte = brListeSousComptes.Value.Find(x => string.Equals(x.Adresse2, identifiantCompteUtilisateur, StringComparison.OrdinalIgnoreCase));
        // A new password is generated on each call, whether the sub-account is created or already
        // exists, and that password is what gets stored.
        string mdpCompteOdyssey = CampagneCommunicationRules.CreerMdpCompteOdyssey();

        if (sousCompte == null)
        {
          EntrepriseFacturante entreprise = this.RecupererEntreprise();
          Titre titreEntreprise = this.RecupererTitreEntreprise(entreprise);
          // The creation payload is built from the company and its title, either of which may be
          // null. If building fails, the method returns at once with no POST.
          BusinessResult<CreationCompteOdyssey> brCreationCompte = CampagneCommunicationRules.CreerSousCompteOdyssey(identifiantCompteUtilisateur, entreprise, titreEntreprise, mdpCompteOdyssey);
          brCreation.Merge(brCreationCompte);
          if (!brCreation.IsSuccess)
          {
            return brCreation;
          }

          // The POST carries the built payload with the main-account headers. The two trailing
          // nulls fill optional arguments of the helper.
          BusinessResult<ReponseCreationCompteOdyssey> brReponseCreation = webServiceRESTHelper.LancerRequetePOST<CreationCompteOdyssey, ReponseCreationCompteOdyssey, ErreurOdyssey>(
                                                                              CampagneCommunicationRules.CreerRequeteCreationSousCompteOdyssey(),
                                                                              CampagneCommunicationRules.InitialiserHeadersRequetesCpOdyssey(identifiantsComptePrincipal),
                                                                              brCreationCompte.Value,
                                                                              out erreurWebService,
                                                                              null,
                                                                              null);
          brCreation.Merge(brReponseCreation);
          brCreation.Merge(CampagneCommunicationRules.AjouterErreurWebServiceOdyssey(erreurWebService));
          if (brCreation.IsSuccess && brReponseCreation.Value != null)
          {
            // The identifier is the returned customer number, a dot, then the first user's LogOn.
            // For example, customer 123 with login abc gives "123.abc".
            string identifiantOdyssey = brReponseCreation.Value.CustomerNumber.ToString() + "." + brCreationCompte.Value.InformationsUtilisateurs[0].LogOn;
            param = EncoderDecoderIdentifiantEtMdp(param, mdpCompteOdyssey, identifiantOdyssey);
            brCreation.Merge(this.SauverCampagneCommunicationEtinvaliderCache(param));
          }
        }
        else
        {
          // For an existing sub-account, the identifier is its customer number in invariant
          // format, a dot, then the padded domain identifier.
          string identifiantOdyssey = sousCompte.CustomerNumber.ToString(CultureInfo.InvariantCulture) + "." + identifiantCompteUtilisateur;
          if (brCreation.IsSuccess)
          {
            param = EncoderDecoderIdentifiantEtMdp(param, mdpCompteOdyssey, identifiantOdyssey);
            brCreation.Merge(this.SauverCampagneCommunicationEtinvaliderCache(param));
          }
        }
      }

      // Any failure, whether listing, building, posting or saving, adds a generic account-creation
      // error after the specific ones.
      if (!brCreation.IsSuccess)
      {
        brCreation.AddError(BusinessErrorKindsGestionCom.CampagneCommunication.ErreurWebService, ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.ErreurCreationCompteOdyssey"));
      }
      return brCreation;
    }

    /// <summary>
    /// Saves the parameters and invalidates the cached element only if the save succeeded.
    /// </summary>
    private BusinessResult SauverCampagneCommunicationEtinvaliderCache(ParamCampagneCommunication param)
    {
      BusinessResult brSauvegarde = new BusinessResult();
      brSauvegarde.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverParamCampagneCommunication(param));
      if (brSauvegarde.IsSuccess)
      {
        this.InstanceFor<ParamCampagneCommunicationUIService>().InvaliderElement();
      }
      return brSauvegarde;
    }

    /// <summary>
    /// With no existing record, a new one holding only the identifier and password is built. Either
    /// way, the result passes through EncoderInformationsCompteOdyssey before it is returned for
    /// saving.
    /// </summary>
    private static ParamCampagneCommunication EncoderDecoderIdentifiantEtMdp(ParamCampagneCommunication param, string mdpCompteOdyssey, string identifiantOdyssey)
    {
      if (param == null)
      {
        param = CampagneCommunicationRules.EncoderInformationsCompteOdyssey(new ParamCampagneCommunication { IdentifiantOdyssey = identifiantOdyssey, MdpOdyssey = mdpCompteOdyssey });
      }
      else
      {
        param.IdentifiantOdyssey = identifiantOdyssey;
        param.MdpOdyssey = mdpCompteOdyssey;
        param = CampagneCommunicationRules.EncoderInformationsCompteOdyssey(param);
      }
      return param;
    }

    /// <summary>
    /// Returns null when the domain information cannot be read. Errors from the company lookup are
    /// checked here rather than returned.
    /// </summary>
    private EntrepriseFacturante RecupererEntreprise()
    {
      InfosDomaine infosDomaine = this.RecupererInfosDomaine();
      EntrepriseFacturante entreprise = null;
      if (infosDomaine != null)
      {
        BusinessResult brEntreprise;
        // The company is looked up by the domain's SocieteId.
        entreprise = this.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(infosDomaine.SocieteId, out brEntreprise);
        this.CheckBusinessResult(brEntreprise);
      }
      return entreprise;
    }

    /// <summary>
    /// Errors are checked locally, and the caller receives only the value, which may be null.
    /// </summary>
    private InfosDomaine RecupererInfosDomaine()
    {
      BusinessResult brInfosDomaine;
      InfosDomaine infosDomaine = this.InstanceFor<CommonDataProvider>().InfosDomaineUIService.DonnerElement(out brInfosDomaine);
      this.CheckBusinessResult(brInfosDomaine);
      return infosDomaine;
    }

    /// <summary>
    /// Construit l'identifiant Odyssey de l'utilisateur à partir de l'identifiant du domaine, complété par des zéros.
    /// </summary>
    private static string CreerIdentifiantCompteUtilisateurOdyssey()
    {
      // The licence domain Id is formatted with the current culture.
      string idDomaine = ClientContext.Current.InstalledLicence.Domain.Id.ToString(CultureInfo.CurrentCulture);
      string identifiant = string.Empty;
      // The result always has the fixed length. An Id at least that long is cut to its first
      // characters; a shorter one is left-padded with zeros, so Id 42 with a width of 5 gives
      // 00042.
      if (idDomaine.Length >= CommonCst.TailleDonnees.IDENTIFIANT_ODYSSEY_TAILLE)
      {
        identifiant = idDomaine.Substring(0, CommonCst.TailleDonnees.IDENTIFIANT_ODYSSEY_TAILLE);
      }
      else
      {
        identifiant = new string('0', CommonCst.TailleDonnees.IDENTIFIANT_ODYSSEY_TAILLE - idDomaine.Length) + idDomaine;
      }
      return identifiant;
    }

    /// <summary>
    /// Returns null unless the company's dossier, company and description all exist, a title Id is
    /// set and the title read succeeds.
    /// </summary>
    private Titre RecupererTitreEntreprise(EntrepriseFacturante entrepriseFact)
    {
      Titre titre = null;
      if (entrepriseFact != null && entrepriseFact.Dossier != null && entrepriseFact.Dossier.Entreprise != null && entrepriseFact.Dossier.Entreprise.Description != null)
      {
        if (entrepriseFact.Dossier.Entreprise.Description.Titre.HasValue)
        {
          // The title is read by building a Titre carrying only the Id.
          BusinessResult<Titre> brTitre = this.InstanceFor<ParametresTiersBusinessDataProvider>().LireTitre(new Titre { Id = entrepriseFact.Dossier.Entreprise.Description.Titre.Value });
          if (this.CheckBusinessResult(brTitre) && brTitre.Value != null)
          {
            titre = brTitre.Value;
          }
        }
      }
      return titre;
    }

    /// <summary>
    /// Récupère les campagnes du compte Odyssey et les reporte dans la liste des campagnes.
    /// </summary>
    private BusinessResult RecupererCampagnesOdyssey(IEnumerable<CampagneCommunication> listeCampagnesCommunication)
    {
      // Brings remote jobs into the local campaigns. Known campaigns are updated first, then
      // unknown jobs become hidden campaigns and finished jobs complete hidden ones. Any failure
      // returns at once.
      BusinessResult brRecuperation = new BusinessResult();
      BusinessResult<ParamCampagneCommunication> brParamCampagneCommunication = this.InstanceFor<ParamCampagneCommunicationUIService>().DonnerElement();
      brRecuperation.Merge(brParamCampagneCommunication);
      // No parameters means no credentials, so the method returns without any remote call.
      if (!brParamCampagneCommunication.IsSuccess || brParamCampagneCommunication.Value == null)
      {
        return brRecuperation;
      }

      // The default sender values are copied into locals, completed from the company, and then
      // placed on each imported campaign.
      string nomEmetteur = brParamCampagneCommunication.Value.NomEmetteurDefaut;
      string emailEmetteur = brParamCampagneCommunication.Value.EmailEmetteurDefaut;
      string emailReponse = brParamCampagneCommunication.Value.EmailReponseDefaut;
      // The ref arguments are filled in place. After this call none of the three is empty, because
      // RemplirDonneesSiManquantes supplies fallback values.
      this.RecupererInformationsEntreprise(ref nomEmetteur, ref emailEmetteur, ref emailReponse);

      // This call can also move the stored start date forward and save it;
      // brParamCampagneCommunication.Value is the same object that is changed.
      BusinessResult<ListeJobsOdyssey> brListeJobsOdyssey = this.RecupererOperationsCompteOdyssey(brParamCampagneCommunication.Value);
      brRecuperation.Merge(brListeJobsOdyssey);
      if (!brRecuperation.IsSuccess || brListeJobsOdyssey.Value == null)
      {
        return brRecuperation;
      }

      // Visible local campaigns are matched to their jobs before unknown jobs are imported. A
      // failure there stops the import.
      brRecuperation.Merge(this.RecupererNumerosJobOdyssey(listeCampagnesCommunication, brListeJobsOdyssey.Value));
      if (!brRecuperation.IsSuccess)
      {
        return brRecuperation;
      }

      foreach (JobOdyssey jobOdyssey in brListeJobsOdyssey.Value.JobsOdyssey)
      {
        // Jobs with no start date or a blank one are skipped.
        DateTime? dateCampagne = RecupererDateCampagne(jobOdyssey);
        // Only jobs started on or after the parameters' start date are imported, so older activity
        // is ignored. The start date may already have been advanced during this sync.
        if (dateCampagne.HasValue && DateHelper.IsGreaterThanOrEqualTo(dateCampagne, brParamCampagneCommunication.Value.DtDemarrage))
        {
          // Matching is by remote job number in invariant format, compared case-insensitively with
          // the stored CodeOdyssey.
          CampagneCommunication campagneExistante = listeCampagnesCommunication.FirstOrDefault(x => string.Equals(x.CodeOdyssey, jobOdyssey.NumeroJob.ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase));
          if (campagneExistante == null)
          {
            // Jobs whose name contains the spam-score marker constant are not imported.
            if (!StringHelper.ContainsIgnoreCase(jobOdyssey.NomCampagne, GestionComCst.CampagneCommunication.OdysseySpamScore))
            {
              // The new campaign is hidden and tagged with the module's tiers type. Saving it
              // raises the quota-message flag.
              CampagneCommunication nouvelleCampagne = this.CreerCampagneCommunication(nomEmetteur, emailEmetteur, emailReponse, jobOdyssey);
              this.MiseAJourVolumetrie = true;
              brRecuperation.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverCampagneCommunication(nouvelleCampagne, true));
            }
          }
          else if (!campagneExistante.EstVisible && !campagneExistante.EstEnvoyee && !campagneExistante.EstTerminee
            && jobOdyssey.NbMailsTotal == jobOdyssey.NbMailsEchec + jobOdyssey.NbMailsEnvoyes)
          {
            // Only hidden campaigns that are neither sent nor finished are completed from their
            // job, and only once failures plus sends equal the job's total.
            campagneExistante.EstEnvoyee = true;
            campagneExistante.EstTerminee = true;
            // The previous recipient count is kept before it is overwritten with the number
            // actually sent.
            campagneExistante.NbDestinatairesPrecedent = campagneExistante.NbDestinataires;
            campagneExistante.NbDestinataires = jobOdyssey.NbMailsEnvoyes;
            this.MiseAJourVolumetrie = true;
            brRecuperation.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverCampagneCommunication(campagneExistante, true));
          }

          // The loop stops at the first failed save, and the list cache is then not invalidated.
          if (!brRecuperation.IsSuccess)
          {
            return brRecuperation;
          }
        }
      }

      // The campaign list in the UI service is invalidated once, after all jobs have been
      // processed.
      this.InstanceFor<CampagneCommunicationUIService>().InvaliderListe();
      return brRecuperation;
    }

    /// <summary>
    /// Builds the hidden local record for a remote job that has no local campaign.
    /// </summary>
    private CampagneCommunication CreerCampagneCommunication(string nomEmetteur, string emailEmetteur, string emailReponse, JobOdyssey jobOdyssey)
    {
      bool estEnvoyee = false;
      bool estTerminee = false;
      // The total is used while the job is running. Example: total 100, 3 failed, 97 sent gives
      // 100 = 3 + 97, so the job counts as finished and 97 is stored.
      int nbDestinataires = jobOdyssey.NbMailsTotal;
      if (jobOdyssey.NbMailsTotal == jobOdyssey.NbMailsEchec + jobOdyssey.NbMailsEnvoyes)
      {
        estEnvoyee = true;
        estTerminee = true;
        nbDestinataires = jobOdyssey.NbMailsEnvoyes;
      }

      // The step is set to Termine, so the statistics command accepts it. DtCreation is the import
      // time, not the job's own date.
      return new CampagneCommunication
      {
        NomCampagne = jobOdyssey.NomCampagne,
        CodeOdyssey = jobOdyssey.NumeroJob.ToString(CultureInfo.InvariantCulture),
        NbDestinatairesPrecedent = 0,
        NbDestinataires = nbDestinataires,
        EstVisible = false,
        EstEnvoyee = estEnvoyee,
        EstTerminee = estTerminee,
        DtCreation = DateTime.Now,
        EtapeCreation = EtapeCreationEnum.Termine,
        CanalEnvoi = CanalEnvoiEnum.Email,
        Id = Guid.NewGuid(),
        EmailEmetteur = emailEmetteur,
        EmailReponse = emailReponse,
        NomEmetteur = nomEmetteur,
        TypeTiers = this.TypeTiers
      };
    }

    /// <summary>
    /// Returns null for a blank date. Otherwise the date is parsed with the current culture, so the
    /// text format must match the machine's culture.
    /// </summary>
    private static DateTime? RecupererDateCampagne(JobOdyssey jobOdyssey)
    {
      DateTime? dateCampagne = null;
      if (!StringHelperGc.IsNullOrEmptyWithTrim(jobOdyssey.DateDemarrage))
      {
        dateCampagne = Convert.ToDateTime(jobOdyssey.DateDemarrage, CultureInfo.CurrentCulture);
      }
      return dateCampagne;
    }

    /// <summary>
    /// Complète les informations de l'émetteur à partir de l'entreprise lorsqu'elles ne sont pas renseignées.
    /// </summary>
    private void RecupererInformationsEntreprise(ref string nomEmetteur, ref string emailEmetteur, ref string emailReponse)
    {
      // The company is loaded only when at least one value is blank. The fallback step below runs
      // in every case.
      if (StringHelperGc.IsNullOrEmptyWithTrim(emailReponse) || StringHelperGc.IsNullOrEmptyWithTrim(emailEmetteur) || StringHelperGc.IsNullOrEmptyWithTrim(nomEmetteur))
      {
        EntrepriseFacturante entreprise = this.RecupererEntreprise();
        if (entreprise != null)
        {
          // The company's default e-mail fills the sender and reply addresses only where they are
          // blank; an address that is already set is kept.
          Email emailDefaut = entreprise.Emails.Find(x => x.Defaut);
          if (emailDefaut != null)
          {
            if (StringHelperGc.IsNullOrEmptyWithTrim(emailEmetteur))
            {
              emailEmetteur = emailDefaut.Adresse;
            }
            if (StringHelperGc.IsNullOrEmptyWithTrim(emailReponse))
            {
              emailReponse = emailDefaut.Adresse;
            }
          }
          // The name is taken from the company's Denomination, or from its Nom when Denomination
          // is blank, and only if the name is still blank.
          nomEmetteur = RecupererNomEmetteur(nomEmetteur, entreprise);
        }
      }
      // Whatever is still blank gets a constant fallback, so callers always receive non-empty
      // values.
      RemplirDonneesSiManquantes(ref nomEmetteur, ref emailEmetteur, ref emailReponse);
    }

    private static string RecupererNomEmetteur(string nomEmetteur, EntrepriseFacturante entreprise)
    {
      // Any missing link in the dossier chain, or a name that is already set, returns the input
      // unchanged.
      if (entreprise.Dossier != null && entreprise.Dossier.Entreprise != null && entreprise.Dossier.Entreprise.Description != null && StringHelperGc.IsNullOrEmptyWithTrim(nomEmetteur))
      {
        if (!StringHelperGc.IsNullOrEmptyWithTrim(entreprise.Dossier.Entreprise.Description.Denomination))
        {
          nomEmetteur = entreprise.Dossier.Entreprise.Description.Denomination;
        }
        else
        {
          nomEmetteur = entreprise.Dossier.Entreprise.Description.Nom;
        }
      }
      return nomEmetteur;
    }

    /// <summary>
    /// When the sender address is blank, both addresses get the constant, and the reply address is
    /// overwritten even if it was set. The name gets the same constant when blank.
    /// </summary>
    private static void RemplirDonneesSiManquantes(ref string nomEmetteur, ref string emailEmetteur, ref string emailReponse)
    {
      // The reply address is not checked alone: a filled sender address with a blank reply address
      // leaves the reply blank here.
      if (StringHelperGc.IsNullOrEmptyWithTrim(emailEmetteur))
      {
        emailEmetteur = GestionComCst.CampagneCommunication.TypeJobOdysseyMail;
        emailReponse = GestionComCst.CampagneCommunication.TypeJobOdysseyMail;
      }
      if (StringHelperGc.IsNullOrEmptyWithTrim(nomEmetteur))
      {
        nomEmetteur = GestionComCst.CampagneCommunication.TypeJobOdysseyMail;
      }
    }

    /// <summary>
    /// Récupère les opérations du compte Odyssey, depuis la date de démarrage lorsqu'elle est connue.
    /// </summary>
    private BusinessResult<ListeJobsOdyssey> RecupererOperationsCompteOdyssey(ParamCampagneCommunication paramCampagneCommunication)
    {
      // Fetches the account's jobs. With no start date, it lists all jobs and derives a start
      // date. With one, it lists the jobs since that date and may advance it. The jobs are
      // returned in Value.
      BusinessResult<ListeJobsOdyssey> brListeJobsOdyssey = new BusinessResult<ListeJobsOdyssey>();
      ErreurOdyssey erreurWebService;
      WebServiceRESTHelper webServiceRESTHelper = InitialiserWebServiceRESTHelper();

      // The first sync has no start date yet. The oldest job in the account then sets it.
      if (!paramCampagneCommunication.DtDemarrage.HasValue)
      {
        BusinessResult<ListeJobsOdyssey> brToutesCampagnes = webServiceRESTHelper.LancerRequeteGET<ListeJobsOdyssey, ErreurOdyssey>(
                                                               CampagneCommunicationRules.CreerRequeteRecuperationCampagnesOdyssey(),
                                                               CampagneCommunicationRules.InitialiserHeadersRequetesOdyssey(paramCampagneCommunication.IdentifiantOdyssey, paramCampagneCommunication.MdpOdyssey),
                                                               out erreurWebService);
        brListeJobsOdyssey.Merge(brToutesCampagnes);
        brListeJobsOdyssey.Merge(CampagneCommunicationRules.AjouterErreurWebServiceOdyssey(erreurWebService));
        if (!brListeJobsOdyssey.IsSuccess || brToutesCampagnes.Value == null)
        {
          return brListeJobsOdyssey;
        }

        // The derived start date is saved into the parameters object while Value is taken from the
        // full list.
        this.RecupererOperationsCompteOdysseySansDateDemarrage(paramCampagneCommunication, brToutesCampagnes);
        brListeJobsOdyssey.Value = brToutesCampagnes.Value;
      }
      else
      {
        DateTime dtDemarrage = paramCampagneCommunication.DtDemarrage.Value;
        // The date is built as year-month-day without zero padding. For example, the fifth day of
        // the third month gives year-3-5.
        string dateDemarrage = dtDemarrage.Year.ToString(CultureInfo.InvariantCulture) + "-" + dtDemarrage.Month.ToString(CultureInfo.InvariantCulture) + "-" + dtDemarrage.Day.ToString(CultureInfo.InvariantCulture);
        BusinessResult<ListeJobsOdyssey> brCampagnesDepuisDate = webServiceRESTHelper.LancerRequeteGET<ListeJobsOdyssey, ErreurOdyssey>(
                                                                   CampagneCommunicationRules.CreerRequeteRecuperationCampagnesOdysseyDepuisDate(dateDemarrage),
                                                                   CampagneCommunicationRules.InitialiserHeadersRequetesOdyssey(paramCampagneCommunication.IdentifiantOdyssey, paramCampagneCommunication.MdpOdyssey),
                                                                   out erreurWebService);
        brListeJobsOdyssey.Merge(brCampagnesDepuisDate);
        brListeJobsOdyssey.Merge(CampagneCommunicationRules.AjouterErreurWebServiceOdyssey(erreurWebService));
        if (!brListeJobsOdyssey.IsSuccess || brCampagnesDepuisDate.Value == null)
        {
          return brListeJobsOdyssey;
        }

        // The overload with the job list advances the stored start date if the latest job falls
        // outside the current yearly window.
        this.RecupererOperationsCompteOdyssey(paramCampagneCommunication, brCampagnesDepuisDate.Value.JobsOdyssey);
        brListeJobsOdyssey.Value = brCampagnesDepuisDate.Value;
      }
      return brListeJobsOdyssey;
    }

    /// <summary>
    /// Avance la date de démarrage par année jusqu'à couvrir la dernière opération et réinitialise la volumétrie si elle change.
    /// </summary>
    private void RecupererOperationsCompteOdyssey(ParamCampagneCommunication paramCampagneCommunication, List<JobOdyssey> listeJobsOdyssey)
    {
      // An empty or null job list changes nothing.
      if (!listeJobsOdyssey.IsNullOrEmpty())
      {
        // The last job in the list is taken as the latest, so this relies on the service returning
        // jobs in ascending date order.
        JobOdyssey dernierJob = listeJobsOdyssey.Last();
        if (!StringHelperGc.IsNullOrEmptyWithTrim(dernierJob.DateDemarrage))
        {
          DateTime dateDernierJob = Convert.ToDateTime(dernierJob.DateDemarrage, CultureInfo.CurrentCulture);
          bool dateDemarrageModifiee = false;
          // The start moves one year at a time while start plus one year is before the last job.
          // Example: with start S and a last job 2.5 years after S, the start ends at S plus 2
          // years, the window that holds that job.
          while (DateHelper.IsLessThan(paramCampagneCommunication.DtDemarrage.Value.AddYears(1), dateDernierJob))
          {
            paramCampagneCommunication.DtDemarrage = paramCampagneCommunication.DtDemarrage.Value.AddYears(1);
            dateDemarrageModifiee = true;
          }

          // Nothing is saved unless at least one step was taken.
          if (dateDemarrageModifiee)
          {
            paramCampagneCommunication = CampagneCommunicationRules.EncoderInformationsCompteOdyssey(paramCampagneCommunication);
            if (this.CheckBusinessResult(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverParamCampagneCommunication(paramCampagneCommunication)))
            {
              this.InstanceFor<ParamCampagneCommunicationUIService>().InvaliderElement();
              // The e-mail volume counters are zeroed only when the saved start date actually
              // moved, as in VerifierReinitialisationVolumetrie.
              this.CheckBusinessResult(ServiceProviderHelper<IProtectionService>.Instance.SauverVolumetriesCampagneCommunication(0, 0, 0));
            }
          }
        }
      }
    }

    /// <summary>
    /// Détermine la date de démarrage à partir de la première opération du compte.
    /// </summary>
    private void RecupererOperationsCompteOdysseySansDateDemarrage(ParamCampagneCommunication paramCampagneCommunication, BusinessResult<ListeJobsOdyssey> brListeJobsOdyssey)
    {
      // The first job gives the initial date and the last job bounds the advancing loop. Both must
      // have non-blank dates, or nothing is set.
      if (brListeJobsOdyssey.IsSuccess && !brListeJobsOdyssey.Value.JobsOdyssey.IsNullOrEmpty())
      {
        JobOdyssey premierJob = brListeJobsOdyssey.Value.JobsOdyssey.First();
        if (!StringHelperGc.IsNullOrEmptyWithTrim(premierJob.DateDemarrage))
        {
          DateTime dateDemarrage = Convert.ToDateTime(premierJob.DateDemarrage, CultureInfo.CurrentCulture);
          JobOdyssey dernierJob = brListeJobsOdyssey.Value.JobsOdyssey.Last();
          if (!StringHelperGc.IsNullOrEmptyWithTrim(dernierJob.DateDemarrage))
          {
            DateTime dateDernierJob = Convert.ToDateTime(dernierJob.DateDemarrage, CultureInfo.CurrentCulture);
            // This is the same yearly stepping as the other overload, but it starts from the first
            // job's date instead of a stored start date.
            while (DateHelper.IsLessThan(dateDemarrage.AddYears(1), dateDernierJob))
            {
              dateDemarrage = dateDemarrage.AddYears(1);
            }

            // Unlike the overload that advances a stored date, this path does not reset the volume
            // counters when it sets the first start date.
            paramCampagneCommunication.DtDemarrage = dateDemarrage;
            paramCampagneCommunication = CampagneCommunicationRules.EncoderInformationsCompteOdyssey(paramCampagneCommunication);
            if (this.CheckBusinessResult(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverParamCampagneCommunication(paramCampagneCommunication)))
            {
              this.InstanceFor<ParamCampagneCommunicationUIService>().InvaliderElement();
            }
          }
        }
      }
    }

    /// <summary>
    /// Looks for the remote job of each visible, unsent campaign at the Resume or Termine step and
    /// updates it. The loop stops at the first failure.
    /// </summary>
    private BusinessResult RecupererNumerosJobOdyssey(IEnumerable<CampagneCommunication> listeCampagnesCommunication, ListeJobsOdyssey listeJobsOdyssey)
    {
      BusinessResult brRecuperation = new BusinessResult();
      BusinessResult<ParamCampagneCommunication> brParamCampagneCommunication = this.InstanceFor<ParamCampagneCommunicationUIService>().DonnerElement();
      brRecuperation.Merge(brParamCampagneCommunication);
      if (!brParamCampagneCommunication.IsSuccess || brParamCampagneCommunication.Value == null)
      {
        return brRecuperation;
      }

      foreach (CampagneCommunication campagne in listeCampagnesCommunication)
      {
        // The job list check is repeated for each campaign. A null or empty list skips every
        // campaign without error.
        if (campagne.EstVisible && !campagne.EstEnvoyee
          && (campagne.EtapeCreation == EtapeCreationEnum.Resume || campagne.EtapeCreation == EtapeCreationEnum.Termine)
          && listeJobsOdyssey != null && listeJobsOdyssey.JobsOdyssey.Count > 0)
        {
          brRecuperation.Merge(this.SynchroniserCampagneGcOdyssey(brParamCampagneCommunication.Value, campagne, listeJobsOdyssey));
          if (!brRecuperation.IsSuccess)
          {
            break;
          }
        }
      }
      return brRecuperation;
    }

    /// <summary>
    /// Met à jour une campagne avec l'état de son envoi sur Odyssey.
    /// </summary>
    private BusinessResult SynchroniserCampagneGcOdyssey(ParamCampagneCommunication paramCampagneCommunication, CampagneCommunication campagneCommunication, ListeJobsOdyssey listeJobsOdyssey)
    {
      // Takes one local campaign through its remote progress. It finds the job, records its code
      // and send date, and once the send is complete it updates the counts and flags, creates
      // reception events and deletes the remote address list. The campaign is then saved.
      BusinessResult brSynchronisation = new BusinessResult();
      ErreurOdyssey erreurWebService;
      bool envoiTermine = false;
      JobOdyssey jobOdyssey = null;
      WebServiceRESTHelper webServiceRESTHelper = InitialiserWebServiceRESTHelper();

      // A campaign created before the start date may not be in the jobs fetched since that date,
      // so it is looked up remotely by name instead.
      if (DateHelper.IsLessThan(campagneCommunication.DtCreation, paramCampagneCommunication.DtDemarrage))
      {
        BusinessResult<ListeJobsOdyssey> brListeJobCampagne = webServiceRESTHelper.LancerRequeteGET<ListeJobsOdyssey, ErreurOdyssey>(
                                                                CampagneCommunicationRules.CreerRequeteRecuperationNumeroJobOdyssey(campagneCommunication.NomCampagne),
                                                                CampagneCommunicationRules.InitialiserHeadersRequetesOdyssey(paramCampagneCommunication.IdentifiantOdyssey, paramCampagneCommunication.MdpOdyssey),
                                                                out erreurWebService);
        brSynchronisation.Merge(brListeJobCampagne);
        brSynchronisation.Merge(CampagneCommunicationRules.AjouterErreurWebServiceOdyssey(erreurWebService));
        if (!brListeJobCampagne.IsSuccess || brListeJobCampagne.Value == null)
        {
          return brSynchronisation;
        }
        jobOdyssey = RecupererCampagneOdyssey(campagneCommunication, brListeJobCampagne.Value);
      }
      else
      {
        // Campaigns from the current window are matched against the job list already fetched.
        jobOdyssey = RecupererCampagneOdyssey(campagneCommunication, listeJobsOdyssey);
      }

      // With no matching job, nothing is saved and the result stays successful.
      if (jobOdyssey != null)
      {
        // This may set CodeOdyssey, DtEnvoi and the parameters' first start date, and it merges
        // errors into brSynchronisation.
        this.RecupererNumeroEtDateEnvoiOdyssey(paramCampagneCommunication, campagneCommunication, brSynchronisation, jobOdyssey);
        if (!brSynchronisation.IsSuccess)
        {
          return brSynchronisation;
        }

        // A job counts as complete when its failures plus its sends equal its total; until then
        // only the code and the date are stored.
        if (jobOdyssey.NbMailsTotal == jobOdyssey.NbMailsEchec + jobOdyssey.NbMailsEnvoyes)
        {
          envoiTermine = true;
          // The previous count is kept before NbDestinataires takes the number actually sent, and
          // the quota message is requested.
          campagneCommunication.NbDestinatairesPrecedent = campagneCommunication.NbDestinataires;
          campagneCommunication.NbDestinataires = jobOdyssey.NbMailsEnvoyes;
          this.MiseAJourVolumetrie = true;

          // A job that sent nothing ends the campaign at once; there are no reception events to
          // record.
          if (campagneCommunication.NbDestinataires == 0)
          {
            campagneCommunication.EstEnvoyee = true;
            campagneCommunication.EstTerminee = true;
          }
          else
          {
            // Reception events must be created before IndiquerStatut sets EstEnvoyee, because
            // CreerRelationReceptionMailDepuisStatistiquesOdyssey does nothing for a campaign
            // already marked as sent.
            if (campagneCommunication.GRCDestinataire)
            {
              brSynchronisation.Merge(this.CreerRelationReceptionMailDepuisStatistiquesOdyssey(campagneCommunication));
              if (!brSynchronisation.IsSuccess)
              {
                return brSynchronisation;
              }
            }
            // Once complete, the remote address list is deleted. Its service error is read into
            // erreurWebService but not merged into the result.
            IndiquerStatutEstTermineeEstEnvoyeeCampagneCommunication(campagneCommunication);
          }

          // La liste d'adresses n'est plus utile une fois l'envoi terminé
          webServiceRESTHelper.LancerRequeteDELETE<ErreurOdyssey>(
            CampagneCommunicationRules.CreerRequeteSuppressionListeAdressesOdyssey(CampagneCommunicationRules.CreerNomFichierListeAdresses(campagneCommunication.NomCampagne)),
            CampagneCommunicationRules.InitialiserHeadersRequetesOdyssey(paramCampagneCommunication.IdentifiantOdyssey, paramCampagneCommunication.MdpOdyssey),
            out erreurWebService);
        }

        // envoiTermine is passed to the save service as its boolean argument. It is true only when
        // this call found the send complete.
        brSynchronisation.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverCampagneCommunication(campagneCommunication, envoiTermine));
        if (brSynchronisation.IsSuccess)
        {
          this.InstanceFor<CampagneCommunicationUIService>().InvaliderListe();
        }
      }
      return brSynchronisation;
    }

    /// <summary>
    /// Marks the campaign as sent. When open tracking (GRCDestinataireOuvert) is requested, it
    /// leaves the campaign unfinished so that CreerRelationOuvertureMailDepuisStatistiquesOdyssey
    /// keeps polling opens for it.
    /// </summary>
    private static void IndiquerStatutEstTermineeEstEnvoyeeCampagneCommunication(CampagneCommunication campagneCommunication)
    {
      campagneCommunication.EstEnvoyee = true;
      if (!campagneCommunication.GRCDestinataireOuvert)
      {
        campagneCommunication.EstTerminee = true;
      }
    }

    /// <summary>
    /// Errors are merged into the caller's brMiseAJourCampagnes rather than returned.
    /// </summary>
    private void RecupererNumeroEtDateEnvoiOdyssey(ParamCampagneCommunication paramCampagneCommunication, CampagneCommunication campagneCommunication, BusinessResult brMiseAJourCampagnes, JobOdyssey jobOdyssey)
    {
      // The job number is taken as the campaign code only when none is stored yet and the campaign
      // is at Resume; this also moves it to Termine.
      if (StringHelperGc.IsNullOrEmptyWithTrim(campagneCommunication.CodeOdyssey) && campagneCommunication.EtapeCreation == EtapeCreationEnum.Resume)
      {
        campagneCommunication.CodeOdyssey = jobOdyssey.NumeroJob.ToString(CultureInfo.CurrentCulture);
        campagneCommunication.EtapeCreation = EtapeCreationEnum.Termine;
      }

      // The send date is set once, from the job's start date parsed with the current culture.
      if (!campagneCommunication.DtEnvoi.HasValue && !StringHelperGc.IsNullOrEmptyWithTrim(jobOdyssey.DateDemarrage))
      {
        campagneCommunication.DtEnvoi = Convert.ToDateTime(jobOdyssey.DateDemarrage, CultureInfo.CurrentCulture);
        // A parsed DateTime.MinValue is treated as no date and DtEnvoi goes back to null. Any real
        // date may also become the account's first start date.
        if (!DateHelper.IsEqualTo(campagneCommunication.DtEnvoi, DateTime.MinValue))
        {
          brMiseAJourCampagnes.Merge(this.MettreAJourDateDemarrage(paramCampagneCommunication, campagneCommunication));
        }
        else
        {
          campagneCommunication.DtEnvoi = null;
        }
      }
    }

    /// <summary>
    /// Recherche le job Odyssey correspondant à la campagne, par son code ou à défaut par son nom.
    /// </summary>
    private static JobOdyssey RecupererCampagneOdyssey(CampagneCommunication campagneCommunication, ListeJobsOdyssey listeJobsOdyssey)
    {
      JobOdyssey jobCampagne = null;
      // Without a stored code, the campaign is matched by name. With one, it is matched by job
      // number, and the name is ignored.
      if (StringHelperGc.IsNullOrEmptyWithTrim(campagneCommunication.CodeOdyssey))
      {
        // Name matching ignores case, so several jobs can share a campaign name.
        IEnumerable<JobOdyssey> jobsMemeNom = listeJobsOdyssey.JobsOdyssey.Where(x => string.Equals(x.NomCampagne, campagneCommunication.NomCampagne, StringComparison.OrdinalIgnoreCase));
        if (!jobsMemeNom.IsNullOrEmpty())
        {
          foreach (JobOdyssey job in jobsMemeNom)
          {
            DateTime dateCreationJob;
            // Among jobs with the same name, the loop keeps overwriting, so the last job in list
            // order that was created after the campaign wins. Jobs with unparseable creation dates
            // are skipped, and if none qualifies the result is null.
            if (DateTime.TryParse(job.DateCreation, out dateCreationJob) && DateHelper.IsLessThan(campagneCommunication.DtCreation, dateCreationJob))
            {
              jobCampagne = job;
            }
          }
        }
      }
      else
      {
        // Find returns the first job whose number, in invariant format, equals the stored code, or
        // null.
        jobCampagne = listeJobsOdyssey.JobsOdyssey.Find(x => string.Equals(x.NumeroJob.ToString(CultureInfo.InvariantCulture), campagneCommunication.CodeOdyssey, StringComparison.OrdinalIgnoreCase));
      }
      return jobCampagne;
    }

    /// <summary>
    /// Sets the account's start date from the campaign's send date, but only when no start date
    /// exists yet, so the first known send opens the first yearly window.
    /// </summary>
    private BusinessResult MettreAJourDateDemarrage(ParamCampagneCommunication paramCampagneCommunication, CampagneCommunication campagneCommunication)
    {
      BusinessResult brMiseAJour = new BusinessResult();
      if (!paramCampagneCommunication.DtDemarrage.HasValue)
      {
        if (campagneCommunication.DtEnvoi.HasValue && !DateHelper.IsEqualTo(campagneCommunication.DtEnvoi, DateTime.MinValue))
        {
          paramCampagneCommunication.DtDemarrage = campagneCommunication.DtEnvoi;
          paramCampagneCommunication = CampagneCommunicationRules.EncoderInformationsCompteOdyssey(paramCampagneCommunication);
          brMiseAJour.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverParamCampagneCommunication(paramCampagneCommunication));
          if (brMiseAJour.IsSuccess)
          {
            this.InstanceFor<ParamCampagneCommunicationUIService>().InvaliderElement();
          }
        }
      }
      return brMiseAJour;
    }

    /// <summary>
    /// Supprime la campagne, ou la masque lorsqu'elle a déjà été envoyée sur Odyssey.
    /// </summary>
    private BusinessResult<bool> SupprimerCampagneCommunication(CampagneCommunication campagneCommunication)
    {
      // The Value starts false, so every early return tells the caller to keep the row.
      BusinessResult<bool> brSuppression = new BusinessResult<bool>();
      // Campaigns that reached Resume or Termine may exist remotely and need a check over the
      // internet. Earlier drafts are deleted locally at once.
      if (campagneCommunication.EtapeCreation == EtapeCreationEnum.Resume || campagneCommunication.EtapeCreation == EtapeCreationEnum.Termine)
      {
        // Without a connection, the user is told the deletion is impossible and the result stays
        // false with no error.
        if (InternetConnection.CheckInternetConnection(true))
        {
          BusinessResult<ParamCampagneCommunication> brParamCampagneCommunication = this.InstanceFor<ParamCampagneCommunicationUIService>().DonnerElement();
          brSuppression.Merge(brParamCampagneCommunication);
          if (!brParamCampagneCommunication.IsSuccess || brParamCampagneCommunication.Value == null)
          {
            return brSuppression;
          }

          ErreurOdyssey erreurWebService;
          // The remote jobs are looked up by campaign name to learn whether the campaign was
          // already sent.
          BusinessResult<ListeJobsOdyssey> brListeJobCampagne = InitialiserWebServiceRESTHelper().LancerRequeteGET<ListeJobsOdyssey, ErreurOdyssey>(
                                                                  CampagneCommunicationRules.CreerRequeteRecuperationNumeroJobOdyssey(campagneCommunication.NomCampagne),
                                                                  CampagneCommunicationRules.InitialiserHeadersRequetesOdyssey(brParamCampagneCommunication.Value.IdentifiantOdyssey, brParamCampagneCommunication.Value.MdpOdyssey),
                                                                  out erreurWebService);
          brSuppression.Merge(brListeJobCampagne);
          brSuppression.Merge(CampagneCommunicationRules.AjouterErreurWebServiceOdyssey(erreurWebService));
          if (!brSuppression.IsSuccess || brListeJobCampagne.Value == null)
          {
            return brSuppression;
          }

          // An empty job list leaves jobCampagne null, which counts as "never sent".
          JobOdyssey jobCampagne = null;
          if (brListeJobCampagne.Value.JobsOdyssey.Count > 0)
          {
            jobCampagne = RecupererCampagneOdyssey(campagneCommunication, brListeJobCampagne.Value);
          }
          // The outcome is written into brSuppression by reference; this call decides between
          // delete, hide and refuse.
          MAJVolumetrieLorsSuppressionCampagne(campagneCommunication, brSuppression, brParamCampagneCommunication, jobCampagne);
        }
        else
        {
          DialogBox.ShowInformation(BusinessErrorResGestionCom.CampagneCommunication.ConnectionInternetIndisponibleSuppression);
        }
      }
      else
      {
        // Drafts are deleted with the boolean argument false, while never-sent campaigns at Resume
        // or Termine pass true. Value is set to true even if the delete reported errors.
        brSuppression.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SupprimerCampagneCommunication(campagneCommunication, false));
        brSuppression.Value = true;
      }
      return brSuppression;
    }

    /// <summary>
    /// Three outcomes. With no remote job, the remote address list and the campaign are deleted.
    /// With a job and a sent campaign, the campaign is only hidden, keeping its history. With a job
    /// but no sent flag, an error refuses the deletion.
    /// </summary>
    private static void MAJVolumetrieLorsSuppressionCampagne(CampagneCommunication campagneCommunication, BusinessResult<bool> brMiseAJourCampagnes, BusinessResult<ParamCampagneCommunication> brParamCampagneCommunication, JobOdyssey jobOdyssey)
    {
      if (jobOdyssey == null)
      {
        // The parameters were already confirmed non-null by the caller, so the credentials can be
        // read here.
        if (brParamCampagneCommunication.IsSuccess)
        {
          ErreurOdyssey erreurWebService;
          InitialiserWebServiceRESTHelper().LancerRequeteDELETE<ErreurOdyssey>(
            CampagneCommunicationRules.CreerRequeteSuppressionListeAdressesOdyssey(CampagneCommunicationRules.CreerNomFichierListeAdresses(campagneCommunication.NomCampagne)),
            CampagneCommunicationRules.InitialiserHeadersRequetesOdyssey(brParamCampagneCommunication.Value.IdentifiantOdyssey, brParamCampagneCommunication.Value.MdpOdyssey),
            out erreurWebService);
          brMiseAJourCampagnes.Merge(CampagneCommunicationRules.AjouterErreurWebServiceOdyssey(erreurWebService));
          // The local delete runs even when the remote list deletion reported an error; both
          // errors are merged.
          brMiseAJourCampagnes.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SupprimerCampagneCommunication(campagneCommunication, true));
          brMiseAJourCampagnes.Value = true;
        }
      }
      else if (campagneCommunication.EstEnvoyee)
      {
        // Hiding removes the campaign from the grid, because ChargerListeCampagne skips hidden
        // rows, while its record stays in the database.
        campagneCommunication.EstVisible = false;
        brMiseAJourCampagnes.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverCampagneCommunication(campagneCommunication, false));
        brMiseAJourCampagnes.Value = true;
      }
      else
      {
        // A campaign with a remote job that is not yet marked as sent cannot be deleted or hidden.
        brMiseAJourCampagnes.AddError(BusinessErrorKindsGestionCom.CampagneCommunication.SuppressionImpossible, BusinessErrorResGestionCom.CampagneCommunication.SuppressionImpossible);
      }
    }

    /// <summary>
    /// Crée les relations de réception du mail pour les tiers destinataires d'après les statistiques Odyssey.
    /// </summary>
    private BusinessResult CreerRelationReceptionMailDepuisStatistiquesOdyssey(CampagneCommunication campagneCommunication)
    {
      // Records which tiers received the mail, using the campaign's remote statistics. Only
      // e-mails flagged as sent are kept.
      BusinessResult brRelation = new BusinessResult();
      BusinessResult<ParamCampagneCommunication> brParamCampagneCommunication = this.InstanceFor<ParamCampagneCommunicationUIService>().DonnerElement();
      brRelation.Merge(brParamCampagneCommunication);
      if (!brParamCampagneCommunication.IsSuccess || brParamCampagneCommunication.Value == null)
      {
        return brRelation;
      }

      // It runs only for campaigns that want GRC recipient tracking and are not yet marked as
      // sent, so it must be called before the sent flag is set.
      if (campagneCommunication.GRCDestinataire && !campagneCommunication.EstEnvoyee)
      {
        ErreurOdyssey erreurWebService;
        BusinessResult<ListeStatistiquesOdyssey> brStatistiques = InitialiserWebServiceRESTHelper().LancerRequeteGET<ListeStatistiquesOdyssey, ErreurOdyssey>(
                                                                    CampagneCommunicationRules.CreerRequeteRecuperationStatsCampagneOdyssey(campagneCommunication.CodeOdyssey),
                                                                    CampagneCommunicationRules.InitialiserHeadersRequetesOdyssey(brParamCampagneCommunication.Value.IdentifiantOdyssey, brParamCampagneCommunication.Value.MdpOdyssey),
                                                                    out erreurWebService);
        brRelation.Merge(brStatistiques);
        brRelation.Merge(CampagneCommunicationRules.AjouterErreurWebServiceOdyssey(erreurWebService));
        if (!brRelation.IsSuccess || brStatistiques.Value == null)
        {
          return brRelation;
        }

        if (brStatistiques.Value.StatistiquesOdyssey.Count > 0)
        {
          // Addresses come straight from the statistics. Duplicates are kept, and the tiers lookup
          // decides which of them match a tiers.
          List<string> listeEmailsEnvoyes = brStatistiques.Value.StatistiquesOdyssey.Where(y => y.EstEnvoye).Select(x => x.Email).ToList();
          // With TypeTiers at Aucun, neither branch runs, and no relations are created.
          if (this.TypeTiers == TypeTiersEnum.Client)
          {
            brRelation.Merge(this.CreerRelationReceptionMailPourClient(campagneCommunication, listeEmailsEnvoyes));
          }
          else if (this.TypeTiers == TypeTiersEnum.Fournisseur)
          {
            brRelation.Merge(this.CreerRelationReceptionMailPourFournisseur(campagneCommunication, listeEmailsEnvoyes));
          }
        }
      }
      return brRelation;
    }

    /// <summary>
    /// Finds the clients with the given e-mails and saves one "sent" relation per client, then a
    /// single GRC event for all of them.
    /// </summary>
    private BusinessResult CreerRelationReceptionMailPourClient(CampagneCommunication campagneCommunication, List<string> listeEmails)
    {
      BusinessResult brRelation = new BusinessResult();
      // Clients are looked up by e-mail in one call. Addresses that match no client simply produce
      // no relation.
      BusinessResult<List<ClientListe>> brListeClients = ServiceProviderHelper<IClientService>.Instance.ChargerListeClientsAvecEmails(listeEmails);
      brRelation.Merge(brListeClients);
      if (brRelation.IsSuccess && brListeClients.Value != null)
      {
        List<RelationCampagneCommunicationTiers> listeRelations = new List<RelationCampagneCommunicationTiers>();
        List<Guid> listeIdTiers = new List<Guid>();
        foreach (ClientListe client in brListeClients.Value)
        {
          // Each relation links the campaign and the tiers with EstEnvoye set.
          listeRelations.Add(new RelationCampagneCommunicationTiers { CampagneCommunicationId = campagneCommunication.Id, TiersId = client.Id, EstEnvoye = true });
          listeIdTiers.Add(client.Id);
        }

        if (!listeRelations.IsNullOrEmpty())
        {
          brRelation.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.EnregistrerListeRelationsCampagneCommunicationTiers(listeRelations));
          if (!brRelation.IsSuccess)
          {
            return brRelation;
          }
          // The GRC event is written only after the relations were saved; false selects the
          // "received" wording and the outgoing direction.
          brRelation.Merge(this.CreerRelationGRCCampagneCommunication(campagneCommunication, listeIdTiers, false));
        }
      }
      return brRelation;
    }

    /// <summary>
    /// Same as the client version, but tiers are looked up among suppliers.
    /// </summary>
    private BusinessResult CreerRelationReceptionMailPourFournisseur(CampagneCommunication campagneCommunication, List<string> listeEmails)
    {
      BusinessResult brRelation = new BusinessResult();
      BusinessResult<List<FournisseurListe>> brListeFournisseurs = ServiceProviderHelper<IFournisseurService>.Instance.ChargerListeFournisseursAvecEmails(listeEmails);
      brRelation.Merge(brListeFournisseurs);
      if (brRelation.IsSuccess && brListeFournisseurs.Value != null)
      {
        List<RelationCampagneCommunicationTiers> listeRelations = new List<RelationCampagneCommunicationTiers>();
        List<Guid> listeIdTiers = new List<Guid>();
        foreach (FournisseurListe fournisseur in brListeFournisseurs.Value)
        {
          listeRelations.Add(new RelationCampagneCommunicationTiers { CampagneCommunicationId = campagneCommunication.Id, TiersId = fournisseur.Id, EstEnvoye = true });
          listeIdTiers.Add(fournisseur.Id);
        }

        if (!listeRelations.IsNullOrEmpty())
        {
          brRelation.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.EnregistrerListeRelationsCampagneCommunicationTiers(listeRelations));
          if (!brRelation.IsSuccess)
          {
            return brRelation;
          }
          brRelation.Merge(this.CreerRelationGRCCampagneCommunication(campagneCommunication, listeIdTiers, false));
        }
      }
      return brRelation;
    }

    /// <summary>
    /// Crée les relations d'ouverture du mail pour les campagnes envoyées non terminées, et termine celles envoyées depuis plus d'un mois.
    /// </summary>
    private BusinessResult CreerRelationOuvertureMailDepuisStatistiquesOdyssey(IEnumerable<CampagneCommunication> listeCampagnesCommunication)
    {
      // For each visible, sent and unfinished campaign with open tracking, records opens as
      // relations and GRC events, and closes the campaign once it has been sent more than a month
      // ago. The loop stops at the first failure.
      BusinessResult brRelation = new BusinessResult();
      BusinessResult<ParamCampagneCommunication> brParamCampagneCommunication = this.InstanceFor<ParamCampagneCommunicationUIService>().DonnerElement();
      brRelation.Merge(brParamCampagneCommunication);
      if (!brParamCampagneCommunication.IsSuccess || brParamCampagneCommunication.Value == null)
      {
        return brRelation;
      }

      foreach (CampagneCommunication campagne in listeCampagnesCommunication)
      {
        // These are exactly the campaigns that IndiquerStatut left unfinished.
        if (campagne.EstVisible && campagne.GRCDestinataireOuvert && campagne.EstEnvoyee && !campagne.EstTerminee)
        {
          brRelation.Merge(this.CreerRelationOuvertureMail(brParamCampagneCommunication.Value, campagne));
          if (!brRelation.IsSuccess)
          {
            break;
          }

          // The send date is read without a null check here. Example: a campaign sent on day D
          // stays open until today is later than D plus one month.
          if (DateHelper.IsLessThan(campagne.DtEnvoi.Value.AddMonths(1), DateTime.Today))
          {
            campagne.EstTerminee = true;
            brRelation.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverCampagneCommunication(campagne, false));
            if (!brRelation.IsSuccess)
            {
              break;
            }
          }
        }
      }
      return brRelation;
    }

    /// <summary>
    /// Fetches one campaign's statistics, links the tiers that opened the mail and finishes the
    /// campaign when the number of open addresses reaches NbDestinataires.
    /// </summary>
    private BusinessResult CreerRelationOuvertureMail(ParamCampagneCommunication paramCampagneCommunication, CampagneCommunication campagneCommunication)
    {
      BusinessResult brRelation = new BusinessResult();
      ErreurOdyssey erreurWebService;
      BusinessResult<ListeStatistiquesOdyssey> brStatistiques = InitialiserWebServiceRESTHelper().LancerRequeteGET<ListeStatistiquesOdyssey, ErreurOdyssey>(
                                                                  CampagneCommunicationRules.CreerRequeteRecuperationStatsCampagneOdyssey(campagneCommunication.CodeOdyssey),
                                                                  CampagneCommunicationRules.InitialiserHeadersRequetesOdyssey(paramCampagneCommunication.IdentifiantOdyssey, paramCampagneCommunication.MdpOdyssey),
                                                                  out erreurWebService);
      brRelation.Merge(brStatistiques);
      brRelation.Merge(CampagneCommunicationRules.AjouterErreurWebServiceOdyssey(erreurWebService));
      if (!brRelation.IsSuccess || brStatistiques.Value == null)
      {
        return brRelation;
      }

      if (brStatistiques.Value.StatistiquesOdyssey.Count > 0)
      {
        // Only statistics flagged as opened are used, and no open means no work.
        List<string> listeEmailsOuverts = brStatistiques.Value.StatistiquesOdyssey.Where(y => y.EstOuvert).Select(x => x.Email).ToList();
        if (!listeEmailsOuverts.IsNullOrEmpty())
        {
          // With TypeTiers at Aucun, no tiers are linked, but the completion check below still
          // runs.
          if (this.TypeTiers == TypeTiersEnum.Client)
          {
            BusinessResult<List<ClientListe>> brListeClients = ServiceProviderHelper<IClientService>.Instance.ChargerListeClientsAvecEmails(listeEmailsOuverts);
            brRelation.Merge(brListeClients);
            if (brListeClients.IsSuccess && brListeClients.Value != null)
            {
              brRelation.Merge(this.CreerRelationOuvertureMailClient(campagneCommunication, brListeClients.Value));
            }
            else
            {
              return brRelation;
            }
          }
          else if (this.TypeTiers == TypeTiersEnum.Fournisseur)
          {
            BusinessResult<List<FournisseurListe>> brListeFournisseurs = ServiceProviderHelper<IFournisseurService>.Instance.ChargerListeFournisseursAvecEmails(listeEmailsOuverts);
            brRelation.Merge(brListeFournisseurs);
            if (brListeFournisseurs.IsSuccess && brListeFournisseurs.Value != null)
            {
              brRelation.Merge(this.CreerRelationOuvertureMailFournisseur(campagneCommunication, brListeFournisseurs.Value));
            }
            else
            {
              return brRelation;
            }
          }

          // Tous les destinataires ont ouvert le mail : la campagne est terminée
          if (listeEmailsOuverts.Count == campagneCommunication.NbDestinataires)
          {
            // NbDestinataires holds the sent count once the send completed, so opens are compared
            // with sends. Addresses are counted, not distinct tiers.
            campagneCommunication.EstTerminee = true;
            brRelation.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverCampagneCommunication(campagneCommunication, false));
          }
        }
      }
      return brRelation;
    }

    /// <summary>
    /// Updates the supplier relations for opened mails: existing relations are flagged as opened
    /// and missing ones created, then one GRC "opened" event is written for the tiers that changed.
    /// </summary>
    private BusinessResult CreerRelationOuvertureMailFournisseur(CampagneCommunication campagneCommunication, List<FournisseurListe> listeFournisseurs)
    {
      BusinessResult brRelation = new BusinessResult();
      BusinessResult<List<RelationCampagneCommunicationTiers>> brRelationsExistantes = ServiceProviderHelper<ICampagneCommunicationService>.Instance.ChargerListeRelationsCampagneCommunicationTiers(campagneCommunication.Id);
      brRelation.Merge(brRelationsExistantes);
      if (!brRelationsExistantes.IsSuccess)
      {
        return brRelation;
      }

      List<RelationCampagneCommunicationTiers> relationsAModifier = new List<RelationCampagneCommunicationTiers>();
      List<RelationCampagneCommunicationTiers> relationsACreer = new List<RelationCampagneCommunicationTiers>();
      List<Guid> listeIdTiers = new List<Guid>();
      foreach (FournisseurListe fournisseur in listeFournisseurs)
      {
        // Existing relations are matched by tiers Id. A tiers already flagged as opened is
        // skipped, so repeated syncs do not create duplicate GRC events.
        RelationCampagneCommunicationTiers relation = brRelationsExistantes.Value.Find(x => GuidHelper.IsEqual(x.TiersId, fournisseur.Id));
        if (relation != null)
        {
          if (!relation.EstOuvert)
          {
            relation.EstOuvert = true;
            relationsAModifier.Add(relation);
            listeIdTiers.Add(fournisseur.Id);
          }
        }
        else
        {
          // A tiers that opened the mail but has no "sent" relation gets a new relation with only
          // EstOuvert set.
          relationsACreer.Add(new RelationCampagneCommunicationTiers { CampagneCommunicationId = campagneCommunication.Id, TiersId = fournisseur.Id, EstOuvert = true });
          listeIdTiers.Add(fournisseur.Id);
        }
      }

      // Updates are saved before creations, and each batch stops the method if it fails.
      if (!relationsAModifier.IsNullOrEmpty())
      {
        brRelation.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.ModifierListeRelationsCampagneCommunicationTiers(relationsAModifier));
        if (!brRelation.IsSuccess)
        {
          return brRelation;
        }
      }
      if (!relationsACreer.IsNullOrEmpty())
      {
        brRelation.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.EnregistrerListeRelationsCampagneCommunicationTiers(relationsACreer));
        if (!brRelation.IsSuccess)
        {
          return brRelation;
        }
      }
      // The GRC event covers only tiers whose open was recorded in this call.
      if (!listeIdTiers.IsNullOrEmpty())
      {
        brRelation.Merge(this.CreerRelationGRCCampagneCommunication(campagneCommunication, listeIdTiers, true));
      }
      return brRelation;
    }

    /// <summary>
    /// Same logic as the supplier version, applied to clients.
    /// </summary>
    private BusinessResult CreerRelationOuvertureMailClient(CampagneCommunication campagneCommunication, List<ClientListe> listeClients)
    {
      BusinessResult brRelation = new BusinessResult();
      BusinessResult<List<RelationCampagneCommunicationTiers>> brRelationsExistantes = ServiceProviderHelper<ICampagneCommunicationService>.Instance.ChargerListeRelationsCampagneCommunicationTiers(campagneCommunication.Id);
      brRelation.Merge(brRelationsExistantes);
      if (!brRelationsExistantes.IsSuccess)
      {
        return brRelation;
      }

      List<RelationCampagneCommunicationTiers> relationsAModifier = new List<RelationCampagneCommunicationTiers>();
      List<RelationCampagneCommunicationTiers> relationsACreer = new List<RelationCampagneCommunicationTiers>();
      List<Guid> listeIdTiers = new List<Guid>();
      foreach (ClientListe client in listeClients)
      {
        RelationCampagneCommunicationTiers relation = brRelationsExistantes.Value.Find(x => GuidHelper.IsEqual(x.TiersId, client.Id));
        if (relation != null)
        {
          if (!relation.EstOuvert)
          {
            relation.EstOuvert = true;
            relationsAModifier.Add(relation);
            listeIdTiers.Add(client.Id);
          }
        }
        else
        {
          relationsACreer.Add(new RelationCampagneCommunicationTiers { CampagneCommunicationId = campagneCommunication.Id, TiersId = client.Id, EstOuvert = true });
          listeIdTiers.Add(client.Id);
        }
      }

      if (!relationsAModifier.IsNullOrEmpty())
      {
        brRelation.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.ModifierListeRelationsCampagneCommunicationTiers(relationsAModifier));
        if (!brRelation.IsSuccess)
        {
          return brRelation;
        }
      }
      if (!relationsACreer.IsNullOrEmpty())
      {
        brRelation.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.EnregistrerListeRelationsCampagneCommunicationTiers(relationsACreer));
        if (!brRelation.IsSuccess)
        {
          return brRelation;
        }
      }
      if (!listeIdTiers.IsNullOrEmpty())
      {
        brRelation.Merge(this.CreerRelationGRCCampagneCommunication(campagneCommunication, listeIdTiers, true));
      }
      return brRelation;
    }

    /// <summary>
    /// Enregistre un évènement GRC de réception ou d'ouverture du mail pour les tiers indiqués.
    /// </summary>
    private BusinessResult CreerRelationGRCCampagneCommunication(CampagneCommunication campagneCommunication, List<Guid> listeIdTiers, bool estOuvert)
    {
      // Writes a single GRC "other" e-mail event, either received or opened, linking the listed
      // tiers and the current user's collaborator. The event is streamed to the GRC service.
      BusinessResult brRelation = new BusinessResult();
      // The user's collaborator Id is resolved first. An empty Guid makes the lookup below fall
      // back to matching the user Id.
      BusinessResult<Guid> brIdCollaborateur = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);
      brRelation.Merge(brIdCollaborateur);
      if (!brIdCollaborateur.IsSuccess)
      {
        return brRelation;
      }

      BusinessResult brCollaborateurs;
      IEnumerable<CollaborateurGC> listeCollaborateurs = this.InstanceFor<CollaborateurGCUIService>().DonnerListe(out brCollaborateurs);
      CollaborateurGC collaborateur = null;
      if (brCollaborateurs.IsSuccess && !listeCollaborateurs.IsNullOrEmpty())
      {
        // A collaborator is chosen only when the list loaded and is non-empty. Otherwise
        // collaborator stays null and the method returns without error.
        if (!GuidHelper.IsNullOrEmpty(brIdCollaborateur.Value))
        {
          collaborateur = listeCollaborateurs.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, brIdCollaborateur.Value));
        }
        else
        {
          collaborateur = listeCollaborateurs.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, ClientContext.Current.AuthenticatedUser.Id));
        }
      }
      brRelation.Merge(brCollaborateurs);
      if (!brCollaborateurs.IsSuccess || collaborateur == null)
      {
        return brRelation;
      }

      BusinessResult brEntreprise;
      EntrepriseFacturante entreprise = this.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(campagneCommunication.EntrepriseId, out brEntreprise);
      brRelation.Merge(brEntreprise);
      // The event needs the campaign's company with a dossier; otherwise the method stops, keeping
      // only the merged service result.
      if (!brEntreprise.IsSuccess || entreprise.Dossier == null)
      {
        return brRelation;
      }

      // The resource text chosen here also sets the direction below: "received" is outgoing,
      // "opened" is incoming.
      string libelleStatut;
      if (!estOuvert)
      {
        libelleStatut = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieListeCampagneCommunicationForm.Recu");
      }
      else
      {
        libelleStatut = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieListeCampagneCommunicationForm.Ouvert");
      }

      // The event is dated at the campaign's send date. Its sync state depends on whether the
      // dossier is on a central site: central sites mark it for the sites, other sites mark it for
      // the central one.
      AutreGRC evenementGRC = new AutreGRC
      {
        Id = Guid.NewGuid(),
        Date = campagneCommunication.DtEnvoi.Value,
        Objet = campagneCommunication.NomCampagne,
        Libelle = libelleStatut + " " + campagneCommunication.NomCampagne,
        TypeAutre = GRCTypeAutreEnum.Email,
        ActionComPeriodeId = campagneCommunication.ActionCommercialePeriodeId,
        SocieteId = campagneCommunication.EntrepriseId,
        EtatSynchroId = Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral
                          ? EnumHelper.GetDataValue(CommonCst.EtatSynchro.ASynchroniserVersSites)
                          : EnumHelper.GetDataValue(CommonCst.EtatSynchro.ASynchroniserVersCentral)
      };

      // A failed category lookup or creation is merged, but the event is still sent without a
      // category.
      BusinessResult<Guid> brCategorie = this.GenererCategorieGRCEnvoiMail();
      brRelation.Merge(brCategorie);
      if (brCategorie.IsSuccess)
      {
        evenementGRC.CategorieId = brCategorie.Value;
      }
      evenementGRC.ListeTiersId.AddRange(listeIdTiers);
      evenementGRC.ListeCollaborateurId.Add(collaborateur.Id);

      // The direction comes from comparing the chosen text with the "received" resource, so it
      // follows estOuvert: false gives Sortant, true gives Entrant.
      if (string.Equals(libelleStatut, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieListeCampagneCommunicationForm.Recu"), StringComparison.Ordinal))
      {
        evenementGRC.SensAutre = GRCSensAutreEnum.Sortant;
      }
      else
      {
        evenementGRC.SensAutre = GRCSensAutreEnum.Entrant;
      }

      // The event is serialized with DataContractSerializer into a memory stream that the
      // streaming service reads.
      EvenementGRCStreamParameters parametresFlux = new EvenementGRCStreamParameters();
      DataContractSerializer serialiseur = new DataContractSerializer(typeof(AutreGRC));
      using (Stream flux = new MemoryStream())
      {
        parametresFlux.InStream = flux;
        serialiseur.WriteObject(parametresFlux.InStream, evenementGRC);
        // The position is reset to 0 after writing, so the service reads the stream from the start
        // instead of from its end.
        parametresFlux.InStream.Position = 0L;
        EvenementGRCResponse reponse = ServiceProviderHelper<IGRCStreamingService>.Instance.AjouterAutre(parametresFlux);
        brRelation.Merge(reponse.Br);
      }
      return brRelation;
    }

    /// <summary>
    /// Retourne l'identifiant de la catégorie GRC des campagnes mail, en la créant si elle n'existe pas.
    /// </summary>
    private BusinessResult<Guid> GenererCategorieGRCEnvoiMail()
    {
      // Returns the Id of the campaign-mail GRC category. The category is created on first use,
      // with a random colour.
      BusinessResult<Guid> brCategorie = new BusinessResult<Guid>();
      BusinessResult<IEnumerable<Categorie>> brListeCategories = this.InstanceFor<CategorielUIService>().DonnerListe();
      brCategorie.Merge(brListeCategories);
      if (brCategorie.IsSuccess)
      {
        // The category is found by its code constant among all categories from the UI service.
        Categorie categorie = brListeCategories.Value.FirstOrDefault(x => object.Equals(x.Code, GestionComCst.CampagneCommunication.CodeSujetMail));
        if (categorie == null)
        {
          categorie = new Categorie
          {
            Id = Guid.NewGuid(),
            Code = GestionComCst.CampagneCommunication.CodeSujetMail,
            Libelle = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.CampagneMail"),
            Couleur = CouleurHelper.DonnerCouleurStringAleatoire(),
            Visibilite = true
          };
          brCategorie.Merge(ServiceProviderHelper<IGRCService>.Instance.SauverCategorie(categorie));
        }

        // The category list is invalidated even when the category already existed, so the next
        // read reloads it.
        if (brCategorie.IsSuccess)
        {
          brCategorie.Value = categorie.Id;
          this.InstanceFor<CategorielUIService>().InvaliderListe();
        }
      }
      return brCategorie;
    }

    #endregion
    
    #region ExportExcelCommand

    /// <summary>
    /// Obtient une ViewCommand permettant d'exporter dans Excel le contenu de la grille
    /// </summary>
    public ViewCommand ExportExcelCommand
    {
      get
      {
        return GetValue(ExportExcelCommandProperty);
      }
    }

    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> ExportExcelCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>
            ("ExportExcelCommand", ExportExcelCommandProperty_Execute, ExportExcelCommandProperty_CanExecute);

    /// <summary>
    /// The command is enabled only when a grid view is attached and that view reports it can
    /// export.
    /// </summary>
    private static void ExportExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      e.CanExecute = e.EntityView.ExporterContenuGrilleDansExcelCanExecute;
    }

    private static void ExportExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      e.EntityView.ExporterContenuGrilleDansExcel();
    }

    #endregion

    #region ImprimerCommand

    /// <summary>
    /// Obtient une ViewCommand permettant d'imprimer le contenu de la grille
    /// </summary>
    public ViewCommand ImprimerCommand
    {
      get
      {
        return GetValue(ImprimerCommandProperty);
      }
    }

    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> ImprimerCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>
            ("ImprimerCommand", ImprimerCommandProperty_Execute);

    /// <summary>
    /// Printing is delegated to the attached grid view and does nothing when no view is set.
    /// </summary>
    private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      e.EntityView.ImprimerGrille();
    }

    #endregion
    
    #region ExportPressePapiersCommand

    /// <summary>
    /// Obtient une ViewCommand permettant de copier la sélection de la grille dans le presse papier
    /// </summary>
    public ViewCommand ExportPressePapiersCommand
    {
      get
      {
        return GetValue(ExportPressePapiersCommandProperty);
      }
    }

    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> ExportPressePapiersCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>
            ("ExportPressePapiersCommand", ExportPressePapiersCommandProperty_Execute);

    /// <summary>
    /// Copying the grid selection is delegated in the same way.
    /// </summary>
    private static void ExportPressePapiersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      e.EntityView.CopierSelectionGrilleDansPressePapiers();
    }

    #endregion

    #region ActualiserCommand

    /// <summary>
    /// Obtient une ViewCommand permettant d'actualiser les informations de la grille.
    /// </summary>
    public ViewCommand ActualiserCommand
    {
      get
      {
        return GetValue(ActualiserCommandProperty);
      }
    }

    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> ActualiserCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>("ActualiserCommand", ActualiserCommandProperty_Execute);

    /// <summary>
    /// A manual refresh is the one way, besides Initialiser, to run the remote sync again. It is
    /// refused up front when offline.
    /// </summary>
    private static void ActualiserCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      if (InternetConnection.CheckInternetConnection(true))
      {
        // The database list reload happens with the remote sync; the sync shows its own wait
        // dialog.
        e.EntityView.ChargerListeCampagne(true);
      }
      else
      {
        DialogBox.ShowInformation(BusinessErrorResGestionCom.CampagneCommunication.ConnectionInternetIndisponibleOperation);
      }
    }

    #endregion

    #region AccederStatistiquesGlobalesCommand

    /// <summary>
    /// Obtient une ViewCommand permettant d'acceder à la page des stats globales.
    /// </summary>
    public ViewCommand AccederStatistiquesGlobalesCommand
    {
      get
      {
        return GetValue(AccederStatistiquesGlobalesCommandProperty);
      }
    }

    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> AccederStatistiquesGlobalesCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>("AccederStatistiquesGlobalesCommand", AccederStatistiquesGlobalesCommandProperty_Execute);

    /// <summary>
    /// Opens the account-wide statistics page in the browser using the stored credentials.
    /// </summary>
    private static void AccederStatistiquesGlobalesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {

      if (InternetConnection.CheckInternetConnection(true))
      {
        BusinessResult<ParamCampagneCommunication> paramCampagneCommunicationUIService = e.EntityView.InstanceFor<ParamCampagneCommunicationUIService>().DonnerElement();
        if (e.EntityView.CheckBusinessResult(paramCampagneCommunicationUIService))
        {
          if (paramCampagneCommunicationUIService.Value != null)
          {
            try
            {
              // A null parameters record skips the launch silently. A launch exception becomes an
              // ErreurInattendue error on the parameters result.
              System.Diagnostics.Process.Start(CampagneCommunicationRules.CreerURLAccesStatistiquesGlobalesOdyssey(paramCampagneCommunicationUIService.Value.IdentifiantOdyssey, paramCampagneCommunicationUIService.Value.MdpOdyssey));
            }
            catch (Exception ex)
            {
              paramCampagneCommunicationUIService.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, ex.Message);
              e.EntityView.CheckBusinessResult(paramCampagneCommunicationUIService);
            }
          }
        }
      }
      else
      {
        DialogBox.ShowInformation(BusinessErrorResGestionCom.CampagneCommunication.ConnectionInternetIndisponibleOperation);
      }
    }

    #endregion

    #region AccederTemplatesOdysseyCommand

    /// <summary>
    /// Obtient une ViewCommand permettant d'acceder à la page des templates Odyssey.
    /// </summary>
    public ViewCommand AccederTemplatesOdysseyCommand
    {
      get
      {
        return GetValue(AccederTemplatesOdysseyCommandProperty);
      }
    }

    public static readonly ViewCommandProperty<SaisieListeCampagneCommunicationModule> AccederTemplatesOdysseyCommandProperty
      = new ViewCommandProperty<SaisieListeCampagneCommunicationModule>("AccederTemplatesOdysseyCommand", AccederTemplatesOdysseyCommandProperty_Execute);

    /// <summary>
    /// Opens the remote templates page with the same checks and error handling as the global
    /// statistics command.
    /// </summary>
    private static void AccederTemplatesOdysseyCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCampagneCommunicationModule> e)
    {
      if (InternetConnection.CheckInternetConnection(true))
      {
        BusinessResult<ParamCampagneCommunication> paramCampagneCommunicationUIService = e.EntityView.InstanceFor<ParamCampagneCommunicationUIService>().DonnerElement();
        if (e.EntityView.CheckBusinessResult(paramCampagneCommunicationUIService))
        {
          if (paramCampagneCommunicationUIService.Value != null)
          {
            try
            {
              System.Diagnostics.Process.Start(CampagneCommunicationRules.CreerURLAccesTemplatesOdyssey(paramCampagneCommunicationUIService.Value.IdentifiantOdyssey, paramCampagneCommunicationUIService.Value.MdpOdyssey));
            }
            catch (Exception ex)
            {
              paramCampagneCommunicationUIService.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, ex.Message);
              e.EntityView.CheckBusinessResult(paramCampagneCommunicationUIService);
            }
          }
        }
      }
      else
      {
        DialogBox.ShowInformation(BusinessErrorResGestionCom.CampagneCommunication.ConnectionInternetIndisponibleOperation);
      }
    }

    #endregion

    #region Methodes publiques

    /// <summary>
    /// Obtient une valeur indiquant s'il est possible d'exporter le contenu de la grille de données dans un fichier Excel
    /// </summary>
    public bool ExporterContenuGrilleDansExcelCanExecute
    {
      get
      {
        // A missing grid view disables the export, and no exception is raised.
        if (ListeCampagneCommunication == null)
          return false;
        return ListeCampagneCommunication.ExporterContenuGrilleDansExcelCanExecute;
      }
    }

    /// <summary>
    /// Exporte dans Excel le contenu de la grille des campagnes.
    /// </summary>
    public void ExporterContenuGrilleDansExcel()
    {
      // This and the two helpers below silently ignore calls made while no grid view is attached.
      if (ListeCampagneCommunication != null)
        ListeCampagneCommunication.ExporterContenuGrilleDansExcel();
    }

    /// <summary>
    /// Copier la selection de la grille dans le presse papiers
    /// </summary>
    private void CopierSelectionGrilleDansPressePapiers()
    {
      if (ListeCampagneCommunication != null)
        ListeCampagneCommunication.CopierSelectionGrilleDansPressePapiers();
    }

    /// <summary>
    /// Impression le grille 
    /// </summary>
    public void ImprimerGrille()
    {
      if (ListeCampagneCommunication != null)
        ListeCampagneCommunication.ImprimerGrille();
    }
    
    #endregion
  }
}
