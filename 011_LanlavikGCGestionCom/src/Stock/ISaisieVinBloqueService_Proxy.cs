namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using Lanlavik.ComptaMat.BlocageVin.Entities;
    using Lanlavik.ComptaMat.Stock.Entities;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Cuverie.Entities;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    
    /// <summary>
    /// Permet de gérer la saisie de vin bloqué 
    /// </summary>
    public class ISaisieVinBloqueService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ISaisieVinBloqueService>, ISaisieVinBloqueService
    {
        
        /// <summary>
        /// Passes all four arguments straight to the base proxy, which owns the channel and exposes
        /// it as InnerInterface; this class adds no state of its own.
        /// </summary>
        public ISaisieVinBloqueService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// Permet de charger les vin à bloqué pour la liste de navigation 
        /// </summary>
        /// <param name="gestionErreur">Container avec potentiels messages d\'erreurs</param>
        /// <returns>Liste des résultat trouvés</returns>
        public virtual System.Collections.Generic.IList<VinBloqueListe> ChargerPourListeNavigation(out Lanlavik.Data.BusinessResult gestionErreur)
        {
            // BeforeCall runs outside the try, so if it throws, AfterCall is skipped and no remote
            // call is made. Each hook receives the method name as a literal, and that literal must
            // match the method if it is renamed.
            this.BeforeCall("ChargerPourListeNavigation");
            try
            {
                // Counts the failed attempts so far. It is 0 when OnExceptionCall sees the first
                // failure, 1 on the second, and so on, so the handler can cap retries by comparing
                // against it.
                int num = 0;
                // The loop has no bound of its own. It ends only on a return or on a rethrow, so
                // the number of retries depends entirely on when OnExceptionCall returns false.
                for (;;)
                {
                    try
                    {
                        // A successful attempt returns from inside the loop. The finally block
                        // still runs, so AfterCall fires once per public call, not once per
                        // attempt.
                        return this.InnerInterface.ChargerPourListeNavigation(out gestionErreur);
                    }
                    catch (System.Exception ex)
                    {
                        // A true result means the same call is sent again with the same arguments.
                        // A false result ends the loop by rethrowing.
                        if (this.OnExceptionCall(ex, num))
                        {
                            // This line is reached only before a retry, so num never counts the
                            // attempt that finally succeeds.
                            num++;
                        }
                        else
                        {
                            // The bare throw rethrows the original exception with its stack trace
                            // intact. The out parameter is never assigned on this path, which C#
                            // allows because the method exits by exception.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs after success and after the final rethrow alike. It does not run if
                // BeforeCall itself threw.
                this.AfterCall("ChargerPourListeNavigation");
            }
        }
        
        /// <summary>
        /// Permet de charger VinBloque  par Id 
        /// </summary>
        /// <param name="vinBloqueId">Id VinBloque recherché</param>
        /// <param name="gestionErreur">Container avec potentiels messages d\'erreurs</param>
        /// <returns>l\'VinBloque recherché</returns>
        public virtual VinBloque ChargerParId(System.Guid vinBloqueId, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            this.BeforeCall("ChargerParId");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // Follows the same retry pattern. gestionErreur is filled in by the
                        // attempt that succeeds, so business errors come back through it rather
                        // than as exceptions.
                        return this.InnerInterface.ChargerParId(vinBloqueId, out gestionErreur);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, num))
                        {
                            num++;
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
                this.AfterCall("ChargerParId");
            }
        }
        
        /// <summary>
        /// Permet de recuperer la liste des produits en vin bloqué provisoire dans la requete 
        /// </summary>
        /// <param name="gestionErreur">Container avec potentiels messages d\'erreurs</param>
        /// <returns>la liste des produits en vin bloqué provisoire de la requete</returns>
        public virtual System.Collections.Generic.IList<VinBloquePdt> ChargerListeVinBloquePdt(out Lanlavik.Data.BusinessResult gestionErreur)
        {
            this.BeforeCall("ChargerListeVinBloquePdt");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // A retry makes a fresh remote call, so the list returned comes from the
                        // last attempt only.
                        return this.InnerInterface.ChargerListeVinBloquePdt(out gestionErreur);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, num))
                        {
                            num++;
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
                this.AfterCall("ChargerListeVinBloquePdt");
            }
        }
        
        /// <summary>
        /// Permet d\'ajouter VinBloque  ajout outils compta 
        /// </summary>
        /// <param name="vinBloque">Entité à ajouter</param>
        /// <param name="vinBloqueId">Id de l\'entité inséré</param>
        /// <param name="nrPiece">Numéro de la pièce de l\'entité inséré</param>
        /// <param name="gestionErreur">Container avec potentiels messages d\'erreurs</param>
        public virtual void Ajouter(VinBloque vinBloque, out System.Guid vinBloqueId, out int nrPiece, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            this.BeforeCall("Ajouter");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // Each retry sends the full Ajouter call again. If an attempt fails after
                        // the service has already stored the entry, the service receives the same
                        // vinBloque once per attempt. vinBloqueId and nrPiece hold the values from
                        // the successful attempt.
                        this.InnerInterface.Ajouter(vinBloque, out vinBloqueId, out nrPiece, out gestionErreur);
                        // The method is void, so this return is what leaves the retry loop after
                        // success. Without it the call would repeat forever.
                        return;
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, num))
                        {
                            num++;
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
                this.AfterCall("Ajouter");
            }
        }
        
        /// <summary>
        /// Permet d\'ajouter le mise en VinBloque depuis la saisie de récolte 
        /// </summary>
        /// <param name="vinBloque">Entité à ajouter</param>
        /// <param name="vinBloqueId">Id de l\'entité inséré</param>
        /// <param name="gestionErreur">Container avec potentiels messages d\'erreurs</param>
        public virtual void AjouterDepuisRecolte(VinBloque vinBloque, out System.Guid vinBloqueId, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            this.BeforeCall("AjouterDepuisRecolte");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // Follows the same rule as Ajouter: every attempt sends the whole insert
                        // again, and vinBloqueId comes from the attempt that succeeds.
                        this.InnerInterface.AjouterDepuisRecolte(vinBloque, out vinBloqueId, out gestionErreur);
                        return;
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, num))
                        {
                            num++;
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
                this.AfterCall("AjouterDepuisRecolte");
            }
        }
        
        /// <summary>
        /// Méthode qui vérifie si il sera possible de valider le bloquage 
        /// - Solde sur la ligne en cours 
        /// </summary>
        /// <param name="societeId">Identifiant de la société</param>
        /// <param name="depotId">Identifiant du dépot</param>
        /// <param name="Id">Identifiant de l\'origine sélectionnée</param>
        /// <param name="produitId">Identifiant du produit sélectionné</param>
        /// <param name="millesimeId">Identifiant du millesime sélectionné</param>
        /// <param name="dtEcheance">Date d\'échéance sélectionnée</param>
        /// <param name="typeActionEnum">Type d\'action Définition pour savoir si on bloque ou divise une cuve, est utile dans le cadre d\'un ajout seulement</param>
        /// <param name="typeDeBlocageEnum">Type de blocage Blocage ou division Quantité ou puissance alcoolique</param>
        /// <param name="gestionErreur">Container avec potentiels messages d\'erreurs</param>
        /// <returns>Solde dans l\'unité principale , dans le cadre d\'une division nous renvoyons le solde en puissance alcoolique</returns>
        public virtual decimal ObtenirSolde(System.Guid societeId, System.Guid depotId, System.Guid Id, System.Guid produitId, System.Nullable<System.Guid> millesimeId, System.Nullable<System.DateTime> dtEcheance, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeActionEnum typeActionEnum, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeDeBlocageEnum typeDeBlocageEnum, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            this.BeforeCall("ObtenirSolde");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // All eight inputs are forwarded unchanged on every attempt. The nullable
                        // millesimeId and dtEcheance are passed as-is, null included, with no
                        // check made here.
                        return this.InnerInterface.ObtenirSolde(societeId, depotId, Id, produitId, millesimeId, dtEcheance, typeActionEnum, typeDeBlocageEnum, out gestionErreur);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, num))
                        {
                            num++;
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
                this.AfterCall("ObtenirSolde");
            }
        }
        
        /// <summary>
        /// Supprimer VinBloque  par Id 
        /// </summary>
        /// <param name="vinBloqueId">Id VinBloque à supprimer</param>
        /// <param name="gestionErreur">Container avec potentiels messages d\'erreurs</param>
        public virtual void SupprimerParId(System.Guid vinBloqueId, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            this.BeforeCall("SupprimerParId");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // A retried delete sends the same vinBloqueId again. The result of a
                        // second attempt, after a first attempt that removed the entry, depends on
                        // the service.
                        this.InnerInterface.SupprimerParId(vinBloqueId, out gestionErreur);
                        return;
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, num))
                        {
                            num++;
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
                this.AfterCall("SupprimerParId");
            }
        }
        
        /// <summary>
        /// Mettre à jour VinBloque  avec ajout outils compta 
        /// </summary>
        /// <param name="vinBloque">Entité à modifier</param>
        /// <param name="gestionErreur">Container avec potentiels messages d\'erreurs</param>
        public virtual void Modifier(VinBloque vinBloque, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            this.BeforeCall("Modifier");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // A failed attempt resends the same vinBloque instance. Changes made to it
                        // by the caller between attempts cannot happen, because the loop runs
                        // synchronously.
                        this.InnerInterface.Modifier(vinBloque, out gestionErreur);
                        return;
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, num))
                        {
                            num++;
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
                this.AfterCall("Modifier");
            }
        }
        
        /// <summary>
        /// Sends the whole list in a single remote call and retries it as one unit. There is no
        /// per-item retry and no per-item outcome beyond gestionErreur.
        /// </summary>
        public virtual void AjouterPlusieurs(System.Collections.Generic.List<VinBloque> listeVinBloque, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            this.BeforeCall("AjouterPlusieurs");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // The list reference is handed over unchanged. An empty or null list is
                        // passed to the service without any check here.
                        this.InnerInterface.AjouterPlusieurs(listeVinBloque, out gestionErreur);
                        return;
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, num))
                        {
                            num++;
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
                this.AfterCall("AjouterPlusieurs");
            }
        }
    }
}
