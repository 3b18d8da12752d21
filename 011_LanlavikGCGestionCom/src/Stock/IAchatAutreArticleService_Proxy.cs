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
    /// Service gerer l\'achat d\'article autre que: contenant, bouteille et produits vin 
    /// </summary>
    public class IAchatAutreArticleService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IAchatAutreArticleService>, IAchatAutreArticleService
    {
        
        /// <summary>
        /// The base class owns the channel to IAchatAutreArticleService, and the calls below reach
        /// it only through InnerInterface.
        /// </summary>
        public IAchatAutreArticleService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Permet d\'ajouter background l\'achat d\'article autre que: contenant, bouteille et produits vin ajout outils compta 
        /// </summary>
        /// <param name="achatAutreArticle">AchatAutreArticle à ajouter</param>
        /// <param name="exoComptaSocieNegociant">Permet d\'écrire le mouvemetn comptable dnas la bonne table en fonction</param>
        /// <param name="achatAutreArticleId">Identifiant du AchatAutreArticle crée</param>
        /// <param name="mvtStockId">Identifiant du mouvement de la facture</param>
        /// <param name="nrPiece">Numero de la pièce du mouvement</param>
        /// <param name="gestionErreurs">Container avec potentiels messages d\'erreurs</param>
        public virtual void Ajouter(AchatAutreArticle achatAutreArticle, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, out System.Guid achatAutreArticleId, out System.Guid mvtStockId, out int nrPiece, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            // BeforeCall runs before the try block, so an exception there skips both the remote
            // call and AfterCall.
            this.BeforeCall("Ajouter");
            try
            {
                // Counts the failed attempts and passes the count to OnExceptionCall, starting at
                // 0 for the first failure.
                int num = 0;
                // This loop repeats only while OnExceptionCall returns true. It has no limit of
                // its own.
                for (;;)
                {
                    try
                    {
                        // Each retry resends the purchase together with exoComptaSocieNegociant.
                        // An attempt that failed after the service stored the purchase results in
                        // a second add. achatAutreArticleId, mvtStockId and nrPiece come from the
                        // successful attempt.
                        this.InnerInterface.Ajouter(achatAutreArticle, exoComptaSocieNegociant, out achatAutreArticleId, out mvtStockId, out nrPiece, out gestionErreurs);
                        // Without this return the void call would loop again after success.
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
                            // are left unassigned on this path, as C# allows when a method exits
                            // by exception.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Called exactly once per public call, after success or after the final rethrow.
                this.AfterCall("Ajouter");
            }
        }
        
        /// <summary>
        /// Permet de modifier l\'achat d\'article autre que: contenant, bouteille et produits vin ajout outils compta 
        /// </summary>
        /// <param name="achatAutreArticle">AchatAutreArticle à modifier</param>
        /// <param name="exoComptaSocieNegociant">Permet d\'écrire le mouvemetn comptable dnas la bonne table en fonction</param>
        /// <param name="gestionErreurs">Container avec potentiels messages d\'erreurs</param>
        public virtual void Modifier(AchatAutreArticle achatAutreArticle, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("Modifier");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // The same entity and the same accounting target are resent unchanged on
                        // every attempt.
                        this.InnerInterface.Modifier(achatAutreArticle, exoComptaSocieNegociant, out gestionErreurs);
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
        /// Recuperer AchatAutreArticle  par Id 
        /// </summary>
        /// <param name="achatAutreArticleId">Id AchatAutreArticle recherché</param>
        /// <param name="gestionErreurs">Container avec potentiels messages d\'erreurs</param>
        /// <returns>l\'AchatAutreArticle recherché</returns>
        public virtual AchatAutreArticle ChargerParId(System.Guid achatAutreArticleId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("ChargerParId");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // Only the result of the successful attempt is returned. Earlier failures
                        // leave nothing behind in this proxy.
                        return this.InnerInterface.ChargerParId(achatAutreArticleId, out gestionErreurs);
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
        /// Supprimer l\'achat d\'article autre que: contenant, bouteille et produits vin par Id 
        /// </summary>
        /// <param name="achatAutreArticleId">Id AchatAutreArticle à supprimer</param>
        /// <param name="gestionErreur">Container avec potentiels messages d\'erreurs</param>
        public virtual void SupprimerParId(System.Guid achatAutreArticleId, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            this.BeforeCall("SupprimerParId");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // A retry resends the same id. The outcome of deleting an entry that may
                        // already be gone depends on the service.
                        this.InnerInterface.SupprimerParId(achatAutreArticleId, out gestionErreur);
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
        /// Recupere paramètres visuels pour la recuperation des information de paramatrage de l\'achat d\'article autre que: contenant, bouteille et produits vin 
        /// </summary>
        /// <param name="produitId">Produit</param>
        /// <param name="dernierFournisseurId">Dernier founisseur après acruelle choisi (OUT)</param>
        /// <param name="gestionErreur">Container avec potentiels messages d\'erreurs</param>
        public virtual void RecupererParamVisuel(System.Guid produitId, out System.Nullable<System.Guid> dernierFournisseurId, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            this.BeforeCall("RecupererParamVisuel");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // dernierFournisseurId is nullable, and null reaches the caller unchanged.
                        // It is set by the attempt that succeeds.
                        this.InnerInterface.RecupererParamVisuel(produitId, out dernierFournisseurId, out gestionErreur);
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
                // The string must match the method name so that the before and after hooks pair
                // up.
                this.AfterCall("RecupererParamVisuel");
            }
        }
    }
}
