namespace Lanlavik.GC.GestionCom.Divers
{
	//=================================================================================
	/// <summary>
	/// Client du service ""
	/// </summary>
	//=================================================================================
	public class ISynchroSaisieDecentraliseeStreamingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ISynchroSaisieDecentraliseeStreamingService>, ISynchroSaisieDecentraliseeStreamingService, Lanlavik.ServiceModel.IServiceBase
	{
		//=================================================================================
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="endpointConfigurationName">Nom de la configuration d'endpoint pour le service WCF. Correspond au nom de l'element endpoint dans le fichier de configuration au format standard</param>
		/// <param name="wcfFileConfig">Nom du fichier de configuration WCF ( GC.WCF.xxx.config )</param>
		/// <param name="context">Contexte client</param>
		/// <param name="serviceProvider">Sercice provider associe</param>
		//=================================================================================
		public ISynchroSaisieDecentraliseeStreamingService_Proxy ( string endpointConfigurationName, 
		                                    string wcfFileConfig,
		                                    Lanlavik.ServiceModel.ClientContextBase context, 
		                                    Lanlavik.ServiceModel.ServiceProvider serviceProvider ) : base ( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{}

		//=================================================================================
		/// <summary>
		/// Exporte le fichier pour l'envoi du module de saisie décentralisée au format Streaming
		/// </summary>
		/// <param name="parametre">Parametres attendus</param>
		/// <returns></returns>
		//=================================================================================
		public virtual SynchroSaisieDecentraliseEnvoiStreamResponse Exporter ( SynchroSaisieDecentraliseEnvoiStreamParameters parametre )
		{
			// BeforeCall runs once per public call, before the first attempt, so the retries
			// inside the loop never trigger it again.
			BeforeCall( "Exporter" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				// The loop has no bound of its own. It ends only on a successful return, or when
				// OnExceptionCall returns false and the exception is rethrown.
				while ( true )
				{
					try
					{
						// Each attempt sends the same parametre object. Nothing is rebuilt or
						// reset between attempts.
						return InnerInterface.Exporter ( parametre );
					}
					catch ( System.Exception e )
					{
						// i__ counts the attempts already retried. The first failure passes 0, and
						// after two retries the third failure passes 2. Every exception type comes
						// here, not only communication errors.
						if ( OnExceptionCall ( e, i__ ) )
						{
							i__++;
							continue;
						}
						// A bare throw keeps the stack trace of the caught exception. The
						// exception then leaves through the finally block, so AfterCall still
						// runs.
						throw;
					}
				}
			}
			finally
			{
				// This runs exactly once, whether the call succeeded or the last exception was
				// rethrown. It matches the single BeforeCall above.
				AfterCall( "Exporter" );
			}
		}

		//=================================================================================
		/// <summary>
		/// Intègre le fichier pour l'envoi du module de saisie décentralisée au format Streaming
		/// </summary>
		/// <param name="parametre">Parametres attendus</param>
		/// <returns></returns>
		//=================================================================================
		public virtual SynchroSaisieDecentraliseEnvoiStreamResponse Integrer ( SynchroSaisieDecentraliseEnvoiStreamParameters parametre )
		{
			BeforeCall( "Integrer" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// A retry repeats the integration request with the same parametre. The
						// proxy does not check whether an earlier failed attempt had already been
						// processed by the server.
						return InnerInterface.Integrer ( parametre );
					}
					catch ( System.Exception e )
					{
						if ( OnExceptionCall ( e, i__ ) )
						{
							i__++;
							continue;
						}
						throw;
					}
				}
			}
			finally
			{
				AfterCall( "Integrer" );
			}
		}

		//=================================================================================
		/// <summary>
		/// Enregistre une pièce jointe sur le serveur, pour la synchronisation SD
		/// </summary>
		/// <param name="parametre">parametres de la méthode : infos de la pièce jointe requise, du contenu du fichier, et du contexte DLL Standard</param>
		/// <returns>Business Result</returns>
		//=================================================================================
		public virtual SynchroWebServiceStreamResponse SauverPieceJointeServeurSynchroSD ( SynchroWebServiceStreamParameters parametre )
		{
			BeforeCall( "SauverPieceJointeServeurSynchroSD" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// A retry sends the same attachment parameters again. The proxy itself
						// does not check whether an earlier attempt had already stored the
						// attachment.
						return InnerInterface.SauverPieceJointeServeurSynchroSD ( parametre );
					}
					catch ( System.Exception e )
					{
						if ( OnExceptionCall ( e, i__ ) )
						{
							i__++;
							continue;
						}
						throw;
					}
				}
			}
			finally
			{
				AfterCall( "SauverPieceJointeServeurSynchroSD" );
			}
		}

		//=================================================================================
		/// <summary>
		/// Charge une pièce jointe sur le serveur, pour la synchronisation SD
		/// </summary>
		/// <param name="parametre">parametres de la méthode : infos de la pièce jointe requise, et du contexte DLL Standard</param>
		/// <returns>Business Result</returns>
		//=================================================================================
		public virtual SynchroWebServiceStreamResponse ChargerPieceJointeServeurSynchroSD ( SynchroWebServiceStreamParameters parametre )
		{
			BeforeCall( "ChargerPieceJointeServeurSynchroSD" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						return InnerInterface.ChargerPieceJointeServeurSynchroSD ( parametre );
					}
					catch ( System.Exception e )
					{
						if ( OnExceptionCall ( e, i__ ) )
						{
							i__++;
							continue;
						}
						throw;
					}
				}
			}
			finally
			{
				AfterCall( "ChargerPieceJointeServeurSynchroSD" );
			}
		}

	}
}
