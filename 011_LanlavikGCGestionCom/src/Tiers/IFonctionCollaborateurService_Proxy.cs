/*
 * Client proxy for IFonctionCollaborateurService that forwards three operations on collaborator
 * functions to the base proxy's InnerInterface: loading all of them, loading those matching a list
 * of Guids, and saving the added, modified and removed ones in one call. Each method runs
 * BeforeCall, then retries the inner call in a loop for as long as OnExceptionCall returns true
 * for the exception and the current retry count, and finally runs AfterCall with the same method
 * name. The retry count exists only inside each method call.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.ServiceModel;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    
    
    public class IFonctionCollaborateurService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IFonctionCollaborateurService>, IFonctionCollaborateurService, Lanlavik.ServiceModel.IServiceBase
    {
        
        /// <summary>
        /// Constructeur normal 
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration du endopoint</param>
        /// <param name="wcfFileConfig">Chemin du fichier de config pour le WCF</param>
        /// <param name="context">Context</param>
        /// <param name="serviceProvider">service provider</param>
        public IFonctionCollaborateurService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Charger Liste des Fonctions des collaborateurs
        /// </summary>
        /// <returns>Liste des fonctions des collaborateurs</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<FonctionCollaborateur>> ChargerFonctionsCollaborateur()
        {
            // BeforeCall is called before the try block, so if it throws, AfterCall is not run for
            // this call.
            this.BeforeCall("ChargerFonctionsCollaborateur");
            try
            {
                // Counts retries granted so far, not attempts: it is 0 on the first attempt.
                System.Int32 _numRetries = 0;
                for (;;)
                {
                    try
                    {
                        // Returning here leaves the loop and passes through the finally block
                        // before the result reaches the caller.
                        return this.InnerInterface.ChargerFonctionsCollaborateur();
                    }
                    catch (System.Exception ex)
                    {
                        // If this returns true, the loop tries again at once; the code adds no
                        // delay between attempts.
                        if (this.OnExceptionCall(ex, _numRetries))
                        {
                            _numRetries = (_numRetries + 1);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerFonctionsCollaborateur");
            }
        }
        
        /// <summary>
        /// Charger Liste des Fonctions des collaborateurs par identifiants
        /// </summary>
        /// <param name="listeId">Liste d'identifiants</param>
        /// <returns>Liste des fonctions des collaborateurs</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<FonctionCollaborateur>> ChargerListeFonctionsCollaborateurParId(System.Collections.Generic.List<System.Guid> listeId)
        {
            this.BeforeCall("ChargerListeFonctionsCollaborateurParId");
            try
            {
                System.Int32 _numRetries = 0;
                for (;;)
                {
                    try
                    {
                        // The same listeId list is passed unchanged to every attempt; this proxy
                        // neither copies it nor checks it for null or emptiness.
                        return this.InnerInterface.ChargerListeFonctionsCollaborateurParId(listeId);
                    }
                    catch (System.Exception ex)
                    {
                        // Receives the exception and the retry count; for example, after three
                        // failures it has been called with 0, 1 and 2.
                        if (this.OnExceptionCall(ex, _numRetries))
                        {
                            _numRetries = (_numRetries + 1);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeFonctionsCollaborateurParId");
            }
        }
        
        /// <summary>
        /// Enregistrer les fonctions des collaborateurs du tiers
        /// </summary>
        /// <param name="fonctionsAjoutees">Liste des fonctions des collaborateurs à ajouter</param>
        /// <param name="fonctionsModifiees">Liste des fonctions des collaborateurs à  modifier</param>
        /// <param name="idsFonctionsSupprimees">Liste des identifiants des fonctions des collaborateurs à supprimer</param>
        /// <returns>BusinessResult</returns>
        public virtual Lanlavik.Data.BusinessResult EnregistrerFonctionsCollaborateur(System.Collections.Generic.IEnumerable<FonctionCollaborateur> fonctionsAjoutees, System.Collections.Generic.IEnumerable<FonctionCollaborateur> fonctionsModifiees, System.Collections.Generic.IEnumerable<System.Guid> idsFonctionsSupprimees)
        {
            // The name given to BeforeCall and AfterCall is the method's own name, and the same
            // literal is used in both places.
            this.BeforeCall("EnregistrerFonctionsCollaborateur");
            try
            {
                System.Int32 _numRetries = 0;
                for (;;)
                {
                    try
                    {
                        // Added, modified and removed items go out in one inner call, so a retry
                        // resends all three sequences together.
                        return this.InnerInterface.EnregistrerFonctionsCollaborateur(fonctionsAjoutees, fonctionsModifiees, idsFonctionsSupprimees);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, _numRetries))
                        {
                            _numRetries = (_numRetries + 1);
                        }
                        else
                        {
                            // When OnExceptionCall refuses a retry, the caller receives the inner
                            // exception itself, not a wrapped one.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs once per call after the last attempt, whether that attempt succeeded or the
                // exception was rethrown.
                this.AfterCall("EnregistrerFonctionsCollaborateur");
            }
        }
    }
}
