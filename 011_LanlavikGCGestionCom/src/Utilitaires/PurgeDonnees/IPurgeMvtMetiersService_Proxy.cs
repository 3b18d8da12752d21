using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;

namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    /// <summary>
    /// Contrat de purge des données de messages métiers de la gestion commerciales
    /// </summary>
    public class IPurgeMvtMetiersService_Proxy : ServiceProxyBase<IPurgeMvtMetiersService>, IPurgeMvtMetiersService, Lanlavik.ServiceModel.IServiceBase, IPurgeConcept
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        ///<param name="endpointConfigurationName">Nom du endpoint</param>
        ///<param name="wcfFileConfig">Chemin du service</param>
        ///<param name="context">Contexte du service</param>
        ///<param name="serviceProvider">Contenu du liste des services</param>
        public IPurgeMvtMetiersService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// Renvoi le nombre d'enregistrement à supprimer pour tous les documents dont la date de pièce est antérieure à la date de suppression
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="entrepriseId">L'id de l'entreprise</param>
        /// <returns>Le nombre de document</returns>
        public virtual BusinessResult<int> CompterNombreEnregistrement(System.DateTime dtSuppression, System.Guid entrepriseId)
        {
            BeforeCall("CompterNombreEnregistrement");
            try
            {
                int __num = 0;
                // The call goes through an explicit cast to IPurgeConcept. The count comes from
                // whichever attempt succeeds; a retry sends the same date and company id.
                while (true) try { return ((Lanlavik.GC.Common.Utilitaires.PurgeDonnees.IPurgeConcept)(this.InnerInterface)).CompterNombreEnregistrement(dtSuppression, entrepriseId); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("CompterNombreEnregistrement");
            }
        }

        /// <summary>
        /// Permet de récupérer le pourcentage d'avancement d'un traitement
        /// </summary>
        /// <param name="concept">Le concept à purger</param>
        /// <param name="treatmentId">L'id du TreatmentLog a suivre</param>
        /// <returns>Pourcentage d'avancement du traitement</returns>
        public virtual BusinessResult<Lanlavik.GC.Common.Utilitaires.PurgeDonnees.EtapePurge> RegarderAvancement(string concept, System.Guid treatmentId)
        {
            BeforeCall("RegarderAvancement");
            try
            {
                int __num = 0;
                // Progress is read for one concept and one treatment id. Retrying only repeats the
                // read, and the returned step is the one from the attempt that succeeds.
                while (true) try { return ((Lanlavik.GC.Common.Utilitaires.PurgeDonnees.IPurgeConcept)(this.InnerInterface)).RegarderAvancement(concept, treatmentId); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("RegarderAvancement");
            }
        }

        /// <summary>
        /// Purge le concept en mode synchrone
        /// </summary>
        /// <param name="dtSuppression">date de suppression</param>
        /// <param name="entrepriseId">id entreprise à purger</param>
        /// <param name="exoComptaSociete">exo comptable</param>
        /// <param name="treatmentReport">report de traitement</param>
        /// <returns>Nb enregistrements purgés</returns>
        public virtual BusinessResult<int> PurgerHistorique(System.DateTime dtSuppression, System.Guid entrepriseId, Lanlavik.GC.Common.ExoComptaMat exoComptaSociete, Lanlavik.Progiciel.Data.Treatment.TreatmentReport treatmentReport)
        {
            BeforeCall("PurgerHistorique");
            try
            {
                int __num = 0;
                // Synchronous purge through IPurgeConcept. If the server purged part of the data
                // before an error reached the client, a retry runs again with the same arguments,
                // and the returned count only covers the successful attempt.
                while (true) try { return ((Lanlavik.GC.Common.Utilitaires.PurgeDonnees.IPurgeConcept)(this.InnerInterface)).PurgerHistorique(dtSuppression, entrepriseId, exoComptaSociete, treatmentReport); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("PurgerHistorique");
            }
        }
    }
}
