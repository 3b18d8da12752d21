using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock.DAL;

namespace Lanlavik.GC.GestionCom.Stock
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, IncludeExceptionDetailInFaults = true)]
	public class OrdreFabricationService : ServiceBase, IOrdreFabricationService
	{
		/// <summary>
		/// supprimer un ordre fabrication à partir de son id
		/// </summary>
		/// <param name="ordreFabricationId">id de l'ordre de fabrication à supprimer</param>
		public BusinessResult SupprimerOrdreFabricationParId(Guid ordreFabricationId)
		{
			BusinessResult result = new BusinessResult();

			// The order is loaded first, so its stock-instruction id is still known after the
			// order row is deleted.
			BusinessResult<OrdreFabrication> ordreFabricationRester = OrdreFabricationDAL.ChargerOrdreFabricationParId(ordreFabricationId);
			result.Merge(ordreFabricationRester);
			if (result.IsSuccess)
			{
				// The order is deleted before its instruction. If the order delete fails, the
				// instruction is kept, because the merged result is checked between the two steps.
				result.Merge(OrdreFabricationDAL.SupprimerOrdreFabricationParId(ordreFabricationId));
				if (result.IsSuccess && ordreFabricationRester.Value != null
					&& ordreFabricationRester.Value.MvtStockInstruction != null
					&& !GuidHelper.IsNullOrEmpty(ordreFabricationRester.Value.MvtStockInstruction.Id))
				{
					result.Merge(MvtStockInstructionService.SupprimerMvtStockInstruction(ordreFabricationRester.Value.MvtStockInstruction.Id));
				}
			}

			return result;
		}

		/// <summary>
		/// sauver un ordre de fabrication
		/// </summary>
		/// <param name="ordreFabrication">l'ordre de fabrication à sauver</param>
		/// <returns>résultat du service</returns>
		public static BusinessResult SauverOrdreFabrication(OrdreFabrication ordreFabrication)
		{
			// The instruction is saved before the order. A failure here stops the order
			// save, and both outcomes are merged into one result.
			var result = MvtStockInstructionService.SauverMvtStockInstruction(ordreFabrication.MvtStockInstruction);
			if (result.IsSuccess)
			{
				result.Merge(OrdreFabricationDAL.SauverOrdreFabrication(ordreFabrication));
			}

			return result;
		}

		/// <summary>
		/// charge un ordre de fabrication à partir de ses paramètres
		/// </summary>
		/// <param name="ordreFabricationId">id de l'ordre de fabrication</param>
		/// <returns>l'ordre de fabrication</returns>
		public static BusinessResult<OrdreFabrication> ChargerOrdreFabricationParId(Guid ordreFabricationId)
		{
			var ordreFabricationBr = OrdreFabricationDAL.ChargerOrdreFabricationParId(ordreFabricationId);
			// The order as loaded carries only a reference to its instruction. The full
			// instruction is loaded and replaces it only when the order load succeeded and the id
			// is set.
			if (ordreFabricationBr.IsSuccess && ordreFabricationBr.Value != null
				&& ordreFabricationBr.Value.MvtStockInstruction != null
				&& !GuidHelper.IsNullOrEmpty(ordreFabricationBr.Value.MvtStockInstruction.Id))
			{
				var stockInstructionBr = MvtStockInstructionService.ChargerMvtStockInstructionParId(ordreFabricationBr.Value.MvtStockInstruction.Id);
				ordreFabricationBr.Merge(stockInstructionBr);
				// If the instruction load fails, the order keeps its partial instruction and the
				// result reports the failure.
				if (ordreFabricationBr.IsSuccess && stockInstructionBr.Value != null)
				{
					ordreFabricationBr.Value.MvtStockInstruction = stockInstructionBr.Value;
				}
			}

			return ordreFabricationBr;
		}

		/// <summary>
		/// reinitialise un ordre de fabrication à partir de son id
		/// </summary>
		/// <param name="ordreFabricationId">identifiant de l'ordre fabrication à réinitialiser</param>
		/// <returns>résultat de la réinitialisation</returns>
		public static BusinessResult ReinitialiserOrdreFabrication(Guid ordreFabricationId)
		{
			return OrdreFabricationDAL.ReinitialiserOrdreFabrication(ordreFabricationId);
		}

		/// <summary>
		/// charge la liste des ordres de fabrications à partir de filtre
		/// </summary>
		/// <param name="filtre">filtre pour le chargement</param>
		public BusinessResult<List<OrdreFabricationListe>> ChargerOrdreFabricationListe(OrdreFabricationListeFiltre filtre)
		{
			var ordreFabricationListeBr = OrdreFabricationDAL.ChargerOrdreFabricationListe(filtre);
			return ordreFabricationListeBr;
		}

		/// <summary>
		/// récupère le prochain numéro d'ordre à fabriqué
		/// </summary>
		/// <returns>le numéro à utilisé</returns>
		public BusinessResult<string> DonnerNouveauNrOrdre()
		{
			var nouveauNrOrdreResult = OrdreFabricationDAL.ChargerDernierNrOrdre();
			if (nouveauNrOrdreResult.IsSuccess)
			{
				// The numeric part of the last number is incremented within a width of 20, for
				// example "OF0099" gives "OF0100" if carried over. An empty table starts at "1".
				if (!string.IsNullOrEmpty(nouveauNrOrdreResult.Value))
				{
					// on incrément la partie numérique
					nouveauNrOrdreResult.Value = OrdreFabricationRules.IncrementerPartieNumeriqueChaine(nouveauNrOrdreResult.Value, 20, false);
				}
				else
				{
					//Pas de numéro d'ordre encore en base, on retourne 1
					nouveauNrOrdreResult.Value = Convert.ToString(1);
				}
			}

			return nouveauNrOrdreResult;
		}

		/// <summary>
		/// Supprime les ordres de fabrication selon la période que l'utilisateur choisi et l'entreprise
		/// </summary>
		/// <param name="dtSuppression">date limite de suppression</param>
		/// <param name="entrepriseId">Id de l'entreprise</param>
		public static BusinessResult<int> PurgerHistoriqueOrdreFabrication(DateTime dtSuppression, Guid entrepriseId)
		{
			// All purge steps run in one data session and are committed only if every step
			// succeeds. Any failure leaves the session uncompleted.
			var businessResult = new BusinessResult<int>();
			using (var session = new GCDataAccessSession(businessResult, typeof(OrdreFabricationService)))
			{
				// On supprime en premier les enregistrements dans les tables ayant des références avec la table OFABRI_ORDRE_FABRICATION
				businessResult.Merge(OrdreFabricationDAL.PurgerHistoriqueOrdreFabricationMiseBt(dtSuppression, entrepriseId));

				if (businessResult.IsSuccess)
				{
					businessResult.Merge(OrdreFabricationDAL.PurgerHistoriqueOrdreFabricationHabillage(dtSuppression, entrepriseId));

					if (businessResult.IsSuccess)
					{
						businessResult.Merge(OrdreFabricationDAL.PurgerHistoriqueOrdreFabricationCollaborateur(dtSuppression, entrepriseId));

						if (businessResult.IsSuccess)
						{
							businessResult.Merge(OrdreFabricationDAL.PurgerHistoriqueOrdreFabricationFourniture(dtSuppression, entrepriseId));

							if (businessResult.IsSuccess)
							{
								businessResult.Merge(OrdreFabricationDAL.PurgerHistoriqueOrdreFabricationCommentaire(dtSuppression, entrepriseId));

								if (businessResult.IsSuccess)
								{
									// on supprime ensuite les enregistrements dans la table OFABRI_ORDRE_FABRICATION
									businessResult = OrdreFabricationDAL.PurgerHistoriqueOrdreFabrication(dtSuppression, entrepriseId);
								}
							}
						}
					}
				}

				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
			}

			return businessResult;
		}

		/// <summary>
		/// Counts what a purge would remove for the same date limit and company, so the user can be
		/// shown it before purging.
		/// </summary>
		public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
		{
			return OrdreFabricationDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
		}
	}
}
