/*
 * Imports rows read from a spreadsheet into four kinds of vinification settings: analytic
 * criteria, measurement profiles, stages and tasting criteria. Each method opens one
 * GCDataAccessSession, loads the stored reference lists through the matching services, then walks
 * the imported rows, collecting each row's outcome in its own BusinessResult before merging it
 * into the overall result. Accepted rows are saved one by one and appended to the in-memory lists,
 * so later rows of the same import are checked against them too. The loop stops at the first
 * failure, and the session is completed only on overall success. A warning is added afterwards
 * when no row was counted as imported.
 */
using System;
using System.Collections.Generic;
using System.Transactions;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie.Parametres.Import;

namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>
	/// Service spécialisé dans les import Suivi de Vinification provenant d'un fichier Excel vers la base de données.
	/// </summary>
	public class ImportSuiviVinificationService : ServiceBase, IImportSuiviVinificationService
	{
        #region Méthode(s) publique(s)

        /// <summary>
        /// Import des Criteres Analytiques.
        /// </summary>
        /// <param name="listeCriteresAnaImportesAEnregistrer"></param>
        /// <returns></returns>
        public BusinessResult ImporterCriteresAnalytiques(List<CritereAnaImporte> listeCriteresAnaImportesAEnregistrer)
		{
			BusinessResult resultat = new BusinessResult();
			// Counts rows that reached a save; it is checked after the session to warn when
			// nothing was imported.
			int nbEntitesImportees = 0;

			using (var session = new GCDataAccessSession(resultat, typeof(ImportSuiviVinificationService)))
			{
                UniteMesureService uniteMesureService = new UniteMesureService();
                BusinessResult resultatService;
                List<UniteMesure> listeUnitesMesures = uniteMesureService.ChargerCodesLibelles(out resultatService);
				resultat.Merge(resultatService);
				// Returning from inside the using block disposes the session without calling
				// Complete.
				if (!resultat.IsSuccess)
				{
					return resultat;
				}

                CritereMesureService critereMesureService = new CritereMesureService();
                List<CritereMesure> listeCriteresMesuresBDD = critereMesureService.ChargerCriteresMesures(out resultatService);
				resultat.Merge(resultatService);
				if (!resultat.IsSuccess)
				{
					return resultat;
				}

				// recherche des critères analytiques ayant déjà un code en table
				List<string> listeCodesCriteresAna = new List<string>();
                // Only codes of Analytique criteria feed the code check, while the later label
                // check looks at criteria of every type.
                foreach (CritereMesure critereMesure in listeCriteresMesuresBDD)
				{
					if (critereMesure.TypeCritereMesureId.Equals(TypeCritereMesureEnum.Analytique))
					{
						listeCodesCriteresAna.Add(critereMesure.Code);
					}
				}

				foreach (CritereAnaImporte critereAnaImporte in listeCriteresAnaImportesAEnregistrer)
				{
					BusinessResult ligneResultat = new BusinessResult();

                    // A row without a unit label keeps whatever UniteMesureId it already carries.
                    if (!critereAnaImporte.UniteMesureLibelle.IsNullOrEmpty())
					{
						// récupération depuis la liste ou ajout de l'unité de mesure
						UniteMesure uniteMesure = listeUnitesMesures.Find(x => String.Equals(x.Libelle, critereAnaImporte.UniteMesureLibelle, StringComparison.OrdinalIgnoreCase));
						if (uniteMesure == null)
						{
                            uniteMesure = new UniteMesure();
							uniteMesure.Id = Guid.NewGuid();
							uniteMesure.Libelle = critereAnaImporte.UniteMesureLibelle;

							// A missing unit is given a new Id and saved on its own, then cached
							// so later rows with the same label reuse it; a failed save stops the
							// whole import, and the current row's result is never merged.
							uniteMesureService.SauverCodesLibelles(new List<UniteMesure> { uniteMesure }, new List<UniteMesure>(), new List<UniteMesure>(), out resultatService);
							resultat.Merge(resultatService);
							if (!resultat.IsSuccess)
							{
								break;
							}
							listeUnitesMesures.Add(uniteMesure);
							critereAnaImporte.UniteMesureId = uniteMesure.Id;
						}
						else
						{
							critereAnaImporte.UniteMesureId = uniteMesure.Id;
						}
					}

					// vérification code
					BusinessResult<String> codeResultat = ImportEntitesRules.VerifierCodeExistant(listeCodesCriteresAna, critereAnaImporte.Code, critereAnaImporte.NumeroLigne);
					critereAnaImporte.Code = codeResultat.Value;
					ligneResultat.Merge(codeResultat);

					if (!ligneResultat.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante))
					{
						// verif "libelle" non existant
						if (StringHelperGc.IsNullOrEmptyWithTrim(critereAnaImporte.Libelle))
						{
							critereAnaImporte.Libelle = critereAnaImporte.Code;
						}
						else if (listeCriteresMesuresBDD.Exists(x => string.Equals(x.Libelle, critereAnaImporte.Libelle, StringComparison.OrdinalIgnoreCase)))
						{
							critereAnaImporte.Libelle = ImportEntitesRules.RenommerLibelle(critereAnaImporte.Libelle, critereAnaImporte.Code, CommonCst.TailleDonnees.LIBELLE_TAILLE);
						}

						// The imported row itself is the CritereMesure that gets saved: it
						// receives a new Id and is forced to the Analytique type.
						critereAnaImporte.Id = Guid.NewGuid();
						critereAnaImporte.TypeCritereMesureId = TypeCritereMesureEnum.Analytique;
						List<CritereMesure> listeCriteresMesuresAAjouter = new List<CritereMesure> { critereAnaImporte };

						// The save result goes into the row result, and the counter and caches are
						// updated whatever it says; a failure then surfaces through the IsSuccess
						// check after merging.
						critereMesureService.SauverCriteresMesures(listeCriteresMesuresAAjouter, new List<CritereMesure>(), new List<Guid>(), out resultatService);
						ligneResultat.Merge(resultatService);
						nbEntitesImportees++;
						// Caching the code and the row makes a second row with the same code or
						// label in the same file collide with this one.
						listeCodesCriteresAna.Add(critereAnaImporte.Code);
						listeCriteresMesuresBDD.Add(critereAnaImporte);
					}
					else
					{
						// A rejected row gets an ImportLigneErreur warning carrying its line
						// number.
						ligneResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur,
							critereAnaImporte.NumeroLigne);
					}
					resultat.Merge(ligneResultat);
					if (!resultat.IsSuccess)
					{
						break;
					}
				}

				if (resultat.IsSuccess)
				{
					session.Complete();
				}
			}

			// This runs after the using block, so it is reached after a break as well; the early
			// returns inside the block skip it.
			if (nbEntitesImportees == 0)
			{
				resultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee, BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee,
					ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CritereAnalytique"));
			}

			return resultat;
		}

		/// <summary>
		/// Import des Profils et lignes de Mesures d'un Profil.
		/// </summary>
		/// <param name="listeProfilsMesureImportesAEnregistrer"></param>
		/// <returns></returns>
		public BusinessResult ImporterProfilsMesure(List<ProfilMesureImporte> listeProfilsMesureImportesAEnregistrer)
		{
			BusinessResult resultat = new BusinessResult();
			BusinessResult resultatService = new BusinessResult();
			int nbEntitesImportees = 0;

			using (var session = new GCDataAccessSession(resultat, typeof(ImportSuiviVinificationService)))
			{
                CritereMesureService critereMesureService = new CritereMesureService();
                // Profile lines are resolved against criteria of every type.
                List<CritereMesure> listeCriteresMesures = critereMesureService.ChargerCriteresMesures(out resultatService);
				resultat.Merge(resultatService);
				if (!resultat.IsSuccess)
				{
					return resultat;
				}

				List<String> listeCodesCritMesures = new List<string>();
				foreach (var critereMesure in listeCriteresMesures)
				{
					listeCodesCritMesures.Add(critereMesure.Code);
				}

                ProfilMesuresService profilMesuresService = new ProfilMesuresService();
                List<ProfilMesures> listeProfilMesures = profilMesuresService.ChargerProfilsMesures(out resultatService);
				resultat.Merge(resultatService);
				if (!resultat.IsSuccess)
				{
					return resultat;
				}

				foreach (ProfilMesureImporte profilMesureImporte in listeProfilsMesureImportesAEnregistrer)
				{
					BusinessResult ligneResultat = new BusinessResult();

					// verif "libelle profil" non existant
					if (listeProfilMesures.Exists(x => string.Equals(x.Libelle.Trim(), profilMesureImporte.Libelle.Trim(), StringComparison.OrdinalIgnoreCase)))
					{
						// ligne ignorée
						foreach (CritereMesureImporte ligneMesure in profilMesureImporte.CriteresMesures)
						{
							ligneResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, profilMesureImporte.Libelle, ligneMesure.NumeroLigne);
							ligneResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, ligneMesure.NumeroLigne);
						}
					}
					else
					{
						// chargement des ids des critères de mesures
						foreach (CritereMesureImporte ligneMesure in profilMesureImporte.CriteresMesures)
						{
							// Each line's code is resolved to a criterion Id ignoring case and
							// added to CriteresMesuresId; an unknown code and a blank code each
							// add two warnings for that line, with different messages.
							CritereMesure critereMesureTrouve = listeCriteresMesures.Find(x => string.Equals(x.Code, ligneMesure.Code, StringComparison.OrdinalIgnoreCase));
							if (critereMesureTrouve != null)
							{
								profilMesureImporte.CriteresMesuresId.Add(critereMesureTrouve.Id);
							}
							else
							{
								if (!string.IsNullOrWhiteSpace(ligneMesure.Code))
								{
									ligneResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
										ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CritereMesure"), ligneMesure.Code, ligneMesure.NumeroLigne);
									ligneResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur,
										ligneMesure.NumeroLigne);
								}
								else
								{
									ligneResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteVide,
										ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CritereMesure"), ligneMesure.NumeroLigne);
									ligneResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur,
										ligneMesure.NumeroLigne);
								}
							}
						}

						TypeProfilMesuresEnum typeProfilMesures = profilMesureImporte.TypeProfilMesuresId;
						// A profile is saved when ligneResultat reports no violations after the
						// line checks; a TPAN profile is saved regardless and carries only the Ids
						// that were found.
						if (!ligneResultat.HasViolations() || typeProfilMesures.Equals(TypeProfilMesuresEnum.TPAN))
						{
							profilMesureImporte.Id = System.Guid.NewGuid();

							ProfilMesures profilMesures = profilMesureImporte;
							// The save result is merged straight into resultat, and the profile is
							// cached so that a later profile with the same label in this import is
							// skipped.
							profilMesuresService.SauverProfilMesures(profilMesures, out resultatService);
							resultat.Merge(resultatService);
							nbEntitesImportees++;
							listeProfilMesures.Add(profilMesures);
						}
					}
					resultat.Merge(ligneResultat);
					if (!resultat.IsSuccess)
					{
						break;
					}
				}

				if (resultat.IsSuccess)
				{
					session.Complete();
				}
			}

			// As in the other imports, this is evaluated after the session has been disposed.
			if (nbEntitesImportees == 0)
			{
				resultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee, BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee,
					ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.ProfilMesure"));
			}

			return resultat;
		}

		/// <summary>
		/// Import des Stades.
		/// </summary>
		/// <param name="listeStadesImportesAEnregistrer"></param>
		/// <returns></returns>
		public BusinessResult ImporterStades(List<StadeImporte> listeStadesImportesAEnregistrer)
		{
			BusinessResult resultat = new BusinessResult();
			BusinessResult resultatService = new BusinessResult();
			int nbEntitesImportees = 0;

			using (var session = new GCDataAccessSession(resultat, typeof(ImportSuiviVinificationService)))
			{
                StadeService stadeService = new StadeService();
				List<Stade> listeStadesBDD = stadeService.ChargerCodesLibelles(out resultatService);
				resultat.Merge(resultatService);
				if (!resultat.IsSuccess)
				{
					return resultat;
				}
				// recherche des codes dans la table Stades
                List<string> listeCodesStadesUser = new List<string>();
				// Codes of every stored stage feed the code check.
				foreach (Stade stadeBDD in listeStadesBDD)
				{
					listeCodesStadesUser.Add(stadeBDD.Code);
				}

				foreach (StadeImporte stadeImporte in listeStadesImportesAEnregistrer)
				{
					BusinessResult ligneResultat = new BusinessResult();
					
					// vérification de la couleur
					if (StringHelperGc.IsNullOrEmptyWithTrim(stadeImporte.Couleur))
					{
						Random randomGenerator = new Random();
						stadeImporte.Couleur = string.Format("#FF{0:X6}", randomGenerator.Next(0x1000000)); // = "#FFrrggbb";
					}
					// Supplied and generated colours alike are redrawn until no stored or already
					// imported stage uses the same colour, ignoring case.
					while (listeStadesBDD.Exists(x => string.Equals(x.Couleur, stadeImporte.Couleur, StringComparison.OrdinalIgnoreCase)))
					{
						Random randomGenerator = new Random();
						stadeImporte.Couleur = string.Format("#FF{0:X6}", randomGenerator.Next(0x1000000)); // couleur générée a partir d'une valeur aléatoire inférieure à 0x1000000
					}

					// vérification code
					BusinessResult<String> codeResultat = ImportEntitesRules.VerifierCodeExistant(listeCodesStadesUser, stadeImporte.Code, stadeImporte.NumeroLigne);
					stadeImporte.Code = codeResultat.Value;
					ligneResultat.Merge(codeResultat);

					if (!ligneResultat.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante))
					{
						// verif "libelle" non existant
						if (StringHelperGc.IsNullOrEmptyWithTrim(stadeImporte.Libelle))
						{
							stadeImporte.Libelle = stadeImporte.Code;
						}
						else if (listeStadesBDD.Exists(x => string.Equals(x.Libelle, stadeImporte.Libelle, StringComparison.OrdinalIgnoreCase)))
						{
							stadeImporte.Libelle = ImportEntitesRules.RenommerLibelle(stadeImporte.Libelle, stadeImporte.Code, CommonCst.TailleDonnees.LIBELLE_TAILLE);
						}

						stadeImporte.Id = Guid.NewGuid();
						
						Stade stadeAAjouter = stadeImporte;
						List<Stade> listeStadeAAjouter = new List<Stade>() { stadeAAjouter };

						// The stage is saved alone, then cached with its code and colour so that
						// later rows are checked against it.
						stadeService.SauverCodesLibelles(listeStadeAAjouter, new List<Stade>(), new List<Stade>(), out resultatService);
						ligneResultat.Merge(resultatService);
						nbEntitesImportees++;
						listeStadesBDD.Add(stadeAAjouter);
						listeCodesStadesUser.Add(stadeAAjouter.Code);
					}
					else
					{
						ligneResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur,
							stadeImporte.NumeroLigne);
					}
					resultat.Merge(ligneResultat);
					if (!resultat.IsSuccess)
					{
						break;
					}
				}
				
				if (resultat.IsSuccess)
				{
					session.Complete();
				}
			}

			if (nbEntitesImportees == 0)
			{
				resultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee, BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee,
					ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Stade"));
			}

			return resultat;
		}

		/// <summary>
		/// Import des Criteres de dégustation.
		/// </summary>
		/// <param name="listeCriteresDegustationImportesAEnregistrer"></param>
		/// <returns></returns>
		public BusinessResult ImporterCriteresDegustation(List<CritereDegustationImporte> listeCriteresDegustationImportesAEnregistrer)
		{
			BusinessResult resultat = new BusinessResult();
			BusinessResult resultatService = new BusinessResult();
			int nbEntitesImportees = 0;

			using (var session = new GCDataAccessSession(resultat, typeof(ImportSuiviVinificationService)))
			{
                CritereMesureService critereMesureService = new CritereMesureService();
                List<CritereMesure> listeCriteresMesuresBDD = critereMesureService.ChargerCriteresMesures(out resultatService);
				resultat.Merge(resultatService);
				if (!resultat.IsSuccess)
				{
					return resultat;
				}
				List<String> listeCodesCritDegust = new List<string>();
				foreach (var critereMesure in listeCriteresMesuresBDD)
				{
					// Every non-Analytique criterion code feeds the code check, so tasting codes
					// are checked apart from analytic codes, while labels are checked against all
					// criteria.
					if (!critereMesure.TypeCritereMesureId.Equals(TypeCritereMesureEnum.Analytique))
					{
						listeCodesCritDegust.Add(critereMesure.Code);
					}
				}
				foreach (CritereDegustationImporte critereDegustation in listeCriteresDegustationImportesAEnregistrer)
				{
					// vérification code
					BusinessResult ligneResultat = new BusinessResult();
					BusinessResult<String> codeResultat = ImportEntitesRules.VerifierCodeExistant(listeCodesCritDegust, critereDegustation.Code, critereDegustation.NumeroLigne);
					critereDegustation.Code = codeResultat.Value;
					ligneResultat.Merge(codeResultat);

					if (!ligneResultat.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante))
					{
						// verif "libelle" non existant
						if (string.IsNullOrWhiteSpace(critereDegustation.Libelle))
						{
							critereDegustation.Libelle = critereDegustation.Code;
						}
						else if (listeCriteresMesuresBDD.Exists(x => string.Equals(x.Libelle, critereDegustation.Libelle, StringComparison.OrdinalIgnoreCase)))
						{
							critereDegustation.Libelle = ImportEntitesRules.RenommerLibelle(critereDegustation.Libelle, critereDegustation.Code, CommonCst.TailleDonnees.LIBELLE_TAILLE);
						}
						
						critereDegustation.Id = Guid.NewGuid();
					
						// Unlike the analytic import, no criterion type is set here, so the type
						// carried by the imported row is the one saved.
						CritereMesure critereMesureAAjouter = critereDegustation;
						List<CritereMesure> listeCriteresMesuresAAjouter = new List<CritereMesure> { critereMesureAAjouter };

						critereMesureService.SauverCriteresMesures(listeCriteresMesuresAAjouter, new List<CritereMesure>(), new List<Guid>(), out resultatService);
						ligneResultat.Merge(resultatService);
						nbEntitesImportees++;
						listeCodesCritDegust.Add(critereMesureAAjouter.Code);
						listeCriteresMesuresBDD.Add(critereMesureAAjouter);
					}
					else
					{
						ligneResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur,
							critereDegustation.NumeroLigne);
					}
					resultat.Merge(ligneResultat);
					if (!resultat.IsSuccess)
					{
						break;
					}
				}
				
				if (resultat.IsSuccess)
				{
					session.Complete();
				}
			}

			// This is reached after a break as well; the early return above skips it.
			if (nbEntitesImportees == 0)
			{
				resultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee, BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee,
					ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CritereDegustation"));
			}

			return resultat;
		}

		#endregion
	}
}
