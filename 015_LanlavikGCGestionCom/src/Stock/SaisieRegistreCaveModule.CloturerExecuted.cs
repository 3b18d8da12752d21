// Missing from the first commit, written from its module (SaisieRegistreCaveModule binds CloturerCommand to it beside the
// closing of old months and the reopening, which open the DRM's own windows): the closing of the register's current month.
// After the pending edits and the closing right (ComptaMatLiaisonRegistreCaveCloture), the month is closed as the old
// months' window of the DRM closes one (SaisieDRMClotureMoisAncienModule.Cloturer): an empty DRM of the month, in its
// campaign, recorded by IDRMService.CloturerMoisAnciens up to the month's last day; the register is then reloaded.
using System;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieRegistreCaveModule
    {
        /// <summary>Closes the register's current month.</summary>
        public void CloturerExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (!EnregistrerAvantAction())
            {
                return;
            }
            if (!string.IsNullOrEmpty(IdentifiantsFonctionnalites.General.ComptaMatLiaisonRegistreCaveCloture)
                && FunctionManagerHelper.GetFunctionRightType(IdentifiantsFonctionnalites.General.ComptaMatLiaisonRegistreCaveCloture) == RightType.Denied)
            {
                DialogBox.Warning(ApplicationResources.Instance.GetString("Common.Droits.Erreur.Droits.GestionDroitsNonAutorise"));
                return;
            }
            if (!CurrentItem.MoisCourant.HasValue || CurrentItem.EntrFiscId == Guid.Empty)
            {
                return;
            }

            DateTime mois = CurrentItem.MoisCourant.Value;
            var resultat = new BusinessResult();
            var drm = new DRM
            {
                Id = Guid.NewGuid(),
                MoisDeclaration = mois,
                EntrFiscId = CurrentItem.EntrFiscId,
                DtDeclaration = DateTime.Now
            };

            BusinessResult retour;
            Lanlavik.GC.ComptaMat.Parametre.Campagne campagne = InstanceFor<DeclarationsDataProvider>().CampagneUIService.ChargerElementParEntrFiscDt(CurrentItem.EntrFiscId, mois, out retour);
            resultat.Merge(retour);
            if (resultat.IsSuccess)
            {
                if (campagne != null)
                {
                    drm.CampagneId = campagne.Id;
                }
                DateTime finMois = new DateTime(mois.Year, mois.Month, DateTime.DaysInMonth(mois.Year, mois.Month));
                ServiceProviderHelper<IDRMService>.Instance.CloturerMoisAnciens(drm, finMois, ExoComptaNegociant, false, out retour);
                resultat.Merge(retour);
            }

            if (resultat.IsSuccess)
            {
                ActualiserRegCaveNewEntity(true);
            }
            if (resultat.HasViolations())
            {
                ThrowBusinessResult(resultat);
            }
        }
    }
}
