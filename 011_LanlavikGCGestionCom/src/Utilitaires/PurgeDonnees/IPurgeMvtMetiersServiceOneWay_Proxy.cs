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
    public class IPurgeMvtMetiersServiceOneWay_Proxy : ServiceProxyBase<IPurgeMvtMetiersServiceOneWay>, IPurgeMvtMetiersServiceOneWay, Lanlavik.ServiceModel.IServiceBase, IPurgeConceptOneWay
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        ///<param name="endpointConfigurationName">Nom du endpoint</param>
        ///<param name="wcfFileConfig">Chemin du service</param>
        ///<param name="context">Contexte du service</param>
        ///<param name="serviceProvider">Contenu du liste des services</param>
        public IPurgeMvtMetiersServiceOneWay_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// Suppression de mvt metiers pour tous les documents dont la date de pièce est antérieure à la date de suppression
        /// </summary>
        /// <param name="treatmentReport">Rapport de purge</param>
        /// <param name="dtSuppression">Date de suppression</param>
        public virtual void Supprimer(Lanlavik.Progiciel.Data.Treatment.TreatmentReport treatmentReport, System.DateTime dtSuppression, System.Guid entrepriseId, Lanlavik.GC.Common.ExoComptaMat exoComptaSociete)
        {
            // The proxy brackets the whole call, retries included, between BeforeCall and
            // AfterCall.
            BeforeCall("Supprimer");
            try
            {
                int __num = 0;
                // Calls through IPurgeConceptOneWay by an explicit cast of InnerInterface. The
                // method returns nothing, so an explicit return is needed to leave the endless
                // loop after a call that succeeds. A retry sends the same treatmentReport, date,
                // company and fiscal year again.
                while (true) try { ((Lanlavik.GC.Common.Utilitaires.PurgeDonnees.IPurgeConceptOneWay)(this.InnerInterface)).Supprimer(treatmentReport, dtSuppression, entrepriseId, exoComptaSociete); return; } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                // Runs even when the last attempt throws, so BeforeCall is always matched.
                AfterCall("Supprimer");
            }
        }
    }
}
