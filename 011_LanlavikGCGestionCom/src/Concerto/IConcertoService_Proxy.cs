namespace Lanlavik.GC.GestionCom.Concerto
{
	//=================================================================================
	/// <summary>
	/// Client du service ""
	/// </summary>
	//=================================================================================
	public class IConcertoService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IConcertoService>, IConcertoService, Lanlavik.ServiceModel.IServiceBase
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
		public IConcertoService_Proxy ( string endpointConfigurationName, 
		                                    string wcfFileConfig,
		                                    Lanlavik.ServiceModel.ClientContextBase context, 
		                                    Lanlavik.ServiceModel.ServiceProvider serviceProvider ) : base ( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{}

		//=================================================================================
		/// <summary>
		/// preparer un DCA sans signature vers Concerto
		/// </summary>
		/// <param name="dca">dca à préparer</param>
		/// <param name="prefixeRefDossier">préfixe de la référence dossier</param>
		/// <param name="refDossier">référence dossier</param>
		/// <param name="xmlDca">xml dca</param>
		/// <param name="br">business result</param>
		/// <returns>vrai si envoi réussi, faux sinon</returns>
		//=================================================================================
		public virtual bool PreparerEnvoiVersConcerto ( Metier.DcaConcerto dca, string prefixeRefDossier, out string refDossier, out System.Byte[] xmlDca, out Lanlavik.Data.BusinessResult br )
		{
			// BeforeCall runs once for the whole call, however many attempts follow.
			BeforeCall( "PreparerEnvoiVersConcerto" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// refDossier and xmlDca come back with the same names and types as the
						// first two parameters of EnvoyerXmlVersConcerto below. A false result is
						// returned to the caller as is. Only an exception leads to another
						// attempt.
						return InnerInterface.PreparerEnvoiVersConcerto ( dca, prefixeRefDossier, out refDossier, out xmlDca, out br );
					}
					catch ( System.Exception e )
					{
						// i__ starts at 0 and grows by one per retry. OnExceptionCall sees 0 on
						// the first failure and 1 on the second.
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
				AfterCall( "PreparerEnvoiVersConcerto" );
			}
		}

		//=================================================================================
		/// <summary>
		/// Envoyer un XML DCA + signature vers Concerto
		/// </summary>
		/// <param name="refDossier">référence dossier</param>
		/// <param name="xmlDca">xml dca</param>
		/// <param name="xmlSignature">xml signature dca</param>
		/// <param name="wsInvoque">Enum indiquant la méthode du ws concerto à invoquer</param>
		/// <param name="br">business result</param>
		/// <returns>vrai si envoi réussi, faux sinon</returns>
		//=================================================================================
		public virtual bool EnvoyerXmlVersConcerto ( string refDossier, System.Byte[] xmlDca, System.Byte[] xmlSignature, ConcertoWebServiceEnum wsInvoque, out Lanlavik.Data.BusinessResult br )
		{
			BeforeCall( "EnvoyerXmlVersConcerto" );

			try
			{
				// Appel de la méthode
				int i__ = 0;
				while ( true )
				{
					try
					{
						// xmlDca and xmlSignature are passed through unchanged. A retry sends the
						// same array references and the same wsInvoque again.
						return InnerInterface.EnvoyerXmlVersConcerto ( refDossier, xmlDca, xmlSignature, wsInvoque, out br );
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
				// AfterCall runs even when the exception from the last attempt is rethrown.
				AfterCall( "EnvoyerXmlVersConcerto" );
			}
		}

	}
}
