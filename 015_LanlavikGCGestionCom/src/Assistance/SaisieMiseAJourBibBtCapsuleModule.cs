/*
 * Checks and applies a change of a capsule's BIB/bottle mode (EstBib), with an optional
 * conditionnement. TraiterLaCapsule checks the entered capsule and conditionnement, then calls
 * VerifierChangementBibBt, which gathers conflicts with other capsules, other logé
 * conditionnements and closed dematerialised DRMs into one BusinessResult. If that check reports
 * errors, the user may still go on after a warning. The change is applied in two calls, first
 * IComptaMatParamFixeService and then the interop proxy; the second runs only when the first
 * succeeds.
 */
using System;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Assistance.SaisieMiseAJourBibBtCapsule;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.Common.Tiers;
using System.Linq;
using System.Windows;
using Lanlavik.GC.ComptaMat.Declarations;

namespace Lanlavik.GC.GestionCom.Assistance
{
    public class SaisieMiseAJourBibBtCapsuleModule : UIItemModule<MiseAJourBibBtCapsuleUI, MiseAJourBibBtCapsuleUIView>
    {
        static SaisieMiseAJourBibBtCapsuleModule()
        {
        }

        public SaisieMiseAJourBibBtCapsuleModule()
        {
            Manager.Add();
        }

        /// <summary>
        /// Stops at the first failing input check; only the broader conflicts from
        /// VerifierChangementBibBt can be overridden by the user.
        /// </summary>
        public void TraiterLaCapsule()
        {
            BusinessResult result = new BusinessResult();
            if (GuidHelper.IsNullOrEmpty(CurrentItem.CapsuleId))
            {
                result.AddError<Guid>(() => CurrentItem.CapsuleId, BusinessErrorKindsCommon.ErreursCommunes.CodeObligatoire, BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
                CheckBusinessResult(result);
                return;
            }


            BusinessResult<Capsule> resultCapsule = InstanceFor<CapsuleUIService>().DonnerElement(CurrentItem.CapsuleId);

            if (!CheckBusinessResult(resultCapsule))
            {
                return;
            }

            // The conditionnement is optional; when one is chosen it must have the capsule's
            // volume and be logé.
            if (!GuidHelper.IsNullOrEmpty(CurrentItem.ConditionnementId))
            {
                BusinessResult<Conditionnement> resultConditionnement = InstanceFor<ConditionnementUIService>().DonnerElement(CurrentItem.ConditionnementId.Value);
                if (!CheckBusinessResult(resultConditionnement))
                {
                    return;
                }
                // For example, a conditionnement of volume 75 with a capsule of volume 150 is
                // rejected here.
                if (resultConditionnement.Value.Volume != resultCapsule.Value.Volume)
                {
                    result.AddError<Guid?>(() => CurrentItem.ConditionnementId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, MiseAJourBibBtCapsuleUIView.ObtenirResource("MsgVolumeDifferent"));
                    CheckBusinessResult(result);
                    return;
                }
                if (!resultConditionnement.Value.Loge)
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, MiseAJourBibBtCapsuleUIView.ObtenirResource("MsgCondiNonLogeFmt"), resultConditionnement.Value.Code);
                    CheckBusinessResult(result);
                    return;
                }
            }
         
            // The violations are shown before the question below, so the user sees which conflicts
            // they would be overriding.
            result = VerifierChangementBibBt();
            UIBusinessResultHelper.ShowViolations(result, false);

            // The || short-circuits, so the warning dialog appears only when verification failed,
            // and No is its default answer.
            if (result.IsSuccess || DialogBox.Warning(MiseAJourBibBtCapsuleUIView.ObtenirResource("MsgRejetVerifPoursuivre"), MessageBoxButton.YesNo, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                // The capsule is read again, and the id, type, colour and volume sent to the
                // service below come from this read.
                BusinessResult<Capsule> resultCapsuleBF = InstanceFor<CapsuleUIService>().DonnerElement(CurrentItem.CapsuleId);
                if (!CheckBusinessResult(resultCapsuleBF))
                {
                    return;
                }
                // A capsule whose EstBib is false gives enBouteille true; the same flag goes to
                // both update calls.
                bool enBouteille = !resultCapsuleBF.Value.EstBib;
                Wait wait = new Wait();
                try
                {
                    wait.Start(WaitDialogMode.Centered, WaitOptions.Default, MiseAJourBibBtCapsuleUIView.ObtenirResource("MsgTraitementEnCours"));
                    // A null capsule volume is sent as 0 through GetValueOrDefault.
                    result = ServiceProviderHelper<IComptaMatParamFixeService>.Instance.ChangerBibBtCapsule(resultCapsuleBF.Value.Id, resultCapsuleBF.Value.TypeDeCapsule, resultCapsuleBF.Value.CouleurCapsuleId, resultCapsuleBF.Value.Volume.GetValueOrDefault(), CurrentItem.ConditionnementId, enBouteille);  
                }
                finally
                {
                    // In finally, so the wait dialog closes even when the service call throws.
                    wait.Stop();
                }
                // Both cached lists are invalidated whether or not the service call succeeded.
                InstanceFor<CapsuleUIService>().InvaliderListe();
                InstanceFor<ConditionnementUIService>().InvaliderListe();
                if (CheckBusinessResult(result))
                {
                    // This second update runs only after the first succeeded; nothing in this
                    // method reverses the first change if this one fails.
                    result = UtilitaireInteropServiceProxy.Instance.MettreAJourBibBtCapsule(CurrentItem.CapsuleId, CurrentItem.ConditionnementId, enBouteille);
                    if (CheckBusinessResult(result))
                        DialogBox.ShowInformation(MiseAJourBibBtCapsuleUIView.ObtenirResource("MsgTraitementTermine"));
                    else
                        DialogBox.Error(MiseAJourBibBtCapsuleUIView.ObtenirResource("MsgTraitementErreurParadox"));
                }
                else
                    DialogBox.ShowInformation(MiseAJourBibBtCapsuleUIView.ObtenirResource("MsgTraitementNonEffectue"));
            }
            else
                DialogBox.Warning(MiseAJourBibBtCapsuleUIView.ObtenirResource("MsgTraitementNonEffectue"));
        }

