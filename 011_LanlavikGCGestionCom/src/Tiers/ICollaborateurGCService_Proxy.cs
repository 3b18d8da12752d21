/*
 * Wraps each ICollaborateurGCService call in a client-side proxy that forwards it to
 * InnerInterface with the same arguments and returns its BusinessResult unchanged. Every method
 * follows the same sequence: it calls BeforeCall once with the method name, then tries the inner
 * call in a loop. When the inner call throws, OnExceptionCall receives the exception and the
 * number of earlier failed attempts, and decides whether to try again or rethrow. AfterCall runs
 * once at the end, whether the method returned or threw.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;

namespace Lanlavik.GC.GestionCom.Tiers
{
	public class ICollaborateurGCService_Proxy : ServiceProxyBase<ICollaborateurGCService>, ICollaborateurGCService
	{
		/// <summary>
		/// Passes all four arguments unchanged to ServiceProxyBase; the proxy keeps no state of its
		/// own beyond what the base class holds.
		/// </summary>
		public ICollaborateurGCService_Proxy( string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider )
			: base( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{
		}
		#region ICollaborateurGCService

		#region Methodes
		public virtual BusinessResult<string> SauverCollaborateurGC( CollaborateurGC collaborateur, bool ignorerGestionCode, bool enregistrerRole )
		{
			// BeforeCall sits outside the retry loop, so a call that is retried still opens with a
			// single BeforeCall.
			this.BeforeCall( "SauverCollaborateurGC" );
			// Counts failed attempts handed to OnExceptionCall: the first failure reports 0, the
			// second 1, and so on.
			var i = 0;
			try
			{
				// The loop ends only by a successful return or a rethrow, so the number of
				// attempts is set entirely by OnExceptionCall's answer.
				while ( true )
				{
					try
					{
						return InnerInterface.SauverCollaborateurGC( collaborateur, ignorerGestionCode, enregistrerRole );
					}
					catch ( Exception e )
					{
						// For example, if OnExceptionCall(e, 0) returns true, i becomes 1 and the
						// inner call runs again; a later failure then calls OnExceptionCall(e, 1).
						if ( this.OnExceptionCall( e, i ) )
						{
							i++;
						}
						else
						{
							// A bare throw rethrows the caught exception with its original stack
							// trace instead of starting a new one here.
							throw;
						}
					}
				}
			}
			finally
			{
				// This finally wraps the whole loop rather than each attempt, so AfterCall runs
				// exactly once per call, after the last attempt.
				this.AfterCall( "SauverCollaborateurGC" );
			}
		}
		/// <summary>
		/// idUtilisateur is nullable and is forwarded as given; the proxy checks none of its
		/// arguments.
		/// </summary>
		public virtual BusinessResult SupprimerCollaborateurGC( Guid idCollaborateurGC, Guid? idUtilisateur, bool possedeAutreRole )
		{
			this.BeforeCall( "SupprimerCollaborateurGC" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.SupprimerCollaborateurGC( idCollaborateurGC, idUtilisateur, possedeAutreRole );
					}
					catch ( Exception e )
					{
						if ( this.OnExceptionCall( e, i ) )
						{
							i++;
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
				this.AfterCall( "SupprimerCollaborateurGC" );
			}
		}
		public virtual BusinessResult<IEnumerable<CollaborateurGC>> ChargerCollaborateursGCAvecFiltre( TiersFiltre filtre )
		{
			this.BeforeCall( "ChargerCollaborateursGCAvecFiltre" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.ChargerCollaborateursGCAvecFiltre( filtre );
					}
					catch ( Exception e )
					{
						if ( this.OnExceptionCall( e, i ) )
						{
							i++;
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
				this.AfterCall( "ChargerCollaborateursGCAvecFiltre" );
			}
		}
		public virtual BusinessResult<IEnumerable<CollaborateurGC>> ChargerCollaborateursUtilisateurs(  )
		{
			this.BeforeCall( "ChargerCollaborateursUtilisateurs" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.ChargerCollaborateursUtilisateurs(  );
					}
					catch ( Exception e )
					{
						if ( this.OnExceptionCall( e, i ) )
						{
							i++;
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
				this.AfterCall( "ChargerCollaborateursUtilisateurs" );
			}
		}
		/// <summary>
		/// listeId is passed through without a null or empty check.
		/// </summary>
		public virtual BusinessResult<IEnumerable<CollaborateurGC>> ChargerListeCollaborateurGCParId( List<Guid> listeId )
		{
			this.BeforeCall( "ChargerListeCollaborateurGCParId" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.ChargerListeCollaborateurGCParId( listeId );
					}
					catch ( Exception e )
					{
						if ( this.OnExceptionCall( e, i ) )
						{
							i++;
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
				this.AfterCall( "ChargerListeCollaborateurGCParId" );
			}
		}
		public virtual BusinessResult<IEnumerable<CollaborateurGC>> ChargerCollaborateursGC(  )
		{
			this.BeforeCall( "ChargerCollaborateursGC" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.ChargerCollaborateursGC(  );
					}
					catch ( Exception e )
					{
						if ( this.OnExceptionCall( e, i ) )
						{
							i++;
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
				this.AfterCall( "ChargerCollaborateursGC" );
			}
		}
		/// <summary>
		/// Parameterless calls use the same retry pattern; each retry reissues the entire inner
		/// call.
		/// </summary>
		public virtual BusinessResult<List<Guid>> AjouterCollaborateursIAH(  )
		{
			this.BeforeCall( "AjouterCollaborateursIAH" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.AjouterCollaborateursIAH(  );
					}
					catch ( Exception e )
					{
						if ( this.OnExceptionCall( e, i ) )
						{
							i++;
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
				this.AfterCall( "AjouterCollaborateursIAH" );
			}
		}
		#endregion
		#endregion
	}
}
