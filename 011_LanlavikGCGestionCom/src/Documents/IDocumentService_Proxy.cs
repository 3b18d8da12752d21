/*
 * Relays every IDocumentService operation to the InnerInterface supplied by ServiceProxyBase,
 * adding no logic of its own. Every method follows one sequence: BeforeCall with the operation
 * name, then a loop that calls the inner method and asks OnExceptionCall after each exception
 * whether to retry, then AfterCall in a finally block. Return values and out parameters come
 * straight from the inner call that succeeded. The class declares no fields, so it carries nothing
 * from one call to the next.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
  /// <summary>
  /// Proxy pour la classe IDocumentService
  /// </summary>
  public class IDocumentService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IDocumentService>, IDocumentService, Lanlavik.ServiceModel.IServiceBase
  {
    /// <summary>
    /// Passes the four arguments straight to ServiceProxyBase; InnerInterface and the call hooks
    /// all come from the base, since this class declares no fields.
    /// </summary>
    public IDocumentService_Proxy(
        global::System.String endpointConfigurationName, 
        global::System.String wcfFileConfig, 
        Lanlavik.ServiceModel.ClientContextBase context, 
        Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
    {
      
    }

    /// <summary>
    /// This method has no result, so a normal return means one inner call completed, and an
    /// exception reaching the caller means OnExceptionCall declined a further retry.
    /// </summary>
    public virtual void InitialiserPreEnregistrement()
    {
      this.BeforeCall("InitialiserPreEnregistrement");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 base.InnerInterface.InitialiserPreEnregistrement();
				 // This return is what leaves the while (true) loop after a successful void call;
				 // without it, the inner method would be called again endlessly.
				 return;
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("InitialiserPreEnregistrement");
      }
    }
    
    
    /// <summary>
    /// The document and nine boolean flags are forwarded in declaration order. Swapping two
    /// consecutive booleans in the inner call would still compile, so the order here must match the
    /// contract exactly.
    /// </summary>
    public virtual void Sauver(
                global::Lanlavik.GC.GestionCom.Documents.Document documentASauver, 
                global::System.Boolean enTransfertTotal, 
                global::System.Boolean enDuplication, 
                global::System.Boolean enCreationAvoirDepuisFacture, 
                global::System.Boolean enregistrementPhysique, 
                global::System.Boolean ignorerRegenerationComptaMat, 
                global::System.Boolean ignorerRegenerationStocks, 
                global::System.Boolean conserverTitreMvt, 
                global::System.Boolean supprimerColisage, 
                global::System.Boolean transfererColisage, 
                out global::Lanlavik.Data.BusinessResult businessResult)
    {
      this.BeforeCall("Sauver");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 // The inner call assigns businessResult on each attempt, so after a retry the
				 // caller sees the value from the attempt that succeeded.
				 base.InnerInterface.Sauver(documentASauver, enTransfertTotal, enDuplication, enCreationAvoirDepuisFacture, enregistrementPhysique, ignorerRegenerationComptaMat, ignorerRegenerationStocks, conserverTitreMvt, supprimerColisage, transfererColisage, out businessResult);
				 return;
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("Sauver");
      }
    }
    
    /// <summary>
    /// Unlike Sauver, the outcome comes back as the return value rather than through an out
    /// parameter, and the proxy returns it unchanged.
    /// </summary>
    public virtual global::Lanlavik.Data.BusinessResult SauverTransfert(global::Lanlavik.GC.GestionCom.Documents.DocumentEnregTransfert documentEnregTransfert)
    {
      this.BeforeCall("SauverTransfert");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.SauverTransfert(documentEnregTransfert);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("SauverTransfert");
      }
    }
    
    /// <summary>
    /// Every attempt passes the same documentId and enTransfertTotal; the proxy keeps no record of
    /// what an earlier failed attempt did.
    /// </summary>
    public virtual void Supprimer(
                global::System.Guid documentId, 
                global::System.Boolean enTransfertTotal, 
                out global::Lanlavik.Data.BusinessResult businessResult)
    {
      this.BeforeCall("Supprimer");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 base.InnerInterface.Supprimer(documentId, enTransfertTotal, out businessResult);
				 return;
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("Supprimer");
      }
    }
    
    /// <summary>
    /// Two results come from one inner call: the document as the return value and businessResult
    /// through out. Both are taken from the same successful attempt.
    /// </summary>
    public virtual global::Lanlavik.GC.GestionCom.Documents.Document Charger(
                global::System.Guid documentId, 
                out global::Lanlavik.Data.BusinessResult businessResult)
    {
      this.BeforeCall("Charger");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.Charger(documentId, out businessResult);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("Charger");
      }
    }
    
    /// <summary>
    /// nrLigne is passed as given, with no range check in the proxy, and the Guid returned by the
    /// inner call is handed back as is.
    /// </summary>
    public virtual global::System.Guid DonnerMvtComptaMatDetailIdSuivantDocDetailId(
                global::System.Guid documentId, 
                global::System.Int32 nrLigne, 
                out global::Lanlavik.Data.BusinessResult businessResult)
    {
      this.BeforeCall("DonnerMvtComptaMatDetailIdSuivantDocDetailId");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.DonnerMvtComptaMatDetailIdSuivantDocDetailId(documentId, nrLigne, out businessResult);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("DonnerMvtComptaMatDetailIdSuivantDocDetailId");
      }
    }
    
    /// <summary>
    /// The three strings are forwarded without trimming or null checks, so how nr, typDoc and
    /// societeCode are matched depends entirely on the inner implementation.
    /// </summary>
    public virtual global::System.Guid GetDocumentId(
                global::System.String nr, 
                global::System.String typDoc, 
                global::System.String societeCode, 
                out global::Lanlavik.Data.BusinessResult br)
    {
      this.BeforeCall("GetDocumentId");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.GetDocumentId(nr, typDoc, societeCode, out br);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("GetDocumentId");
      }
    }
    
    /// <summary>
    /// Returns the inner Document and sets br from the same call; if OnExceptionCall refuses a
    /// retry, the exception propagates and nothing is returned.
    /// </summary>
    public virtual global::Lanlavik.GC.GestionCom.Documents.Document RecupererDocumentAttente(
                global::System.Guid documentId, 
                out global::Lanlavik.Data.BusinessResult br)
    {
      this.BeforeCall("RecupererDocumentAttente");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.RecupererDocumentAttente(documentId, out br);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("RecupererDocumentAttente");
      }
    }
    
    /// <summary>
    /// The result is returned directly, but the exception path still rethrows, so callers must
    /// handle both a returned BusinessResult and a thrown exception.
    /// </summary>
    public virtual global::Lanlavik.Data.BusinessResult SupprimerDocumentAttente(global::System.Guid documentId)
    {
      this.BeforeCall("SupprimerDocumentAttente");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.SupprimerDocumentAttente(documentId);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("SupprimerDocumentAttente");
      }
    }
    
    /// <summary>
    /// The same filtre object goes to every attempt; the list inside the returned BusinessResult is
    /// whatever the inner call produced, with no filtering added here.
    /// </summary>
    public virtual global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.List<global::Lanlavik.GC.GestionCom.Documents.DocumentListe>> RecupererListeDocumentAttenteFiltre(global::Lanlavik.GC.GestionCom.Documents.DocumentListeFiltre filtre)
    {
      this.BeforeCall("RecupererListeDocumentAttenteFiltre");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.RecupererListeDocumentAttenteFiltre(filtre);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("RecupererListeDocumentAttenteFiltre");
      }
    }
    
    /// <summary>
    /// A void call with an out result: the return after the inner call ends the loop, and br
    /// carries the outcome of that successful attempt.
    /// </summary>
    public virtual void MettreDocumentAttente(
                global::Lanlavik.GC.GestionCom.Documents.Document doc, 
                global::System.Guid caisseId, 
                global::System.Collections.Generic.List<global::Lanlavik.GC.GestionCom.Documents.HistoriqueOperation> listeHistorique, 
                global::Lanlavik.GC.Common.CommonCst.EtatSynchro etatSynchroId, 
                out global::Lanlavik.Data.BusinessResult br)
    {
      this.BeforeCall("MettreDocumentAttente");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 base.InnerInterface.MettreDocumentAttente(doc, caisseId, listeHistorique, etatSynchroId, out br);
				 return;
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("MettreDocumentAttente");
      }
    }
    
    /// <summary>
    /// Retry counting is per proxy call, so a purge that follows a failed MettreDocumentAttente
    /// starts again with a retry count of zero.
    /// </summary>
    public virtual void PurgerDocumentAttente(
                global::System.Guid caisseId, 
                out global::Lanlavik.Data.BusinessResult br)
    {
      this.BeforeCall("PurgerDocumentAttente");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 base.InnerInterface.PurgerDocumentAttente(caisseId, out br);
				 return;
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("PurgerDocumentAttente");
      }
    }
    
    /// <summary>
    /// The count comes from the inner call unchanged; the proxy does not cache it, so two calls for
    /// the same caisseId each reach InnerInterface.
    /// </summary>
    public virtual global::System.Int32 DonnerNombreDocumentAttente(
                global::System.Guid caisseId, 
                out global::Lanlavik.Data.BusinessResult br)
    {
      this.BeforeCall("DonnerNombreDocumentAttente");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.DonnerNombreDocumentAttente(caisseId, out br);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("DonnerNombreDocumentAttente");
      }
    }
    
    /// <summary>
    /// docId is forwarded directly; BeforeCall and AfterCall bracket the whole retry loop, so the
    /// hooks see one call however many attempts are made.
    /// </summary>
    public virtual global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.List<global::Lanlavik.GC.GestionCom.Documents.DocumentDetailListe>> RecupererListeDocumentDetailAttente(global::System.Guid docId)
    {
      this.BeforeCall("RecupererListeDocumentDetailAttente");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.RecupererListeDocumentDetailAttente(docId);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("RecupererListeDocumentDetailAttente");
      }
    }
    
    /// <summary>
    /// listeId and both enum arguments go to the inner call unchanged, and br is set by the same
    /// attempt that produces the returned list.
    /// </summary>
    public virtual global::System.Collections.Generic.List<global::Lanlavik.GC.GestionCom.Documents.DocumentBase> ChargerListeDocumentBaseParId(
                global::System.Collections.Generic.List<global::System.Guid> listeId, 
                global::Lanlavik.GC.GestionCom.Documents.DocumentChargementEnum documentChargement, 
                global::Lanlavik.GC.GestionCom.Documents.DocumentDetailChargementEnum documentDetailChargement, 
                out global::Lanlavik.Data.BusinessResult br)
    {
      this.BeforeCall("ChargerListeDocumentBaseParId");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.ChargerListeDocumentBaseParId(listeId, documentChargement, documentDetailChargement, out br);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("ChargerListeDocumentBaseParId");
      }
    }
    
    /// <summary>
    /// The dictionary is returned exactly as the inner call built it; an empty or null result
    /// reaches the caller without any check here.
    /// </summary>
    public virtual global::System.Collections.Generic.Dictionary<global::System.Guid, global::System.Guid> ObtenirDocumentParSSCC(
                global::System.String sscc, 
                out global::Lanlavik.Data.BusinessResult br)
    {
      this.BeforeCall("ObtenirDocumentParSSCC");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.ObtenirDocumentParSSCC(sscc, out br);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("ObtenirDocumentParSSCC");
      }
    }
    
    /// <summary>
    /// Shares its shape with SynchroniserDocumentVrac: the same argument type, hooks and retry
    /// loop. The two differ only in the inner method called and the name given to BeforeCall and
    /// AfterCall.
    /// </summary>
    public virtual global::Lanlavik.Data.BusinessResult SynchroniserDocument(global::Lanlavik.GC.Cuverie.SynchronisationERP.SynchroCuveElement synchroCuveElement)
    {
      this.BeforeCall("SynchroniserDocument");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.SynchroniserDocument(synchroCuveElement);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("SynchroniserDocument");
      }
    }
    
    public virtual global::Lanlavik.Data.BusinessResult SynchroniserDocumentVrac(global::Lanlavik.GC.Cuverie.SynchronisationERP.SynchroCuveElement synchroCuveElement)
    {
      this.BeforeCall("SynchroniserDocumentVrac");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.SynchroniserDocumentVrac(synchroCuveElement);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("SynchroniserDocumentVrac");
      }
    }
    
    /// <summary>
    /// The history list and the three identifiers go to the inner call together, so a retry resends
    /// the whole list with the same etatSynchroId.
    /// </summary>
    public virtual global::Lanlavik.Data.BusinessResult SauverHistoriqueOperationDocument(
                global::System.Collections.Generic.List<global::Lanlavik.GC.GestionCom.Documents.HistoriqueOperation> listeHistoriqueOperation, 
                global::System.Guid entrepriseFacturanteId, 
                global::System.Guid siteId, 
                global::Lanlavik.GC.Common.CommonCst.EtatSynchro etatSynchroId)
    {
      this.BeforeCall("SauverHistoriqueOperationDocument");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.SauverHistoriqueOperationDocument(listeHistoriqueOperation, entrepriseFacturanteId, siteId, etatSynchroId);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("SauverHistoriqueOperationDocument");
      }
    }
    
    /// <summary>
    /// leFiltre is forwarded as is, and the returned BusinessResult wraps the list produced by the
    /// inner call, with no paging or sorting added by the proxy.
    /// </summary>
    public virtual global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.List<global::Lanlavik.GC.GestionCom.Documents.HistoriqueOperation>> ChargerListeHistoriqueOperationDocumentFiltre(global::Lanlavik.GC.GestionCom.Documents.HistoriqueOperationFiltre leFiltre)
    {
      this.BeforeCall("ChargerListeHistoriqueOperationDocumentFiltre");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.ChargerListeHistoriqueOperationDocumentFiltre(leFiltre);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("ChargerListeHistoriqueOperationDocumentFiltre");
      }
    }
    
    /// <summary>
    /// Takes no arguments, so every retry makes an identical inner call; only OnExceptionCall's
    /// decision on the retry count limits the attempts.
    /// </summary>
    public virtual global::Lanlavik.Data.BusinessResult<global::System.Collections.Generic.List<global::Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe>> ChargerListeDocumentSupprime()
    {
      this.BeforeCall("ChargerListeDocumentSupprime");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.ChargerListeDocumentSupprime();
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("ChargerListeDocumentSupprime");
      }
    }
    
    /// <summary>
    /// Saves a single record, while SauverListeDocumentSupprime below takes a list with the same
    /// siteId. Both forward their arguments unchanged and return the inner BusinessResult.
    /// </summary>
    public virtual global::Lanlavik.Data.BusinessResult SauverDocumentSupprime(
                global::Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe documentAEnregistrer, 
                global::System.Guid siteId)
    {
      this.BeforeCall("SauverDocumentSupprime");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.SauverDocumentSupprime(documentAEnregistrer, siteId);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        this.AfterCall("SauverDocumentSupprime");
      }
    }
    
    /// <summary>
    /// The list is passed as one argument to a single inner call per attempt, so a retry resends
    /// the entire list rather than only the items after a failure point.
    /// </summary>
    public virtual global::Lanlavik.Data.BusinessResult SauverListeDocumentSupprime(
                global::System.Collections.Generic.List<global::Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe> listeDocumentsAEnregistrer, 
                global::System.Guid siteId)
    {
      this.BeforeCall("SauverListeDocumentSupprime");
      try
      {
		int __retryCount = 0;
		while (true)
		{
			try
			{
				 return base.InnerInterface.SauverListeDocumentSupprime(listeDocumentsAEnregistrer, siteId);
			}
			catch (global::System.Exception __ex)
			{
				if (this.OnExceptionCall(__ex, __retryCount))
				   __retryCount ++;
				else
					throw;
			}
		}
      }
      finally
      {
        // The last hook of the class runs once, whether the list save returned or the exception
        // was rethrown.
        this.AfterCall("SauverListeDocumentSupprime");
      }
    }
  }
}
