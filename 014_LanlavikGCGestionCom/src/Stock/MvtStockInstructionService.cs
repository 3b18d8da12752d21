using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock.DAL;

namespace Lanlavik.GC.GestionCom.Stock
{
	public static class MvtStockInstructionService
	{
		/// <summary>
		/// sauvegarde un mouvement de stock instruction en base
		/// </summary>
		/// <param name="mvtStockInstruction">le mouvement de stock instruction à sauvegarder</param>
		/// <returns>résultat du service</returns>
		public static BusinessResult SauverMvtStockInstruction(MvtStockInstruction mvtStockInstruction)
		{
			// With no id, a new id is assigned before the instruction is written.
			if (GuidHelper.IsNullOrEmpty(mvtStockInstruction.Id))
			{
				mvtStockInstruction.Id = Guid.NewGuid();
			}
			return MvtStockInstructionDAL.SauverMvtStockInstruction(mvtStockInstruction);
		}

		/// <summary>
		/// supprime en base de donnée le mouvement de stock instruction ayant l'identifiant passé en paramètre
		/// </summary>
		/// <param name="mvtStockInstructionId">ide le mouvement de stock instruction à supprimer</param>
		/// <returns>le résultat du service</returns>
		public static BusinessResult SupprimerMvtStockInstruction(Guid mvtStockInstructionId)
		{
			// No existence check is made here, so the outcome for an unknown id is decided by the
			// data layer.
			return MvtStockInstructionDAL.SupprimerMvtStockInstruction(mvtStockInstructionId);
		}

		/// <summary>
		/// charge un mouvement de stock instruction à partir de son identifiant
		/// </summary>
		/// <param name="mvtStockInstructionId">identifiant du mouvement de stock instruction</param>
		/// <returns>le mouvement de stock instructions</returns>
		public static BusinessResult<MvtStockInstruction> ChargerMvtStockInstructionParId(Guid mvtStockInstructionId)
		{
			return MvtStockInstructionDAL.ChargerMvtStockInstructionParId(mvtStockInstructionId);
		}
	}
}
