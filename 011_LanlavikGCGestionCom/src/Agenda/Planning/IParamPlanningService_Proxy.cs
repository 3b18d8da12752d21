namespace Lanlavik.GC.GestionCom.Agenda.Planning
{
	//=================================================================================
	/// <summary>
	/// Client du service ""
	/// </summary>
	//=================================================================================
	public class IParamPlanningService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IParamPlanningService>, IParamPlanningService, Lanlavik.ServiceModel.IServiceBase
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
		public IParamPlanningService_Proxy ( string endpointConfigurationName, 
		                                    string wcfFileConfig,
		                                    Lanlavik.ServiceModel.ClientContextBase context, 
		                                    Lanlavik.ServiceModel.ServiceProvider serviceProvider ) : base ( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{}

		//=================================================================================
		/// <summary>
		/// Charger les Paramètres Planning
		/// NB: Si le module PLANNING n'est pas licencié alors le chargement échoue
		/// </summary>
		/// <returns>Resultat Métier contenant le ParamPlanning chargé</returns>
		//=================================================================================
		public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Agenda.Planning.ParamPlanning> ChargerParamPlanning ()
		{
			// BeforeCall runs once, before the first attempt. Retries do not repeat it.
			BeforeCall( "ChargerParamPlanning" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// The BusinessResult is returned unchanged. A failure reported in it,
						// rather than thrown, goes straight back to the caller without a retry.
						return InnerInterface.ChargerParamPlanning ();
					}
					catch ( System.Exception e )
					{
						// i__ is 0 on the first failure and grows by one each time OnExceptionCall
						// allows another attempt.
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
				AfterCall( "ChargerParamPlanning" );
			}
		}

		//=================================================================================
		/// <summary>
		/// Sauver les Paramètres Planning
		/// NB: Si le module PLANNING n'est pas licencié alors le chargement échoue
		/// </summary>
		/// <param name="paramPlanning">ParamPlanning à sauver</param>
		/// <returns>Resultat Métier</returns>
		//=================================================================================
		public virtual Lanlavik.Data.BusinessResult SauverParamPlanning ( Lanlavik.GC.GestionCom.Agenda.Planning.ParamPlanning paramPlanning )
		{
			BeforeCall( "SauverParamPlanning" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// A retry resends the same paramPlanning instance. Nothing in the proxy
						// checks whether an earlier attempt had already been saved.
						return InnerInterface.SauverParamPlanning ( paramPlanning );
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
				AfterCall( "SauverParamPlanning" );
			}
		}

		//=================================================================================
		/// <summary>
		/// Modifier la visibilité des tâches dans Agenda (à masquer/considérer comme supprimées)
		/// </summary>
		/// <param name="estAffichageTachesActif">Masquer les tâches de l'agenda modifiables par l'utilisateur connecté</param>
		/// <returns>Business Result</returns>
		//=================================================================================
		public virtual Lanlavik.Data.BusinessResult ModifierVisibiliteTachesAgenda ( bool estAffichageTachesActif )
		{
			BeforeCall( "ModifierVisibiliteTachesAgenda" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// estAffichageTachesActif is a bool passed by value, so every retry sends
						// the same flag.
						return InnerInterface.ModifierVisibiliteTachesAgenda ( estAffichageTachesActif );
					}
					catch ( System.Exception e )
					{
						// When OnExceptionCall returns false, the loop stops and the exception
						// from the last attempt is rethrown.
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
				// This runs once per call, even when the last attempt threw.
				AfterCall( "ModifierVisibiliteTachesAgenda" );
			}
		}

	}
}
