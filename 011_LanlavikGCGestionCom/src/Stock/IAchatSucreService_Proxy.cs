namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.ServiceModel;
    using Lanlavik.ComptaMat.Stock.Entities;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    
    /// <summary>
    /// Service gerer l\'achat de sucre 
    /// </summary>
    public class IAchatSucreService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IAchatSucreService>, IAchatSucreService
    {
        
        /// <summary>
        /// The base class owns the channel to IAchatSucreService, and every call goes through
        /// InnerInterface.
        /// </summary>
        public IAchatSucreService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Permet d\'ajouter background l\'achat de sucre ajout outils compta 
        /// </summary>
        /// <param name="achatSucre">AchatSucre à ajouter</param>
        /// <param name="exoComptaSocieNegociant">Permet d\'écrire le mouvemetn comptable dnas la bonne table en fonction</param>
        /// <param name="estCuveAutonome">Obligation par rapport aux cuveAutonome param entreprise</param>
        /// <param name="achatSucreId">Identifiant du AchatSucre crée</param>
        /// <param name="mvtStockId">Identifiant du mouvement de la facture</param>
        /// <param name="nrPiece">Numero de la pièce du mouvement</param>
        /// <param name="gestionErreurs">Container avec potentiels messages d\'erreurs</param>
        public virtual void Ajouter(AchatSucre achatSucre, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, bool estCuveAutonome, out System.Guid achatSucreId, out System.Guid mvtStockId, out int nrPiece, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            // BeforeCall sits outside the try. A failure there skips both the remote call and
            // AfterCall.
            this.BeforeCall("Ajouter");
            try
            {
                // Counts the failures so far and is passed to OnExceptionCall, starting at 0.
                int num = 0;
                // Retries are unbounded here. Only OnExceptionCall ends the loop, by returning
                // false.
                for (;;)
                {
                    try
                    {
                        // estCuveAutonome and exoComptaSocieNegociant are resent unchanged on each
                        // attempt. A retry sends the whole add again, so a purchase the service
                        // stored before the failure is added again. The ids and nrPiece come from
                        // the successful attempt.
                        this.InnerInterface.Ajouter(achatSucre, exoComptaSocieNegociant, estCuveAutonome, out achatSucreId, out mvtStockId, out nrPiece, out gestionErreurs);
                        // This return is the only exit from the loop after success.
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
                            // The bare throw keeps the original stack trace. The out parameters
                            // stay unassigned on this path.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs once per public call, after success or after the final rethrow.
                this.AfterCall("Ajouter");
            }
        }
        
        /// <summary>
        /// Permet de modifier l\'achat de sucre ajout outils compta 
        /// </summary>
        /// <param name="achatSucre">AchatSucre à modifier</param>
        /// <param name="exoComptaSocieNegociant">Permet d\'écrire le mouvemetn comptable dnas la bonne table en fonction</param>
        /// <param name="estCuveAutonome">Obligation par rapport aux cuveAutonome param entreprise</param>
        /// <param name="mvtComptaMatId">Id du mouvement créée</param>
        /// <param name="gestionErreurs">Container avec potentiels messages d\'erreurs</param>
        public virtual void Modifier(AchatSucre achatSucre, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, bool estCuveAutonome, out System.Guid mvtComptaMatId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("Modifier");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // mvtComptaMatId comes from the successful attempt. Each retry resends the
                        // modification in full.
                        this.InnerInterface.Modifier(achatSucre, exoComptaSocieNegociant, estCuveAutonome, out mvtComptaMatId, out gestionErreurs);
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
        /// Recuperer AchatSucre  par Id 
        /// </summary>
        /// <param name="achatSucreId">Id AchatSucre recherché</param>
        /// <param name="gestionErreurs">Container avec potentiels messages d\'erreurs</param>
        /// <returns>l\'AchatSucre recherché</returns>
        public virtual AchatSucre ChargerParId(System.Guid achatSucreId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("ChargerParId");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // Returns the entity read by the last, successful attempt.
                        return this.InnerInterface.ChargerParId(achatSucreId, out gestionErreurs);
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
        /// Supprimer l\'achat de sucre 
        /// </summary>
        /// <param name="achatSucre">AchatSucre à supprimer</param>
        /// <param name="gestionErreur">Container avec potentiels messages d\'erreurs</param>
        public virtual void Supprimer(AchatSucre achatSucre, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            this.BeforeCall("Supprimer");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // The delete takes the whole AchatSucre, not an id, and the same instance
                        // is resent on every retry.
                        this.InnerInterface.Supprimer(achatSucre, out gestionErreur);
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
                this.AfterCall("Supprimer");
            }
        }
        
        /// <summary>
        /// Recupere paramètres visuels pour la recuperation des information de paramatrage de l\'achat de sucre 
        /// </summary>
        /// <param name="estLogicielViticoleSeul">Logiciel viticole contrôle</param>
        /// <param name="produitId">Produit (OUT)</param>
        /// <param name="dernierFournisseurId">Dernier founisseur après acruelle choisi (OUT)</param>
        /// <param name="gestionErreur">Container avec potentiels messages d\'erreurs</param>
        public virtual void RecupererParamVisuel(bool estLogicielViticoleSeul, out System.Guid produitId, out System.Nullable<System.Guid> dernierFournisseurId, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            this.BeforeCall("RecupererParamVisuel");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // produitId is a non-nullable out value, while dernierFournisseurId may
                        // come back null. Both are set only by the attempt that succeeds.
                        this.InnerInterface.RecupererParamVisuel(estLogicielViticoleSeul, out produitId, out dernierFournisseurId, out gestionErreur);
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
                // The hook name must stay equal to the method name so that BeforeCall and
                // AfterCall pair up.
                this.AfterCall("RecupererParamVisuel");
            }
        }
    }
}
