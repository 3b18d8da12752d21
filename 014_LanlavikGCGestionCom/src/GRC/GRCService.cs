/*
 * Thin service layer over the GRC category and event data-access classes: most methods pass their
 * argument straight to GRCCategorieDAL or GRCEvenementDAL and return that result unchanged.
 * Deleting a relation is the one composed path. SupprimerRelation first asks the data layer for
 * the relation's event type, then calls the matching delete. SupprimerListeRelation repeats this
 * for each id and merges every outcome into one BusinessResult.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.GRC.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
	/// <summary>
	/// Service de GRC
	/// </summary>
	public class GRCService : ServiceBase, IGRCService
	{
		public BusinessResult<IEnumerable<Categorie>> ChargerListeCategories()
		{
			return GRCCategorieDAL.ChargerListeCategories();
		}

		public BusinessResult<Categorie> ChargerCategorie(Guid id)
		{
			return GRCCategorieDAL.ChargerCategorie(id);
		}

		public BusinessResult SauverCategorie(Categorie categorie)
		{
			return GRCCategorieDAL.SauverCategorie(categorie);
		}

		public BusinessResult SupprimerRendezVous(Guid rendezVousId)
		{
			return GRCEvenementDAL.SupprimerRendezVous(rendezVousId);
		}

		public BusinessResult SupprimerTache(Guid tacheId)
		{
			return GRCEvenementDAL.SupprimerTache(tacheId);
		}

		public BusinessResult<GRCTypeEvenementEnum> TrouverTypeRelation(Guid relationId)
		{
			return GRCEvenementDAL.TrouverTypeRelation(relationId);
		}

		public BusinessResult SupprimerRelation(Guid relationId)
		{
			BusinessResult br = new BusinessResult();
			
			// The type lookup is merged first so its errors reach the caller, and its value then
			// decides which delete runs.
			BusinessResult<GRCTypeEvenementEnum> typeRelation = GRCEvenementDAL.TrouverTypeRelation(relationId);
			br.Merge(typeRelation);
			switch (typeRelation.Value)
			{
				case GRCTypeEvenementEnum.RendezVous:
					br.Merge(GRCEvenementDAL.SupprimerRendezVous(relationId));	
					break;
				case GRCTypeEvenementEnum.Tache:
					br.Merge(GRCEvenementDAL.SupprimerTache(relationId));
					break;
				// E-mails, letters and other events share one delete; a type with no case here
				// leaves br holding only the lookup result.
				case GRCTypeEvenementEnum.EMail:
				case GRCTypeEvenementEnum.Courrier:
				case GRCTypeEvenementEnum.Autre:
					br.Merge(GRCEvenementDAL.SupprimerAutre(relationId));
					break;
			}
			return br;
		}

		public BusinessResult<List<EvenementGRCListe>> ChargerListeEvenementsGRCCliFour(Guid tiersId)
		{
			return GRCEvenementDAL.ChargerListeEvenementsGRCCliFour(tiersId);
		}

		public BusinessResult SupprimerListeRelation(List<Guid> listeRelationId)
		{
			BusinessResult br = new BusinessResult();

			// There is no break, so a failed id does not stop the later deletes, and an empty list
			// yields an empty result.
			foreach(Guid relationId in listeRelationId)
			{
				br.Merge(SupprimerRelation(relationId));
			}

			return br;
		}

		public BusinessResult<Dictionary<Guid, List<Guid>>> ChargerListeContactIdDepuisPeriodeIds(List<Guid> listePeriodeId)
		{
			return GRCEvenementDAL.ChargerListeContactDepuisPeriodeIds(listePeriodeId);
		}
	}
}
