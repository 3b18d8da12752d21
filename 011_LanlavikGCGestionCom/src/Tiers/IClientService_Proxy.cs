/// <summary>
/// Classe qui génère les méthodes du proxie client WCF comprenant les retry des exceptions de type communications.
/// Pour en savoir plus sur les proxies WCF et le retry: http://msdn.microsoft.com/en-us/library/ff323425(v=vs.100).aspx
/// </summary>
namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;
	using System.Collections.Generic;
	using System.ServiceModel;
	using System.Security.Permissions;
	using Lanlavik.Data;
	using Lanlavik.IP.Data;	
	using Lanlavik.GC.Common.Entities;
	using Lanlavik.ServiceModel;
	using Lanlavik.ServiceModel.Runtime.Proxies;
	using Lanlavik.GC.GestionCom.Contracts.Proxies;
	using Lanlavik.ComptaMat.Entities;
	using Lanlavik.CFGIP.General.Tiers;
	using Lanlavik.CFGIP.General.Entities.Database;
	using Lanlavik.GC.GestionCom.Client.Entities;
	using Lanlavik.GC.Cuverie.Entities;
	using Lanlavik.CFGIP.General.Parametres.Tiers;
	
	
    /// <summary>
	/// Proxie client généré au niveau du contrat réellement utilisé côté serveur et qui contient la logique des appels retry et du lancement 
	/// des méthodes génériques de tracing.
    /// </summary>
    public  class IClientService_Proxy : ServiceProxyBase<Lanlavik.GC.GestionCom.Tiers.IClientService>,IClientService
    {
		/// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="endpointConfigurationName">Le nom de la configuration de l'endpoint utilisé pour ce proxy</param>
        /// <param name="wcfFileConfig">le chemin absolu vers le fichier de configuration parent du fichier wcfClient;
        /// param inutilisé, conservé pour la retro compatibilite</param>
        /// <param name="context">le contexte dans lequel s'execute l'application serveur</param>
        /// <param name="serviceProvider">Le serviceProvider créé par le processus à l'origine de la création du proxy</param>
        public IClientService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) :
        base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {}
		
		/// <summary>
			/// ChargerClientParId
			/// </summary>
			/// <param name="clientId"></param>
			/// <param name="infosACharger"></param>
			/// <returns></returns>
			public virtual BusinessResult<System.Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientParId(System.Guid clientId, Lanlavik.GC.GestionCom.Tiers.InfosAChargerClientEnum infosACharger) {
				// BeforeCall runs outside the try, so if it throws, neither the service call nor
				// AfterCall runs. Keep it ahead of the try so the hooks stay paired: AfterCall
				// only runs when BeforeCall completed.
				this.BeforeCall("ChargerClientParId");
		// This try/finally wraps the whole retry loop, so each public call gets exactly one
		// BeforeCall/AfterCall pair, however many attempts are made inside.
		try
		{
        // The count of failed attempts so far. It starts at 0 for every public call and is never
        // shared between calls, so each call gets its full retry allowance.
        int currentRetry = 0;
		
        // This loop has no exit condition of its own. It ends only when the service returns or an
        // exception is rethrown. The number of attempts depends entirely on what OnExceptionCall
        // decides for each currentRetry value.
        for (;;)
        {
			try
			{
				// Every attempt resends the same arguments through InnerInterface. The result is
				// returned as is, without inspection; a failed BusinessResult is not an exception
				// and is never retried.
				return InnerInterface.ChargerClientParId(clientId, infosACharger);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					// The count goes up only after OnExceptionCall has seen the old value. The
					// first failure is reported with 0, the second with 1, and so on.
					currentRetry++;
				}
				else
				{
					// A bare throw keeps the original exception and its stack trace. Use it
					// instead of "throw ex" so callers still see where the service call failed.
					throw;
				}
			}
		}
			
		}
		finally
		{
			// This runs on success, after the last rethrow, and after any exception from
			// BeforeCall-free paths inside the try. Keep the name passed here equal to the one
			// given to BeforeCall, or the hooks cannot pair the two calls.
			this.AfterCall("ChargerClientParId");
		}
		
			}
		/// <summary>
			/// ChargerListeClientIdPourDuplication
			/// </summary>
			/// <returns></returns>
			public virtual BusinessResult<List<System.Guid>> ChargerListeClientIdPourDuplication() {
				// Same pattern as ChargerClientParId. This operation takes no arguments, so a
				// retry repeats the identical request.
				this.BeforeCall("ChargerListeClientIdPourDuplication");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.ChargerListeClientIdPourDuplication();
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerListeClientIdPourDuplication");
		}
		
			}
		/// <summary>
			/// ChargerListeClientsPourDuplication
			/// </summary>
			/// <param name="listeId"></param>
			/// <returns></returns>
			public virtual BusinessResult<List<ClientSaisie>> ChargerListeClientsPourDuplication(List<System.Guid> listeId) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerListeClientsPourDuplication");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				// The same listeId instance is sent on every attempt. Changing it between attempts
				// from another thread would change what a retry sends.
				return InnerInterface.ChargerListeClientsPourDuplication(listeId);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerListeClientsPourDuplication");
		}
		
			}
		/// <summary>
			/// ChargerClientParDocumentId
			/// </summary>
			/// <param name="documentId"></param>
			/// <param name="infosACharger"></param>
			/// <returns></returns>
			public virtual BusinessResult<System.Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientParDocumentId(System.Guid documentId, Lanlavik.GC.GestionCom.Tiers.InfosAChargerClientEnum infosACharger) {
				// Same pattern as ChargerClientParId, keyed by a document id instead of a client
				// id.
				this.BeforeCall("ChargerClientParDocumentId");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.ChargerClientParDocumentId(documentId, infosACharger);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerClientParDocumentId");
		}
		
			}
		/// <summary>
			/// ChargerClientParCode
			/// </summary>
			/// <param name="code"></param>
			/// <param name="infosACharger"></param>
			/// <returns></returns>
			public virtual BusinessResult<System.Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientParCode(System.String code, Lanlavik.GC.GestionCom.Tiers.InfosAChargerClientEnum infosACharger) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerClientParCode");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				// The code is passed to the service unchanged. Null or empty codes are not
				// filtered here.
				return InnerInterface.ChargerClientParCode(code, infosACharger);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerClientParCode");
		}
		
			}
		/// <summary>
			/// ChargerClientPrecedent
			/// </summary>
			/// <param name="codeClient"></param>
			/// <param name="infosACharger"></param>
			/// <returns></returns>
			public virtual BusinessResult<System.Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientPrecedent(string codeClient, Lanlavik.GC.GestionCom.Tiers.InfosAChargerClientEnum infosACharger) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerClientPrecedent");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				// The code is forwarded unchanged, and choosing the previous client is left to the
				// service.
				return InnerInterface.ChargerClientPrecedent(codeClient, infosACharger);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerClientPrecedent");
		}
		
			}
		/// <summary>
			/// ChargerClientSuivant
			/// </summary>
			/// <param name="codeClient"></param>
			/// <param name="infosACharger"></param>
			/// <returns></returns>
			public virtual BusinessResult<System.Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientSuivant(string codeClient, Lanlavik.GC.GestionCom.Tiers.InfosAChargerClientEnum infosACharger) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerClientSuivant");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				// The code is forwarded unchanged, and choosing the next client is left to the
				// service.
				return InnerInterface.ChargerClientSuivant(codeClient, infosACharger);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerClientSuivant");
		}
		
			}
		/// <summary>
			/// ChargerDernierClient
			/// </summary>
			/// <param name="infosACharger"></param>
			/// <returns></returns>
			public virtual BusinessResult<System.Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerDernierClient(Lanlavik.GC.GestionCom.Tiers.InfosAChargerClientEnum infosACharger) {
				// Same hooks and retry loop as ChargerClientParId. Only the load options are sent.
				this.BeforeCall("ChargerDernierClient");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.ChargerDernierClient(infosACharger);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerDernierClient");
		}
		
			}
		/// <summary>
			/// ChargerInformationsAccisesParClientId
			/// </summary>
			/// <param name="clientId"></param>
			/// <returns></returns>
			public virtual BusinessResult<Lanlavik.GC.GestionCom.Tiers.InformationsAccises> ChargerInformationsAccisesParClientId(System.Guid clientId) {
				// Same hooks and retry loop as ChargerClientParId. The hook name must match the
				// one in AfterCall below.
				this.BeforeCall("ChargerInformationsAccisesParClientId");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.ChargerInformationsAccisesParClientId(clientId);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerInformationsAccisesParClientId");
		}
		
			}
		/// <summary>
			/// ChargerInformationsComptablesParClientId
			/// </summary>
			/// <param name="clientId"></param>
			/// <returns></returns>
			public virtual BusinessResult<Lanlavik.GC.GestionCom.Tiers.InformationsComptables> ChargerInformationsComptablesParClientId(System.Guid clientId) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerInformationsComptablesParClientId");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.ChargerInformationsComptablesParClientId(clientId);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerInformationsComptablesParClientId");
		}
		
			}
		/// <summary>
			/// ChargerInformationsEDIParClientId
			/// </summary>
			/// <param name="clientId"></param>
			/// <returns></returns>
			public virtual BusinessResult<Lanlavik.GC.GestionCom.Tiers.InformationsEDI> ChargerInformationsEDIParClientId(System.Guid clientId) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerInformationsEDIParClientId");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.ChargerInformationsEDIParClientId(clientId);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerInformationsEDIParClientId");
		}
		
			}
		/// <summary>
			/// ChargerInformationsFacturationParClientId
			/// </summary>
			/// <param name="clientId"></param>
			/// <returns></returns>
			public virtual BusinessResult<Lanlavik.GC.GestionCom.Tiers.InformationsFacturation> ChargerInformationsFacturationParClientId(System.Guid clientId) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerInformationsFacturationParClientId");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.ChargerInformationsFacturationParClientId(clientId);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerInformationsFacturationParClientId");
		}
		
			}
		/// <summary>
			/// ChargerInformationsGRCParClientId
			/// </summary>
			/// <param name="clientId"></param>
			/// <returns></returns>
			public virtual BusinessResult<Lanlavik.GC.GestionCom.Tiers.InformationsGRC> ChargerInformationsGRCParClientId(System.Guid clientId) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerInformationsGRCParClientId");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.ChargerInformationsGRCParClientId(clientId);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerInformationsGRCParClientId");
		}
		
			}
		/// <summary>
			/// ChargerListeValeursZonesLibresParClientId
			/// </summary>
			/// <param name="clientId"></param>
			/// <returns></returns>
			public virtual BusinessResult<Lanlavik.GC.GestionCom.Tiers.ListeValeursZonesLibresTiers> ChargerListeValeursZonesLibresParClientId(System.Guid clientId) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerListeValeursZonesLibresParClientId");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.ChargerListeValeursZonesLibresParClientId(clientId);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerListeValeursZonesLibresParClientId");
		}
		
			}
		/// <summary>
			/// ChargerPremierClient
			/// </summary>
			/// <param name="infosACharger"></param>
			/// <returns></returns>
			public virtual BusinessResult<System.Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerPremierClient(Lanlavik.GC.GestionCom.Tiers.InfosAChargerClientEnum infosACharger) {
				// Same hooks and retry loop as ChargerClientParId. Only the load options are sent.
				this.BeforeCall("ChargerPremierClient");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.ChargerPremierClient(infosACharger);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerPremierClient");
		}
		
			}
		/// <summary>
			/// ChargerRegroupementsTransfertsDocumentsParClientId
			/// </summary>
			/// <param name="clientId"></param>
			/// <returns></returns>
			public virtual BusinessResult<Lanlavik.GC.GestionCom.Tiers.RegroupementsTransfertsDocuments> ChargerRegroupementsTransfertsDocumentsParClientId(System.Guid clientId) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerRegroupementsTransfertsDocumentsParClientId");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.ChargerRegroupementsTransfertsDocumentsParClientId(clientId);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerRegroupementsTransfertsDocumentsParClientId");
		}
		
			}
		/// <summary>
			/// ChargerListeFormesDocuments
			/// </summary>
			/// <param name="clientId"></param>
			/// <returns></returns>
			public virtual BusinessResult<ListeFormesDocuments> ChargerListeFormesDocuments(Guid clientId) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerListeFormesDocuments");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.ChargerListeFormesDocuments(clientId);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerListeFormesDocuments");
		}
		
			}
		/// <summary>
			/// PeutRendreClientInutilisable
			/// </summary>
			/// <param name="clientId"></param>
			/// <returns></returns>
			public virtual BusinessResult PeutRendreClientInutilisable(System.Guid clientId) {
				// Same hooks and retry loop as ChargerClientParId. The answer comes back as a
				// BusinessResult rather than an exception, so the loop never retries it.
				this.BeforeCall("PeutRendreClientInutilisable");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.PeutRendreClientInutilisable(clientId);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("PeutRendreClientInutilisable");
		}
		
			}
		/// <summary>
			/// RendreClientInutilisable
			/// </summary>
			/// <param name="clientId"></param>
			/// <returns></returns>
			public virtual BusinessResult RendreClientInutilisable(System.Guid clientId) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("RendreClientInutilisable");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				// This call changes state. When OnExceptionCall allows a retry, the whole request
				// is sent again, even if the first attempt had already reached the service.
				return InnerInterface.RendreClientInutilisable(clientId);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("RendreClientInutilisable");
		}
		
			}
		/// <summary>
			/// SauverClient
			/// </summary>
			/// <param name="clientASauver"></param>
			/// <param name="estSiteCentral"></param>
			/// <returns></returns>
			public virtual BusinessResult SauverClient(Lanlavik.GC.GestionCom.Tiers.ClientSaisie clientASauver, bool estSiteCentral) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("SauverClient");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				// This call changes state. A retried attempt sends the same clientASauver instance
				// again; nothing here checks whether an earlier attempt was applied.
				return InnerInterface.SauverClient(clientASauver, estSiteCentral);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("SauverClient");
		}
		
			}
		/// <summary>
			/// SupprimerClientParId
			/// </summary>
			/// <param name="clientId"></param>
			/// <param name="typeDenomination"></param>
			/// <param name="possedeAutreRole"></param>
			/// <param name="suppressionPhysique"></param>
			/// <returns></returns>
			public virtual BusinessResult SupprimerClientParId(System.Guid clientId, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination typeDenomination, bool possedeAutreRole, bool suppressionPhysique) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("SupprimerClientParId");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				// This call changes state. All four arguments, including suppressionPhysique, are
				// resent unchanged on every attempt the policy allows.
				return InnerInterface.SupprimerClientParId(clientId, typeDenomination, possedeAutreRole, suppressionPhysique);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("SupprimerClientParId");
		}
		
			}
		/// <summary>
			/// GererCodeClientEtCompteComptable
			/// </summary>
			/// <param name="personnePhysique"></param>
			/// <param name="code"></param>
			/// <param name="familleTiersId"></param>
			/// <param name="compteComptable"></param>
			/// <returns></returns>
			public virtual BusinessResult<DonneesRetourClientFournisseur> GererCodeClientEtCompteComptable(Lanlavik.CFGIP.General.Tiers.PersonnePhysique personnePhysique, string code, System.Guid familleTiersId, string compteComptable) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("GererCodeClientEtCompteComptable");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				// The four values are forwarded unchanged. Null or empty code and compteComptable
				// values are not checked here.
				return InnerInterface.GererCodeClientEtCompteComptable(personnePhysique, code, familleTiersId, compteComptable);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("GererCodeClientEtCompteComptable");
		}
		
			}
		/// <summary>
			/// ChargerListeClientsAvecEmails
			/// </summary>
			/// <param name="listeEmails"></param>
			/// <returns></returns>
			public virtual BusinessResult<System.Collections.Generic.List<ClientListe>> ChargerListeClientsAvecEmails(List<string> listeEmails) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerListeClientsAvecEmails");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				// The email list is forwarded as is. Empty lists, duplicates and null entries are
				// not handled here.
				return InnerInterface.ChargerListeClientsAvecEmails(listeEmails);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerListeClientsAvecEmails");
		}
		
			}
		/// <summary>
			/// ChargerListeClientsOdysseyAvecListeIdTiers
			/// </summary>
			/// <param name="listeTiersIds"></param>
			/// <returns></returns>
			public virtual BusinessResult<List<TiersCommunOdyssey>> ChargerListeClientsOdysseyAvecListeIdTiers(List<System.Guid> listeTiersIds) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerListeClientsOdysseyAvecListeIdTiers");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				return InnerInterface.ChargerListeClientsOdysseyAvecListeIdTiers(listeTiersIds);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerListeClientsOdysseyAvecListeIdTiers");
		}
		
			}
		/// <summary>
			/// ChargerListesInfosClientDocumentConnecteurParCode
			/// </summary>
			/// <param name="listeTiersCode"></param>
			/// <param name="connecteurId"></param>
			/// <returns></returns>
			public virtual BusinessResult<List<Lanlavik.GC.GestionCom.Tiers.InfosClientDocumentConnecteur>> ChargerListesInfosClientDocumentConnecteurParCode(List<string> listeTiersCode, System.Guid? connecteurId) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("ChargerListesInfosClientDocumentConnecteurParCode");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				// connecteurId may be null; it is forwarded without substitution.
				return InnerInterface.ChargerListesInfosClientDocumentConnecteurParCode(listeTiersCode, connecteurId);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("ChargerListesInfosClientDocumentConnecteurParCode");
		}
		
			}
		/// <summary>
			/// AjouterModifierEmailParDefaut
			/// </summary>
			/// <param name="tiersId"></param>
			/// <param name="email"></param>
			/// <returns></returns>
			public virtual BusinessResult AjouterModifierEmailParDefaut(Guid tiersId, string email) {
				// Same hooks and retry loop as ChargerClientParId.
				this.BeforeCall("AjouterModifierEmailParDefaut");
		try
		{
        int currentRetry = 0;
		
        for (;;)
        {
			try
			{
				// This call changes state. The same tiersId and email are resent on each allowed
				// retry.
				return InnerInterface.AjouterModifierEmailParDefaut(tiersId, email);
			}
			catch (Exception ex)
			{
				// Check if the exception thrown was a fault.  If the service is throwing faults then we
				// want to throw it back to the client and we shouldn't perform any retries.
				if (OnExceptionCall(ex, currentRetry))
				{
					currentRetry++;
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
			this.AfterCall("AjouterModifierEmailParDefaut");
		}
		
			}
    }
}
