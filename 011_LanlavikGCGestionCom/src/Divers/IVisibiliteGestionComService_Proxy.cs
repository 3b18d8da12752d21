namespace Lanlavik.GC.GestionCom.Divers
{
	//=================================================================================
	/// <summary>
	/// Client du service ""
	/// </summary>
	//=================================================================================
	public class IVisibiliteGestionComService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IVisibiliteGestionComService>, IVisibiliteGestionComService, Lanlavik.ServiceModel.IServiceBase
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
		public IVisibiliteGestionComService_Proxy ( string endpointConfigurationName, 
		                                    string wcfFileConfig,
		                                    Lanlavik.ServiceModel.ClientContextBase context, 
		                                    Lanlavik.ServiceModel.ServiceProvider serviceProvider ) : base ( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{}

		//=================================================================================
		/// <summary>
		/// Charge Visibilite selon l'enumication VisibiliteComptaMatEnum en entrée
		/// </summary>
		/// <param name="conceptACharger">enumeration du concept à charger</param>
		/// <returns>Business Result</returns>
		//=================================================================================
		public virtual Lanlavik.Data.BusinessResult<VisibiliteGestionCom> ChargerVisibilite ( Lanlavik.GC.GestionCom.VisibiliteGestionComEnum conceptACharger )
		{
			// BeforeCall is called once, before any attempt. It is paired with the AfterCall in
			// the finally block below.
			BeforeCall( "ChargerVisibilite" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// conceptACharger is an enum passed by value, so every retry asks for the
						// same concept. The BusinessResult is returned as received: a failure
						// reported inside it is not retried, because only an exception reaches
						// OnExceptionCall.
						return InnerInterface.ChargerVisibilite ( conceptACharger );
					}
					catch ( System.Exception e )
					{
						// The decision to retry belongs to OnExceptionCall alone. It receives the
						// exception and the number of retries already made, starting at 0.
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
				AfterCall( "ChargerVisibilite" );
			}
		}

		//=================================================================================
		/// <summary>
		/// Charge les visibilitées en fonction des enumerations en entrées pour les modules Gestion Commerciale, Comptabilité Matière et Commun
		/// </summary>
		/// <param name="conceptsGestionCom">liste concepts Gestion Commerciale</param>
		/// <param name="conceptsComptaMat">liste concepts Comptabilité Matière</param>
		/// <param name="conceptsCommun">liste concepts Commun</param>
		/// <param name="listeGestionCom">liste Visibilité Gestion Commerciale chargé, pour les enums valides. Liste vide si aucun enum valide</param>
		/// <param name="listeComptaMat">liste Visibilité Comptabilité Matière chargé, pour les enums valides. Liste vide si aucun enum valide</param>
		/// <param name="listeCommun">liste Visibilité Commun chargé, pour les enums valides. Liste vide si aucun enum valide</param>
		/// <param name="businessResult">Infos métiers</param>
		//=================================================================================
		public virtual void ChargerListeVisibilite ( System.Collections.Generic.List<Lanlavik.GC.GestionCom.VisibiliteGestionComEnum> conceptsGestionCom, System.Collections.Generic.List<Lanlavik.GC.ComptaMat.VisibiliteComptaMatEnum> conceptsComptaMat, System.Collections.Generic.List<Lanlavik.GC.Common.VisibiliteCommunEnum> conceptsCommun, out System.Collections.Generic.List<VisibiliteGestionCom> listeGestionCom, out System.Collections.Generic.List<Lanlavik.GC.ComptaMat.VisibiliteComptaMat> listeComptaMat, out System.Collections.Generic.List<Lanlavik.GC.Common.VisibiliteCommun> listeCommun, out Lanlavik.Data.BusinessResult businessResult )
		{
			BeforeCall( "ChargerListeVisibilite" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// C# requires the three lists and businessResult to be assigned on every
						// normal return. The values the caller sees come from the attempt that
						// succeeded.
						InnerInterface.ChargerListeVisibilite ( conceptsGestionCom, conceptsComptaMat, conceptsCommun, out listeGestionCom, out listeComptaMat, out listeCommun, out businessResult );
						// This return is needed because the method is void. Without it, the while
						// (true) loop would call the service again after a success.
						return;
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
				// This runs once, after success or after the final rethrow, never once per
				// attempt.
				AfterCall( "ChargerListeVisibilite" );
			}
		}

	}
}
