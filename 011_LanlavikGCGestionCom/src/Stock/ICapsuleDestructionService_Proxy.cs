namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.ServiceModel;
    using Lanlavik.ComptaMat.Cave.Entities;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    
    /// <summary>
    /// Service gerer utiliser pour la saisie de capsule de destrucction 
    /// </summary>
    public class ICapsuleDestructionService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ICapsuleDestructionService>, ICapsuleDestructionService
    {
        
        /// <summary>
        /// The endpoint name and configuration file are passed to the base class, which resolves
        /// the channel for ICapsuleDestructionService.
        /// </summary>
        public ICapsuleDestructionService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Permet de modifier la saisie de capsule de destrucction avec ajout outils compta 
        /// </summary>
        /// <param name="capsuleDestruction">CapsuleDestruction à modifier</param>
        /// <param name="exoComptaMatNegociant">Permet d\'écrire le mouvemetn comptable dnas la bonne table en fonction</param>
        /// <param name="gestionErreurs">Container avec potentiels messages d\'erreurs</param>
        public virtual void Modifier(CapsuleDestruction capsuleDestruction, Lanlavik.GC.Common.ExoComptaMat exoComptaMatNegociant, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            // The hook name is the method name as a literal. BeforeCall is outside the try, so a
            // failure there skips AfterCall.
            this.BeforeCall("Modifier");
            try
            {
                // Counts the failures so far and is handed to OnExceptionCall. It starts at 0 for
                // the first failure.
                int num = 0;
                // The loop has no retry limit of its own. Only a false result from OnExceptionCall
                // stops the retries.
                for (;;)
                {
                    try
                    {
                        // exoComptaMatNegociant is resent unchanged on every attempt, so every
                        // attempt targets the same accounting table.
                        this.InnerInterface.Modifier(capsuleDestruction, exoComptaMatNegociant, out gestionErreurs);
                        // Leaves the loop after success. The finally block then runs AfterCall
                        // once.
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
                            // Rethrows the original exception. gestionErreurs stays unassigned on
                            // this path.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs once per public call, whether the call succeeded or the last attempt
                // failed.
                this.AfterCall("Modifier");
            }
        }
        
        /// <summary>
        /// Sauver saisie de capsule de destrucction ajout outils compta 
        /// </summary>
        /// <param name="capsuleDestructionASauver">CapsuleDestruction à sauver</param>
        /// <param name="exoComptaMatNegociant">Permet d\'écrire le mouvemetn comptable dnas la bonne table en fonction</param>
        /// <param name="idNouvCapsuleDestruction">Id de la nouvelle CapsuleDestruction créée</param>
        /// <param name="mvtStockId">Identifiant du mouvement de la facture</param>
        /// <param name="nrPiece">Numero de la pièce du mouvement</param>
        /// <param name="gestionErreurs">Container avec potentiels messages d\'erreurs</param>
        public virtual void Sauver(CapsuleDestruction capsuleDestructionASauver, Lanlavik.GC.Common.ExoComptaMat exoComptaMatNegociant, out System.Guid idNouvCapsuleDestruction, out System.Guid mvtStockId, out int nrPiece, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("Sauver");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // A retry sends the whole save again. If the service completed an earlier
                        // attempt before the failure was seen, the save is repeated. The three ids
                        // and nrPiece come from the successful attempt.
                        this.InnerInterface.Sauver(capsuleDestructionASauver, exoComptaMatNegociant, out idNouvCapsuleDestruction, out mvtStockId, out nrPiece, out gestionErreurs);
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
                this.AfterCall("Sauver");
            }
        }
        
        /// <summary>
        /// Recuperer CapsuleDestruction  par Id   utilisé pour derrière la suppression d\'un CapsuleDestruction 
        /// </summary>
        /// <param name="capsuleDestructionId">Id CapsuleDestruction à recupérer</param>
        /// <param name="gestionErreurs">Container avec potentiels messages d\'erreurs</param>
        /// <returns>l\'CapsuleDestruction recherché</returns>
        public virtual CapsuleDestruction ChargerSuivantId(System.Guid capsuleDestructionId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("ChargerSuivantId");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // The returned entity comes from the last attempt, which is the only one
                        // that succeeded.
                        return this.InnerInterface.ChargerSuivantId(capsuleDestructionId, out gestionErreurs);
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
                this.AfterCall("ChargerSuivantId");
            }
        }
        
        /// <summary>
        /// Supprimer CapsuleDestruction  par Id 
        /// </summary>
        /// <param name="capsuleDestructionId">Id CapsuleDestruction à supprimer</param>
        /// <param name="gestionErreurs">Container avec potentiels messages d\'erreurs</param>
        public virtual void SupprimerSuivantId(System.Guid capsuleDestructionId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("SupprimerSuivantId");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // A retried delete resends the same capsuleDestructionId. How a repeat is
                        // handled is up to the service.
                        this.InnerInterface.SupprimerSuivantId(capsuleDestructionId, out gestionErreurs);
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
                this.AfterCall("SupprimerSuivantId");
            }
        }
    }
}
