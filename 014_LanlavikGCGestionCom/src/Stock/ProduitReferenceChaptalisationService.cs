/*
 * Returns the list of ProduitReferenceChaptalisation entries exactly as the DAL's ChargerListe
 * provides it, without opening a session or further processing.
 */
using System;
using Lanlavik.Data;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
	public class ProduitReferenceChaptalisationService : Lanlavik.ServiceModel.ServiceBase
		, IProduitReferenceChaptalisationService
	{
		/// <summary>
		/// Charger une liste de produit chaptalisation
		/// </summary>
		/// <returns></returns>
		public BusinessResult<List<ProduitReferenceChaptalisation>> ChargerListe()
		{
			return DAL.ProduitReferenceChaptalisationDAL.ChargerListe();
		}
	}
}
