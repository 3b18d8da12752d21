namespace Lanlavik.GC.GestionCom.Compta
{
	//=================================================================================
	/// <summary>
	/// Client du service ""
	/// </summary>
	//=================================================================================
	public class ITypeComptaEcritureQteService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ITypeComptaEcritureQteService>, ITypeComptaEcritureQteService, Lanlavik.ServiceModel.IServiceBase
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
		public ITypeComptaEcritureQteService_Proxy ( string endpointConfigurationName, 
		                                    string wcfFileConfig,
		                                    Lanlavik.ServiceModel.ClientContextBase context, 
		                                    Lanlavik.ServiceModel.ServiceProvider serviceProvider ) : base ( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{}

		//=================================================================================
		/// <summary>
		/// Charger la liste des TypeComptaEcritureQte de la DALI Standard 
		///  Si Azur-E/Grain-E, charge la liste des types personnalisées dans la DALI Perso
		/// </summary>
		/// <returns>Business Result</returns>
		//=================================================================================
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<TypeComptaEcritureQte>> ChargerListeTypeComptaEcritureQte ()
		{
			// BeforeCall runs once for the whole call, before the first attempt.
			BeforeCall( "ChargerListeTypeComptaEcritureQte" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// The call has no arguments, so retries are identical requests. The choice
						// between the standard list and the customised list is not made in this
						// proxy.
						return InnerInterface.ChargerListeTypeComptaEcritureQte ();
					}
					catch ( System.Exception e )
					{
						// OnExceptionCall decides whether to try again. It is given the exception
						// and the count of retries so far, starting at 0.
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
				// AfterCall runs exactly once, after success or after the last exception is
				// rethrown.
				AfterCall( "ChargerListeTypeComptaEcritureQte" );
			}
		}

	}
}
