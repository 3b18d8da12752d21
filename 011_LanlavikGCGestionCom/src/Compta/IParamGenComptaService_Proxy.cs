namespace Lanlavik.GC.GestionCom.Compta
{
	//=================================================================================
	/// <summary>
	/// Client du service ""
	/// </summary>
	//=================================================================================
	public class IParamGenComptaService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IParamGenComptaService>, IParamGenComptaService, Lanlavik.ServiceModel.IServiceBase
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
		public IParamGenComptaService_Proxy ( string endpointConfigurationName, 
		                                    string wcfFileConfig,
		                                    Lanlavik.ServiceModel.ClientContextBase context, 
		                                    Lanlavik.ServiceModel.ServiceProvider serviceProvider ) : base ( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{}

		//=================================================================================
		/// <summary>
		/// Charger la liste des ParamComptaEntreprise
		/// </summary>
		/// <returns>Resultat Métier</returns>
		//=================================================================================
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<ParamComptaEntreprise>> ChargerParamComptaEntreprise ()
		{
			// BeforeCall is called once, before the first attempt. It is not called again on each
			// retry.
			BeforeCall( "ChargerParamComptaEntreprise" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// The call has no arguments, so every retry is the same request. Errors
						// reported inside the BusinessResult reach the caller without any retry.
						return InnerInterface.ChargerParamComptaEntreprise ();
					}
					catch ( System.Exception e )
					{
						// Any exception type reaches OnExceptionCall, together with the number of
						// retries already made. That number is 0 on the first failure.
						if ( OnExceptionCall ( e, i__ ) )
						{
							i__++;
							continue;
						}
						// The bare throw keeps the stack trace of the last caught exception.
						// Earlier exceptions that were retried are not passed on.
						throw;
					}
				}
			}
			finally
			{
				AfterCall( "ChargerParamComptaEntreprise" );
			}
		}

		//=================================================================================
		/// <summary>
		/// Charger le ParamGenCompta
		/// </summary>
		/// <returns>Resultat Métier</returns>
		//=================================================================================
		public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Compta.ParamGenCompta> ChargerParamGenCompta ()
		{
			BeforeCall( "ChargerParamGenCompta" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// The returned BusinessResult is passed on as received. The proxy adds no
						// check of its content.
						return InnerInterface.ChargerParamGenCompta ();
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
				AfterCall( "ChargerParamGenCompta" );
			}
		}

		//=================================================================================
		/// <summary>
		/// Sauver les paramètres pour une entreprise
		/// </summary>
		/// <param name="paramComptaEntreprise">ParamComptaEntreprise à sauvegarder</param>
		/// <returns>Resultat Métier</returns>
		//=================================================================================
		public virtual Lanlavik.Data.BusinessResult SauverParamComptaEntreprise ( Lanlavik.GC.GestionCom.Compta.ParamComptaEntreprise paramComptaEntreprise )
		{
			BeforeCall( "SauverParamComptaEntreprise" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// A retry resends the same paramComptaEntreprise instance. The proxy does
						// not check whether an earlier failed attempt had already saved it.
						return InnerInterface.SauverParamComptaEntreprise ( paramComptaEntreprise );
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
				// This runs once whether the save succeeded or the final exception was rethrown.
				AfterCall( "SauverParamComptaEntreprise" );
			}
		}

		//=================================================================================
		/// <summary>
		/// Sauver le paramètre général Échéancier pour la TreezSoreir
		/// </summary>
		/// <param name="paramGenCompta">ParamGenCompta à sauver dans la base de données</param>
		/// <returns>Business Result</returns>
		//=================================================================================
		public virtual Lanlavik.Data.BusinessResult SauverParamGenCompta ( Lanlavik.GC.GestionCom.Compta.ParamGenCompta paramGenCompta )
		{
			BeforeCall( "SauverParamGenCompta" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// A retry resends the same paramGenCompta. Only an exception triggers one,
						// never the content of the returned BusinessResult.
						return InnerInterface.SauverParamGenCompta ( paramGenCompta );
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
				AfterCall( "SauverParamGenCompta" );
			}
		}

	}
}
