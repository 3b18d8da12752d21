using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common; 
using Lanlavik.GC.GestionCom.Produits.DAL;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// WCF-facing service for product batches. It delegates to LotDAL and only wraps the error
	/// state.
	/// </summary>
	public class LotService : Lanlavik.ServiceModel.ServiceBase, ILotService
	{
		/// <summary>
		/// Supprimer liste id lot.
		/// </summary>
		/// <param name="listeLotId">Liste lot id.</param>
		/// <param name="businessResult">Business result.</param>
		public void SupprimerListeIdLot(System.Collections.Generic.List<Guid> listeLotId, out BusinessResult businessResult)
		{
			businessResult = LotDAL.SupprimerLotParId(listeLotId);
		}

		/// <summary>
		/// Ajoute le lot passé en paramètre.
		/// </summary>
		/// <param name="lot">Lot à ajouter.</param>
		/// <param name="businessResult">Business result.</param>
		public void AjouterLot(Lot lot, out BusinessResult businessResult)
		{
			businessResult = new BusinessResult();
			LotDAL.AjouterLot(lot, businessResult);
		}

		#region Charger Lot

		/// <summary>
		/// Charger le lot dans la base de donnée correspodant à l'id passé en paramètre. 
		/// </summary>
		/// <param name="lotId">Id du lot à chercher dans la base de données</param>
		/// <param name="businessResult">Business result.</param>
		/// <returns>Le lot correspondant à l'id</returns>
		public Lot Charger(Guid lotId, out BusinessResult businessResult)
		{
			businessResult = new BusinessResult();
			return LotDAL.Charger(lotId, businessResult);
		}

		/// <summary>
		/// Charger ensemble des lots.
		/// </summary>
		/// <returns>Business result de liste de lot.</returns>
		public BusinessResult<List<Lot>> ChargerListeLots()
		{
			BusinessResult<List<Lot>> businessResult = new BusinessResult<List<Lot>>();
			BusinessResult messageErreur = new BusinessResult();

			// The DAL fills a separate error object, which is then merged so its errors appear on
			// the returned result.
			businessResult.Value = LotDAL.ChargerListeLot(messageErreur);
			businessResult.Merge(messageErreur);
			return businessResult;
		}

		/// <summary>
		/// Charger la liste de lots 
		/// </summary>
		/// <param name="listeLotId">Liste id des lots à charger.</param>
		/// <returns></returns>
		public BusinessResult<List<Lot>> ChargerListeLotsParLotId(List<Guid> listeLotId)
		{
			return LotDAL.ChargerListeLot(listeLotId);
		}

		/// <summary>
		/// Charger la liste de lot à partir de deux liste une liste de lot id et une liste de numéro de lot.
		/// </summary>
		/// <param name="listeLotId">Liste des ids de lot à charger.</param>
		/// <param name="listeNrLot">Liste des Numéro de lots à charger</param>
		/// <returns>Le businessResult contenant la liste de lot.</returns>
		public BusinessResult<List<Lot>> ChargerListeLotparIdEtNrLot(List<Guid> listeLotId, List<string> listeNrLot)
		{
			return LotDAL.ChargerListeLotparIdEtNrLot(listeLotId, listeNrLot);
		}

		/// <summary>
		/// Charger dictionnaire de numéro lot avec leur ID.
		/// </summary>
		/// <param name="listeLotId"></param>
		/// <returns></returns>
		public BusinessResult<Dictionary<Guid, string>> ChargerNrLotsDepuisListeId(System.Collections.Generic.List<Guid> listeLotId)
		{
			return LotDAL.ChargerNrLotsDepuisListeId(listeLotId);
		}

		#endregion
		
		/// <summary>
		/// Inscrire produit de la liste d'id lot en comptamat.
		/// </summary>
		/// <param name="listLotId">Liste Id des lots.</param>
		/// <returns>Le businessResult est succès si le produit associé aux lots est inscrit des elements non lié en comptamat.</returns>
		public static BusinessResult InscrireLotComptaMatière(List<Guid> listLotId)
		{
			return LotDAL.InscrireLotComptaMatière(listLotId);
		}

		/// <summary>
		/// Teste s'il existe des lots a moins de 15 mois avec un produit du type Vin AlC Champagne
		/// </summary>
		/// <returns></returns>
		public static BusinessResult<bool> ExisteLotMoinsQuinzeMoisVinAlcChampagne()
		{
			return LotDAL.ExisteLotMoinsQuinzeMoisVinAlcChampagne();
		}
	}
}
