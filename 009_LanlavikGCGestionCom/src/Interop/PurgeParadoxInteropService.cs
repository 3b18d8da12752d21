/*
 * Runs the Paradox history purge through a native call and records its progress through
 * IPurgeParadoxService. Supprimer saves an in-progress state at zero and then runs
 * PurgerHistorique. It does not return the outcome: violations are only traced, so the treatment
 * report carries the result. PurgerHistorique reads the native reply as error text. It completes
 * the report's end-step data and saves the final progress. Counting and progress lookups pass
 * straight through to the service.
 */
using System;
using System.ServiceModel;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Data.Filters;
using Lanlavik.Reflection;
using Lanlavik.Progiciel.Data.DataModification;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Achats;
using Lanlavik.GC.GestionCom.DocCommerciaux;
using Lanlavik.GC.GestionCom.PlanTarifaire;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.TransfertDoc;
using Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees;
using Lanlavik.GC.GestionCom.Vente;

namespace Lanlavik.GC.GestionCom.Interop
{
    public partial class PurgeParadoxInteropService : InteropServiceBase, IPurgeParadoxInteropService
    {
        #region IPurgeConcept Members

        /// <summary>
        /// The purge runs only if saving the initial TraitementEnCours state at 0 succeeded;
        /// violations from either step are written to the trace as errors.
        /// </summary>
        public void Supprimer(TreatmentReport treatmentReport, DateTime dtSuppression, Guid entrepriseId, ExoComptaMat exoComptaSociete)
        {
            BusinessResult businessResult = new BusinessResult();

            businessResult.Merge(ServiceProviderHelper<IPurgeParadoxService>.Instance.EnregistrerAvancement(treatmentReport, TreatmentState.TraitementEnCours,0));

            if (businessResult.IsSuccess)
            {
                BusinessResult<int> purgerHistoriqueResult = PurgerHistorique(dtSuppression, entrepriseId, exoComptaSociete,treatmentReport);
                businessResult.Merge(purgerHistoriqueResult);
            }

            if ( businessResult.HasViolations() )
            {
                Diagnostics.Trace.Write(businessResult.GetAllViolationMessages(), Diagnostics.TraceLevel.Error);
            }
        }

        #endregion

        #region IPurgeConceptOneWay Members

        public BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            return ServiceProviderHelper<IPurgeParadoxService>.Instance.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }

        /// <summary>
        /// Non-empty native reply means failure: the report switches to Erreur and the reply text
        /// becomes the error. The end-step report is completed before progress is saved, so the
        /// saved state includes it.
        /// </summary>
        public BusinessResult<int> PurgerHistorique(DateTime dtSuppression, Guid entrepriseId, ExoComptaMat exoComptaSociete, TreatmentReport treatmentReport)
        {
            // The report is required because its state is written to and then saved.
            Requires.NotNull(treatmentReport, "treatmentReport");
            BusinessResult<int> businessResult = new BusinessResult<int>();


            PurgeParadoxInterop purgeHistoriqueInterop = new PurgeParadoxInterop()
                                                            {
                                                                DateSuppression = dtSuppression,
                                                                SocieteId = entrepriseId,
                                                            };
            // Only the deletion date and company id are serialized for the native side.
            string resultatInteropManager = ExecuteToNativeWorld("PurgerParadox", InteropHelper.SerializerObjet(purgeHistoriqueInterop));
            if ( !string.IsNullOrEmpty(resultatInteropManager) )
            {
                treatmentReport.TreatmentState = TreatmentState.Erreur;
                businessResult.AddError(BusinessErrorKindsGestionCom.PurgeHistorique.ErreurParadox, resultatInteropManager);
            }
            PurgeHistoriqueRapportTraitementRules.CompleterRapportTraitementFinEtape(
                treatmentReport, businessResult, ConceptPurgeEnum.PurgeHistorique.GetDataValue());

            // The saved progress uses the report's current state, Erreur or whatever
            // CompleterRapportTraitementFinEtape left, with businessResult.Value as the count.
            businessResult.Merge(ServiceProviderHelper<IPurgeParadoxService>.Instance.EnregistrerAvancement(treatmentReport, treatmentReport.TreatmentState, businessResult.Value));

            return businessResult;
        }

        #endregion

        public BusinessResult<EtapePurge> RegarderAvancement(string concept, Guid treatmentId)
        {
            return ServiceProviderHelper<IPurgeParadoxService>.Instance.RegarderAvancement(concept, treatmentId);
        }
      }
}
