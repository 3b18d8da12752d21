using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.GRC.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
	/// <summary>
	/// Service d'actions commerciales
	/// </summary>
	public class ActionCommercialeService : ServiceBase, IActionCommercialeService
	{
		/// <summary>
		/// Charge les entêtes d'actions commerciales selon un filtre
		/// </summary>
		/// <param name="filtre">Filtre des actions commerciales</param>
		/// <returns>Liste d'actions commerciales</returns>
		public BusinessResult<List<ActionCommercialeListe>> ChargerListeActionCommercialeListe(ActionCommercialeListeFiltre filtre)
		{
			// A null filter is passed on as is. Otherwise visibility is converted before it
			// reaches the query.
			if (filtre != null)
			{
				filtre.Visibilite = VisibiliteHelper.ConversionVisibilite(filtre.Visibilite);
			}
			
			//Appel à la méthode metier
			return ActionCommercialeDAL.ChargerListeActionCommercialeListe(filtre);
		}

		/// <summary>
		/// Charge une liste d'actions commerciales à partir d'une liste d'actions commerciales Id
		/// </summary>
		/// <param name="listeActionCommercialeId">Liste d'actions commerciales Id</param>
		/// <returns>une liste d'actions commerciales</returns>
		public BusinessResult<List<ActionCommerciale>> ChargerListeActionCommerciale(List<Guid> listeActionCommercialeId)
		{
			//Appel à la méthode metier
			return ActionCommercialeDAL.ChargerListeActionCommerciale(listeActionCommercialeId);
		}

		/// <summary>
		/// Charge une action commerciale à partir de son Id
		/// </summary>
		/// <param name="actionCommercialeId">Action commerciale Id</param>
		/// <returns>Une action commerciale</returns>
		public BusinessResult<ActionCommerciale> ChargerActionCommercialeParId(Guid actionCommercialeId)
		{
			//Appel à la méthode metier
			BusinessResult<ActionCommerciale> result = ActionCommercialeDAL.ChargerActionCommercialeParId(actionCommercialeId);
			// Conversion is skipped when loading fails or finds nothing, so a null Value is never
			// touched.
			if (result.IsSuccess && result.Value != null)
			{
				result.Value.Visibilite = VisibiliteHelper.ConversionVisibilite(result.Value.Visibilite);
			}
			return result;
		}

		/// <summary>
		/// Permet d'enregistrer une action commerciale
		/// </summary>
		/// <param name="actionCommerciale">Action Commerciale a sauver</param>
		/// <returns>Résultat métier contenant ou pas des erreurs</returns>
		/// <returns>Résultat 'métier' de l'opération</returns>
		public BusinessResult Sauver(ActionCommerciale actionCommerciale)
		{
			// Converted before saving, so the stored visibility uses the same form as the one the
			// load methods convert.
			actionCommerciale.Visibilite = VisibiliteHelper.ConversionVisibilite(actionCommerciale.Visibilite);
			BusinessResult result = new BusinessResult();

			// The code check, the numbering and the save share one session. They are committed
			// only if Complete is called.
			using (var session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
			{
				//On vérifie que le code n'existe pas
				BusinessResult<bool> codeExiste = ActionCommercialeDAL.VerifierCodeActionCommerciale(actionCommerciale.Id, actionCommerciale.Code);
				// Errors from the check itself are merged here. A duplicate code is reported
				// further down.
				result.Merge(codeExiste);

				// 0 means no number yet. An existing number is kept, so saving again never
				// renumbers.
				if (actionCommerciale.NumeroActionCommerciale == 0)
				{
					BusinessResult<int> numero = ActionCommercialeDAL.CalculerNumeroActionCommerciale();
					result.Merge(numero);
					// The number is written onto the caller's object even if the save later fails.
					actionCommerciale.NumeroActionCommerciale = numero.Value;
				}

				//On sauve l'action commerciale si tout est ok
				if (result.IsSuccess && !codeExiste.Value)
				{
					BusinessResult saveResult = ActionCommercialeDAL.Sauver(actionCommerciale);
					result.Merge(saveResult);
				}
				else if (codeExiste.Value)
				{
					// A duplicate code is added as an error, so IsSuccess is false and the session
					// is not completed.
					result.AddError(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessErrorResCommon.ErreursCommunes.CodeExisteDeja, actionCommerciale.Code);
				}

				// If any step failed, Complete is not called and nothing in the session is
				// committed.
				if(result.IsSuccess)
				{
					session.Complete();
				}
			}
			
			return result;
		}

		/// <summary>
		/// Supprime une action commerciale selon l'Id
		/// </summary>
		/// <param name="actionCommercialeId">Id de l'action commerciale</param>
		/// <returns>Resultat métier</returns>
		public BusinessResult Supprimer(Guid actionCommercialeId)
		{
			//Appel à la méthode metier
			return ActionCommercialeDAL.Supprimer(actionCommercialeId);

		}

		/// <summary>
		/// Charge une action commerciale a partir de son numéro
		/// </summary>
		/// <param name="nrActionCommerciale">Numéro d'action commerciale</param>
		/// <returns>Action Commerciale</returns>
		public BusinessResult<ActionCommerciale> ChargerActionCommercialeParNr(int nrActionCommerciale)
		{
			return ActionCommercialeDAL.ChargerActionCommercialeParNr(nrActionCommerciale);
		}

		public BusinessResult<ActionCommerciale> ChargerActionCommercialeParPeriodeId(Guid periodeId)
		{
			return ActionCommercialeDAL.ChargerActionCommercialeParPeriodeId(periodeId);
		}

		public BusinessResult<int> CalculerNumeroActionCommerciale()
		{
			return ActionCommercialeDAL.CalculerNumeroActionCommerciale();
		}
	}
}
