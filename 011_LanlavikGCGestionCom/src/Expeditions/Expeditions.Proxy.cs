/*
 * Client proxy for IExpeditionService: every member passes its arguments unchanged to the base
 * proxy's InnerInterface and returns the result and out values as they come back. Each call is
 * framed by BeforeCall and AfterCall carrying the method name, and AfterCall sits in a finally
 * block so it runs on success and when an exception escapes. In between, a failed inner call goes
 * to OnExceptionCall with the zero-based attempt number: true repeats the identical call, false
 * rethrows. The class declares no fields, and no member here requires another to be called first.
 */
namespace Lanlavik.GC.GestionCom.Expeditions

{	
	/// <summary>
	/// Implements IExpeditionService and IServiceBase by delegation, so it can stand wherever the
	/// interface is expected. Every member is virtual, so behaviour around a single operation can
	/// be added by overriding it.
	/// </summary>
	public class IExpeditionService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IExpeditionService>, IExpeditionService, global::Lanlavik.ServiceModel.IServiceBase
	{
		/// <summary>
		/// All four arguments go to ServiceProxyBase unchanged; the endpoint configuration name and
		/// config file path are not checked here.
		/// </summary>
		public IExpeditionService_Proxy(string endpointConfigurationName, string wcfFileConfig, global::Lanlavik.ServiceModel.ClientContextBase context, global::Lanlavik.ServiceModel.ServiceProvider serviceProvider) : base(endpointConfigurationName,wcfFileConfig,context,serviceProvider) {}
		public virtual void InitialiserPreEnregistrementDocument() {
			base.BeforeCall("InitialiserPreEnregistrementDocument");
			try
			{
				// attempt is local to each call, so every new call starts at 0 regardless of
				// earlier failures.
				int attempt = 0;
				while (true) {
					try {
						base.InnerInterface.InitialiserPreEnregistrementDocument();
						// This return is needed to leave while (true): a void call has no value to
						// return, and without it a successful call would repeat forever.
						return;
					}
					catch (global::System.Exception exception) {
						// Example: the first try throws and OnExceptionCall(ex, 0) returns true,
						// so attempt becomes 1. The second try throws and OnExceptionCall(ex, 1)
						// returns false, so that second exception is rethrown and AfterCall runs
						// once.
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("InitialiserPreEnregistrementDocument");
			}
		}

		public virtual Expedition ChargerParId(System.Guid expeId, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("ChargerParId");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// br is assigned by the inner call on each attempt; if the last attempt
						// throws, the caller receives the exception and never sees br.
						return base.InnerInterface.ChargerParId(expeId, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("ChargerParId");
			}
		}

		public virtual Expedition ChargerExpeditionParId(System.Guid id, System.Collections.Generic.List<System.Guid> listeDocumentId, ExpeditionChargementEnum expeditionChargement, out bool estPaletteMultiDocAvecDocNonSelectionne, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("ChargerExpeditionParId");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// Both out values come from the same inner call, so
						// estPaletteMultiDocAvecDocNonSelectionne and br always describe one
						// attempt, never a mix of two.
						return base.InnerInterface.ChargerExpeditionParId(id, listeDocumentId, expeditionChargement, out estPaletteMultiDocAvecDocNonSelectionne, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("ChargerExpeditionParId");
			}
		}

		public virtual System.Collections.Generic.List<Expedition> ChargerListeExpeditionParId(System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.List<System.Guid>> dicExpeditionIdDocuments, ExpeditionChargementEnum expeditionChargement, out bool estPaletteMultiDocAvecDocNonSelectionne, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("ChargerListeExpeditionParId");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// The dictionary of expedition ids to document id lists is passed by
						// reference as received; the proxy neither copies nor inspects it.
						return base.InnerInterface.ChargerListeExpeditionParId(dicExpeditionIdDocuments, expeditionChargement, out estPaletteMultiDocAvecDocNonSelectionne, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("ChargerListeExpeditionParId");
			}
		}

		public virtual int Sauver(Expedition expedition, bool validerTransaction, bool fusionExpedition, System.Collections.Generic.List<Lanlavik.GC.GestionCom.Documents.DocumentBase> listeDocumentsSupprimes, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("Sauver");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// An approved retry sends the same expedition with the same
						// validerTransaction and fusionExpedition flags again. The int result is
						// whatever the successful attempt returned.
						return base.InnerInterface.Sauver(expedition, validerTransaction, fusionExpedition, listeDocumentsSupprimes, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("Sauver");
			}
		}

		public virtual Expedition ChargerParNumeroExpedition(int numeroExpedition, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("ChargerParNumeroExpedition");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// numeroExpedition is passed through unchecked, so zero or negative
						// numbers reach the inner service as given.
						return base.InnerInterface.ChargerParNumeroExpedition(numeroExpedition, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("ChargerParNumeroExpedition");
			}
		}

		public virtual void SupprimerDocument(GC.GestionCom.Documents.DocumentBase document, System.Guid expeditionId, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("SupprimerDocument");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// The inner call receives both the document object and the expedition id;
						// the proxy does not check that they belong together.
						base.InnerInterface.SupprimerDocument(document, expeditionId, out br);
						return;
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("SupprimerDocument");
			}
		}

		public virtual void SupprimerDocumentToutesExpeditions(System.Guid documentId, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("SupprimerDocumentToutesExpeditions");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// Only the document id is sent here, whereas SupprimerDocument also names
						// one expedition.
						base.InnerInterface.SupprimerDocumentToutesExpeditions(documentId, out br);
						return;
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("SupprimerDocumentToutesExpeditions");
			}
		}

