/*
 * Forwards each IInventaireServices operation to InnerInterface, inherited from ServiceProxyBase,
 * inside one shared retry envelope. Each method first calls BeforeCall with its own name. It then
 * loops: it invokes the inner method with the caller's arguments and returns that result. When the
 * inner call throws, OnExceptionCall decides from the exception and the number of failures so far
 * whether to try again or rethrow. AfterCall runs once in a finally block whatever the outcome,
 * and the class declares no fields of its own.
 */
using System;
using Lanlavik.Data;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Business.Stock;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Every method is virtual, so a subclass can override a single operation. Each implements an
	/// IInventaireServices member by delegation only and changes neither arguments nor results.
	/// </summary>
	public class IInventaireServices_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IInventaireServices>, IInventaireServices
	{
		/// <summary>
		/// All four arguments go to the base constructor unchanged; the proxy keeps no copy of
		/// them.
		/// </summary>
		public IInventaireServices_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		#region IInventaireServices Members

		/// <summary>
		/// Returns nothing, so its five results reach the caller only through the out parameters.
		/// C# requires these to be assigned before a normal return, so only a successful inner call
		/// fills them. A retry sends the same inventaire and exoComptaSociete again.
		/// </summary>
		public virtual void Sauver(Inventaire inventaire, Lanlavik.GC.Common.ExoComptaMat exoComptaSociete, out int? nrPiece, out System.Guid? idMvtStock, out System.Guid? idMvtComptaMat, out  System.Guid? idInventaireFinCpg, out Lanlavik.Data.BusinessResult br)
		{
			// BeforeCall is paired with AfterCall in the finally block under the same name string.
			// It runs once, before the first attempt, not before each retry.
			BeforeCall("Sauver");
			try
			{
				// Counts failures so far: the first exception reaches OnExceptionCall as 0, the
				// second as 1. Example: two failures then a success give OnExceptionCall 0 and
				// then 1, and the caller sees the third attempt's out values.
				int indiceCount = 0;
				// The loop has no bound of its own; it ends only when the inner call returns or
				// OnExceptionCall returns false.
				do
				{
					try
					{
						InnerInterface.Sauver(inventaire, exoComptaSociete, out nrPiece, out idMvtStock, out idMvtComptaMat, out idInventaireFinCpg, out br);
						// Without this return, the void method would call Sauver again after a
						// success, since it has no value to return.
						return;
					}
					catch (Exception ex)
					{
						// True means retry with the next count. False rethrows with a bare throw,
						// which keeps the original stack trace. An exception raised by
						// OnExceptionCall itself also leaves the loop and still passes through the
						// finally.
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				// Runs exactly once per public call: after success, after the rethrow, or after
				// any other exception leaves the try.
				AfterCall("Sauver");
			}
		}

		public virtual void SupprimerParId(Guid id, out BusinessResult br)
		{
			BeforeCall("SupprimerParId");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						InnerInterface.SupprimerParId(id, out br);
						return;
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("SupprimerParId");
			}
		}

		public virtual List<InventaireListe> ChargerListe(StockCst.TypeInventaireEnum typeInventaire, out BusinessResult br)
		{
			BeforeCall("ChargerListe");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						// Returning from inside the try ends the loop on the first success, and
						// that same successful call assigns br.
						return InnerInterface.ChargerListe(typeInventaire, out br);
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("ChargerListe");
			}
		}

		public virtual BusinessResult<List<InventaireDetail>> ChargerPropositionInventaireDetail(StockCst.TypeInventaireEnum typeInventaire, CalculStockOptions options, Guid? idInvEnCours, bool valorisationPmpa)
		{
			BeforeCall("ChargerPropositionInventaireDetail");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						return InnerInterface.ChargerPropositionInventaireDetail(typeInventaire, options, idInvEnCours, valorisationPmpa);
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("ChargerPropositionInventaireDetail");
			}
		}

		public virtual bool EstPossibleSupprimerInventaire(Lanlavik.GC.GestionCom.Stock.Inventaire inventaire, out Lanlavik.Data.BusinessResult br)
		{
			BeforeCall("EstPossibleSupprimerInventaire");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						return InnerInterface.EstPossibleSupprimerInventaire(inventaire, out br);
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("EstPossibleSupprimerInventaire");
			}
		}

		public virtual bool ExisteInventairePosterieur(DateTime date, Guid societeId, Guid? idMvtStockExclu, out Lanlavik.Data.BusinessResult businessResult)
		{
			BeforeCall("ExisteInventairePosterieur");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						return InnerInterface.ExisteInventairePosterieur(date, societeId, idMvtStockExclu, out businessResult);
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("ExisteInventairePosterieur");
			}
		}

		public virtual InventaireDetail ChargerLigneInventairePosterieure(DateTime dt, Lanlavik.GC.GestionCom.Stock.Stock stockMvtStockDetail, Guid? idMvtStockExclu, bool inventaireValorise, out Lanlavik.Data.BusinessResult businessResult)
		{
			BeforeCall("ChargerLigneInventairePosterieure");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						return InnerInterface.ChargerLigneInventairePosterieure(dt, stockMvtStockDetail, idMvtStockExclu, inventaireValorise, out businessResult);
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("ChargerLigneInventairePosterieure");
			}
		}

		public virtual bool ExisteInventaire(Guid? inventaireEnCoursId, StockCst.TypeInventaireEnum? typeInventaire, DateTime dateInventaire, StockCst.StockTypeArticleEnum typeArticles, string detentionDroitId, Guid societeId, List<Guid> listeDepotsId, out Lanlavik.Data.BusinessResult br)
		{
			BeforeCall("ExisteInventaire");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						return InnerInterface.ExisteInventaire(inventaireEnCoursId, typeInventaire, dateInventaire, typeArticles, detentionDroitId, societeId, listeDepotsId, out br);
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("ExisteInventaire");
			}
		}

		public virtual BusinessResult<Inventaire> ChargerEntete(Guid inventaireId)
		{
			BeforeCall("ChargerEntete");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						return InnerInterface.ChargerEntete(inventaireId);
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("ChargerEntete");
			}
		}

		public virtual BusinessResult<List<InventaireDetail>> ChargerListeInventaireDetail(Guid inventaireId, Guid? aPartirDe, out Guid? idSuivant, StockCst.TypeInventaireEnum typeInventaireId)
		{
			BeforeCall("ChargerListeInventaireDetail");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						// Only the inner call sets idSuivant. aPartirDe and idSuivant pass through
						// untouched, so the retry loop does not alter what the caller gets back.
						return InnerInterface.ChargerListeInventaireDetail(inventaireId, aPartirDe, out idSuivant, typeInventaireId);
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("ChargerListeInventaireDetail");
			}
		}

		public virtual Lanlavik.Data.BusinessResult CloturerInventaire(Guid entrefiscalId, DateTime dt)
		{
			BeforeCall("CloturerInventaire");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						return InnerInterface.CloturerInventaire(entrefiscalId, dt);
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("CloturerInventaire");
			}
		}

		public virtual BusinessResult<DateTime?> DonnerDateDernierInventaireDepartOuFinCampagneSurCampagne(Guid entrFiscId)
		{
			BeforeCall("DonnerDateDernierInventaireDepartOuFinCampagneSurCampagne");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						return InnerInterface.DonnerDateDernierInventaireDepartOuFinCampagneSurCampagne(entrFiscId);
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("DonnerDateDernierInventaireDepartOuFinCampagneSurCampagne");
			}
		}

		public virtual BusinessResult<DateTime?> DonnerDateDernierInventaireDepart(Guid entrFiscId)
		{
			BeforeCall("DonnerDateDernierInventaireDepart");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						return InnerInterface.DonnerDateDernierInventaireDepart(entrFiscId);
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("DonnerDateDernierInventaireDepart");
			}
		}

		#endregion
	}
}
