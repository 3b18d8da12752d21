#region Using directives

using System;

using Lanlavik.Data;

using Lanlavik.GC.Common;

using PileBarriquesDAL = Lanlavik.GC.Cuverie.Parametres.DAL.PileBarriquesDAL;

#endregion

namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>Service de gestion des entités Pile de barriques du module Cuverie des Services.
	/// </summary>
	public class PileBarriquesService : Lanlavik.ServiceModel.ServiceBase, IPileBarriquesService
	{

		/// <summary>
		/// Charge un élément spécifique <see cref="PileBarriques"/> par son Identifiant.
		/// </summary>
		/// <param name="pileBarriquesId">Identifiant de la pile de barriques.</param>
		public BusinessResult<PileBarriques> ChargerPileBarriquesParId(Guid pileBarriquesId)
		{
			// The total barrel count is not read from storage; it is recomputed from the stack on
			// every load, so it reflects the current rules.
			BusinessResult<PileBarriques> br = PileBarriquesDAL.ChargerPilesBarriquesParId(pileBarriquesId);
			if (br.Value != null)
			{
				// Only computed when a stack was found; an unknown id returns a result whose value
				// stays null.
				br.Value.NbBarriquesTotal = PileBarriquesRules.DonnerNombreTotalBarriques(br.Value);
			}
			return br;
		}

		/// <summary>Charge la liste des pile de barriques.</summary>
		public BusinessResult<System.Collections.Generic.List<PileBarriques>> ChargerPilesBarriques()
		{
			BusinessResult<System.Collections.Generic.List<PileBarriques>> br = PileBarriquesDAL.ChargerPilesBarriques();
			foreach (PileBarriques pileBarriques in br.Value)
			{
				// Every loaded stack gets its total recomputed before being returned, so callers
				// never see a stale count.
				pileBarriques.NbBarriquesTotal = PileBarriquesRules.DonnerNombreTotalBarriques(pileBarriques);
			}
			return br;
		}

		/// <summary>Charge les pile de barriques en fonction d'un filtre.</summary>
		/// <param name="filtre">Filtre sur les pile de barriques à ramener</param>
		public BusinessResult<System.Collections.Generic.List<PileBarriques>> ChargerPilesBarriquesAvecFiltre(PileBarriquesLookupFilter filtre)
		{
			BusinessResult<System.Collections.Generic.List<PileBarriques>> br = PileBarriquesDAL.ChargerPilesBarriquesAvecFiltre(filtre);
			System.Collections.Generic.List<PileBarriques> lisResult = new System.Collections.Generic.List<PileBarriques>();
			// Zero means no bound: null, zero or negative filter values all leave the bound open.
			int nbBarriquesMin = 0;
			int nbBarriquesMax = 0;
			if (filtre.NbBarriqueMin != null)
			{
				if (filtre.NbBarriqueMin.Value > 0)
				{
					nbBarriquesMin = filtre.NbBarriqueMin.Value;
				}
			}
			if (filtre.NbBarriqueMax != null)
			{
				if (filtre.NbBarriqueMax.Value > 0)
				{
					nbBarriquesMax = filtre.NbBarriqueMax.Value;
				}
			}
			foreach (PileBarriques pile in br.Value)
			{
				pile.NbBarriquesTotal = PileBarriquesRules.DonnerNombreTotalBarriques(pile);
				// A maximum of zero means no upper limit. Example: min 4, max 0 keeps every stack
				// of 4 barrels or more; min 4, max 10 keeps stacks of 4 to 10.
				if (nbBarriquesMax > 0)
				{
					if (nbBarriquesMin <= pile.NbBarriquesTotal && pile.NbBarriquesTotal <= nbBarriquesMax)
					{
						lisResult.Add(pile);
					}
				}
				else
				{
					if (nbBarriquesMin <= pile.NbBarriquesTotal)
					{
						lisResult.Add(pile);
					}
				}
			}
			// The list loaded with the filter is replaced by the subset that passes the barrel
			// count bounds; other messages in the result are kept.
			br.Value = lisResult;
			return br;
		}

		/// <summary>Contrôle la cohérence de la pile de barriques.
		/// Ecrit sur échec pour forcer l'utilisation par l'appelant.</summary>
		/// <param name="pileBarriquesAControler">Element à contrôler.</param>
		public BusinessResult Controler(PileBarriques pileBarriquesAControler)
		{
			BusinessResult br = new BusinessResult();
			BusinessResult brPouPile = new BusinessResult();
			// *** Controles de "contenant" ****
			ContenantService serviceContenant = new ContenantService();
			// Sortie de la méthode : l'état du contenant dans le contexte de la gestion d'une pile (ex: ) Mais incompatible avec le formatage d'un control de pile
			BusinessResult brSurControleDeContenant;
			// The container checks write their container-level outcome separately; it is kept
			// aside and merged at the end so it appears with the stack's own messages.
			br.Merge(serviceContenant.Controler(pileBarriquesAControler, out brSurControleDeContenant));
			// Et on conserve ce fait pour pouvoir l'ajouter au result donné par les controles d'une pile de barriques
			brPouPile.Merge(brSurControleDeContenant);
			if (!br.IsSuccess) // Si erreur on rend le résutat direct (les étapes suivantes ont besoin d'un contenant valide)
			{
				br.Merge(brPouPile);
				return br;
			}
			// Chargement de la pile persistée
			BusinessResult<PileBarriques> resultatPileBarriquesPersistee = ChargerPileBarriquesParId(pileBarriquesAControler.Id);
			// A stack that is not yet persisted loads as null, which marks a creation and skips
			// the modification checks below.
			br.Merge(resultatPileBarriquesPersistee);
			if (!br.IsSuccess)
			{
				return br;
			}
			if (resultatPileBarriquesPersistee.Value != null)
			{
				BusinessResult brModifCont;
				br.Merge(serviceContenant.ControlerModifications(pileBarriquesAControler, resultatPileBarriquesPersistee.Value, out brModifCont));
				if (!br.IsSuccess)
				{
					return br;
				}
				Lanlavik.GC.Cuverie.Traçabilite.ContenuService contenuService = new Traçabilite.ContenuService();
				// Pour changer le type d'empilage, il ne faut pas que le contenant (pile d'une barrique) soit un contenant quelconque
				bool typeEmpilageModifie = !object.Equals(pileBarriquesAControler.TypePileBarriques, resultatPileBarriquesPersistee.Value.TypePileBarriques);
				// Changing the stacking type is refused once the container holds anything other
				// than its initial content.
				if (typeEmpilageModifie)
				{
					BusinessResult brSurIndiquerContenantAUnContenue;
					bool contenantNonVideUtilise = contenuService.IndiquerSiUnContenantAUnContenuAutreQueSonContenuInitial(pileBarriquesAControler.Id, out brSurIndiquerContenantAUnContenue);
					br.Merge(brSurIndiquerContenantAUnContenue);
					if (!br.IsSuccess)
					{
						return br;
					}
					if (br.IsSuccess && contenantNonVideUtilise)
					{
						if (typeEmpilageModifie)
						{
							brModifCont.AddError<TypePileBarriquesEnum>(() => pileBarriquesAControler.TypePileBarriques, Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeNonModifiable, BusinessErrorResCuverie.Contenants.TypeEmpilageNonModifiableCarContenantUtilise);
						}
					}
				}
				// Errors raised on the modification checks are only reported through this merge,
				// after the main checks passed.
				brPouPile.Merge(brModifCont);
			}
			br.Merge(brPouPile);
			return br;
		}

		/// <summary>Ajoute des piles de barriques de type identique dans leur encombrement mais portant des codes différents tous passés en paramètres</summary>
		/// <param name="codesContenantACreer">Liste des codes artificiels des piles à créer</param>
		/// <param name="pileBarriques">Pile de barriques à dupliquer des piles</param>
		public BusinessResult DupliquerPileBarriques(System.Collections.Generic.List<string> codesContenantACreer, PileBarriques pileBarriques)
		{
			BusinessResult br = new BusinessResult();
			// All copies share one session, so a failure on any code leaves none of them saved.
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PileBarriquesService)))
			{
				for (int i = 0; i < codesContenantACreer.Count; i++)
				{
					// The same instance is mutated for each code with a fresh id and no retirement
					// date, so the caller's object ends up carrying the last code.
					pileBarriques.Code = codesContenantACreer[i];
					pileBarriques.Id = Guid.NewGuid();
					pileBarriques.DtReforme = null;
					// Each save runs the full checks and creates the initial content of the new
					// stack.
					br.Merge(SauverPileBarriques(pileBarriques));
					if (!br.IsSuccess)
					{
						break;
					}
				}
				if (br.IsSuccess)
				{
					// Completed only when every copy succeeded; otherwise disposing the session
					// discards the work.
					session.Complete();
				}
			}
			return br;
		}


		/// <summary>Persiste la pile de barriques passée en paramètres.</summary>
		/// <param name="pileBarriques">Pile de barriques à sauvegarder.</param>
		public BusinessResult SauverPileBarriques(PileBarriques pileBarriques)
		{
			Lanlavik.Requires.NotNull(pileBarriques, "pileBarriques");
			BusinessResult br = new BusinessResult();
			// Checks run before the session opens, so a rejected stack touches nothing.
			br.Merge(Controler(pileBarriques));
			if (!br.IsSuccess)
			{
				return br;
			}
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PileBarriquesService)))
			{
				// The update reports whether the row existed; false means a creation and triggers
				// the insert below.
				BusinessResult<bool> result = PileBarriquesDAL.ModifierPileBarriques(pileBarriques);
				br.Merge(result);
				if (br.IsSuccess)
				{
					Lanlavik.GC.Cuverie.Traçabilite.ContenuService contenuService = new Traçabilite.ContenuService();
					Lanlavik.GC.Cuverie.Traçabilite.Contenu contenu = null;
					// Cas d'une création
					if (!result.Value)
					{
						br.Merge(PileBarriquesDAL.AjouterPileBarriques(pileBarriques));
						if (!br.IsSuccess)
						{
							return br;
						}
						// The initial content needs the unit from the content unit settings;
						// without them the stack is created with no initial content.
						ParamUniteContenuService srvPUC = new ParamUniteContenuService();
						BusinessResult unused;
						ParamUniteContenu pUC = srvPUC.ChargerParamUniteContenu(out unused);
						br.Merge(unused);
						// Création du contenu en parallèle
						if (br.IsSuccess && pUC != null)
						{
							// The first use date is required on creation; a null value throws
							// here.
							contenu = Traçabilite.ContenuRules.DonnerContenuInitial(pileBarriques.Id, pileBarriques.DtPremUti.Value, pUC.UniteId);
							contenu.ModeleBarriqueId = pileBarriques.ModeleBarriqueId;
							BusinessResult resultSubContenu;
							contenuService.AjouterContenu(contenu, out resultSubContenu);
							br.Merge(resultSubContenu);

						}
					}
					else
					{
						// Modif du contenu en parallèle
						BusinessResult brCont;
						contenu = contenuService.ChargerContenuInitial(pileBarriques.Id, out brCont);
						br.Merge(brCont);
						if (br.IsSuccess && contenu != null)
						{
							// The initial content's creation date follows the stack's first use
							// date and is only rewritten when they differ.
							if (contenu.DtCreation != pileBarriques.DtPremUti)
							{
								contenu.DtCreation = pileBarriques.DtPremUti.Value;
								contenu.DateModification = pileBarriques.DtPremUti.Value;
								BusinessResult resultSubContenu;
								contenuService.ModifierContenu(contenu, true, out resultSubContenu);
								br.Merge(resultSubContenu);
							}
						}
						// Mettre à jour le modele de barrique du contenu initial s'il est différent
						if (br.IsSuccess)
						{
							// Runs even when no initial content was loaded, in which case the
							// content id cannot be read.
							br.Merge(contenuService.MettreAJourModeleBarriquePourContenu(contenu.Id, pileBarriques.ModeleBarriqueId.Value));
						}
					}
				}
				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
			return br;
		}


		/// <summary>Supprime une pile de barriques à partir de son Id.</summary>
		/// <param name="pileBarriquesId">Identifiant sur pile de barriques à supprimer.</param>
		public BusinessResult SupprimerPileBarriquesParId(Guid pileBarriquesId)
		{
			BusinessResult br = new BusinessResult();
			// Préchargement du contenu avant de supprimer le contenant
			Traçabilite.ContenuService contenuService = new Traçabilite.ContenuService();
			BusinessResult unused;
			// The initial content is loaded before the session so its id is known when deleting
			// inside it.
			Traçabilite.Contenu contenu = contenuService.ChargerContenuInitial(pileBarriquesId, out unused);
			br.Merge(unused);
			// Suppression avec transaction, dans l'ordre : sous contenu puis contenu
			if (br.IsSuccess)
			{
				using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PileBarriquesService)))
				{
					// The content is deleted before the stack, in one session, so both go or
					// neither does; a stack without initial content has none to delete.
					if (contenu != null)
					{
						BusinessResult brCont;
						contenuService.SupprimerContenuParId(contenu.Id, out brCont);
						br.Merge(brCont);
					}
					if (br.IsSuccess)
					{
						br.Merge(PileBarriquesDAL.SupprimerPileBarriquesParId(pileBarriquesId));
					}
					if (br.IsSuccess)
					{
						session.Complete();
					}
				}
			}
			return br;
		}
	}

}
