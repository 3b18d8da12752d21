/*
 * Wraps each IContactService call in a client-side proxy that forwards it to InnerInterface with
 * the same arguments and returns its BusinessResult unchanged. Each method calls BeforeCall once
 * with its own name and then tries the inner call inside a loop. When an attempt throws,
 * OnExceptionCall gets the exception and a zero-based count of earlier failures, and its boolean
 * answer decides between another attempt and rethrowing. A finally block outside the loop calls
 * AfterCall with the same name exactly once, whether the call returned or threw.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.GC.GestionCom.GRC;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// The base class supplies InnerInterface and the BeforeCall, AfterCall and OnExceptionCall
	/// hooks that every method here relies on.
	/// </summary>
	public class IContactService_Proxy : ServiceProxyBase<IContactService>, IContactService
	{
		/// <summary>
		/// The constructor only hands its arguments to ServiceProxyBase; nothing is stored or
		/// checked here.
		/// </summary>
		public IContactService_Proxy( string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider )
			: base( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{
		}
		#region IContactService

		#region Methodes
		public virtual BusinessResult<ContactTiersGC> ChargerContactSansLienClient( Guid personnePhysiqueTiersId )
		{
			// The name passed to BeforeCall matches the one passed to AfterCall below, so both
			// hooks see the same operation label.
			this.BeforeCall( "ChargerContactSansLienClient" );
			// The attempt counter starts at zero for every call, so retries in one call never
			// carry over into the next.
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.ChargerContactSansLienClient( personnePhysiqueTiersId );
					}
					catch ( Exception e )
					{
						// With i = 0 on the first failure, a true answer sets i to 1 and the loop
						// tries the inner call again; a false answer goes to the rethrow.
						if ( this.OnExceptionCall( e, i ) )
						{
							i++;
						}
						else
						{
							// The rethrow keeps the original exception and stack trace, and the
							// finally block below still runs before it leaves the method.
							throw;
						}
					}
				}
			}
			finally
			{
				// Because this finally surrounds the loop, AfterCall is not repeated for each
				// retry.
				this.AfterCall( "ChargerContactSansLienClient" );
			}
		}
		public virtual BusinessResult<IEnumerable<ContactListe>> ChargerContactsListe(  )
		{
			this.BeforeCall( "ChargerContactsListe" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.ChargerContactsListe(  );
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
				this.AfterCall( "ChargerContactsListe" );
			}
		}
		/// <summary>
		/// listeTiersIds is forwarded as is; the proxy neither copies nor checks it.
		/// </summary>
		public virtual BusinessResult<List<TiersCommunOdyssey>> ChargerListeContactsOdysseyAvecListeIdTiers( List< Guid > listeTiersIds )
		{
			this.BeforeCall( "ChargerListeContactsOdysseyAvecListeIdTiers" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.ChargerListeContactsOdysseyAvecListeIdTiers( listeTiersIds );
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
				this.AfterCall( "ChargerListeContactsOdysseyAvecListeIdTiers" );
			}
		}
		/// <summary>
		/// A retry sends the same tiersId again, so the inner operation may be requested more than
		/// once within a single call.
		/// </summary>
		public virtual BusinessResult SupprimerContacts( Guid tiersId )
		{
			this.BeforeCall( "SupprimerContacts" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.SupprimerContacts( tiersId );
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
				this.AfterCall( "SupprimerContacts" );
			}
		}
		/// <summary>
		/// Both tiersId and filtre go to the inner call unchanged, including a null filtre.
		/// </summary>
		public virtual BusinessResult<List<ContactTiersGC>> ChargerContacts( Guid tiersId, ContactLookupFilter filtre )
		{
			this.BeforeCall( "ChargerContacts" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.ChargerContacts( tiersId, filtre );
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
				this.AfterCall( "ChargerContacts" );
			}
		}
		public virtual BusinessResult<List<TiersPublipostage>> ChargerListeContactPublipostageAvecListeId( List<Guid> listeContactId )
		{
			this.BeforeCall( "ChargerListeContactPublipostageAvecListeId" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.ChargerListeContactPublipostageAvecListeId( listeContactId );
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
				this.AfterCall( "ChargerListeContactPublipostageAvecListeId" );
			}
		}
		public virtual BusinessResult<IEnumerable<ContactListe>> ChargerContactsListeParTiersId( Guid tiersId )
		{
			this.BeforeCall( "ChargerContactsListeParTiersId" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.ChargerContactsListeParTiersId( tiersId );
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
				this.AfterCall( "ChargerContactsListeParTiersId" );
			}
		}
		/// <summary>
		/// idsTiers is forwarded without a null or empty check, as with every list argument here.
		/// </summary>
		public virtual BusinessResult<List<Guid>> ChargerIdsContactsTiersAccepteActionCommSelonListeIdsTiers( List<Guid> idsTiers )
		{
			this.BeforeCall( "ChargerIdsContactsTiersAccepteActionCommSelonListeIdsTiers" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.ChargerIdsContactsTiersAccepteActionCommSelonListeIdsTiers( idsTiers );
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
				this.AfterCall( "ChargerIdsContactsTiersAccepteActionCommSelonListeIdsTiers" );
			}
		}
		/// <summary>
		/// A failure that OnExceptionCall does not retry reaches the caller as an exception, not as
		/// a false result.
		/// </summary>
		public virtual BusinessResult<bool> EstContactSupprimable( Guid contactId )
		{
			this.BeforeCall( "EstContactSupprimable" );
			var i = 0;
			try
			{
				while ( true )
				{
					try
					{
						return InnerInterface.EstContactSupprimable( contactId );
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
				// AfterCall also runs on the rethrow path, so any work it does happens even when
				// the call fails.
				this.AfterCall( "EstContactSupprimable" );
			}
		}
		#endregion
		#endregion
	}
}