        /// <summary>
        /// Collects every conflict into one result instead of stopping at the first; it returns
        /// early only when a load from a service fails.
        /// </summary>
        public BusinessResult VerifierChangementBibBt()
        {
            BusinessResult result = new BusinessResult();

            BusinessResult<Capsule> resultCapsule = InstanceFor<CapsuleUIService>().DonnerElement(CurrentItem.CapsuleId);
            result.Merge(resultCapsule);
            if (!result.IsSuccess)
            {
                return result;
            }

            BusinessResult resultSousListe;
            // Candidates share the capsule's volume (null read as 0) and colour; the type is
            // compared in the loop below.
            IEnumerable<Capsule> capsules = InstanceFor<CapsuleUIService>().DonnerListeFiltree(resultCapsule.Value.Volume.GetValueOrDefault(),resultCapsule.Value.CouleurCapsuleId, out resultSousListe);
            result.Merge(resultSousListe);
            if (!result.IsSuccess)
            {
                return result;
            }

            foreach (Capsule c in capsules)
            {
                // A conflict is another capsule with the same volume, colour and type whose
                // packaging mode matches this capsule's target mode.
                if (!GuidHelper.IsEqual(c.Id, resultCapsule.Value.Id) && c.TypeDeCapsule == resultCapsule.Value.TypeDeCapsule && c.EstBib != resultCapsule.Value.EstBib)
                {                   
                    // For example, if the current capsule has EstBib true and type T, a capsule of
                    // type T with EstBib false in the list adds an error naming that capsule's
                    // code.
                    result.AddError(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, MiseAJourBibBtCapsuleUIView.ObtenirResource("MsgAutreCapsuleExistantFmt"), c.Code);
                }
            }

            if (!GuidHelper.IsNullOrEmpty(CurrentItem.ConditionnementId))
            {
                // Only logé conditionnements are loaded, the same kind TraiterLaCapsule requires
                // for the chosen one.
                IEnumerable<Conditionnement> condis = InstanceFor<ConditionnementUIService>().DonnerListeCondiLoge(out resultSousListe);
                result.Merge(resultSousListe);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Locates the chosen conditionnement within the logé list to get the volume
                // compared below.
                Conditionnement condi = condis.ToList().Find(c => GuidHelper.IsEqual(CurrentItem.ConditionnementId, c.Id));

                foreach (Conditionnement c in condis)
                {
                    // For example, with a chosen conditionnement of volume 75, every other logé
                    // conditionnement of volume 75 adds an error with its code.
                    if (!GuidHelper.IsEqual(c.Id, CurrentItem.ConditionnementId) && c.Volume == condi.Volume)
                    {
                        result.AddError(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, MiseAJourBibBtCapsuleUIView.ObtenirResource("MsgAutreCondiExistantFmt"), c.Code);
                    }
                }
            }

            // This check runs whether or not a conditionnement was chosen.
            BusinessResult<List<EntrepriseFacturante>> resultEntrFacturantes = ServiceProviderHelper<IEntrepriseFacturanteService>.Instance.ChargerListeEntreprisesFacturantes();
            result.Merge(resultEntrFacturantes);

            if (!result.IsSuccess)
            {
                return result;
            }

            IDRMService idrmService = ServiceProviderHelper<IDRMService>.Instance;

            // Each invoicing company is queried separately, and each company with a closed
            // dematerialised DRM adds an error naming its dossier code.
            foreach (var entr in resultEntrFacturantes.Value)
            {
                var resDrm = idrmService.ExisterDRMDematClotureePourEntrepriseId(entr.Id);
                result.Merge(resDrm);

                if (resDrm.Value)
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, MiseAJourBibBtCapsuleUIView.ObtenirResource("MsgDrmDematExistantFmt"), entr.Dossier.Code);
                }
            }

            return result;
        }
    }
}
