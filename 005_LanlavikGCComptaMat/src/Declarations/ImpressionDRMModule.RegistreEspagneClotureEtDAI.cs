/*
 * Handles the Spanish register exports and several commands of the DRM printing module:
 * re-exporting registers from history, enabling the history print command, closing an old month,
 * déclôturing, updating annualisation, preparing and printing the DAI, and sending a definitive
 * dematerialised DRM to a portal. The Spanish export path runs ImpressionDRMHistoRegistreEspagne,
 * then CreerFichierDouane or CreerFichierAgricultures, then CreerFichier, which fetches the
 * workbook from a streaming service and writes it to a folder. Closing, déclôture and
 * annualisation all end by invalidating the edition-history and campaign caches and then reloading
 * the history. PoursuivreTraitementWebService is shared by déclôture and transmission, and it
 * keeps the user's answer in EstTraitementPosteInterneAccepte.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Impression;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UI.TiersComptaMat;
using Lanlavik.GC.Common.UIServices;
using Lanlavik.GC.Common.UIServices.DoubleSaisie;
using Lanlavik.GC.ComptaMat.BLL.Impression;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.ComptaMat.Declarations.ClotureMensuelle;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM;
using Lanlavik.GC.ComptaMat.Entities.Declarations;
using Lanlavik.GC.ComptaMat.Interop;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.UIEntities;
using Lanlavik.GC.ComptaMat.UIEntities.CloturePeriode;
using Lanlavik.GC.ComptaMat.UIEntities.Declarations;
using Lanlavik.GC.ComptaMat.UIServices.CloturePeriode;
using Lanlavik.GC.ComptaMat.UIServices.Declarations;
using Lanlavik.GC.Contracts.UIServices;
using Lanlavik.GC.UIContracts;
using Lanlavik.GC.UIContracts.UIServices;
using Lanlavik.Net;
using Lanlavik.Progiciel.Windows.Controls;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Security;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Interop;

using Tools.IW.GC.Windows.UI;

namespace Lanlavik.GC.ComptaMat.Declarations
{
  public partial class ImpressionDRMModule : UICustomModule<ImpressionDRMUI>, IDematerialisationProvider
  {
    #region registreEspagne
    /// <summary>
    /// Exports the Spanish registers ticked for the selected history item and month, and only in
    /// the Spanish application. The flag starts true and becomes each export's return value. Each
    /// later export runs only while it is still true, so the chain stops at the first export that
    /// returns false. The order is fixed: elaboration, customs materials, customs production, then
    /// the three agriculture registers.
    /// </summary>
    private void ImpressionDRMHistoRegistreEspagne()
    {
      if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne)
      {
        bool lResultatErronne = true;

        // Computed before any export so the final message knows which save-path lines to show.
        // This does not depend on how far the chain got.
        bool lRegistreDouane = EstHistoRegistreElaboration || EstHistoRegDouaneMat || EstHistoRegDouaneProd;

        bool lRegistreAgriculture = EstHistoRegAgriES || EstHistoRegAgriPratOeno || EstHistoRegAgriMiseEnBout;

        if (EstHistoRegistreElaboration)
        {
          RegistreEspagneParameters lRegistreEspagneParameters = new RegistreEspagneParameters
          {
            DrmId = EditionHisto.CurrentItem.Id,
            MoisDeclaration = ListeMoisHisto.CurrentItem.Mois,
            RegistreARenvoyer = DeclarationCst.RegistreEspagne.Elaboration
          };

          // The first export has no guard on the flag, because the flag is still at its initial
          // true.
          lResultatErronne = CreerFichierDouane(lRegistreEspagneParameters);
        }

        if (EstHistoRegDouaneMat && lResultatErronne)
        {
          RegistreEspagneParameters lRegistreEspagneParameters = new RegistreEspagneParameters
          {
            DrmId = EditionHisto.CurrentItem.Id,
            MoisDeclaration = ListeMoisHisto.CurrentItem.Mois,
            RegistreARenvoyer = DeclarationCst.RegistreEspagne.DouaneMateriau
          };

          lResultatErronne = CreerFichierDouane(lRegistreEspagneParameters);
        }

        if (EstHistoRegDouaneProd && lResultatErronne)
        {
          RegistreEspagneParameters lRegistreEspagneParameters = new RegistreEspagneParameters
          {
            DrmId = EditionHisto.CurrentItem.Id,
            MoisDeclaration = ListeMoisHisto.CurrentItem.Mois,
            RegistreARenvoyer = DeclarationCst.RegistreEspagne.DouaneProduction
          };

          lResultatErronne = CreerFichierDouane(lRegistreEspagneParameters);
        }

        if (EstHistoRegAgriES && lResultatErronne)
        {
          RegistreEspagneParameters lRegistreEspagneParameters = new RegistreEspagneParameters
          {
            DrmId = EditionHisto.CurrentItem.Id,
            MoisDeclaration = ListeMoisHisto.CurrentItem.Mois,
            RegistreARenvoyer = DeclarationCst.RegistreEspagne.AgricultureES
          };

          // Agriculture registers go through CreerFichierAgricultures, which uses the agriculture
          // save path rather than the customs one.
          lResultatErronne = CreerFichierAgricultures(lRegistreEspagneParameters);
        }

        if (EstHistoRegAgriPratOeno && lResultatErronne)
        {
          RegistreEspagneParameters lRegistreEspagneParameters = new RegistreEspagneParameters
          {
            DrmId = EditionHisto.CurrentItem.Id,
            MoisDeclaration = ListeMoisHisto.CurrentItem.Mois,
            RegistreARenvoyer = DeclarationCst.RegistreEspagne.AgriLivraisonPratOena
          };

          lResultatErronne = CreerFichierAgricultures(lRegistreEspagneParameters);
        }

        if (EstHistoRegAgriMiseEnBout && lResultatErronne)
        {
          RegistreEspagneParameters lRegistreEspagneParameters = new RegistreEspagneParameters
          {
            DrmId = EditionHisto.CurrentItem.Id,
            MoisDeclaration = ListeMoisHisto.CurrentItem.Mois,
            RegistreARenvoyer = DeclarationCst.RegistreEspagne.AgriMiseEnBout
          };

          lResultatErronne = CreerFichierAgricultures(lRegistreEspagneParameters);
        }

        // The confirmation is shown only when the last export attempted returned true. Example: if
        // customs and agriculture registers were both ticked, the message holds the customs line,
        // a newline, then the agriculture line. If only one kind was ticked, there is no newline.
        if (lResultatErronne)
        {
          String lMessage = String.Empty;

          if (lRegistreDouane)
          {
            lMessage = ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.InfoExportRegistresDouane", EntrFisc.EntrepotEsp.CheminSauvDouane);
          }
          if (lRegistreAgriculture)
          {
            if (!lMessage.IsNullOrEmpty())
            {
              lMessage += Environment.NewLine;
            }
            lMessage += ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.InfoExportRegistresAgri", EntrFisc.EntrepotEsp.CheminSauvAgri);
          }

          DialogBox.ShowMessage(lMessage, MessageBoxButton.OK);
        }
      }
    }

    /// <summary>
    /// Passes the configured customs save path. When that path is empty, CreerFichier asks the user
    /// for a folder.
    /// </summary>
    private Boolean CreerFichierDouane(RegistreEspagneParameters registreEspagneParameters)
    {
      return CreerFichier(registreEspagneParameters, EntrFisc.EntrepotEsp.CheminSauvDouane);
    }

    private Boolean CreerFichierAgricultures(RegistreEspagneParameters registreEspagneParameters)
    {
      return CreerFichier(registreEspagneParameters, EntrFisc.EntrepotEsp.CheminSauvAgri);
    }

    /// <summary>
    /// Loads the register through IRegistreEspagneStreamingService. Only when CheckBusinessResult
    /// accepts the response does it resolve a folder and write the file. It returns false when the
    /// user cancels the folder dialog, when the chosen folder is empty or missing, or when no
    /// folder is available. Otherwise the result keeps its initial true.
    /// </summary>
    private Boolean CreerFichier(RegistreEspagneParameters registreEspagneParameters, String cheminDeSauvegarde)
    {
      Boolean lResultatErronne = true;
      RegistreEspagneStreamResponse lRegistreEspagneStreamResponse = ServiceProviderHelper<IRegistreEspagneStreamingService>.Instance.ChargerRegistreDRMEspagne(registreEspagneParameters);

      if (CheckBusinessResult(lRegistreEspagneStreamResponse.Br))
      {
        // An empty configured path is the only case that opens the folder dialog. A non-empty path
        // is used as it is, without checking that it exists.
        if (String.IsNullOrEmpty(cheminDeSauvegarde))
        {
          using (FolderBrowserDialog lFolderBrowserDialog = new FolderBrowserDialog())
          {
            lFolderBrowserDialog.Description = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.ChoixRepertoireSortieRegistre");
            // The dialog starts at the customs save path for every register, agriculture ones
            // included.
            lFolderBrowserDialog.SelectedPath = EntrFisc.EntrepotEsp.CheminSauvDouane;
            lFolderBrowserDialog.ShowNewFolderButton = false;

            if (lFolderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              // A folder is accepted only if it is non-empty and exists on disk. In every other
              // case cheminDeSauvegarde stays empty, so the error branch below runs.
              if (!String.IsNullOrEmpty(lFolderBrowserDialog.SelectedPath) && Directory.Exists(lFolderBrowserDialog.SelectedPath))
              {
                cheminDeSauvegarde = lFolderBrowserDialog.SelectedPath;
              }
              else
              {
                lResultatErronne = false;
              }
            }
            else
            {
              lResultatErronne = false;
            }
          }
        }

        if (!String.IsNullOrEmpty(cheminDeSauvegarde))
        {
          // The file name is the archive name returned by the service plus ".xlsx".
          // FileMode.Create overwrites any existing file with that name.
          using (Stream lOutpuStream = new FileStream(Path.Combine(cheminDeSauvegarde, lRegistreEspagneStreamResponse.NomArchive) + ".xlsx", FileMode.Create))
          {
            // The response stream holds a byte array serialized with DataContractSerializer. It is
            // deserialized into memory in full and then written with a single Write call.
            Byte[] buffer = (Byte[])new DataContractSerializer(typeof(Byte[])).ReadObject(lRegistreEspagneStreamResponse.Stream);

            lOutpuStream.Write(buffer, 0, buffer.Length);
          }
        }
        else
        {
          // Reached after the dialog was cancelled or gave an unusable folder. The resource key
          // string is passed to ShowMessage directly.
          DialogBox.ShowMessage("ComptaMat.Declarations.ImpressionDRMForm.RepertoireInexistant", MessageBoxButton.OK);
          lResultatErronne = false;
        }
      }

      return lResultatErronne;
    } 
    #endregion registreEspagne

    #region ImprimerDRMHisto
    private void ImprimerDRMHistoCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      // && binds tighter than ||, so any one of the six HistoEdit/HistoEnvoi flags enables the
      // command on its own. The Spanish register flags count only when a history item is selected
      // and that item has a RegistreEspagne.
      e.CanExecute =
        HistoEditBalance ||
        HistoEditRegistreES ||
        HistoEditListeDAADSA ||
        HistoEditANIVIN ||
        HistoEditDAI ||
        HistoEnvoiDematDRM ||
        EditionHisto.CurrentItem != null
        && EditionHisto.CurrentItem.RegistreEspagne != null
        &&
        (
          EstHistoRegDouaneProd ||
          EstHistoRegDouaneMat ||
          EstHistoRegistreElaboration ||
          EstHistoRegAgriES ||
          EstHistoRegAgriPratOeno ||
          EstHistoRegAgriMiseEnBout
        );
    }
    #endregion ImprimerDRMHisto

    #region CloturerAncienMoi
    public ViewCommand CloturerAncienMoisCommand { get { return GetValue(CloturerAncienMoisCommandProperty); } }

    private static void CloturerAncienMoisCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ImpressionDRMModule> e)
    {
      // The command stays disabled while the module is flagged as being in error.
      e.CanExecute = !e.EntityView.ModuleEnErreur;
    }
    private static void CloturerAncienMoisCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ImpressionDRMModule> e)
    {
      // Asks for the save code first. The closing form is then opened for the edited DRM's entity
      // and declaration month. Caches are refreshed only when the form returns Yes.
      if (SavCodeForm.AskSavCode())
      {
        if (SaisieDRMClotureMoisAncienFormProxy.Instance.ShowModal(e.EntityView.DRMEdite.EntrFiscId, e.EntityView.DRMEdite.MoisDeclaration) == Lanlavik.Windows.DialogResult.Yes)
        {
          // Both caches are invalidated before ChargerHistoEntrFiscDRM, so the reload does not
          // read cached history or campaigns. The dematerialisation flag is then recomputed for
          // the newly closed month.
          e.EntityView.DeclarationsDataProvider.ImpressionDRMUIEditionHistoUIService.InvaliderCache();
          e.EntityView.DeclarationsDataProvider.CampagneUIService.InvaliderCache();
          //l'historique associé doit être mis à jour
          e.EntityView.ChargerHistoEntrFiscDRM();
          e.EntityView.MiseAJourEstDRMDemat();
        }
      }
    }
    #endregion CloturerAncienMoi

    #region Déclôturer
    /// <summary>
    /// For an entity declaring through the Helix portal, the internal-station confirmation must
    /// pass before the form opens. If it fails, CheckBusinessResult handles the result and nothing
    /// else happens. The form's result is not read, so caches are invalidated and history reloaded
    /// whether the user confirmed or not.
    /// </summary>
    public void Decloturer(object sender, ExecutedRoutedEventArgs e)
    {
      ParamEntrFisc paramEntrFisc = DonnerParamEntrFisc();

      if (paramEntrFisc != null && paramEntrFisc.EstDematDRM && DematerialisationRules.EstPortailHelix(paramEntrFisc.PortailDematDRM))
      {
        BusinessResult brWeb = PoursuivreTraitementWebService();

        if (!CheckBusinessResult(brWeb))
        {
          return;
        }
      }

      // The déclôture form receives only the entity id of the edited DRM, wrapped in a
      // GuidContainer.
      GuidContainer guidContainer = new GuidContainer();
      guidContainer.GuidId = DRMEdite.EntrFiscId;

      SaisieDRMDeclotureFormProxy.Instance.ShowDialog(guidContainer);

      DeclarationsDataProvider.ImpressionDRMUIEditionHistoUIService.InvaliderCache();
      DeclarationsDataProvider.CampagneUIService.InvaliderCache();

      //l'historique associé doit être mis à jour
      ChargerHistoEntrFiscDRM();
    }

    private void DecloturerCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      // Enablement depends only on a month being selected in the history list. The action itself
      // works from DRMEdite.
      e.CanExecute = ListeMoisHisto.CurrentItem != null;
    } 
    #endregion Déclôturer

    #region MajAnnualisation
    public ViewCommand MajAnnualisationCommand {  get  {  return GetValue(MajAnnualisationCommandProperty);  }  }

    private static void MajAnnualisationCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ImpressionDRMModule> e)
    {
      // Requires a healthy module, a loaded entity, region parameters and an edited DRM whose
      // month is later than SqlMinValue. Then either the wine or the sugar rule must give a first
      // annualised-tax month that is set (later than SqlMinValue) and not equal to the declaration
      // month. Example: if the wine rule returns the declaration month itself and the sugar rule
      // returns SqlMinValue, the command is disabled.
      e.CanExecute =
          !e.EntityView.ModuleEnErreur
          && e.EntityView.EntrFisc != null
          && e.EntityView.ParamRegion != null
          && e.EntityView.DRMEdite != null
          && DateTime.Compare(e.EntityView.DRMEdite.MoisDeclaration, DateHelper.SqlMinValue) > 0
          && (
            DateTime.Compare(DRMRules.PremierMoisTaxeAnnualiseVin(e.EntityView.EntrFisc.PeriodicitePaieTaxe, e.EntityView.DRMEdite.MoisDeclaration), DateHelper.SqlMinValue) > 0
            && DateTime.Compare(DRMRules.PremierMoisTaxeAnnualiseVin(e.EntityView.EntrFisc.PeriodicitePaieTaxe, e.EntityView.DRMEdite.MoisDeclaration), e.EntityView.DRMEdite.MoisDeclaration) != 0
            || DateTime.Compare(DRMRules.PremierMoisTaxeAnnualiseSucre(e.EntityView.ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre, e.EntityView.DRMEdite.MoisDeclaration), DateHelper.SqlMinValue) > 0
            && DateTime.Compare(DRMRules.PremierMoisTaxeAnnualiseSucre(e.EntityView.ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre, e.EntityView.DRMEdite.MoisDeclaration), e.EntityView.DRMEdite.MoisDeclaration) != 0
            );
    }
    private static void MajAnnualisationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ImpressionDRMModule> e)
    {
      if (SavCodeForm.AskSavCode())
      {
        // Opens the liquidation form with the single-update motif. Only a Yes answer invalidates
        // the caches and reloads the history. Unlike closing an old month, this does not recompute
        // the dematerialisation flag.
        if (SaisieDRMLiquidationFormProxy.Instance.ShowModal(e.EntityView.DRMEdite.EntrFiscId, e.EntityView.DRMEdite.MoisDeclaration, DeclarationCst.DRMLiquidationUIMotif.MiseAJourUnitaire) == Lanlavik.Windows.DialogResult.Yes)
        {
          e.EntityView.DeclarationsDataProvider.ImpressionDRMUIEditionHistoUIService.InvaliderCache();
          e.EntityView.DeclarationsDataProvider.CampagneUIService.InvaliderCache();
          //l'historique associé doit être mis à jour
          e.EntityView.ChargerHistoEntrFiscDRM();
        }
      }
    }
    #endregion MajAnnualisation

    #region DAI
    /// <summary>
    /// Fills DAIDataProvider for the edited DRM. The campaign and stock-parameter loads both merge
    /// into br, and CampagneId is set even when they failed, falling back to Guid.Empty when no
    /// campaign is found. Iterations are loaded only if both loads succeeded, which keeps
    /// lParamStock from being used after a failed load.
    /// </summary>
    private void PreparerDAI(out BusinessResult br)
    {
      br = new BusinessResult();
      BusinessResult bres;
      List<DAIIterationSTOCKFINCPG> lDaiIterationStFinCpg;

      // The campaign end date is LastDayOfLastMonth applied to the declaration month. It is used
      // both to find the campaign and to load the iterations.
      DateTime lDtFinCampagne = DRMEdite.MoisDeclaration.LastDayOfLastMonth();
      Campagne lCampagne = DeclarationsDataProvider.CampagneUIService.ChargerElementParEntrFiscDt(DRMEdite.EntrFiscId, lDtFinCampagne, out bres);

      br.Merge(bres);

      GestionCom.Stock.ParamStock lParamStock = ServiceProviderHelper<GestionCom.Stock.IParamStockService>.Instance.ChargerParamStock(out bres);

      br.Merge(bres);

      if (lCampagne != null)
      {
        DAIDataProvider.DAIChampUnique.InfoBase.CampagneId = lCampagne.Id;
      }
      else
      {
        DAIDataProvider.DAIChampUnique.InfoBase.CampagneId = Guid.Empty;
      }

      if(br.IsSuccess)
      {
        List<DAIIterationRecapCRD> lDaiIterationRecapCrd;

        BusinessResult lBrIteration = ServiceProviderHelper<IImpressionDAIService>.Instance.ChargerDAIIterations(EntrFisc, lDtFinCampagne, lParamStock.CapsStockPhyLivVte, out lDaiIterationStFinCpg, out lDaiIterationRecapCrd);
        
        br.Merge(lBrIteration);

        // CheckBusinessResult handles any merged error. The provider is filled only on success.
        if (CheckBusinessResult(br))
        {
          // AddRange appends to whatever the two iteration lists already hold.
          DAIDataProvider.DAIIterationStockFinCpg.AddRange(lDaiIterationStFinCpg);
          DAIDataProvider.DAIIterationStockCRD.AddRange(lDaiIterationRecapCrd);

          // These values are copied from DRMBalanceDataProvider, so the balance provider must
          // already be filled when PreparerDAI runs.
          DAIDataProvider.DAIChampUnique.EditionProvisoire = DRMBalanceDataProvider.DRMBalanceChampUnique.EditionProvisoire;
          DAIDataProvider.DAIChampUnique.InfoBase.EntrFiscId = DRMBalanceDataProvider.DRMBalanceChampUnique.InfoBase.EntrFiscId;
          DAIDataProvider.DAIChampUnique.InfoBase.DtEdition = DRMBalanceDataProvider.DRMBalanceChampUnique.InfoBase.DtEdition;
          DAIDataProvider.DAIChampUnique.InfoBase.MoisDeclaration = DRMBalanceDataProvider.DRMBalanceChampUnique.InfoBase.MoisDeclaration;
          DAIDataProvider.DAIChampUnique.InfoBase.SocieteId = DRMBalanceDataProvider.DRMBalanceChampUnique.InfoBase.SocieteId;

          DAIDataProvider.DAIChampUnique.TauxPerteEmbouteillage = ParamRegion.ParamRegionDetails.TauxPerteEmbouteillage;

          DAIDataProvider.DAIChampUnique.InscriptionPerte = EntrFiscRules.InscriptionPertesComptaMat(EntrFisc, ParamRegion);
        }
      }
    }

    /// <summary>
    /// Returns false only when printing was attempted and either the merged result failed or the
    /// report came back with Abandon set. When there is nothing to print, it returns true without
    /// touching br.
    /// </summary>
    private Boolean ImprimerDAI(DRMInfoRetour infoRetour, out BusinessResult br)
    {
      br = new BusinessResult();

      BusinessResult brInt;
      DAIParamRG daiParamRG = new DAIParamRG();

      daiParamRG.EntrFiscId = DRMEdite.EntrFiscId;
      daiParamRG.FormeDAI = CommonCst.CodeForm.CodeForm_DAI;
      daiParamRG.SocieteCode = EntrepriseFacturante.Dossier.Code;
      // MoisInventaire is one day before the declaration month value. Example: for a month stored
      // as the first day of March, it is the last day of February.
      daiParamRG.MoisInventaire = DRMEdite.MoisDeclaration.AddDays(-1);
      daiParamRG.ImprimerDAI = DRMEdite.DAIEdite;

      DAIInfoRetour infoRetourDAI = null;

      // Printing is considered when the DAI is flagged as edited. It is also considered when
      // end-of-campaign stock iterations exist and the output either has no destination details or
      // goes to the printer.
      if (DRMEdite.DAIEdite || (DAIDataProvider.DAIIterationStockFinCpg.Count > 0 && (infoRetour == null || infoRetour.Destination == ReportGInfoRetourDestination.Imprimer)))
      {
        if (infoRetour != null)
        {
          daiParamRG.Destination = infoRetour.Destination;
          daiParamRG.CheminFichierExport = infoRetour.CheminFichierExport;
          daiParamRG.EMail = infoRetour.EMail;
          daiParamRG.NomImprimante = infoRetour.NomImprimante;

          // With destination details, the RG-run print happens only when the DAI is flagged as
          // edited, or for a definitive print to the printer with the Computer right. Otherwise
          // nothing is printed and the result stays successful.
          if ((DRMEdite.DAIEdite) || (Definitive && DAIRightType == RightType.Computer && infoRetour.Destination == ReportGInfoRetourDestination.Imprimer))
          {
            infoRetourDAI = ReportGComptaMatServiceProxy.Instance.ImprimerDAIAvecRgRun(daiParamRG, out brInt);
            br.Merge(brInt);
          }
        }
        else
        {
          // Without destination details, the plain ImprimerDAI call is used and decides the output
          // itself.
          infoRetourDAI = ReportGComptaMatServiceProxy.Instance.ImprimerDAI(daiParamRG, out brInt);
          br.Merge(brInt);
        }

        return br.IsSuccess && (infoRetourDAI == null || !infoRetourDAI.Abandon);
      }

      return true;
    }
    #endregion DAI

    #region Dematerialisation

    /// <summary>
    /// Checks whether this station is internal for web-service processing. If it is, the user is
    /// asked to confirm, with No as the default button. The answer is stored in
    /// EstTraitementPosteInterneAccepte, so later calls reuse it instead of asking again. A
    /// refusal, stored or fresh, is returned as a technical error. A failed check is returned as
    /// its own error without asking.
    /// </summary>
    private BusinessResult PoursuivreTraitementWebService()
    {
      BusinessResult br = new BusinessResult();

      BusinessResult<Boolean> brBool = DematerialisationUIRules.EstPosteInternePourTraitementWebService();
      br.Merge(brBool);

      if (br.IsSuccess && brBool.Value)
      {
        if (!EstTraitementPosteInterneAccepte.HasValue)
        {
          EstTraitementPosteInterneAccepte = DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.ConfirmerTraitementWebService"), MessageBoxButton.YesNo, MessageBoxResult.No) == MessageBoxResult.Yes;
        }

        if (!EstTraitementPosteInterneAccepte.Value)
        {
          br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.AbandonTraitementPosteInterneWebService"));
        }
      }

      return br;
    }

    /// <summary>
    /// Does nothing unless the declaration is definitive. It loads the France dematerialisation
    /// parameters and stops on failure. hyperLienDRM stays null unless a portal send actually ran.
    /// </summary>
    private BusinessResult TransmettreFichierSiNecessaire(Guid entrFiscId, Byte[] fichierDematerialise, Boolean estDefinitive, out String hyperLienDRM)
    {
      hyperLienDRM = null;

      BusinessResult br = new BusinessResult();

      if (estDefinitive)
      {
        ParamEntrFisc paramEntrFisc = DonnerParamEntrFisc();

        BusinessResult<DRMDematParam> brParam = ServiceProviderHelper<IDematerialisationService>.Instance.ChargerDRMDematParam(CommonCst.Pays.France);
        br.Merge(brParam);

        if (!br.IsSuccess)
        {
          return br;
        }

        // When closing outside the web service, Helix entities are only checked against the
        // closing state on the portal. No file is sent in this case.
        if (EstClotureHorsWebService && paramEntrFisc != null && DematerialisationRules.EstPortailHelix(paramEntrFisc.PortailDematDRM))
        {
          BusinessResult brClo = DematerialisationBourgogneUIRules.ControlerClotureHorsWebService(brParam.Value, EntrFisc.NrAccise, DRMEdite.MoisDeclaration, EntrFisc.StatutDeclarant);
          br.Merge(brClo);

          if (!br.IsSuccess)
          {
            return br;
          }
        }
        else if (!EstClotureHorsWebService && paramEntrFisc != null && paramEntrFisc.EstDematDRM)
        {
          // The file name is built from the billing company's file code, the declaration end date,
          // the entity id and the extension for the entity's portal.
          String nomFichier = DematerialisationRules.DonnerNomFichier(EntrepriseFacturante.Dossier.Code, DtFinDeclaration, entrFiscId, DonnerExtensionFichierDemat(paramEntrFisc.PortailDematDRM));

          if (DematerialisationRules.EstPortailHelix(paramEntrFisc.PortailDematDRM))
          {
            // Helix sends require the internal-station confirmation first. The link returned by
            // the send becomes hyperLienDRM.
            br.Merge(PoursuivreTraitementWebService());

            if (br.IsSuccess)
            {
              RapportErreurDematerialisation rapportErreur = new RapportErreurDematerialisation();
              BusinessResult<String> brWebHelix = DematerialisationBourgogneUIRules.EnvoyerDRM(fichierDematerialise, rapportErreur, brParam.Value, nomFichier, EntrFisc.StatutDeclarant);
              br.Merge(brWebHelix);
              hyperLienDRM = brWebHelix.Value;
            }
          }
          else if (DematerialisationRules.EstPortailParametreWebService(paramEntrFisc))
          {
            br.Merge(PoursuivreTraitementWebService());

            // Other web-service portals also need an active internet connection. Without one,
            // nothing is sent and br stays as it was.
            if (br.IsSuccess && InternetConnection.CheckInternetConnection(true))
            {
              RapportErreurDematerialisation rapportErreur = new RapportErreurDematerialisation();
              // Starts as an empty result so that merging it and reading Value still work when the
              // portal is none of the three handled below.
              BusinessResult<String> brWebPortail = new BusinessResult<String>();

              if (DematerialisationRules.EstPortailActualys(paramEntrFisc.PortailDematDRM))
              {
                brWebPortail = DematerialisationActualysUIRules.EnvoyerDRM(fichierDematerialise, paramEntrFisc, EntrFisc.NrIdentInterProf, nomFichier, rapportErreur, paramEntrFisc.PortailDematDRM);
              }
              else if (paramEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.DRMBeaujolais)
              {
                brWebPortail = DematerialisationBeaujolaisUIRules.EnvoyerDRM(fichierDematerialise, paramEntrFisc);
              }
              else if (paramEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.DRMInterloire)
              {
                brWebPortail = DematerialisationInterloireUIRules.EnvoyerDRM(fichierDematerialise, paramEntrFisc);
              }

              br.Merge(brWebPortail);
              hyperLienDRM = brWebPortail.Value;
            }
          }
        }
      }

      return br;
    }
    #endregion Dematerialisation
  }
}
