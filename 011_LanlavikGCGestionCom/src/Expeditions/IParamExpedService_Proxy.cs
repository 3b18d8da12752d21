/*
 * Client-side implementation of IParamExpedService with one Charger method that returns the
 * ParamExped together with a BusinessResult, and seven EstUtiliserForme methods that each send a
 * codeForme and return the service's boolean. All of them share one pattern: BeforeCall with the
 * method name, repeated calls to InnerInterface while OnExceptionCall answers true for the
 * exception and the retry count, a rethrow once it answers false, and AfterCall in a finally
 * block.
 */
using Lanlavik.GC.GestionCom.Produits;
using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Classe cliente pour l'accès distant a un objet Service métier
	/// </summary>
	public class IParamExpedService_Proxy : ServiceProxyBase<IParamExpedService>, IParamExpedService
	{
		/// <summary>
		/// Hands the endpoint name, the WCF configuration file, the client context and the service
		/// provider to ServiceProxyBase, and sets nothing else.
		/// </summary>
		public IParamExpedService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }

		#region IParamExpedService Membres

		public virtual ParamExped Charger(out BusinessResult br)
		{
			// The name given to BeforeCall and AfterCall is a hand-written string literal, so
			// renaming the method means updating both literals.
			this.BeforeCall("Charger");
			try
			{
				// Starts at zero for each public call and is a local, so concurrent calls keep
				// separate counts.
				int vNbEssais = 0;
				while (true)
				{
					try
					{
						return this.InnerInterface.Charger(out br);
					}
					catch (Exception e)
					{
						// When OnExceptionCall answers false, the bare throw rethrows the same
						// exception with its stack trace. Apart from that answer, this method sets
						// no limit on the number of attempts.
						if (this.OnExceptionCall(e, vNbEssais)) vNbEssais++;
						else throw;
					}
				}
			}
			finally
			{
				// Reached after a success or after the rethrow, but not between retries, so each
				// BeforeCall is matched by exactly one AfterCall.
				this.AfterCall("Charger");
			}
		}

		public virtual Boolean EstUtiliserFormeBordereauExpedition(String codeForme, out BusinessResult br)
		{
			this.BeforeCall("EstUtiliserFormeBordereauExpedition");
			try
			{
				int vNbEssais = 0;
				while (true)
				{
					try
					{
						// codeForme is sent as given, with no null or empty check in the proxy.
						return this.InnerInterface.EstUtiliserFormeBordereauExpedition(codeForme, out br);
					}
					catch (Exception e)
					{
						if (this.OnExceptionCall(e, vNbEssais)) vNbEssais++;
						else throw;
					}
				}
			}
			finally
			{
				this.AfterCall("EstUtiliserFormeBordereauExpedition");
			}
		}

		public virtual Boolean EstUtiliserFormeAvisExpedition(String codeForme, out BusinessResult br)
		{
			this.BeforeCall("EstUtiliserFormeAvisExpedition");
			try
			{
				int vNbEssais = 0;
				while (true)
				{
					try
					{
						// br is an out parameter written by each attempt, so after a retry it
						// holds the value from the attempt that returned.
						return this.InnerInterface.EstUtiliserFormeAvisExpedition(codeForme, out br);
					}
					catch (Exception e)
					{
						if (this.OnExceptionCall(e, vNbEssais)) vNbEssais++;
						else throw;
					}
				}
			}
			finally
			{
				this.AfterCall("EstUtiliserFormeAvisExpedition");
			}
		}

		public virtual Boolean EstUtiliserFormePropositionColisage(String codeForme, out BusinessResult br)
		{
			this.BeforeCall("EstUtiliserFormePropositionColisage");
			try
			{
				int vNbEssais = 0;
				while (true)
				{
					try
					{
						return this.InnerInterface.EstUtiliserFormePropositionColisage(codeForme, out br);
					}
					catch (Exception e)
					{
						if (this.OnExceptionCall(e, vNbEssais)) vNbEssais++;
						else throw;
					}
				}
			}
			finally
			{
				this.AfterCall("EstUtiliserFormePropositionColisage");
			}
		}

		public virtual Boolean EstUtiliserFormePreparationProduit(String codeForme, out BusinessResult br)
		{
			this.BeforeCall("EstUtiliserFormePreparationProduit");
			try
			{
				int vNbEssais = 0;
				while (true)
				{
					try
					{
						// As in the neighbouring methods, the boolean answer is passed back
						// unchanged.
						return this.InnerInterface.EstUtiliserFormePreparationProduit(codeForme, out br);
					}
					catch (Exception e)
					{
						if (this.OnExceptionCall(e, vNbEssais)) vNbEssais++;
						else throw;
					}
				}
			}
			finally
			{
				this.AfterCall("EstUtiliserFormePreparationProduit");
			}
		}

		public virtual Boolean EstUtiliserFormeEtiquetteColis(String codeForme, out BusinessResult br)
		{
			this.BeforeCall("EstUtiliserFormeEtiquetteColis");
			try
			{
				int vNbEssais = 0;
				while (true)
				{
					try
					{
						return this.InnerInterface.EstUtiliserFormeEtiquetteColis(codeForme, out br);
					}
					catch (Exception e)
					{
						if (this.OnExceptionCall(e, vNbEssais)) vNbEssais++;
						else throw;
					}
				}
			}
			finally
			{
				this.AfterCall("EstUtiliserFormeEtiquetteColis");
			}
		}

		public virtual Boolean EstUtiliserFormeEtiquettePalette(String codeForme, out BusinessResult br)
		{
			this.BeforeCall("EstUtiliserFormeEtiquettePalette");
			try
			{
				int vNbEssais = 0;
				while (true)
				{
					try
					{
						return this.InnerInterface.EstUtiliserFormeEtiquettePalette(codeForme, out br);
					}
					catch (Exception e)
					{
						if (this.OnExceptionCall(e, vNbEssais)) vNbEssais++;
						else throw;
					}
				}
			}
			finally
			{
				this.AfterCall("EstUtiliserFormeEtiquettePalette");
			}
		}

		public virtual Boolean EstUtiliserFormeEtiquetteArticle(String codeForme, out BusinessResult br)
		{
			this.BeforeCall("EstUtiliserFormeEtiquetteArticle");
			try
			{
				int vNbEssais = 0;
				while (true)
				{
					try
					{
						// This is the last of the seven form checks and follows the same
						// bracketing and retry rules.
						return this.InnerInterface.EstUtiliserFormeEtiquetteArticle(codeForme, out br);
					}
					catch (Exception e)
					{
						if (this.OnExceptionCall(e, vNbEssais)) vNbEssais++;
						else throw;
					}
				}
			}
			finally
			{
				this.AfterCall("EstUtiliserFormeEtiquetteArticle");
			}
		}

		#endregion
	}
}
