using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Results;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.EntreesSorties;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.TPV;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.TPV.Catalogue
{
	/// <summary>
	/// Classe de règles du formulaire de visu des filtres catalogue
	/// </summary>
	public static class CatalogueUIRules
	{
		#region Méthodes
		/// <summary>
		/// Convertit la liste view des filtres en ProduitBaseChargementFilter en vue de la récupération des produits
		/// </summary>
		/// <param name="filtresCatalogue">liste des filtres sélectionnés</param>
		/// <returns></returns>
		public static ProduitBaseChargementFilter TransformerFiltresEnProduitBaseChargementFilter(ListView<FiltreCatalogueUIView> filtresCatalogue)
		{
			// Initialisation
			ProduitBaseChargementFilter produitBaseChargementFilter = new ProduitBaseChargementFilter();

			// Si liste non vide
			if (filtresCatalogue != null && !filtresCatalogue.IsNullOrEmpty())
			{
				// Pour chaque filtre de la liste
				foreach (FiltreCatalogueUIView filtreUI in filtresCatalogue)
				{
					// Guid à passer en paramètre des filtres
					Guid valeurIdCaracteristique = Guid.Empty;
					// This stays null for the Id-based filters, and valeurIdCaracteristique stays
					// Guid.Empty for the code-based ones. Each case reads only the variable that
					// matches its type.
					string valeurCodeTexteCaracteristique = null;

					// Récupération des valeurs sélectionnées du filtre
					List<ValeurFiltreCatalogueView> valeursPossiblesSelectionnees = filtreUI.FiltreCatalogue.ListeValeursPossibles.Where(uneValeur => uneValeur.EstSelectionne != null && uneValeur.EstSelectionne.Value).ToList();

					// Si il y a au moins une valeur sélectionnée
					if (valeursPossiblesSelectionnees.Count != 0)
					{
						// Pour des filtres sauf ceux nécessitant un Id
						if (filtreUI.FiltreCatalogue.TypeFiltre != ProduitCst.CompoCodeNotion.CondiProduit
							&& filtreUI.FiltreCatalogue.TypeFiltre != ProduitCst.CompoCodeNotion.Cuv
							&& filtreUI.FiltreCatalogue.TypeFiltre != ProduitCst.CompoCodeNotion.Molette
							&& filtreUI.FiltreCatalogue.TypeFiltre != ProduitCst.CompoCodeNotion.Millesime
							&& filtreUI.FiltreCatalogue.TypeFiltre != ProduitCst.CompoCodeNotion.Famille)
						{
							// L'identifiant de l'item de filtre passé en paramètre va correspondre au code texte à rechercher
							valeurCodeTexteCaracteristique = valeursPossiblesSelectionnees.Where(val => val.EstSelectionne.Value).Select(val => val.Code).FirstOrDefault();

							// Si c'est la valeur "Autres" elle est transformée en une chaine vide
							if (TPVRules.EstValeurAutres(valeurCodeTexteCaracteristique))
							{
								// The "Autres" value is passed to the loading filter as an empty
								// string, not as its own code.
								valeurCodeTexteCaracteristique = string.Empty;
							}
						}
						// Ne reste que les filtres nécessitant un Id
						else
						{
							// L'identifiant de l'item de filtre passé en paramètre va correspondre à l'Id à rechercher
							valeurIdCaracteristique = valeursPossiblesSelectionnees.Where(val => val.EstSelectionne.Value).Select(val => val.Id).FirstOrDefault();
						}

						// Prise en compte du type du filtre
						switch (filtreUI.FiltreCatalogue.TypeFiltre)
						{
							// Only the first selected value of each filter reaches the loading
							// filter. Two filters of the same type each add their own entry to the
							// same list.
							case ProduitCst.CompoCodeNotion.Famille:
								produitBaseChargementFilter.ListeFamilleId.Add(valeurIdCaracteristique);
								break;
							case ProduitCst.CompoCodeNotion.Millesime:
								produitBaseChargementFilter.ListeMillesimeId.Add(valeurIdCaracteristique);
								break;
							case ProduitCst.CompoCodeNotion.CondiProduit:
								produitBaseChargementFilter.ListeCondiProduitId.Add(valeurIdCaracteristique);
								break;
							case ProduitCst.CompoCodeNotion.Cuv: // Cuvée
								produitBaseChargementFilter.ListeCuveeId.Add(valeurIdCaracteristique);
								break;
							case ProduitCst.CompoCodeNotion.Molette: // Emballage
								produitBaseChargementFilter.ListeEmballageId.Add(valeurIdCaracteristique);
								break;
							case ProduitCst.CompoCodeNotion.Car1:
								produitBaseChargementFilter.ListeCar1.Add(valeurCodeTexteCaracteristique);
								break;
							case ProduitCst.CompoCodeNotion.Car2:
								produitBaseChargementFilter.ListeCar2.Add(valeurCodeTexteCaracteristique);
								break;
							case ProduitCst.CompoCodeNotion.Car3:
								produitBaseChargementFilter.ListeCar3.Add(valeurCodeTexteCaracteristique);
								break;
							case ProduitCst.CompoCodeNotion.Car4:
								produitBaseChargementFilter.ListeCar4.Add(valeurCodeTexteCaracteristique);
								break;
							case ProduitCst.CompoCodeNotion.Car5:
								// ListeCar5 to ListeCar9 may be null, so they go through
								// AjouterCode and are reassigned. ListeCar1 to ListeCar4 are used
								// directly and must already exist.
								produitBaseChargementFilter.ListeCar5 = AjouterCode(produitBaseChargementFilter.ListeCar5, valeurCodeTexteCaracteristique);
								break;
							case ProduitCst.CompoCodeNotion.Car6:
								produitBaseChargementFilter.ListeCar6 = AjouterCode(produitBaseChargementFilter.ListeCar6, valeurCodeTexteCaracteristique);
								break;
							case ProduitCst.CompoCodeNotion.Car7:
								produitBaseChargementFilter.ListeCar7 = AjouterCode(produitBaseChargementFilter.ListeCar7, valeurCodeTexteCaracteristique);
								break;
							case ProduitCst.CompoCodeNotion.Car8:
								produitBaseChargementFilter.ListeCar8 = AjouterCode(produitBaseChargementFilter.ListeCar8, valeurCodeTexteCaracteristique);
								break;
							case ProduitCst.CompoCodeNotion.Car9:
								produitBaseChargementFilter.ListeCar9 = AjouterCode(produitBaseChargementFilter.ListeCar9, valeurCodeTexteCaracteristique);
								break;
							default:
								break;
						}
					}
				}
			}

			// Retour
			return produitBaseChargementFilter;
		}

		/// <summary>
		/// Creates the list when it is null and returns it. Callers must store the returned
		/// reference.
		/// </summary>
		private static List<string> AjouterCode(List<string> liste, string code)
		{
			if (liste == null)
			{
				liste = new List<string>();
			}

			liste.Add(code);

			return liste;
		}

		/// <summary>
		/// Transforme un produit metier en vue
		/// </summary>
		/// <param name="produitBase"></param>
		/// <param name="filtreCatalogue"></param>
		/// <returns></returns>
		public static ProduitBaseUI TransformerProduitBaseEnUI(ProduitBase produitBase, FiltreCatalogue filtreCatalogue)
		{
			// Controle de non nullité
			Requires.NotNull(produitBase, "produitBase");

			// Si filtre déclaré
			if (filtreCatalogue != null)
			{
				// On récupère la valeur du filtre
				ValeurFiltreCatalogue couleurValeurFiltreCatalogueCourante = TPVRules.DonnerValeurFiltreCaracteristiqueCourante(filtreCatalogue.TypeFiltre, produitBase.ProduitCaracteristique, filtreCatalogue.ListeValeursPossibles);

				// Retour du résultat
				return new ProduitBaseUI
				{
					ProduitBase = produitBase,
					CouleurValeurFiltreCatalogueCourante = couleurValeurFiltreCatalogueCourante.Couleur,
					OrdreAffichageCategorie = couleurValeurFiltreCatalogueCourante.Ordre
				};
			}
			// Sinon
			else
			{
				// Retour du résultat
				return new ProduitBaseUI
				{
					ProduitBase = produitBase,
					CouleurValeurFiltreCatalogueCourante = TPVCst.CouleurParDefautFiltreCatalogue,
					OrdreAffichageCategorie = 0
				};
			}
		}

		/// <summary>
		/// Regrouper la liste des produits par filtre courant/catégorie et trie la liste par nom ou code
		/// </summary>
		/// <param name="listeProduitBaseUI"></param>
		/// <param name="estRegrouperParCategorie"></param>
		/// <param name="triParDefaut">Tri appliqué que le filtre soit actif ou pas.</param>
		/// <returns></returns>
		public static List<ProduitBaseUI> RegrouperParCategorie(List<ProduitBaseUI> listeProduitBaseUI, bool estRegrouperParCategorie, ModeTriCatalogueTPVEnum triParDefaut)
		{
			// For a sort mode other than Code or Nom, the same list instance comes back unsorted.
			// Otherwise a new list is returned.
			List<ProduitBaseUI> listeProduitsTriee = listeProduitBaseUI;
			if (estRegrouperParCategorie)
			{
				if (triParDefaut == ModeTriCatalogueTPVEnum.Code)
				{
					// OrderBy is stable. Products are ordered by category display order, then by
					// code within each category.
					listeProduitsTriee = listeProduitBaseUI.OrderBy(item => item.OrdreAffichageCategorie).ThenBy(it => it.ProduitBase.Code).ToList();
				}
				else if (triParDefaut == ModeTriCatalogueTPVEnum.Nom)
				{
					listeProduitsTriee = listeProduitBaseUI.OrderBy(item => item.OrdreAffichageCategorie).ThenBy(it => it.ProduitBase.LibCourt).ToList();
				}
			}
			else
			{
				if (triParDefaut == ModeTriCatalogueTPVEnum.Code)
				{
					listeProduitsTriee = listeProduitBaseUI.OrderBy(item => item.ProduitBase.Code).ToList(); // Tri par défaut on choisit le code
				}
				else if (triParDefaut == ModeTriCatalogueTPVEnum.Nom)
				{
					listeProduitsTriee = listeProduitBaseUI.OrderBy(item => item.ProduitBase.LibCourt).ToList();  // Ou le Nom
				}
			}

			return listeProduitsTriee;
		}

		/// <summary>
		/// Virtualise la liste qui sera affichée dans le catalogue rapide associé à la grille
		/// </summary>
		/// <param name="listeProduitsBaseUI">Informations UI représentant le produit de base</param>
		/// <param name="nombreColonnes">Nombre de colonnes de la grille</param>
		/// <returns>Liste qui représente la grille</returns>
		public static List<LigneProduitBaseUI> VirtualisationList(IEnumerable<ProduitBaseUI> listeProduitsBaseUI, int nombreColonnes)
		{
			// Controle de non nullité
			Requires.NotNull(listeProduitsBaseUI, "listeProduitsBaseUI");

			// Initialisation
			List<LigneProduitBaseUI> listeProduits = new List<LigneProduitBaseUI>();
			// One row object is filled at a time. A new one is created after each full row so that
			// stored rows are never overwritten.
			LigneProduitBaseUI ligneProduitBaseUI = new LigneProduitBaseUI();

			// Virtualisation dynamique selon le nombre de colonnes
			int indice = 0;
			foreach (ProduitBaseUI produit in listeProduitsBaseUI)
			{
				indice++;
				// Only four column slots exist. Example: 7 products with 3 columns give rows of 3,
				// 3 and 1.
				switch (indice)
				{
					case 1:
						ligneProduitBaseUI.Colonne1 = produit;
						break;
					case 2:
						ligneProduitBaseUI.Colonne2 = produit;
						break;
					case 3:
						ligneProduitBaseUI.Colonne3 = produit;
						break;
					case 4:
						ligneProduitBaseUI.Colonne4 = produit;
						break;
				}
				// The row is closed once indice reaches the column count, and the count starts
				// again at zero.
				if (indice >= nombreColonnes)
				{
					listeProduits.Add(ligneProduitBaseUI);
					ligneProduitBaseUI = new LigneProduitBaseUI();
					indice = 0;
				}
			}

			// Stores the last, partly filled row. Its empty columns stay null.
			if (indice != 0)
			{
				listeProduits.Add(ligneProduitBaseUI);
			}

			// Retour
			return listeProduits;
		}

		/// <summary>
		/// Permet de savoir si la valeur du filtre catalogue fournie doit être visible sur le produit fourni.
		/// </summary>
		/// <param name="valeur">Valeur du filtre catalogue</param>
		/// <param name="typeFiltre">Type du filtre associé à la valeur</param>
		/// <param name="produitBaseUIView">Produit de base.</param>
		/// <returns>True si elle doit être visible sinon False</returns>
		public static bool EstValeurFiltreUtiliseePourProduit(ValeurFiltreCatalogueView valeur, ProduitCst.CompoCodeNotion typeFiltre, ProduitBaseUIView produitBaseUIView)
		{
			// Controle de non nullité
			Requires.NotNull(valeur, "valeur");
			// ProduitBase and its ProduitCaracteristique are then read without further checks.
			Requires.NotNull(produitBaseUIView, "produitBaseUIView");

			//Controle la visibilité de l'élément de filtre courant.
			bool estVisible = false;

			// Filter types not listed here, such as the scale publication type, leave the value
			// hidden.
			switch (typeFiltre)
			{
				case ProduitCst.CompoCodeNotion.Car1:
					estVisible = TPVRules.EstValeurFiltreStringUtilisee(valeur.Code, produitBaseUIView.ProduitBase.ProduitCaracteristique.Car1);
					break;
				case ProduitCst.CompoCodeNotion.Car2:
					estVisible = TPVRules.EstValeurFiltreStringUtilisee(valeur.Code, produitBaseUIView.ProduitBase.ProduitCaracteristique.Car2);
					break;
				case ProduitCst.CompoCodeNotion.Car3:
					estVisible = TPVRules.EstValeurFiltreStringUtilisee(valeur.Code, produitBaseUIView.ProduitBase.ProduitCaracteristique.Car3);
					break;
				case ProduitCst.CompoCodeNotion.Car4:
					estVisible = TPVRules.EstValeurFiltreStringUtilisee(valeur.Code, produitBaseUIView.ProduitBase.ProduitCaracteristique.Car4);
					break;
				case ProduitCst.CompoCodeNotion.Car5:
					estVisible = TPVRules.EstValeurFiltreStringUtilisee(valeur.Code, produitBaseUIView.ProduitBase.ProduitCaracteristique.Car5);
					break;
				case ProduitCst.CompoCodeNotion.Car6:
					estVisible = TPVRules.EstValeurFiltreStringUtilisee(valeur.Code, produitBaseUIView.ProduitBase.ProduitCaracteristique.Car6);
					break;
				case ProduitCst.CompoCodeNotion.Car7:
					estVisible = TPVRules.EstValeurFiltreStringUtilisee(valeur.Code, produitBaseUIView.ProduitBase.ProduitCaracteristique.Car7);
					break;
				case ProduitCst.CompoCodeNotion.Car8:
					estVisible = TPVRules.EstValeurFiltreStringUtilisee(valeur.Code, produitBaseUIView.ProduitBase.ProduitCaracteristique.Car8);
					break;
				case ProduitCst.CompoCodeNotion.Car9:
					estVisible = TPVRules.EstValeurFiltreStringUtilisee(valeur.Code, produitBaseUIView.ProduitBase.ProduitCaracteristique.Car9);
					break;
				case ProduitCst.CompoCodeNotion.Cuv:
					estVisible = TPVRules.EstValeurFiltreGuidUtilisee(valeur.Code, valeur.Id, produitBaseUIView.ProduitBase.ProduitCaracteristique.CuveeId);
					break;
				case ProduitCst.CompoCodeNotion.Millesime:
					estVisible = TPVRules.EstValeurFiltreGuidUtilisee(valeur.Code, valeur.Id, produitBaseUIView.ProduitBase.ProduitCaracteristique.MillesimeId);
					break;
				case ProduitCst.CompoCodeNotion.CondiProduit:
					estVisible = TPVRules.EstValeurFiltreGuidUtilisee(valeur.Code, valeur.Id, produitBaseUIView.ProduitBase.ProduitCaracteristique.CondiId);
					break;
				case ProduitCst.CompoCodeNotion.Molette:
					estVisible = TPVRules.EstValeurFiltreGuidUtilisee(valeur.Code, valeur.Id, produitBaseUIView.ProduitBase.ProduitCaracteristique.EmballageId);
					break;
				case ProduitCst.CompoCodeNotion.Famille:
					estVisible = TPVRules.EstValeurFiltreGuidUtilisee(valeur.Code, valeur.Id, produitBaseUIView.ProduitBase.ProduitCaracteristique.FamilleId);
					break;
			}

			return estVisible;
		}

		/// <summary>
		/// Permet de savoir si la valeur du filtre catalogue fournie est utilisée par un produit provenant de la liste de produit fournie.
		/// </summary>
		/// <param name="valeur">Valeur du filtre catalogue</param>
		/// <param name="typeFiltre">Type du filtre associé à la valeur</param>
		/// <param name="listeProduits">Liste des produits.</param>
		/// <returns>True si elle doit être visible sinon False</returns>
		public static bool EstValeurFiltreUtilisee(ValeurFiltreCatalogueView valeur, ProduitCst.CompoCodeNotion typeFiltre, ListView<ProduitBaseUIView> listeProduits)
		{
			// Controle de non nullité
			Requires.NotNull(listeProduits, "listeProduits");

			//Controle la visibilité de l'élément de filtre courant.
			bool estVisible = false;

			// Parcours de la liste des produits
			foreach (ProduitBaseUIView produit in listeProduits)
			{
				// Controle la visibilité de l'élément de filtre courant.
				estVisible = EstValeurFiltreUtiliseePourProduit(valeur, typeFiltre, produit);

				// Si la valeur est visible pour un des produits, sortie de boucle
				if (estVisible)
				{
					// One product using the value is enough to make it visible.
					break;
				}
			}

			// An empty product list returns false.
			return estVisible;
		}

		/// <summary>
		/// Le produit est il sélectionné dans le cadre du filtre catalogue.
		/// </summary>
		/// <param name="produitBase">Le produit.</param>
		/// <param name="listeFiltreCatalogueUI">Liste des filtres.</param>
		/// <param name="codeLibelleRecherche">Code ou Libellé du produit recherché.</param>
		/// <param name="filtreProduitEnPesee">Filtre de produit en pesée.</param>
		/// <returns>True si le produit exsite, faux sinon.</returns>
		public static bool EstProduitSelectionne(ProduitBase produitBase, IEnumerable<FiltreCatalogueUIView> listeFiltreCatalogueUI, string codeLibelleRecherche, FiltreProduitPeseeEnum filtreProduitEnPesee)
		{
			// Controle de non nullité
			Requires.NotNull(listeFiltreCatalogueUI, "listeFiltreCatalogueUI");
			// ProduitCaracteristique and ProduitPublication are read without further checks.
			Requires.NotNull(produitBase, "produitBase");

			// Initialisation.
			bool estCeProduitSelectionne = true;

			// Parcours des filtres actifs, et pour chacun, on controle la conformité du produit.
			foreach (FiltreCatalogueUIView filtreCatalogueUI in listeFiltreCatalogueUI)
			{
				// Si le filtre n'est pas le filtre en pesée
				if (filtreCatalogueUI.FiltreCatalogue.TypeFiltre != ProduitCst.CompoCodeNotion.EstPublieBalance)
				{
					// Sélection de la valeur de filtre cochée
					ValeurFiltreCatalogueView valeurCochee = filtreCatalogueUI.FiltreCatalogue.ListeValeursPossibles.FirstOrDefault(v => v.EstSelectionne != null && v.EstSelectionne.Value);

					// Si il y a une valeur cochée
					if (valeurCochee != null)
					{
						// Controle selon le type de filtre
						switch (filtreCatalogueUI.FiltreCatalogue.TypeFiltre)
						{
							// A filter with no checked value leaves the result unchanged. The
							// product passes it.
							case ProduitCst.CompoCodeNotion.Car1:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreStringUtilisee(valeurCochee.Code, produitBase.ProduitCaracteristique.Car1);
								break;
							case ProduitCst.CompoCodeNotion.Car2:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreStringUtilisee(valeurCochee.Code, produitBase.ProduitCaracteristique.Car2);
								break;
							case ProduitCst.CompoCodeNotion.Car3:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreStringUtilisee(valeurCochee.Code, produitBase.ProduitCaracteristique.Car3);
								break;
							case ProduitCst.CompoCodeNotion.Car4:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreStringUtilisee(valeurCochee.Code, produitBase.ProduitCaracteristique.Car4);
								break;
							case ProduitCst.CompoCodeNotion.Car5:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreStringUtilisee(valeurCochee.Code, produitBase.ProduitCaracteristique.Car5);
								break;
							case ProduitCst.CompoCodeNotion.Car6:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreStringUtilisee(valeurCochee.Code, produitBase.ProduitCaracteristique.Car6);
								break;
							case ProduitCst.CompoCodeNotion.Car7:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreStringUtilisee(valeurCochee.Code, produitBase.ProduitCaracteristique.Car7);
								break;
							case ProduitCst.CompoCodeNotion.Car8:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreStringUtilisee(valeurCochee.Code, produitBase.ProduitCaracteristique.Car8);
								break;
							case ProduitCst.CompoCodeNotion.Car9:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreStringUtilisee(valeurCochee.Code, produitBase.ProduitCaracteristique.Car9);
								break;
							case ProduitCst.CompoCodeNotion.Cuv:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreGuidUtilisee(valeurCochee.Code, valeurCochee.Id, produitBase.ProduitCaracteristique.CuveeId);
								break;
							case ProduitCst.CompoCodeNotion.Millesime:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreGuidUtilisee(valeurCochee.Code, valeurCochee.Id, produitBase.ProduitCaracteristique.MillesimeId);
								break;
							case ProduitCst.CompoCodeNotion.CondiProduit:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreGuidUtilisee(valeurCochee.Code, valeurCochee.Id, produitBase.ProduitCaracteristique.CondiId);
								break;
							case ProduitCst.CompoCodeNotion.Molette:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreGuidUtilisee(valeurCochee.Code, valeurCochee.Id, produitBase.ProduitCaracteristique.EmballageId);
								break;
							case ProduitCst.CompoCodeNotion.Famille:
								estCeProduitSelectionne = TPVRules.EstValeurFiltreGuidUtilisee(valeurCochee.Code, valeurCochee.Id, produitBase.ProduitCaracteristique.FamilleId);
								break;
						}
					}

					// Si le produit n'est pas sélectionné on arrete la boucle et on l'élimine de la map.
					if (!estCeProduitSelectionne)
					{
						// The filters combine as AND. The first filter the product fails ends the
						// loop, and later filters are never evaluated.
						break;
					}
				}
			}

			// On effectue le traitement de l'attribut sur le mul mode balance.
			if (estCeProduitSelectionne && filtreProduitEnPesee != FiltreProduitPeseeEnum.RienAFiltrer)
			{
				// The enum is tested as bit flags: a product is dropped when the "NON" flag is set
				// and it is not published to the scale, or when the "OUI" flag is set and it is
				// published. With both flags set, every product is dropped.
				if ((((int)filtreProduitEnPesee & (int)FiltreProduitPeseeEnum.FiltrerProduitAWeighingNON) == (int)FiltreProduitPeseeEnum.FiltrerProduitAWeighingNON
					&& !produitBase.ProduitPublication.EstPublieBalance) ||
					(((int)filtreProduitEnPesee & (int)FiltreProduitPeseeEnum.FiltrerProduitAWeighingOUI) == (int)FiltreProduitPeseeEnum.FiltrerProduitAWeighingOUI
					&& produitBase.ProduitPublication.EstPublieBalance))
				{
					estCeProduitSelectionne = false;
				}
			}

			// Si un libellé est renseigné
			if (estCeProduitSelectionne && !string.IsNullOrWhiteSpace(codeLibelleRecherche))
			{
				// The code is matched as a substring, ignoring case under the current culture. The
				// short label is matched under the invariant culture, ignoring case, accents and
				// symbols, so a search for "creme" also finds "Crème". Either match keeps the
				// product.
				estCeProduitSelectionne = produitBase.Code.IndexOf(codeLibelleRecherche, StringComparison.CurrentCultureIgnoreCase) >= 0 || (CultureInfo.InvariantCulture.CompareInfo.IndexOf(produitBase.LibCourt, codeLibelleRecherche, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace | CompareOptions.IgnoreSymbols) >= 0);
			}

			// Retour du résultat.
			return estCeProduitSelectionne;
		}

		/// <summary>
		/// Retourne la liste des produits dont les filtres sont en UIView
		/// </summary>
		/// <param name="listeProduitsBaseAFiltrer">Liste des produits du moment</param>
		/// <param name="listeFiltreCatalogueUI">les filtres sélectionnés</param>
		/// <param name="codeLibelleRecherche">Code ou Libellé produit à rechercher.</param>
		/// <param name="filtreProduitEnPesee">enumerable contenant le filtre des produits en pesée (balance)</param>
		/// <param name="filtreEnCours">filtre en cours</param>
		/// <returns></returns>
		public static List<ProduitBaseUI> DonnerListeVisuelleProduits(IEnumerable<ProduitBase> listeProduitsBaseAFiltrer, ListView<FiltreCatalogueUIView> listeFiltreCatalogueUI, string codeLibelleRecherche, FiltreProduitPeseeEnum filtreProduitEnPesee, FiltreCatalogue filtreEnCours)
		{
			// Controle de non nullité
			Requires.NotNull(listeFiltreCatalogueUI, "listeFiltreCatalogueUI");
			// Products are returned in their input order. Sorting is left to
			// RegrouperParCategorie.
			Requires.NotNull(listeProduitsBaseAFiltrer, "listeProduitsBaseAFiltrer");

			// Initialisation
			List<ProduitBaseUI> listeProduitsResultat = new List<ProduitBaseUI>();

			// Sélectionne les filtres actifs
			IEnumerable<FiltreCatalogueUIView> listeFiltreCatalogueUITries = listeFiltreCatalogueUI.Where(item => item.UpdatingEntity.EstVisible == true);

			// Filtre courrant
			if (filtreEnCours == null)
			{
				// With no current filter supplied, the one selected in the view is used. The list
				// must then have a current item.
				filtreEnCours = listeFiltreCatalogueUI.CurrentItem.FiltreCatalogue.UpdatingEntity;
			}

			// Parcours des produits à filtrer
			foreach (ProduitBase produitBase in listeProduitsBaseAFiltrer)
			{
				// Met à jour la map avec les informations retournées.
				bool estCeProduitSelectionne = EstProduitSelectionne(produitBase, listeFiltreCatalogueUITries, codeLibelleRecherche, filtreProduitEnPesee);

				// Products that fail any filter, the scale filter or the text search are not
				// converted.
				if (estCeProduitSelectionne)
				{
					// Met à jour la view avec les produits sélectionnés.
					ProduitBaseUI produitBaseUI = TransformerProduitBaseEnUI(produitBase, filtreEnCours);
					listeProduitsResultat.Add(produitBaseUI);
				}
			}

			return listeProduitsResultat;
		}

		/// <summary>
		/// Transforme un filtre catalogue pur en filtre catalogue UI.
		/// </summary>
		/// <param name="filtreCatalogue">Filtre catalogue pur.</param>
		/// <returns></returns>
		public static FiltreCatalogueUI TransformerFiltreCatalogueEnFiltreCatalogueUI(FiltreCatalogue filtreCatalogue)
		{
			// Controle de non nullité
			Requires.NotNull(filtreCatalogue, "filtreCatalogue");

			// On ajoute la valeur "Autres" à la liste des valeurs possibles
			filtreCatalogue.ListeValeursPossibles.Add(new ValeurFiltreCatalogue
			{
				Libelle = ApplicationResources.Instance.GetString("GestionCom.TPV.CatalogueRapideForm.Autres"),
				Ordre = filtreCatalogue.ListeValeursPossibles.Count + 1,
				Code = TPVCst.CodeAutres,
				EstVisible = false,
				Couleur = TPVCst.CouleurParDefautFiltreCatalogue
			});

			// On reset la visibilité à false.
			filtreCatalogue.ListeValeursPossibles.ForEach(v => v.EstVisible = false);

			// Tri sur l'ordre d'apparition des valeurs.
			IEnumerable<ValeurFiltreCatalogue> listeValeurFiltreCatalogueTriees = filtreCatalogue.ListeValeursPossibles.OrderBy(item => item.Ordre).ToList();

			// On vide la liste des valeurs possibles
			filtreCatalogue.ListeValeursPossibles.Clear();

			// On recopie la liste triée
			filtreCatalogue.ListeValeursPossibles.AddRange(listeValeurFiltreCatalogueTriees);

			// Retour du filtre UI.
			return new FiltreCatalogueUI
			{
				FiltreCatalogue = filtreCatalogue,
				EstVisible = false
			};
		}

		/// <summary>
		/// Transforme la liste des filtres catalogue sous forme UI.
		/// </summary>
		/// <param name="listeFiltreCatalogue">Liste des filtres.</param>
		/// <returns>Liste des filtre catalogue sous forme UI.</returns>
		public static IEnumerable<FiltreCatalogueUI> TransformerListeFiltreCatalogueEnListeFiltreCatalogueUI(IEnumerable<FiltreCatalogue> listeFiltreCatalogue)
		{
			// Controle de non nullité
			Requires.NotNull(listeFiltreCatalogue, "listeFiltreCatalogue");

			// Liste des filtres UI
			List<FiltreCatalogueUI> listeFiltreCatalogueUI = new List<FiltreCatalogueUI>();

			// Création du filtre vides
			FiltreCatalogueUI filtreAucunUI = new FiltreCatalogueUI
			{
				EstVisible = false,
				LibelleFiltreSelectionne = string.Empty,
				FiltreCatalogue = new FiltreCatalogue
				{
					TypeFiltre = ProduitCst.CompoCodeNotion.EstPublieBalance,
				}
			};

			// Parcours de la liste des filtres pur pour chaque filtre on récupère la version UI.
			foreach (FiltreCatalogue unFiltreCatalogue in listeFiltreCatalogue)
			{
				// Each source filter is modified in place. An "Autres" value is appended with
				// Ordre set to the count taken before the add, plus one. Example: 5 values give
				// Ordre 6, placed last after sorting when existing orders do not exceed 5.
				listeFiltreCatalogueUI.Add(TransformerFiltreCatalogueEnFiltreCatalogueUI(unFiltreCatalogue));
			}

			// Ajout de la liste des filtres UI
			listeFiltreCatalogueUI.Add(filtreAucunUI);

			// Premier filtre est visible et presleced
			listeFiltreCatalogueUI[0].EstVisible = true;
			// The empty scale-publication filter is always appended, so index 0 exists even when
			// no filters are given. In that case the empty filter becomes the visible, preselected
			// one.
			listeFiltreCatalogueUI[0].LibelleFiltreSelectionne = ApplicationResources.Instance.GetString("GestionCom.TPV.CatalogueRapideForm.FiltreCatalogue");

			return listeFiltreCatalogueUI;
		}

		/// <summary>
		/// Détermine la visibilité des valeurs possibles d'un filtre fournie selon la liste des produits sélectionnés.
		/// </summary>
		/// <param name="typeFiltre">Type du filtre.</param>
		/// <param name="listeValeursPossibles">Liste des valeurs possibles du filtre.</param>
		/// <param name="listeProduits">Liste produits associés au filtre.</param>
		/// <param name="visibiliteParDefaut">Visibilité par défaut de la valeur.</param>
		public static void DeterminerVisibiliteValeursPossibles(ProduitCst.CompoCodeNotion typeFiltre, ListView<ValeurFiltreCatalogueView> listeValeursPossibles, ListView<ProduitBaseUIView> listeProduits, bool visibiliteParDefaut)
		{
			// Controle de non nullité
			Requires.NotNull(listeProduits, "listeProduits");
			// listeValeursPossibles is enumerated in both branches, so it is checked even when
			// there are no products.
			Requires.NotNull(listeValeursPossibles, "listeValeursPossibles");

			// With no products, no value can be tested against them, so every value takes the
			// default visibility.
			if (listeProduits.Count != 0)
			{
				foreach (ValeurFiltreCatalogueView valeur in listeValeursPossibles)
				{
					// Visibility is written without starting an edit on the view.
					if (!EstValeurFiltreUtilisee(valeur, typeFiltre, listeProduits))
					{
						valeur.SetValueWithoutEdit(ValeurFiltreCatalogueView.EstVisibleProperty, false);
					}
					else
					{
						valeur.SetValueWithoutEdit(ValeurFiltreCatalogueView.EstVisibleProperty, true);
					}
				}
			}
			else
			{
				foreach (ValeurFiltreCatalogueView valeur in listeValeursPossibles)
				{
					valeur.SetValueWithoutEdit(ValeurFiltreCatalogueView.EstVisibleProperty, visibiliteParDefaut);
				}
			}
		}

		/// <summary>
		/// Positionne la visibilité des valeurs de filtre selon une liste d'items de référence.
		/// </summary>
		/// <param name="listeValeursPossiblesView"></param>
		/// <param name="listeValeursPossibles"></param>
		public static void PositionnerVisibiliteValeursPossibles(ListView<ValeurFiltreCatalogueView> listeValeursPossiblesView, List<ValeurFiltreCatalogue> listeValeursPossibles)
		{
			// Controle de non nullité
			Requires.NotNull(listeValeursPossiblesView, "listeValeursPossiblesView");

			foreach (ValeurFiltreCatalogueView valeur in listeValeursPossiblesView)
			{
				// A match needs both the code and the Id to be equal. object.Equals treats two
				// nulls as equal.
				ValeurFiltreCatalogue valeurTrouvee = listeValeursPossibles.FirstOrDefault(item => object.Equals(item.Code, valeur.UpdatingEntity.Code) && object.Equals(item.Id, valeur.Id));

				// Si on a trouvé un équivalent on positionne la valeur de l'état visible.
				if (valeurTrouvee != null)
				{
					valeur.SetValueWithoutEdit(ValeurFiltreCatalogueView.EstVisibleProperty, valeurTrouvee.EstVisible);
				}
				else
				{
					// Every value in the view must have a counterpart in the reference list.
					// Values updated before the first unmatched one keep their new visibility.
					throw new ArgumentException("filtreCatalogue");
				}
			}
		}
		#endregion
	}
}
