namespace Lanlavik.GC.GestionCom.Concerto
{
	//=================================================================================
	/// <summary>
	/// Client du service ""
	/// </summary>
	//=================================================================================
	public class IParamConcertoService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IParamConcertoService>, IParamConcertoService, Lanlavik.ServiceModel.IServiceBase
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
		public IParamConcertoService_Proxy ( string endpointConfigurationName, 
		                                    string wcfFileConfig,
		                                    Lanlavik.ServiceModel.ClientContextBase context, 
		                                    Lanlavik.ServiceModel.ServiceProvider serviceProvider ) : base ( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{}

		//=================================================================================
		/// <summary>
		/// Charger les paramètres SI-Concerto
		/// </summary>
		/// <returns>Business Result</returns>
		//=================================================================================
		public virtual Lanlavik.GC.GestionCom.Concerto.ParamConcerto Charger ( out Lanlavik.Data.BusinessResult br )
		{
			BeforeCall( "Charger" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// The ParamConcerto is the return value and br is an out value. Both come
						// from the attempt that succeeded. C# guarantees br is assigned on that
						// path.
						return InnerInterface.Charger ( out br );
					}
					catch ( System.Exception e )
					{
						// When OnExceptionCall returns true, the loading is simply attempted
						// again. When it returns false, the exception goes to the caller.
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
				// This runs once per call, after success or failure.
				AfterCall( "Charger" );
			}
		}

		//=================================================================================
		/// <summary>
		/// Sauver les paramètres SI-Concerto
		/// </summary>
		/// <param name="paramConcerto">PARAM_CONCERTO à sauver</param>
		/// <returns>Business Result</returns>
		//=================================================================================
		public virtual bool Sauver ( Lanlavik.GC.GestionCom.Concerto.ParamConcerto paramConcerto, out Lanlavik.Data.BusinessResult br )
		{
			BeforeCall( "Sauver" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// A false return from Sauver is passed to the caller unchanged and is not
						// retried. A retry after an exception resends the same paramConcerto.
						return InnerInterface.Sauver ( paramConcerto, out br );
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
				AfterCall( "Sauver" );
			}
		}

	}
}
