// Missing from the first commit, written from its callers (the DRM print's reopening and part 015's cellar register, which open
// its window on a tax warehouse), its view DRMDeclotureView and the service DRMService.DeCloturer: the reopening of the
// warehouse's latest declared month. The reopening's journal events, which the service gives back, are written through the
// journal service. The reopening asks the DRM reopening right, and a warehouse that declares through the Bourgogne portal (Helix)
// has the portal check the month first (DematerialisationBourgogneUIRules.ControlerDeclotureDRM), as the DRM print has it check
// its closings.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Declarations.SaisieDRMDecloture;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Module de la déclôture des DRM : le dernier mois déclaré de l'entrepôt fiscal est rouvert, avec les mois suivants.
    /// </summary>
    public class SaisieDRMDeclotureModule : UIItemModule<DRMDecloture, DRMDeclotureView>
    {
        #region Constructeur / Initialisation

        /// <summary>
        /// Constructeur.
        /// </summary>
        public SaisieDRMDeclotureModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // La déclôture saisie est la seule entité du module.
            Manager.Add();
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
        }

        /// <summary>
        /// Initialise la déclôture de l'entrepôt fiscal : son dernier mois déclaré et la campagne de ce mois.
        /// </summary>
        /// <param name="entrFiscId">Id de l'entrepôt fiscal</param>
        public void Initialiser(Guid entrFiscId)
        {
            if (!CurrentItem.IsEditing)
                CurrentItem.BeginEdit();

            CurrentItem.EntrFiscId = entrFiscId;

            // Les mois déclarés, le plus récent en premier.
            BusinessResult result;
            List<ImpressionDRMUIMoisHisto> listeMois = ServiceProviderHelper<IImpressionDRMService>.Instance.ChargerListeMoisDRM(entrFiscId, out result);
            if (!CheckBusinessResult(result) || listeMois == null || listeMois.Count == 0)
                return;

            // Le mois rouvert est le dernier déclaré (the window is handed the warehouse alone; no file shows which month it
            // offers: chosen).
            DateTime mois = listeMois[0].Mois;
            CurrentItem.MoisDecloture = new DateTime(mois.Year, mois.Month, 1);

            BusinessResult brCampagne;
            Campagne campagne = InstanceFor<DeclarationsDataProvider>().CampagneUIService.ChargerElementParEntrFiscDt(entrFiscId, CurrentItem.MoisDecloture, out brCampagne);
            if (CheckBusinessResult(brCampagne) && campagne != null)
                CurrentItem.CampagneId = campagne.Id;
        }

        #endregion // Constructeur / Initialisation.

        #region Contrôle et enregistrement

        /// <summary>
        /// Contrôle de la déclôture : un mois déclaré de l'entrepôt fiscal à rouvrir.
        /// </summary>
        public BusinessResult Controler()
        {
            BusinessResult br = new BusinessResult();
            if (CurrentItem.EntrFiscId == Guid.Empty || CurrentItem.MoisDecloture == default(DateTime))
            {
                br.AddError(BusinessErrorKindsComptaMat.DRM.DeclotureImpossible, BusinessErrorResComptaMat.DRM.DeclotureImpossible);
            }
            return br;
        }

        /// <summary>
        /// Enregistrement : la déclôture par le service des DRM, puis ses événements dans le journal.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (CurrentItem.IsEditing)
                CurrentItem.EndEdit();

            BusinessResult br = Controler();
            // Le droit de déclôture, comme l'impression des DRM demande ses droits d'édition (le refus est affiché par PossedeDroit).
            if (br.IsSuccess && !DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.General.ComptaMatDRMDecloture))
            {
                e.Success = false;
                return;
            }

            if (br.IsSuccess)
            {
                br.Merge(ControlerDeclotureDematerialisee());
            }

            if (br.IsSuccess)
            {
                ContexteJournal contexteJournal = JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, ClientContext.Current);

                BusinessResult brDecloture;
                List<TreatmentReport> evenements = ServiceProviderHelper<IDRMService>.Instance.DeCloturer(CurrentEntity, contexteJournal, out brDecloture);
                br.Merge(brDecloture);

                if (br.IsSuccess && evenements != null && evenements.Count > 0)
                {
                    br.Merge(ServiceProviderHelper<IJournalService>.Instance.AjouterListeTreatmentReport(evenements, contexteJournal, true));
                }
            }

            e.Success = br.IsSuccess;
            CheckBusinessResult(br);
        }

        /// <summary>
        /// Contrôle du portail de dématérialisation : un entrepôt fiscal qui déclare par le portail Bourgogne (Helix) ne rouvre
        /// un mois que si le portail le donne édité mais non validé ; les autres entrepôts n'ont pas ce contrôle.
        /// </summary>
        private BusinessResult ControlerDeclotureDematerialisee()
        {
            BusinessResult br = new BusinessResult();
            ParametreComptaMatDataProvider parametres = InstanceFor<ParametreComptaMatDataProvider>();

            BusinessResult<EntrFisc> brEntrFisc = parametres.EntrFiscUIService.DonnerElement(CurrentItem.EntrFiscId);
            br.Merge(brEntrFisc);
            EntrFisc entrFisc = brEntrFisc.Value;
            if (!br.IsSuccess || entrFisc == null || !entrFisc.ParamEntrFiscId.HasValue)
                return br;

            BusinessResult<ParamEntrFisc> brParamEntrFisc = parametres.ParamEntrFiscUIService.DonnerElement(entrFisc.ParamEntrFiscId.Value);
            br.Merge(brParamEntrFisc);
            ParamEntrFisc paramEntrFisc = brParamEntrFisc.Value;
            if (br.IsSuccess && paramEntrFisc != null && paramEntrFisc.EstDematDRM && DematerialisationRules.EstPortailHelix(paramEntrFisc.PortailDematDRM))
            {
                BusinessResult<DRMDematParam> brParam = ServiceProviderHelper<IDematerialisationService>.Instance.ChargerDRMDematParam(CommonCst.Pays.France);
                br.Merge(brParam);
                if (br.IsSuccess)
                {
                    br.Merge(DematerialisationBourgogneUIRules.ControlerDeclotureDRM(brParam.Value, entrFisc.NrAccise, CurrentItem.MoisDecloture, entrFisc.StatutDeclarant));
                }
            }
            return br;
        }

        #endregion // Contrôle et enregistrement.
    }
}
