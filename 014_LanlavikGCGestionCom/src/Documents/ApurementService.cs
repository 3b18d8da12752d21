using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Documents.DAL;

namespace Lanlavik.GC.GestionCom.Documents
{
	/// <summary>
	/// Service de gestion des Apurements.
	/// </summary>
	public class ApurementService : ServiceBase, IApurementService
	{
		#region ChargerListe
		/// <summary>
		/// Retourne la liste des Apurements
		/// </summary>
		/// <returns>(Result.Message = "" si OK)</returns>
		public List<Apurement> ChargerListe(DateTime? dateDebut, DateTime? dateFin, bool nonApure, out BusinessResult businessResult)
		{
			// The result is created here and handed to the DAL, which records its errors into it;
			// callers must check it even when a list is returned.
			businessResult = new BusinessResult();

			List<Apurement> listeApurements = ApurementDAL.ChargerListe(dateDebut, dateFin, nonApure, businessResult);

			return listeApurements;
		}
		#endregion ChargerListe

		#region Sauver

		/// <summary>
		/// Sauvegarde la liste des apurements
		/// </summary>
		/// <param name="listeApurement"></param>
		public void Sauver(IList<Apurement> listeApurement, out BusinessResult gestionErreurs)
		{
			gestionErreurs = new BusinessResult();

			// The DAL reports failures through gestionErreurs rather than by throwing, so the
			// result is always assigned before the call.
			ApurementDAL.Sauver(listeApurement, gestionErreurs);

		}

		#endregion Sauver

	}
}
