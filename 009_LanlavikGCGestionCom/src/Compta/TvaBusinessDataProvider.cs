namespace Lanlavik.GC.GestionCom.Compta {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Lanlavik.ComponentModel;
	using Lanlavik.Compta.External.ComptaGenerale.Comptes;
	using Lanlavik.Compta.External.ComptaGenerale.TVAs;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.ExternalServices;
	using Lanlavik.GC.Common.Tiers;

	using Lanlavik.ServiceModel;
	using Lanlavik.Windows;

	/// <summary>
	/// Data provider pour les tvas de l'lanlavik compta
	/// </summary>
	public class TvaBusinessDataProvider : BusinessDataProviderBase {
		/// <summary>
		/// Scope pour la description
		/// </summary>
		protected static ObjectScope Scope {
			get { return ObjectScope.Dossier; }
		}

		/// <summary>
		/// Catalogue statique pour les tva
		/// </summary>
		public static readonly BusinessDataProviderDescription<TvaBusinessDataProvider> DefaultDescription = new BusinessDataProviderDescription<TvaBusinessDataProvider>(Scope);

		/// <summary>
		/// Définition de cache par Societe.Id/Exercice.Id
		/// </summary>
		private static readonly CacheDescription<EntityKey, Cache<String, TaxeValeurAjoutee>> _tvaCacheDescription = new CacheDescription<EntityKey, Cache<String, TaxeValeurAjoutee>>(Scope);

		/// <summary>
		/// Cache des TVAs
		/// </summary>
		private Cache<EntityKey, Cache<string, TaxeValeurAjoutee>> _tvaCache {
			get { return InstanceFor(_tvaCacheDescription); }
		}

		/// <summary>
		/// Cache des TVAS étalon
		/// </summary>
		private Cache<EntityKey, Cache<string, TaxeValeurAjoutee>> _tvaEtalonCache {
			get { return InstanceFor(_tvaEtalonCacheDescription); }
		}


		/// <summary>
		/// Définition de cache par Societe.Id/Exercice.Id pour les tvas étalon
		/// </summary>
		private static readonly CacheDescription<EntityKey, Cache<String, TaxeValeurAjoutee>> _tvaEtalonCacheDescription = new CacheDescription<EntityKey, Cache<String, TaxeValeurAjoutee>>(Scope);

		/// <summary>
		/// Charger la liste des tva pour la société en cours et la mettre en cache dans un Dictionnary< societeId + exercice, Cache< tvaCode, Tva>>
		/// </summary>
		/// <param name="criteres">Critères pour sélectionner une tva</param>
		private BusinessResult ChargeCacheTVASociete(CriteresListeTva criteres) {
			Wait.ShowWaitStatus();
			BusinessResult result = new BusinessResult();
			TVAParamV1 paramTVACompta = new TVAParamV1() {
				// FA6983 : Informations sur le taux de la tva (ChargerHistoValeurTaux)
				ChargerHistoValeurTaux = true,
				DossierId = criteres.Societe.Id,
				EntrepriseId = criteres.Societe.Id,
				ExerciceId = criteres.Exercice.Id,
				InclureInexistantSurExercice = false
			};

			// fait un appel au service de la compta avec l'id de l'exercice
			SimpleBusinessResultV2<List<TVAV1>> resultTvaCompta = ServiceProvider.Instance.GetService<ITvaServiceV2>().ChargerListeTVA(ExternalServicesHelper.ExternalContextV1, paramTVACompta);

			// si l'appel au service a réussi
			if (resultTvaCompta.IsSuccess) {
				Cache<string, TaxeValeurAjoutee> tvaSocieteCache = new Cache<string, TaxeValeurAjoutee>();
				// The sub-cache is registered before it is filled, so if the service returns a
				// duplicate code and Add throws, a partially filled cache stays under this
				// exercice key and later calls will not reload it.
				_tvaCache.Add(EntityKey.Create(criteres.Exercice), tvaSocieteCache);

				// pour chaque résultat de type TVA
				foreach (Lanlavik.Compta.External.ComptaGenerale.TVAs.TVAV1 tvaV1 in resultTvaCompta.Value) {
					// on teste si la tva est valide à l'exercice
					if (tvaV1.DateDebut != null) {
						// A VAT is kept only if its validity period overlaps the exercice: skipped
						// when it starts after the exercice ends or ends before it starts; a
						// missing bound counts as open-ended.
						if (tvaV1.DateDebut.Value.CompareTo(criteres.Exercice.DtFin) > 0) {
							continue;
						}
					}
					if (tvaV1.DateFin != null) {
						if (tvaV1.DateFin.Value.CompareTo(criteres.Exercice.DtDebut) < 0) {
							continue;
						}
					}
					// on ajoute à la cache
					var tva = TransformeTva(tvaV1, criteres.Exercice);
					tvaSocieteCache.Add(tva.Code, tva);
				}
			} else {
				// sinon on merge l'erreur
				result.Merge(BusinessResultHelper.CreateFrom(resultTvaCompta, BusinessErrorKindsGestionCom.ListeParamComptable.TvaInexistant));
			}

			// Traitement pour la liste des tva étalon
			if (result.IsSuccess) {
				// Reference VAT codes are loaded only when the regular list succeeded, and with
				// the same parameters, so both caches are keyed by the same exercice.
				SimpleBusinessResultV2<List<TVAV1>> resultTvaEtalonCompta = ServiceProvider.Instance.GetService<ITvaServiceV2>().ChargerListeTVAEtalon(ExternalServicesHelper.ExternalContextV1, paramTVACompta);
				if (resultTvaEtalonCompta.IsSuccess) {
					Cache<string, TaxeValeurAjoutee> tvaEtalonSocieteCache = new Cache<string, TaxeValeurAjoutee>();
					_tvaEtalonCache.Add(EntityKey.Create(criteres.Exercice), tvaEtalonSocieteCache);

					// pour chaque résultat de type TVA
					foreach (Lanlavik.Compta.External.ComptaGenerale.TVAs.TVAV1 tvaV1 in resultTvaEtalonCompta.Value) {
						var tva = TransformeTva(tvaV1, criteres.Exercice, true);
						tvaEtalonSocieteCache.Add(tva.Code, tva);
					}
				} else {
					// On failure here the regular cache already filled is taken out again, so the
					// overall result reports an error and a later call loads both lists anew.
					_tvaCache.RemoveByTechnicalKey(EntityKey.Create(criteres.Exercice));
					result.Merge(BusinessResultHelper.CreateFrom(resultTvaEtalonCompta, BusinessErrorKindsGestionCom.ListeParamComptable.TvaInexistant));
				}
			}
			return result;
		}

		/// <summary>
		/// Donne la liste de tva pour une societe
		/// </summary>
		/// <param name="criteres">societeId + exercice </param>
		/// <returns>Cache des Tva d'une societe à un exercice donné</returns>
		private BusinessResult<Cache<string, TaxeValeurAjoutee>> DonneCacheTvaSociete(CriteresListeTva criteres) {
			BusinessResult<Cache<string, TaxeValeurAjoutee>> result = new BusinessResult<Cache<string, TaxeValeurAjoutee>>();
			
			if (!InfosDossierUIContext.DefaultContext.PossedeLicenceIsaCompta) {
				result.AddError(BusinessErrorKindsGestionCom.ListeParamComptable.LicenceIsaComptaNonActivee, BusinessErrorResGestionCom.ListeParamComptable.TvaLicenceIsaComptaNonActivee);
				return result;
			}

			// si la société ou l'exercice sont null on renvoi un result sans tva
			if (criteres.Societe == null || criteres.Exercice == null) {
				return result;
			}

			// les tvas de la société à l'exercice, renvoi false si la key n'est pas trouvé
			Cache<string, TaxeValeurAjoutee> tvaSocieteCache = null;
			// The cache is keyed by the exercice only, not by the société, so the exercice key
			// must identify the company/year pair.
			if (!_tvaCache.TryGetByTechnicalKey(EntityKey.Create(criteres.Exercice), out tvaSocieteCache)) {
				result.Merge(ChargeCacheTVASociete(criteres));
				if (result.IsSuccess) {
					// Re-read after loading; if loading failed the output stays null and no list
					// is returned.
					_tvaCache.TryGetByTechnicalKey(EntityKey.Create(criteres.Exercice), out tvaSocieteCache);
				}
			}
			// si la réponse n'est pas null
			if (result.IsSuccess && tvaSocieteCache != null) {
				//On trie dans le cache qu'on renvoie suivant les paramètres du Helper(AchatVente ou TVAReelle ou By default
				result.Value = new Cache<string, TaxeValeurAjoutee>();
				// A fresh cache is built for each call so the filter on TypeTva never alters the
				// shared cache; entries are added in code order.
				foreach (var tvav1 in tvaSocieteCache.Values.Where(tvav1 => TesterAppartenanceTvaATypeTVA(criteres.TypeTva, tvav1.Identification.TypeTVA)).OrderBy(tvav1 => tvav1.Code)) {
					result.Value.Add(tvav1.Code, tvav1);
				}

				if (criteres.TVAEtalon) {
					// les tvas étalon de la société à l'exercice, renvoi false si la key n'est pas trouvé
					if (_tvaEtalonCache.TryGetByTechnicalKey(EntityKey.Create(criteres.Exercice), out tvaSocieteCache)) {
						//On trie dans le cache qu'on renvoie suivant les paramètres du Helper(AchatVente ou TVAReelle ou By default
						foreach (var tvav1 in tvaSocieteCache.Values.Where(tvav1 => TesterAppartenanceTvaATypeTVA(criteres.TypeTva, tvav1.Identification.TypeTVA)).OrderBy(tvav1 => tvav1.Code)) {
							// Regular VAT codes take precedence: a reference VAT with the same
							// code as a company VAT is skipped.
							if (!result.Value.ContainsByTechnicalKey(tvav1.Code)) {
								result.Value.Add(tvav1.Code, tvav1);
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Test si le TypeTVAACriteres est applicable pour le TypeTVAATester
		/// </summary>
		/// <param name="typeTVACriteres">Le TypeTVAACriteres</param>
		/// <param name="typeTVAATester">Le typeTVAATester</param>
		/// <returns>True si les 2 TypeTVA sont identiques on tout est True</returns>
		private static bool TesterAppartenanceTvaATypeTVA(TypeTVA typeTVACriteres, TypeTVA typeTVAATester) {
			// TutsTVA in the criteria accepts every type, including a VAT whose type was never set
			// by the mapping switch.
			if (typeTVACriteres == TypeTVA.Tout) {
				return true;
			}
			return typeTVACriteres == typeTVAATester;
		}

		/// <summary>
		/// Transforme une tva de type tva en entity tva avec liste de taux
		/// </summary>
		/// <param name="tvav1">La tva de la compta à transformer</param>
		/// <param name="exercice">L'exercice souhaité</param>
		/// <param name="estTvaEtalon">Indique si ce TVA est une TVA étalon</param>
		private TaxeValeurAjoutee TransformeTva(TVAV1 tvav1, ExoComptaSocie exercice, bool estTvaEtalon = false) {
			var result = new TaxeValeurAjoutee();
			result.Code = tvav1.Code;
			result.Identification = new IdentificationTaxeValeurAjoutee();
			result.Identification.Libelle = tvav1.Libelle;
			result.EstTVAEtalon = estTvaEtalon;
			result.EstTVAAutoliquidation = tvav1.EstTvaAutoLiquidation;
			result.NecessiteAutoLiquidation = tvav1.NecessiteCodeAutoLiquidation;
			result.DateDebut = tvav1.DateDebut;
			result.DateFin = tvav1.DateFin;

			// ComptaGC : maintenant la TVA est associé au compte qui est associé à l'entrepriseFacturante de l'exercice.
			EntrepriseFacturante entrepriseFacturante = new EntrepriseFacturante();
			// An exercice without a société falls back to the société the application was opened
			// with.
			if (GuidHelper.IsNullOrEmpty(exercice.SocieteId)) {
				// Société courante
				entrepriseFacturante.Id = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
			} else {
				// Société de l'exercice
				entrepriseFacturante.Id = exercice.SocieteId;
			}
			BusinessResult<EntrepriseFacturante> result1 = this.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(entrepriseFacturante.Id);

			if (result1.IsSuccess && result1.Value != null) {
				// les critères pour les comptes, le NumeroCompte de l'objet compte peut etre null
				CriteresListeComptes criteresCompte = new CriteresListeComptes {
					Societe = result1.Value,
					Exercice = exercice
				};

				// The account number stays unset when the VAT has no account or the lookup fails;
				// this is not reported as an error.
				if (!GuidHelper.IsNullOrEmpty(tvav1.CompteId)) {
					// on récupère le numéro du compte associer à la TVA si il existe
					BusinessResult<Compte> result2 = InstanceFor<ComptesBusinessDataProvider>(ComptesBusinessDataProvider.DefaultDescription).LireCompteId(tvav1.CompteId.Value, criteresCompte);
					if (result2.IsSuccess && result2.Value != null) {
						result.Identification.Compte = result2.Value.NumeroCompte;
					}
				}

				// on associe la TVA à la société faturante de l'exercice
				result.Societe = result1.Value.Id;
			}

			// With no rate history, the single rate becomes an undated entry, and a null rate
			// becomes 0, so every VAT has at least one rate.
			if (!tvav1.ListeValeurTaux.IsNullOrEmpty()) {
				// si il y a des taux
				result.Identification.ListeValeurTauxTVA.AddRange(tvav1.ListeValeurTaux.Select(valeurTaux => TransformeValeurTauxTVA(valeurTaux)));
			} else {
				// on inclu la vt tva dans un taux
				result.Identification.ListeValeurTauxTVA.Add(new ValeurTauxTVA { Taux = tvav1.Taux ?? decimal.Zero });
			}

			//FA6983 : Gestion du type TVA, N'effectue pas le test d'appartenance.
			switch (tvav1.TypeCode) {
				// Any other type code leaves TypeTVA at its default value.
				case TypeCodeTvaV1.TVAAchat: {
					result.Identification.TypeTVA = TypeTVA.Achat;
					break;
				}
				case TypeCodeTvaV1.TVAVente: {
					result.Identification.TypeTVA = TypeTVA.Vente;
					break;
				}
				case TypeCodeTvaV1.TVAMixte: {
					result.Identification.TypeTVA = TypeTVA.TVAReelle;
					break;
				}
			}
			// FB10591: Le code entier n'est pas réellement un ID mais un numéro (incrémentation par exercice), on le parse avant pour éviter le zap sur exercice
			result.Exercice = Convert.ToInt32(exercice.CodeExercice);

			return result;
		}

		/// <summary>
		/// Transforme un objet de type valeurTauxTVAV1 en ValeurTauxTVA
		/// </summary>
		/// <param name="valeurTauxTvaV1">Le type à transformer</param>
		/// <returns>La valeur taux tva</returns>
		private static ValeurTauxTVA TransformeValeurTauxTVA(ValeurTauxTVAV1 valeurTauxTvaV1) {
			return new ValeurTauxTVA {
				DateDebut = valeurTauxTvaV1.DateDebut,
				DateFin = valeurTauxTvaV1.DateFin,
				Taux = valeurTauxTvaV1.Taux
			};
		}


		/// <summary>
		/// Donne la tva de la société en fonction de son code Tva
		/// </summary>
		/// <param name="codeTva">Le tva code</param>
		/// <param name="criteres">Le critére pour les tvas</param>
		/// <returns>La tva par son code</returns>
		public BusinessResult<TaxeValeurAjoutee> LireTva(string codeTva, CriteresListeTva criteres) {
			// le resultat qui sera renvoyé
			BusinessResult<TaxeValeurAjoutee> result = new BusinessResult<TaxeValeurAjoutee>();

			// Si les tva ne sont pas null et que le code n'est ni null ni empty
			if (!string.IsNullOrWhiteSpace(codeTva)) {
				// A blank code returns an empty successful result without loading the cache.
				BusinessResult<Cache<string, TaxeValeurAjoutee>> resultDonneCache = DonneCacheTvaSociete(criteres);
				result.Merge(resultDonneCache);

				if (resultDonneCache.IsSuccess && resultDonneCache.Value != null) {
					TaxeValeurAjoutee tvaCache = null;
					if (resultDonneCache.Value.TryGetByTechnicalKey(codeTva, out tvaCache)) {
						// si la tva existe ont l'ajout à la fin du résult
						result.Value = tvaCache;
					} else {
						// sinon c'est qu'il y a zero de trouvé, on ajoute une erreur en fonction
						result.AddError(BusinessErrorKindsGestionCom.ListeParamComptable.TvaInexistant, BusinessErrorResGestionCom.ListeParamComptable.TvaInexistant, codeTva);
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Donne la liste des Taux pour le code de TVA
		/// </summary>
		/// <param name="codeTva">Le code TVA</param>
		/// <param name="criteres">Le critère pour la tva</param>
		/// <returns>La liste des taux pour un code Tva</returns>
		public BusinessResult<IEnumerable<ValeurTauxTVA>> LireTauxTva(string codeTva, CriteresListeTva criteres) {
			// le résultat sur la TVA
			BusinessResult<TaxeValeurAjoutee> resultTaux = LireTva(codeTva, criteres);
			// le result à fournir
			BusinessResult<IEnumerable<ValeurTauxTVA>> result = new BusinessResult<IEnumerable<ValeurTauxTVA>>();
			result.Merge(resultTaux);
			if (result.IsSuccess && resultTaux.Value != null && resultTaux.Value.Identification != null) {
				// si nous avons une liste de taux correspondant à date de référence, on le met dans le result sinon on renvoit la liste complète des taux associés
				if (criteres.DateReference.HasValue) {
					// Filtering is deferred; the Where runs each time the result is enumerated.
					result.Value = resultTaux.Value.Identification.ListeValeurTauxTVA.Where(tauxtva => TVARules.EstTvaApplicable(tauxtva.DateDebut, tauxtva.DateFin, criteres.DateReference));
					// FA6300 : Si aucun taux de Tva trouvé on prend celui par défaut c'est à dire le premier de la liste (création d'un taux à 0 car il donne une null reference exception)
					if (result.Value.IsNullOrEmpty()) {
						// When no rate covers the reference date, a single rate of 0 is returned
						// instead of an empty list.
						result.Value = new List<ValeurTauxTVA> { new ValeurTauxTVA { Taux = decimal.Zero } };
					}
				} else {
					result.Value = resultTaux.Value.Identification.ListeValeurTauxTVA;
				}
			}
			return result;
		}

		/// <summary>
		/// Donne la liste de Tva
		/// </summary>
		public BusinessResult<List<TaxeValeurAjoutee>> LireListeTva(CriteresListeTva criteres) {
			// si critère ou la société des critères ou la code de la société ou l'exercice des critères ou le code de l'exercice nul
			if (criteres == null || criteres.Societe == null || GuidHelper.IsNullOrEmpty(criteres.Societe.Id) || criteres.Exercice == null || string.IsNullOrEmpty(criteres.Exercice.CodeExercice))
				return null;

			var result = new BusinessResult<List<TaxeValeurAjoutee>>();

			var resultDonneCache = DonneCacheTvaSociete(criteres);
			result.Merge(resultDonneCache);

			if (resultDonneCache.IsSuccess && resultDonneCache.Value != null) {
				// le critére pour les tvas est bon alors on remplit le result
				result.Value = new List<TaxeValeurAjoutee>(resultDonneCache.Value.Values);
			}
			return result;
		}

		/// <summary>
		/// Test si la tva existe avec les critères fournit en paramétre
		/// </summary>
		/// <param name="codeTva">Le code tva à tester</param>
		/// <param name="criteresTVA">Les critères pour la tva</param>
		/// <returns>True si la tva existe</returns>
		public BusinessResult<bool> ExisteTVA(string codeTva, CriteresListeTva criteresTVA) {
			var result = new BusinessResult<bool>();

			//Résultat de liste Tva à comparer
			BusinessResult<List<TaxeValeurAjoutee>> resultat = this.LireListeTva(criteresTVA);
			// The null result from LireListeTva reaches this Merge; the outcome then depends on
			// how Merge handles null.
			result.Merge(resultat);
			if (result.IsSuccess && resultat != null) {
				// On teste si la TVA existe dans la liste de valeur taxe ajoutée sans tenire compte des taux de TVA
				if (resultat.Value.Any(tva => tva.Code.Equals(codeTva, StringComparison.Ordinal))) {
					result.Value = true;
				} else {
					result.Value = false;
				}
			}

			return result;
		}

		/// <summary>
		/// Test si la tva existe avec les critères fournit en paramétre
		/// </summary>
		/// <param name="codeTva">Le code tva à tester</param>
		/// <param name="tauxTva">Le taux de tva à tester</param>
		/// <param name="criteresTVA">Les critères pour la tva</param>
		/// <returns>True si la tva associer à ce taux existe</returns>
		public BusinessResult<bool> ExisteTauxTVADuCodeTva(string codeTva, decimal tauxTva, CriteresListeTva criteresTVA) {
			var result = new BusinessResult<bool>();

			//Résultat de liste Tva à comparer
			BusinessResult<List<TaxeValeurAjoutee>> resultat = this.LireListeTva(criteresTVA);
			result.Merge(resultat);
			if (result.IsSuccess && resultat != null) {
				// test l'existance du taux de TVA à partir du code tva et de la société
				result.Value = false;
				// The VAT must also belong to the société in the criteria; Societe is set only
				// when the billing company was found.
				var tvaSociete = resultat.Value.FirstOrDefault(tva => string.Equals(tva.Code, codeTva, StringComparison.Ordinal) && object.Equals(tva.Societe, criteresTVA.Societe.Id));
				if (tvaSociete != null && tvaSociete.Identification != null && tvaSociete.Identification.ListeValeurTauxTVA.Any()) {
					foreach (ValeurTauxTVA tvaValTx in tvaSociete.Identification.ListeValeurTauxTVA) {
						// Exact decimal equality: 20 and 20.00 compare equal, but 19.6 does not
						// match 19.60001.
						if (tvaValTx.Taux == tauxTva) {
							result.Value = true;
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Vide les caches de tva
		/// </summary>
		public void VideCaches() {
			// Both caches are cleared together so a reload refills them in step.
			this._tvaCache.Clear();
			this._tvaEtalonCache.Clear();
		}
	}
}
