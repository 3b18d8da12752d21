/*
 * Wraps IConnecteurService operations in a client-side proxy that passes each call, with its
 * arguments unchanged, to the InnerInterface channel supplied by ServiceProxyBase. Every method
 * follows the same sequence. BeforeCall runs with the operation name. A loop then calls the inner
 * interface and hands any exception, with a running failure count, to OnExceptionCall, which
 * decides whether to retry or rethrow. AfterCall runs in a finally block. The only state a call
 * keeps is its local failure counter; anything shared between calls lives in the base class. The
 * proxy adds no logic of its own, so a result is whatever the inner call returned.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Collections.Generic;
using Lanlavik;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using IP.Data;
using Lanlavik.Data;
using CFGIP.General.Entities;
using GC.Common.Contracts;
using GC.Common.Entities;
using GC.ComptaMat.Entities;
using GC.GestionCom.Contracts;
using GC.GestionCom.Entities;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
/// <summary>
/// Implements IConnecteurService purely by delegation. Inheriting
/// ServiceProxyBase&lt;IConnecteurService&gt; provides InnerInterface and the BeforeCall, AfterCall
/// and OnExceptionCall hooks that every method here relies on. All methods are virtual, so a
/// subclass can replace the handling of one operation and keep the rest.
/// </summary>
public class IConnecteurService_Proxy
	: ServiceProxyBase<IConnecteurService>,
	IConnecteurService
{
	/// <summary>
	/// Passes the endpoint configuration name, the WCF configuration file, the client context and
	/// the service provider straight to the base constructor. The body is empty, so any channel
	/// setup happens in the base class.
	/// </summary>
	public IConnecteurService_Proxy( string endpointConfigurationName
		, string wcfFileConfig
		, ClientContextBase context
		, ServiceProvider serviceProvider
		)
		: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {}
		

	/// <summary>
	/// Shows the pattern that every method in this class repeats; only the operation name and the
	/// forwarded arguments change between methods. A change to the retry or hook sequence therefore
	/// has to be made in each method separately. Here the connector id is forwarded and the inner
	/// call's BusinessResult is returned as is.
	/// </summary>
	public virtual BusinessResult SupprimerConnecteur( Guid connecteurId )
	{
		// Runs once per call, before the first attempt, not once per retry. The string is a
		// literal equal to the method name, so renaming the method leaves it unchanged.
		BeforeCall("SupprimerConnecteur");
		// This try surrounds the whole retry loop, so its finally pairs AfterCall with BeforeCall
		// whether the call returns a value or throws.
		try
		{
			BusinessResult retour;
			// Counts failed attempts for this call only. It starts at 0, so OnExceptionCall
			// receives 0 for the first failure, 1 for the second, and so on.
			int _exceptionCount = 0;
			// Exits only through the break after a successful inner call or through the rethrow.
			// While OnExceptionCall keeps returning true, the call is attempted again, with no
			// delay added in this code.
			while (true)
			{
				try
				{
					// A retry sends the same connecteurId again. retour is assigned only here,
					// which is why the compiler accepts returning it after the loop.
					retour = InnerInterface.SupprimerConnecteur(connecteurId);
					break;
				}
				catch (Exception ex)
				{
					// A true result from OnExceptionCall means try again. Trace: the inner call
					// fails twice, then succeeds. OnExceptionCall(ex, 0) returns true and the
					// count becomes 1; OnExceptionCall(ex, 1) returns true and the count becomes
					// 2. The third attempt breaks out, the result is returned, and AfterCall runs
					// once.
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						// A bare throw rethrows the caught exception with its original stack
						// trace. The finally block still runs AfterCall before the exception
						// leaves the method.
						throw;
					}
				}
			}
			// Reached only after a successful attempt, so the value always comes from the last
			// inner call.
			return retour;
		}
		finally
		{
			// Runs on both the success path and the rethrow path, once per call however many
			// attempts were made.
			AfterCall("SupprimerConnecteur");
		}
	}

	/// <summary>
	/// Forwards the extent enum and the filter object together. The IEnumerable inside the result
	/// is handed back without this proxy enumerating it.
	/// </summary>
	public virtual BusinessResult<IEnumerable<Connecteur>> ChargerListeConnecteur( ConnecteurEtendueEnum etendue, ConnecteurFiltre filtre )
	{
		BeforeCall("ChargerListeConnecteur");
		try
		{
			BusinessResult<IEnumerable<Connecteur>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerListeConnecteur(etendue, filtre);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerListeConnecteur");
		}
	}

	/// <summary>
	/// Takes no arguments, so a retry repeats an identical request. The list comes back inside the
	/// BusinessResult just as the inner call returned it.
	/// </summary>
	public virtual BusinessResult<List<ConnecteurListe>> ChargerConnecteurListes()
	{
		BeforeCall("ChargerConnecteurListes");
		try
		{
			BusinessResult<List<ConnecteurListe>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerConnecteurListes();
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerConnecteurListes");
		}
	}

	/// <summary>
	/// Has the same single-id shape as SupprimerConnecteur, but the result carries a Connecteur.
	/// The proxy does not inspect the result, so checking the BusinessResult is left to the caller.
	/// </summary>
	public virtual BusinessResult<Connecteur> ChargerConnecteur( Guid connecteurId )
	{
		BeforeCall("ChargerConnecteur");
		try
		{
			BusinessResult<Connecteur> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerConnecteur(connecteurId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerConnecteur");
		}
	}

	/// <summary>
	/// Forwards the Connecteur reference, the creation-step enum and both flags in their declared
	/// order. A retry passes the same Connecteur instance again, not a copy.
	/// </summary>
	public virtual BusinessResult SauverConnecteur( Connecteur connecteur, EtapeCreationConnecteurEnum etapeCreationConnecteur, bool moduleConnecteurClientActif, bool moduleBonLivraisonOuCommandeActif )
	{
		BeforeCall("SauverConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SauverConnecteur(connecteur, etapeCreationConnecteur, moduleConnecteurClientActif, moduleBonLivraisonOuCommandeActif);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SauverConnecteur");
		}
	}

	/// <summary>
	/// Forwards the code string unchanged, including null. The bool answer arrives wrapped in
	/// BusinessResult&lt;bool&gt;, so the caller reads it from the result rather than from a direct
	/// return.
	/// </summary>
	public virtual BusinessResult<bool> ExisterConnecteur( string codeConnecteur )
	{
		BeforeCall("ExisterConnecteur");
		try
		{
			BusinessResult<bool> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ExisterConnecteur(codeConnecteur);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ExisterConnecteur");
		}
	}

	/// <summary>
	/// Follows the same pattern with a connector id and a boolean answer. The long operation name
	/// is repeated word for word in BeforeCall and AfterCall.
	/// </summary>
	public virtual BusinessResult<bool> ExisterErreurNonTraiteeHistoriqueErreurSynchroConnecteur( Guid connecteurId )
	{
		BeforeCall("ExisterErreurNonTraiteeHistoriqueErreurSynchroConnecteur");
		try
		{
			BusinessResult<bool> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ExisterErreurNonTraiteeHistoriqueErreurSynchroConnecteur(connecteurId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ExisterErreurNonTraiteeHistoriqueErreurSynchroConnecteur");
		}
	}

	/// <summary>
	/// Another id-to-bool query. When OnExceptionCall rejects a failure, the caller gets the
	/// exception instead of a BusinessResult.
	/// </summary>
	public virtual BusinessResult<bool> ExisterHistoriqueReceptionErreurConnecteur( Guid connecteurId )
	{
		BeforeCall("ExisterHistoriqueReceptionErreurConnecteur");
		try
		{
			BusinessResult<bool> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ExisterHistoriqueReceptionErreurConnecteur(connecteurId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ExisterHistoriqueReceptionErreurConnecteur");
		}
	}

	/// <summary>
	/// Returns the list for one connector id. Because the loop overwrites retour on each attempt,
	/// only a list from a successful attempt can reach the caller.
	/// </summary>
	public virtual BusinessResult<List<CorrespondanceProprieteArticleConnecteur>> ChargerListeCorrespondanceProprieteArticleConnecteur( Guid connecteurId )
	{
		BeforeCall("ChargerListeCorrespondanceProprieteArticleConnecteur");
		try
		{
			BusinessResult<List<CorrespondanceProprieteArticleConnecteur>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerListeCorrespondanceProprieteArticleConnecteur(connecteurId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerListeCorrespondanceProprieteArticleConnecteur");
		}
	}

	/// <summary>
	/// Loads a list with no parameters. With no input to vary, repeated attempts differ only in the
	/// failure count handed to OnExceptionCall.
	/// </summary>
	public virtual BusinessResult<List<EtatDocumentExterneConnecteur>> ChargerListeEtatDocumentExterne()
	{
		BeforeCall("ChargerListeEtatDocumentExterne");
		try
		{
			BusinessResult<List<EtatDocumentExterneConnecteur>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerListeEtatDocumentExterne();
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerListeEtatDocumentExterne");
		}
	}

	/// <summary>
	/// Loads one item by its own Guid rather than by connector id, forwarding etatDocumentId
	/// unchanged.
	/// </summary>
	public virtual BusinessResult<EtatDocumentExterneConnecteur> ChargerEtatDocumentExterneConnecteur( Guid etatDocumentId )
	{
		BeforeCall("ChargerEtatDocumentExterneConnecteur");
		try
		{
			BusinessResult<EtatDocumentExterneConnecteur> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerEtatDocumentExterneConnecteur(etatDocumentId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerEtatDocumentExterneConnecteur");
		}
	}

	/// <summary>
	/// Forwards both flags in their declared order. Both are bool, so swapping them at a call site
	/// would still compile without any warning.
	/// </summary>
	public virtual BusinessResult<bool> ChargerEtatConnecteursAttenteReception( bool possedeModuleImportClientsUniquement, bool possedeModuleBonLivraisonOuCommande )
	{
		BeforeCall("ChargerEtatConnecteursAttenteReception");
		try
		{
			BusinessResult<bool> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerEtatConnecteursAttenteReception(possedeModuleImportClientsUniquement, possedeModuleBonLivraisonOuCommande);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerEtatConnecteursAttenteReception");
		}
	}

	/// <summary>
	/// Sends the whole list in one inner call. The proxy neither splits nor checks it, so an empty
	/// or null list reaches the inner interface as given.
	/// </summary>
	public virtual BusinessResult SauvegaderListeEtatDocumentExterne( List<EtatDocumentExterneConnecteur> listeEtatDocASauvegarder )
	{
		BeforeCall("SauvegaderListeEtatDocumentExterne");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SauvegaderListeEtatDocumentExterne(listeEtatDocASauvegarder);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SauvegaderListeEtatDocumentExterne");
		}
	}

	/// <summary>
	/// Takes a list of string pairs, a connector id and a flag. The pairs are forwarded as the same
	/// List instance, and the returned list is passed back untouched.
	/// </summary>
	public virtual BusinessResult<List<DocumentConnecteur>> ChargerListeNouveauxDocumentsAIntegrer( List<Tuple<string, string>> couplesNrDocCodeTiersExterne, Guid connecteurId, bool possedeModuleConnecteurComplet )
	{
		BeforeCall("ChargerListeNouveauxDocumentsAIntegrer");
		try
		{
			BusinessResult<List<DocumentConnecteur>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerListeNouveauxDocumentsAIntegrer(couplesNrDocCodeTiersExterne, connecteurId, possedeModuleConnecteurComplet);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerListeNouveauxDocumentsAIntegrer");
		}
	}

	/// <summary>
	/// Each retry resends the full list of Guids in a single call. Nothing in this proxy tracks
	/// what a failed attempt may already have done.
	/// </summary>
	public virtual BusinessResult SupprimerListeEtatDocumentExterne( List<Guid> listeEtatDocIdASupprimerBase )
	{
		BeforeCall("SupprimerListeEtatDocumentExterne");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SupprimerListeEtatDocumentExterne(listeEtatDocIdASupprimerBase);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SupprimerListeEtatDocumentExterne");
		}
	}

	/// <summary>
	/// Looks up by product id. Compare ChargerListeCorrespondanceProduitConnecteurParConnecteur
	/// further down, which has the same return type but takes a connector id.
	/// </summary>
	public virtual BusinessResult<List<CorrespondanceProduitConnecteur>> ChargerListeCorrespondanceProduitConnecteurParProduit( Guid produitId )
	{
		BeforeCall("ChargerListeCorrespondanceProduitConnecteurParProduit");
		try
		{
			BusinessResult<List<CorrespondanceProduitConnecteur>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerListeCorrespondanceProduitConnecteurParProduit(produitId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerListeCorrespondanceProduitConnecteurParProduit");
		}
	}

	/// <summary>
	/// Here the result is a dictionary keyed by Guid rather than a list. The filter object is
	/// forwarded as the same reference on every attempt.
	/// </summary>
	public virtual BusinessResult<Dictionary<Guid, CorrespondanceProduitConnecteur>> ChargerListeCorrespondanceProduitConnecteur( FiltreCorrespondanceProduitConnecteur filtre )
	{
		BeforeCall("ChargerListeCorrespondanceProduitConnecteur");
		try
		{
			BusinessResult<Dictionary<Guid, CorrespondanceProduitConnecteur>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerListeCorrespondanceProduitConnecteur(filtre);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerListeCorrespondanceProduitConnecteur");
		}
	}

	/// <summary>
	/// Saves a list in one inner call. The BusinessResult carries no payload type, so the caller
	/// must read success or failure from it.
	/// </summary>
	public virtual BusinessResult SauverListeCorrespondanceProduitConnecteurs( List<CorrespondanceProduitConnecteur> listeCorrespondanceProduit )
	{
		BeforeCall("SauverListeCorrespondanceProduitConnecteurs");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SauverListeCorrespondanceProduitConnecteurs(listeCorrespondanceProduit);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SauverListeCorrespondanceProduitConnecteurs");
		}
	}

	/// <summary>
	/// Returns a single composite object for one connector id. It is the same type that
	/// SauverCorrespondancesReceptionConnecteur below accepts.
	/// </summary>
	public virtual BusinessResult<CorrespondancesReceptionConnecteur> ChargerCorrespondancesReceptionParConnecteur( Guid connecteurId )
	{
		BeforeCall("ChargerCorrespondancesReceptionParConnecteur");
		try
		{
			BusinessResult<CorrespondancesReceptionConnecteur> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerCorrespondancesReceptionParConnecteur(connecteurId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerCorrespondancesReceptionParConnecteur");
		}
	}

	/// <summary>
	/// Counterpart to the load above: it takes the same type and returns a plain BusinessResult.
	/// </summary>
	public virtual BusinessResult SauverCorrespondancesReceptionConnecteur( CorrespondancesReceptionConnecteur correspondancesReception )
	{
		BeforeCall("SauverCorrespondancesReceptionConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SauverCorrespondancesReceptionConnecteur(correspondancesReception);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SauverCorrespondancesReceptionConnecteur");
		}
	}

	/// <summary>
	/// Loads a single object with no parameters. It pairs with SauverParamConnecteur below,
	/// mirroring the load/save pairs above.
	/// </summary>
	public virtual BusinessResult<ParamConnecteur> ChargerParamConnecteur()
	{
		BeforeCall("ChargerParamConnecteur");
		try
		{
			BusinessResult<ParamConnecteur> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerParamConnecteur();
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerParamConnecteur");
		}
	}

	/// <summary>
	/// Saves the object given. If the inner call throws and OnExceptionCall allows a retry, the
	/// identical reference is sent again.
	/// </summary>
	public virtual BusinessResult SauverParamConnecteur( ParamConnecteur paramConnecteur )
	{
		BeforeCall("SauverParamConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SauverParamConnecteur(paramConnecteur);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SauverParamConnecteur");
		}
	}

	/// <summary>
	/// The first of three single-record saves that differ only in entity type. The three list
	/// versions further down take lists of these same types.
	/// </summary>
	public virtual BusinessResult SauverHistoriqueReceptionConnecteur( HistoriqueReceptionConnecteur historiqueReceptionConnecteur )
	{
		BeforeCall("SauverHistoriqueReceptionConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SauverHistoriqueReceptionConnecteur(historiqueReceptionConnecteur);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SauverHistoriqueReceptionConnecteur");
		}
	}

	/// <summary>
	/// Same shape as the previous method, for the send-side record type.
	/// </summary>
	public virtual BusinessResult SauverHistoriqueEnvoiConnecteur( HistoriqueEnvoiConnecteur historiqueEnvoiConnecteur )
	{
		BeforeCall("SauverHistoriqueEnvoiConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SauverHistoriqueEnvoiConnecteur(historiqueEnvoiConnecteur);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SauverHistoriqueEnvoiConnecteur");
		}
	}

	/// <summary>
	/// Completes the set of single-record saves with the error record type.
	/// </summary>
	public virtual BusinessResult SauverHistoriqueErreurConnecteur( HistoriqueErreurConnecteur historiqueErreurConnecteur )
	{
		BeforeCall("SauverHistoriqueErreurConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SauverHistoriqueErreurConnecteur(historiqueErreurConnecteur);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SauverHistoriqueErreurConnecteur");
		}
	}

	/// <summary>
	/// List counterpart of SauverHistoriqueReceptionConnecteur. One inner call carries the whole
	/// list, so a single failure leads to a retry of the entire list.
	/// </summary>
	public virtual BusinessResult SauverListeHistoriqueReceptionConnecteur( List<HistoriqueReceptionConnecteur> listeHistoriqueReceptionConnecteur )
	{
		BeforeCall("SauverListeHistoriqueReceptionConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SauverListeHistoriqueReceptionConnecteur(listeHistoriqueReceptionConnecteur);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SauverListeHistoriqueReceptionConnecteur");
		}
	}

	/// <summary>
	/// Same as above for a list of send-side records.
	/// </summary>
	public virtual BusinessResult SauverListeHistoriqueEnvoiConnecteur( List<HistoriqueEnvoiConnecteur> listeHistoriqueEnvoiConnecteur )
	{
		BeforeCall("SauverListeHistoriqueEnvoiConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SauverListeHistoriqueEnvoiConnecteur(listeHistoriqueEnvoiConnecteur);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SauverListeHistoriqueEnvoiConnecteur");
		}
	}

	/// <summary>
	/// Same as above for a list of error records; again the whole list is the unit of retry.
	/// </summary>
	public virtual BusinessResult SauverListeHistoriqueErreurConnecteur( List<HistoriqueErreurConnecteur> listeHistoriqueErreurConnecteur )
	{
		BeforeCall("SauverListeHistoriqueErreurConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SauverListeHistoriqueErreurConnecteur(listeHistoriqueErreurConnecteur);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SauverListeHistoriqueErreurConnecteur");
		}
	}

	/// <summary>
	/// Of the three history loads, only this one also takes a flag. The filter and the flag are
	/// forwarded in their declared order.
	/// </summary>
	public virtual BusinessResult<List<HistoriqueReceptionConnecteur>> ChargerListeHistoriqueReceptionConnecteur( FiltreHistoriqueSynchroConnecteur filtres, bool possedeModuleConnecteurComplet )
	{
		BeforeCall("ChargerListeHistoriqueReceptionConnecteur");
		try
		{
			BusinessResult<List<HistoriqueReceptionConnecteur>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerListeHistoriqueReceptionConnecteur(filtres, possedeModuleConnecteurComplet);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerListeHistoriqueReceptionConnecteur");
		}
	}

	/// <summary>
	/// Shares the filter type with its two neighbours and forwards only the filter.
	/// </summary>
	public virtual BusinessResult<List<HistoriqueEnvoiConnecteur>> ChargerListeHistoriqueEnvoiConnecteur( FiltreHistoriqueSynchroConnecteur filtres )
	{
		BeforeCall("ChargerListeHistoriqueEnvoiConnecteur");
		try
		{
			BusinessResult<List<HistoriqueEnvoiConnecteur>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerListeHistoriqueEnvoiConnecteur(filtres);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerListeHistoriqueEnvoiConnecteur");
		}
	}

	/// <summary>
	/// The third history load, taking only the filter. All three history loads return their list
	/// wrapped in a BusinessResult.
	/// </summary>
	public virtual BusinessResult<List<HistoriqueErreurConnecteur>> ChargerListeHistoriqueErreurConnecteur( FiltreHistoriqueSynchroConnecteur filtres )
	{
		BeforeCall("ChargerListeHistoriqueErreurConnecteur");
		try
		{
			BusinessResult<List<HistoriqueErreurConnecteur>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerListeHistoriqueErreurConnecteur(filtres);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerListeHistoriqueErreurConnecteur");
		}
	}

	/// <summary>
	/// Forwards a DateTime value. The proxy applies no conversion of kind or time zone, so the
	/// inner interface receives exactly the value the caller passed.
	/// </summary>
	public virtual BusinessResult SupprimerListeHistoriqueConnecteur( DateTime datePurge )
	{
		BeforeCall("SupprimerListeHistoriqueConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SupprimerListeHistoriqueConnecteur(datePurge);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SupprimerListeHistoriqueConnecteur");
		}
	}

	/// <summary>
	/// The second id is nullable. A null is forwarded as null, with no substitute value supplied by
	/// this code.
	/// </summary>
	public virtual BusinessResult ModifierDocumentDansHistoriqueReceptionConnecteur( Guid oldDocumentId, Guid? newDocumentId )
	{
		BeforeCall("ModifierDocumentDansHistoriqueReceptionConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ModifierDocumentDansHistoriqueReceptionConnecteur(oldDocumentId, newDocumentId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ModifierDocumentDansHistoriqueReceptionConnecteur");
		}
	}

	/// <summary>
	/// Takes a source document id and a destination document id, in that order. Both are Guid, so
	/// swapping them would compile without warning.
	/// </summary>
	public virtual BusinessResult DupliquerHistoriqueReceptionConnecteurPourDocument( Guid origineDocumentId, Guid destinationDocumentId )
	{
		BeforeCall("DupliquerHistoriqueReceptionConnecteurPourDocument");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.DupliquerHistoriqueReceptionConnecteurPourDocument(origineDocumentId, destinationDocumentId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("DupliquerHistoriqueReceptionConnecteurPourDocument");
		}
	}

	/// <summary>
	/// Takes a connector id. See the ParProduit version above for the product-based lookup with the
	/// same result type.
	/// </summary>
	public virtual BusinessResult<List<CorrespondanceProduitConnecteur>> ChargerListeCorrespondanceProduitConnecteurParConnecteur( Guid connecteurId )
	{
		BeforeCall("ChargerListeCorrespondanceProduitConnecteurParConnecteur");
		try
		{
			BusinessResult<List<CorrespondanceProduitConnecteur>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerListeCorrespondanceProduitConnecteurParConnecteur(connecteurId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerListeCorrespondanceProduitConnecteurParConnecteur");
		}
	}

	/// <summary>
	/// The result type is qualified with the Lanlavik.GC.GestionCom.Tiers namespace, which no using
	/// directive here imports. The dictionary is keyed by string, and the three arguments are
	/// forwarded in order.
	/// </summary>
	public virtual BusinessResult<Dictionary<string, List<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur>>> RecupererHomonymiesTiersConnecteur( List<TiersConnecteur> listeTiersConnecteur, TypeConnecteurEnum typeConnecteur, Guid connecteurId )
	{
		BeforeCall("RecupererHomonymiesTiersConnecteur");
		try
		{
			BusinessResult<Dictionary<string, List<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur>>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.RecupererHomonymiesTiersConnecteur(listeTiersConnecteur, typeConnecteur, connecteurId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("RecupererHomonymiesTiersConnecteur");
		}
	}

	/// <summary>
	/// Takes only a connector id, sends nothing else, and returns a plain BusinessResult.
	/// </summary>
	public virtual BusinessResult ModifierVisibiliteListeConnecteur( Guid connecteurId )
	{
		BeforeCall("ModifierVisibiliteListeConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ModifierVisibiliteListeConnecteur(connecteurId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ModifierVisibiliteListeConnecteur");
		}
	}

	/// <summary>
	/// Forwards the filter string unchanged and returns the bool inside a
	/// BusinessResult&lt;bool&gt;.
	/// </summary>
	public virtual BusinessResult<bool> EstFiltreArticleUtilise( string filtreTravauxArticle )
	{
		BeforeCall("EstFiltreArticleUtilise");
		try
		{
			BusinessResult<bool> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.EstFiltreArticleUtilise(filtreTravauxArticle);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("EstFiltreArticleUtilise");
		}
	}

	/// <summary>
	/// Send-side counterpart of SauverCorrespondancesReceptionConnecteur. This class has no
	/// matching load method for this type.
	/// </summary>
	public virtual BusinessResult SauverCorrespondancesEnvoiConnecteur( CorrespondancesEnvoiConnecteur correspondancesEnvoi )
	{
		BeforeCall("SauverCorrespondancesEnvoiConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SauverCorrespondancesEnvoiConnecteur(correspondancesEnvoi);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SauverCorrespondancesEnvoiConnecteur");
		}
	}

	/// <summary>
	/// Loads a list of equipment-session records for one connector id and returns it inside the
	/// BusinessResult untouched.
	/// </summary>
	public virtual BusinessResult<List<EquipmentSessionNonIntegreConnecteurKarnott>> ChargerListeEquipmentSessionNonIntegreParConnecteur( Guid connecteurId )
	{
		BeforeCall("ChargerListeEquipmentSessionNonIntegreParConnecteur");
		try
		{
			BusinessResult<List<EquipmentSessionNonIntegreConnecteurKarnott>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerListeEquipmentSessionNonIntegreParConnecteur(connecteurId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerListeEquipmentSessionNonIntegreParConnecteur");
		}
	}

	/// <summary>
	/// Takes the list first and the connector id second, the reverse of most methods here, where
	/// the id comes first.
	/// </summary>
	public virtual BusinessResult SauvegarderListeEquipmentSessionNonIntegre( List<EquipmentSessionNonIntegreConnecteurKarnott> listeEquipmentSession, Guid connecteurId )
	{
		BeforeCall("SauvegarderListeEquipmentSessionNonIntegre");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SauvegarderListeEquipmentSessionNonIntegre(listeEquipmentSession, connecteurId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SauvegarderListeEquipmentSessionNonIntegre");
		}
	}

	/// <summary>
	/// The connector id is nullable and the tier ids come as an IEnumerable. The same IEnumerable
	/// instance is forwarded on every attempt, and this proxy never enumerates it.
	/// </summary>
	public virtual BusinessResult SupprimerCorrespondancesTiersConnecteur( Guid? connecteurId, IEnumerable<Guid> listeTiersId )
	{
		BeforeCall("SupprimerCorrespondancesTiersConnecteur");
		try
		{
			BusinessResult retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.SupprimerCorrespondancesTiersConnecteur(connecteurId, listeTiersId);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("SupprimerCorrespondancesTiersConnecteur");
		}
	}

	/// <summary>
	/// The last operation takes a connector id and a list of external codes, and passes the
	/// returned list back as is. A member added to the interface would get the same BeforeCall,
	/// retry loop and AfterCall wrapping as the others.
	/// </summary>
	public virtual BusinessResult<List<CorrespondanceTiersConnecteur>> ChargerCorrespondancesTiersConnecteur( Guid connecteurId, List<string> listeCodeTiersExterne )
	{
		BeforeCall("ChargerCorrespondancesTiersConnecteur");
		try
		{
			BusinessResult<List<CorrespondanceTiersConnecteur>> retour;
			int _exceptionCount = 0;
			while (true)
			{
				try
				{
					retour = InnerInterface.ChargerCorrespondancesTiersConnecteur(connecteurId, listeCodeTiersExterne);
					break;
				}
				catch (Exception ex)
				{
					if (OnExceptionCall(ex, _exceptionCount)){
						_exceptionCount++;
					} else {
						throw;
					}
				}
			}
			return retour;
		}
		finally
		{
			AfterCall("ChargerCorrespondancesTiersConnecteur");
		}
	}
}

}