		public virtual System.Collections.Generic.List<ExpeditionListe> ChargerListeExpeditionLookup(System.Collections.Generic.List<System.Guid> listeDocumentId, bool chargerTout, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("ChargerListeExpeditionLookup");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// chargerTout is forwarded alongside the id list, and a null or empty list
						// is passed through without a check.
						return base.InnerInterface.ChargerListeExpeditionLookup(listeDocumentId, chargerTout, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("ChargerListeExpeditionLookup");
			}
		}

		public virtual FournisseurColisage RenseignerFournisseurColisageDonnees(System.Collections.Generic.List<System.Guid> produits, System.Collections.Generic.List<System.Guid> emballages, System.Collections.Generic.List<System.Guid> conditionnements, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("RenseignerFournisseurColisageDonnees");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// The three id lists go through untouched, with no check on their lengths
						// or for null.
						return base.InnerInterface.RenseignerFournisseurColisageDonnees(produits, emballages, conditionnements, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("RenseignerFournisseurColisageDonnees");
			}
		}

		public virtual System.Collections.Generic.List<int> ChargerListeNrParId(System.Collections.Generic.List<System.Guid> listeId, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("ChargerListeNrParId");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// A failed attempt returns nothing, so a retry leaves no partial list in
						// the caller's hands; only the successful attempt's list is returned.
						return base.InnerInterface.ChargerListeNrParId(listeId, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("ChargerListeNrParId");
			}
		}

		public virtual System.Collections.Generic.List<Colisage> ColiserUnDocument(GC.GestionCom.Documents.DocumentBase document, bool garderColisageManuel, bool enregistrerColisage, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("ColiserUnDocument");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// The two flags, garderColisageManuel and enregistrerColisage, reach the
						// inner call unchanged on every attempt.
						return base.InnerInterface.ColiserUnDocument(document, garderColisageManuel, enregistrerColisage, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("ColiserUnDocument");
			}
		}

		public virtual void SupprimerColisageParDocument(System.Guid documentId, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("SupprimerColisageParDocument");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// As in every void member, success ends through the explicit return below,
						// not through a value.
						base.InnerInterface.SupprimerColisageParDocument(documentId, out br);
						return;
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("SupprimerColisageParDocument");
			}
		}

		public virtual System.Collections.Generic.List<Colisage> ChargerListeColisageSuivantDocuments(System.Collections.Generic.List<System.Guid> listeDocumentId, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("ChargerListeColisageSuivantDocuments");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						return base.InnerInterface.ChargerListeColisageSuivantDocuments(listeDocumentId, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("ChargerListeColisageSuivantDocuments");
			}
		}

		public virtual bool DupliquerColisageDocument(System.Guid documentOrigineId, GC.GestionCom.Documents.Document documentDestination, System.Collections.Generic.List<Lanlavik.GC.GestionCom.Documents.InfosLieesDocDetail> infosLieesDocDetail, out Lanlavik.Data.BusinessResult brExpedition) {
			base.BeforeCall("DupliquerColisageDocument");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// The out parameter here is named brExpedition, but it is filled the same
						// way as br in the other members.
						return base.InnerInterface.DupliquerColisageDocument(documentOrigineId, documentDestination, infosLieesDocDetail, out brExpedition);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("DupliquerColisageDocument");
			}
		}

		public virtual System.Collections.Generic.List<System.Guid> ChargerExpeditionsIdParDocumentsId(System.Collections.Generic.List<System.Guid> listeDocumentsId, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("ChargerExpeditionsIdParDocumentsId");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						return base.InnerInterface.ChargerExpeditionsIdParDocumentsId(listeDocumentsId, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("ChargerExpeditionsIdParDocumentsId");
			}
		}

		public virtual int IncrementerNSeqEtRenvoyer(System.Guid societeId, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("IncrementerNSeqEtRenvoyer");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// Each attempt is a separate inner call, so if OnExceptionCall approves a
						// retry, the increment is requested again for the same societeId.
						return base.InnerInterface.IncrementerNSeqEtRenvoyer(societeId, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("IncrementerNSeqEtRenvoyer");
			}
		}

		public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum> ChargerTypeDocumentExpeditions(System.Collections.Generic.List<System.Guid> listeExpeditionsId, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("ChargerTypeDocumentExpeditions");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// The list holds DocumentCst.TypeDocumentEnum values exactly as the inner
						// call returned them.
						return base.InnerInterface.ChargerTypeDocumentExpeditions(listeExpeditionsId, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("ChargerTypeDocumentExpeditions");
			}
		}

		public virtual bool VerifierUtilisationSSCC(string nrSeq, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("VerifierUtilisationSSCC");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// nrSeq is sent as a string with no trimming or format check.
						return base.InnerInterface.VerifierUtilisationSSCC(nrSeq, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				base.AfterCall("VerifierUtilisationSSCC");
			}
		}

		public virtual System.Collections.Generic.List<ExpeditionListe> ChargerListeExpeditionLookupFiltre(ExpeditionLookupFilter filtre, out Lanlavik.Data.BusinessResult br) {
			base.BeforeCall("ChargerListeExpeditionLookupFiltre");
			try
			{
				int attempt = 0;
				while (true) {
					try {
						// Unlike ChargerListeExpeditionLookup, the criteria travel in a single
						// ExpeditionLookupFilter object, which is forwarded without inspection.
						return base.InnerInterface.ChargerListeExpeditionLookupFiltre(filtre, out br);
					}
					catch (global::System.Exception exception) {
						if (base.OnExceptionCall(exception, attempt)) {
				            attempt++;
						}
				        else {
				            throw;
						}
					}
				}
			} finally {
				// Runs after the final attempt only, not after each failed one, so each caller
				// request produces exactly one BeforeCall/AfterCall pair.
				base.AfterCall("ChargerListeExpeditionLookupFiltre");
			}
		}
	}
}
