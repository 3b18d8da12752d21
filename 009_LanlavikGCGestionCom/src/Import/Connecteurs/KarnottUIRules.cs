using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Clients;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Contacts;
using Lanlavik.GC.GestionCom.EntitiesGen;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.UIEntities.Localisation;
using Lanlavik.GC.GestionCom.Variables;
using Lanlavik.ServiceModel;
using Lanlavik.UserView;
using DialogResult = Lanlavik.Windows.DialogResult;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
	/// <summary>
	/// Fournit les méthodes fonctionnelles pour le connecteur Karnott
	/// </summary>
	public static class KarnottUIRules
	{
		private const string _modeleDefaut = "Générique";
		private const string _typeDefaut = "misc";

		#region Intégration Produit

		#region Export

		/// <summary>
		/// Exporter les informations des produits vers Karnott
		/// </summary>
		/// <param name="listeCorrepondance">La liste des correpondances produit</param>
		/// <param name="dataProvider">Le fournisseur de données produit</param>
		/// <param name="karnottAPI">API Karnott</param>
		/// <returns>Rapports de synchronisation pour chaque produit</returns>
		public static BusinessResult<List<RapportSynchroConnecteur>> ExporterDonneesProduitVersKarnott(List<CorrespondanceProduitConnecteur> listeCorrepondance, IProduitKarnottDataProvider dataProvider, KarnottAPIServiceHelper karnottAPI)
		{
			Requires.NotNull(dataProvider, "dataProvider");
			Requires.NotNull(karnottAPI, "karnottAPI");

			var result = new BusinessResult<List<RapportSynchroConnecteur>>();
			var listeRapportSynchro = new List<RapportSynchroConnecteur>();
			if (listeCorrepondance.IsNullOrEmpty())
			{
				return result;
			}

			var resDico = KarnottRules.ListeCorrrespondanceProduitConnecteurVersListeEquipement(listeCorrepondance, dataProvider);
			result.Merge(resDico);
			if (!result.IsSuccess)
			{
				return result;
			}

			// ToDictionary throws if two correspondences share the same product id.
			var dicoIdcorrespondance = listeCorrepondance.ToDictionary(x => x.ProduitId);

			//seulement si des articles ont déjà un code externe
			var listeIdEquipment = new SortedSet<int>();
			// The Karnott catalogue is loaded only when some product already has an external code.
			// Otherwise every equipment is created as new.
			if (listeCorrepondance.Any(x => !x.CodeArticleExterne.IsNullOrEmpty()))
			{
				//récupère le catalogue des équipements chez karnott
				var cataEquip = karnottAPI.ChargerListeEquipement();
				result.Merge(cataEquip);
				if (!result.IsSuccess)
				{
					return result;
				}
				//Alimente la liste de l'identifiant des équipements karnott à partir du catalogue
				listeIdEquipment.UnionWith(cataEquip.Value.Select(x => x.Id));
			}

			//Traitement de chaque équipement en vue de la synchro
			foreach (var dicoProduitEquipment in resDico.Value)
			{
				var resProduit = dataProvider.DonnerProduit(dicoProduitEquipment.Key);
				result.Merge(resProduit);
				if (!result.IsSuccess)
				{
					return result;
				}

				var rapport = new RapportSynchroConnecteur
					{
						Code = resProduit.Value.Code,
					   EstEnErreur = false,
						TypeDonneesSyncho = TypeDonneesSynchroConnecteurEnum.Produit
					};

				// An equipment is updated only when its id is positive and still exists in
				// Karnott. Otherwise it is created again and gets a new external id.
				if (dicoProduitEquipment.Value.Id > 0 && listeIdEquipment.Contains(dicoProduitEquipment.Value.Id))
				{
					var resWebService = karnottAPI.ModifierArticle(new Karnott.Equipment
						{
							Id = dicoProduitEquipment.Value.Id,
							BillingMethod = dicoProduitEquipment.Value.BillingMethod,
							EquipmentModelId = dicoProduitEquipment.Value.EquipmentModelId,
							Width = dicoProduitEquipment.Value.Width
						});
					if(!resWebService.IsSuccess)
					{ 
						rapport.EstEnErreur = true;
						// Web-service errors are moved into the product report and cleared from
						// the result, so one failing product does not stop the others.
						rapport.ListeMessages.AddRange(resWebService.AllViolations(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService).Select(x => x.Message));
						resWebService.Clear(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService);
						result.Merge(resWebService);
					}
				}
				else
				{
					var resWS = karnottAPI.AjouterNouvelArticle(dicoProduitEquipment.Value);
					if (resWS.IsSuccess)
					{
						// Writes the new external id back onto the caller's correspondence object,
						// so the caller can save it.
						dicoIdcorrespondance[dicoProduitEquipment.Key].CodeArticleExterne = resWS.Value.ToString(CultureInfo.InvariantCulture);
					}
					else
					{
						rapport.EstEnErreur = true;
							rapport.ListeMessages.AddRange(resWS.AllViolations(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService).Select(x => x.Message));
						resWS.Clear(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService);
						result.Merge(resWS);
					}
				}
				listeRapportSynchro.Add(rapport);
			}
			result.Value = listeRapportSynchro;
			return result;
		}

		#endregion
		#endregion

		#region Intégration Matériel

		#region Import

		/// <summary>
		/// Convertir une liste des équipements karnott en une liste des équipements modèle karnott
		/// </summary>
		/// <param name="listeEquipementModel">Liste des équipements modèle</param>
		/// <returns>Liste des équipements modèle karnott</returns>
		public static IEnumerable<EquipementModeleKarnott> ListeEquipmentModelVersListeEquipementModelKarnott(IEnumerable<EquipmentModel> listeEquipementModel)
		{
			Requires.NotNull(listeEquipementModel, "listeEquipementModel");
			return listeEquipementModel.Select(x => EquipmentModelVersEquipementModelKarnott(x));
		}

		/// <summary>
		/// Convertir un équipement model karnott
		/// </summary>
		/// <param name="equipmentModel">Equipement model</param>
		/// <returns>Equipment model karnott</returns>
		private static EquipementModeleKarnott EquipmentModelVersEquipementModelKarnott(EquipmentModel equipmentModel)
		{
			return new EquipementModeleKarnott
				{
					Id = equipmentModel.Id,
					Modele = equipmentModel.Mark,
					Type = equipmentModel.Type
				};
		}

		/// <summary>
		/// Donner l'identifiant du modèle d'équipement par défaut
		/// </summary>
		/// <param name="listeEquipement">Liste des équipements modèle karnott</param>
		/// <returns>L'identifiant du modèle par défaut, 0 s'il n'est pas trouvé</returns>
		public static int DonnerEquipmentModelDefautId(IEnumerable<EquipementModeleKarnott> listeEquipement)
		{
			Requires.NotNull(listeEquipement, "listeEquipement");
			// The default model is matched on both mark and type, ignoring case. The function
			// returns 0 when it is absent.
			var modeleDefaut = listeEquipement.FirstOrDefault(x => string.Equals(x.Modele, _modeleDefaut, StringComparison.OrdinalIgnoreCase)
			                                                       && string.Equals(x.Type, _typeDefaut, StringComparison.OrdinalIgnoreCase));
			if (modeleDefaut == null)
			{
				return 0;
			}
			return modeleDefaut.Id;
		}

		/// <summary>
		/// Convertir une liste des documents connecteurs karnott en une liste des documents connecteurs
		/// </summary>
		/// <param name="listeDocumentKarnott">Liste des documents connecteurs karnott</param>
		/// <param name="listeReportEquipment">Liste des rapports des équipements</param>
		/// <param name="correspondance">Correspondances du connecteur</param>
		/// <param name="connecteur">Entité connecteur courant</param>
		/// <param name="listeEquipmentSessionNonIntegre">Liste des ids des session d'equipements, des matériels et des dates non intégrées</param>
		/// <param name="listeHistoriqueErreur">Liste des historiques d'erreur du connecteur</param>
		/// <param name="dicoRapportsSynchroConnecteur">Un dictionnaire (clé code du client, valeur rapport de synchronisation du connecteur)</param>
		/// <param name="documentProvider">fournisseur de donnée</param>
		/// <returns>Liste des documents connecteurs</returns>
		public static BusinessResult<List<DocumentConnecteur>> ListeDocumentKarnottVersListeDocumentConnecteur(IEnumerable<DocumentConnecteurKarnott> listeDocumentKarnott
			, IList<ReportEquipment> listeReportEquipment, CorrespondancesConnecteur correspondance, Connecteur connecteur, List<EquipmentSessionNonIntegreConnecteurKarnott> listeEquipmentSessionNonIntegre
			, List<HistoriqueErreurConnecteur> listeHistoriqueErreur, Dictionary<string, RapportSynchroConnecteur> dicoRapportsSynchroConnecteur, IDocumentKarnottDataProvider documentProvider)
		{
			Requires.NotNull(listeDocumentKarnott, "listeDocumentKarnott");
			Requires.NotNull(listeReportEquipment, "listeReportEquipment");
			Requires.NotNull(listeEquipmentSessionNonIntegre, "listeEquipmentSessionNonIntegre");
			Requires.NotNull(connecteur, "connecteur");
			Requires.NotNull(correspondance, "correspondance");
			Requires.NotNull(listeHistoriqueErreur, "listeHistoriqueErreur");
			Requires.NotNull(dicoRapportsSynchroConnecteur, "dicoRapportsSynchroConnecteur");
			Requires.NotNull(documentProvider, "documentProvider");

			var result = new BusinessResult<List<DocumentConnecteur>>();
			var listeDocumentConnecteur = new List<DocumentConnecteur>();

			var listeEquipmentSession = new SortedSet<int>();
			// A sorted set gives quick lookups when sessions are filtered against the Karnott
			// documents to be integrated.
			listeEquipmentSession.UnionWith(listeDocumentKarnott.Select(x => x.EquipmentSessionId));

			// Reports without sessions produce no document.
			foreach (var equRepo in listeReportEquipment.Where(x => x.ListEquipmentSessions != null))
			{
				foreach (var session in equRepo.ListEquipmentSessions.Where(x => listeEquipmentSession.Contains(x.Id)))
				{
					var resSession = ReportEquipmentSessionVersDocument(equRepo, session, correspondance, connecteur, listeHistoriqueErreur, dicoRapportsSynchroConnecteur, documentProvider);
					result.Merge(resSession);
					if (!result.IsSuccess)
					{
						return result;
					}
					// A null value without an error means the session was skipped on purpose: no
					// product or client match, or no accounting data. It is kept for a later retry
					// rather than failing the batch.
					if (resSession.Value == null)
					{
						listeEquipmentSessionNonIntegre.Add(new EquipmentSessionNonIntegreConnecteurKarnott
							{
								ConnecteurId = connecteur.Id,
								EquipmentId = equRepo.IdEquipment,
								FromDate = session.FromDate,
								ToDate = session.ToDate
							});
						continue;
					}
					//va chercher l'id du document correspondant 
					resSession.Value.Id = listeDocumentKarnott.First(x => x.EquipmentSessionId == session.Id).Id;
					listeDocumentConnecteur.Add(resSession.Value);
				}
			}
			//Nettoie la liste des sessions non intégrées en supprimant les doublons
			var listeEquipementNonIntgreDistinct = listeEquipmentSessionNonIntegre.Distinct(new DistinctItemComparer()).ToList();
			listeEquipmentSessionNonIntegre.Clear();
			listeEquipmentSessionNonIntegre.AddRange(listeEquipementNonIntgreDistinct);

			if (result.IsSuccess)
			{
				result.Value = listeDocumentConnecteur;
			}

			return result;
		}

		/// <summary>
		/// Converti un report equipment et ses sessions en Document connecteur
		/// </summary>
		/// <param name="reportEquipment">Le report équipment</param>
		/// <param name="session">La session à transformer en Document</param>
		/// <param name="correspondance">Correspondances du connecteur</param>
		/// <param name="connecteur">Entité connecteur courant</param>
		/// <param name="listeHistoriqueErreur">Liste des historiques d'erreur du connecteur</param>
		/// <param name="dicoRapportsSynchroConnecteur">Un dictionnaire (clé code du client, valeur rapport de synchronisation du connecteur)</param>
		/// <param name="documentProvider">fournisseur de donnée</param>
		/// <returns>le document connecteur correspondant à la session et au report equipment</returns>
		internal static BusinessResult<DocumentConnecteur> ReportEquipmentSessionVersDocument(ReportEquipment reportEquipment, EquipmentSession session, CorrespondancesConnecteur correspondance, Connecteur connecteur
			, List<HistoriqueErreurConnecteur> listeHistoriqueErreur, Dictionary<string, RapportSynchroConnecteur> dicoRapportsSynchroConnecteur
			, IDocumentKarnottDataProvider documentProvider)
		{
			var result = new BusinessResult<DocumentConnecteur>();
			var document = new DocumentConnecteur();

			// External product codes are written with the invariant culture but read back here
			// with the current culture. For integer ids the two give the same digits. The
			// comparison is ordinal.
			var correspondanceProduit = correspondance.ListeCorrespondanceProduit
				.FirstOrDefault(corProduit => string.Equals(corProduit.CodeArticleExterne, reportEquipment.IdEquipment.ToString(CultureInfo.CurrentCulture), StringComparison.Ordinal));
			//si la correspondance produit n'est pas trouvée alors on ignore
			if (correspondanceProduit == null)
			{
				return result;
			}

			// A session is matched to a client through its cluster id, which was stored as the
			// client's external code when the clients were exported.
			var correspondanceTiers = correspondance.ListeCorrespondanceClient
				.FirstOrDefault(corClient => string.Equals(corClient.CodeExterne, session.ClusterId.ToString(CultureInfo.CurrentCulture), StringComparison.Ordinal));
			//Si la correspondance tiers n'es pas trouvée alors on ignore
			if (correspondanceTiers == null)
			{
				return result;
			}

			var resProduit = documentProvider.DonnerProduit(correspondanceProduit.ProduitId);
			result.Merge(resProduit);
			if (!result.IsSuccess)
			{
				return result;
			}

			var resClient = documentProvider.DonnerClient(correspondanceTiers.TiersId);
			result.Merge(resClient);
			if (!result.IsSuccess)
			{
				return result;
			}

			var resTarifClient = documentProvider.DonnerTarifProduit(correspondanceProduit.ProduitId, resClient.Value.InfosFacturation.CategorieTarifaire);
			result.Merge(resTarifClient);
			if (!result.IsSuccess)
			{
				return result;
			}

			document.CodeClient = resClient.Value.Code;
			document.TypeFacturation = resClient.Value.InfosFacturation.TypeFacturation.GetDataValue();
			document.NumeroDocumentExterne = session.Id.ToString(CultureInfo.CurrentCulture);
			document.DateDocumentExterne = session.FromDate;

			// The accounting line must match the client's VAT status, its country of taxation and
			// the company set in the connector's receipt parameters. With no receipt parameters,
			// nothing matches.
			var informationComptable = resProduit.Value.ListeProduitInfosComptablesNullable
				.FirstOrDefault(ic => string.Equals(ic.SituationTVA, resClient.Value.InfosFacturation.SituationTVA, StringComparison.OrdinalIgnoreCase)
				                        && string.Equals(ic.PaysId, resClient.Value.InfosFacturation.PaysTaxationId, StringComparison.OrdinalIgnoreCase)
				                        && connecteur.ParamReceptionDocuments != null
				                            && ic.SocieteId.IsEqual(connecteur.ParamReceptionDocuments.EntrepriseAffecteeId));

			// Missing accounting data is not a failure of the batch. An error history entry and a
			// sync report are recorded, and a null value is returned so the session is retried
			// later.
			if (informationComptable == null)
			{
				var historique = HistoriqueConnecteurRules.CreerHistoriqueErreurConnecteur(connecteur, TypeDonneesSynchroConnecteurEnum.Document,
				                                                                           new IdentifiantDocument
				                                                                           	{
				                                                                           		NumeroDoc = session.Id.ToString(CultureInfo.CurrentCulture),
				                                                                           		CodeClient = document.CodeClient
				                                                                           	}, 
				                                                                           string.Format(CultureInfo.CurrentCulture,
				                                                                                         ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.Erreur.Connecteur.PasDInfoComptable"),
				                                                                                         reportEquipment.NameEquipment, reportEquipment.NameCluster,
				                                                                                         session.FromDate.ToLongDateString(), resProduit.Value.Code));
				listeHistoriqueErreur.Add(historique);
				var rapport = ConnecteurRules.CreerRapportSynchroConnecteur(ConnecteurRules.GenererIdentifiantRapportDocument(document), null, true, TypeDonneesSynchroConnecteurEnum.Document,
				                                                            new List<string> {historique.DetailErreur});
				ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(dicoRapportsSynchroConnecteur, rapport);
				return result;
			}
			// VAT rates are read as of the session start date.
			var resTauxTVA = documentProvider.LireTauxTva(informationComptable.TVAVenteCode, session.FromDate);
			result.Merge(resTauxTVA);
			if (!result.IsSuccess)
			{
				return result;
			}
			// The sales unit label comes from the billing method and must exist among the unit
			// correspondences. First throws if no such correspondence is found.
			var uniteVente = ApplicationResources.Instance.GetString(KarnottRules.EquipmentBillingTypeVersTypeFacturationKarnott(reportEquipment.EquipmentBillingMethod).GetResourceString());

			var detailDocument = new DetailDocumentConnecteur
				{
			   	CodeArticle = reportEquipment.IdEquipment.ToString(CultureInfo.CurrentCulture),
			   	CompteVente = informationComptable.CptVente,
				   CodeTVA = informationComptable.TVAVenteCode,
			   	TauxTVA = resTauxTVA.Value.Where(x=>x.Taux.HasValue).Min(x => x.Taux.Value),
			   	QuantiteUnitaire = Convert.ToDecimal(DonnerQuantiteUnitaire(session), CultureInfo.InvariantCulture),
			   	Unite = correspondance.ListeCorrespondanceUV.First(cuv => string.Equals(cuv.IdentifiantExterne, uniteVente, StringComparison.OrdinalIgnoreCase)).CodeGC
				};
			var tarif = resTarifClient.Value?.FirstOrDefault(t => string.Equals(correspondance.ListeCorrespondanceUV.First(cuv => string.Equals(cuv.IdentifiantExterne, uniteVente, StringComparison.OrdinalIgnoreCase)).CodeGC, t.UniteVente.Code, StringComparison.OrdinalIgnoreCase));
			// With no tariff for the unit, the unit price keeps its default, so the line amount is
			// zero.
			if(tarif != null)
			{
				detailDocument.PUArticle = DonnerPrixUnitaire(tarif, resClient.Value, Convert.ToDouble(detailDocument.QuantiteUnitaire));
			}
			document.Details.Add(detailDocument);
			// The document holds a single line, so its amount is also the document total. The full
			// amount is still owed at creation.
			detailDocument.Montant = detailDocument.QuantiteUnitaire*detailDocument.PUArticle;
			document.MontantDocument = detailDocument.Montant;
			document.MontantRestantDu = document.MontantDocument;
			if (result.IsSuccess)
			{
				result.Value = document;
			}
			return result;
		}

		/// <summary>
		/// Donner la quantité unitaire du document en fonction de la session
		/// </summary>
		/// <param name="session">La session à transformer en document</param>
		/// <returns>La quantité unitaire</returns>
		internal static double? DonnerQuantiteUnitaire(EquipmentSession session)
		{
			// Stays null for any billing method not listed below, so the caller's decimal
			// conversion then yields zero.
			double? quantiteUnitaire = null;
			switch (session.EquipmentBillingMethod)
			{
				case EquipmentBillingType.Area:
					// Area arrives in square metres and is billed in hectares: 25 000 m² gives
					// 2.5.
					quantiteUnitaire = session.Area / 10000d;
					break;
				case EquipmentBillingType.Distance:
					// Only the distance travelled inside the parcel is billed, in kilometres: 12
					// 500 m gives 12.5.
					quantiteUnitaire = session.InParcelDistance / 1000d;
					break;
				case EquipmentBillingType.Time:
					// Engine time inside the parcel arrives in seconds and is billed in hours: 5
					// 400 s gives 1.5.
					quantiteUnitaire = TimeSpan.FromSeconds(session.InParcelMotorDuration).TotalHours;
					break;
				case EquipmentBillingType.Unit:
					quantiteUnitaire = session.Unit;
					break;
			}
			if (quantiteUnitaire.HasValue)
			{
				// Rounds to two decimals with banker's rounding, so a midpoint goes to the even
				// digit: 2.345 gives 2.34 and 2.355 gives 2.36. The rounded value is the one used
				// for both the price lookup and the line amount.
				quantiteUnitaire = Math.Round(Math.RoundKind.ToEven, quantiteUnitaire.Value, 2);
			}
			return quantiteUnitaire;
		}

		/// <summary>
		/// Donner le prix unitaire en fonction des catégories tarifaires des produits, du client et de la quantité unitaire de la session
		/// </summary>
		/// <param name="tarif">a category tarifaire of a produit</param>
		/// <param name="client">le client</param>
		/// <param name="quantiteUnitaire">La quantité unitaire de la session</param>
		/// <returns>le prix unitaire</returns>
		internal static decimal DonnerPrixUnitaire(ProduitTarif tarif, ClientListe client, double quantiteUnitaire)
		{
			// Picks the highest quantity threshold that the session quantity reaches, for the
			// client's price category. With thresholds 0, 10 and 50 and a quantity of 12, the
			// threshold 10 applies. The category comparison is ordinal, so it is case sensitive.
			var produitCategTarifaireQuantiteSelectionnee = tarif.ListeProduitCategTarifaireQte
				.OrderByDescending(x => x.Quantite).FirstOrDefault(x => string.Equals(x.CategorieTarifaireId, client.InfosFacturation.CategorieTarifaire, StringComparison.Ordinal)
				                                                        && x.Quantite <= quantiteUnitaire);
			if (produitCategTarifaireQuantiteSelectionnee != null)
			{
				return client.InfosFacturation.TypeFacturation == TiersCst.TypeFacturationEnum.HorsTaxe
					? produitCategTarifaireQuantiteSelectionnee.PrixVenteHT
					: produitCategTarifaireQuantiteSelectionnee.PrixVenteTTC;
			}
			else
			{
				// With no threshold reached or no row for the category, the product's base price
				// applies, HT or TTC according to how the client is invoiced.
				return client.InfosFacturation.TypeFacturation == TiersCst.TypeFacturationEnum.HorsTaxe
					? tarif.PrixBaseHT
					: tarif.PrixBaseTTC;
			}
		}

		/// <summary>
		/// Récupérer les rapports d'équipments sur une journée pour les équipements spécifiés
		/// </summary>
		/// <param name="date">La date pour laquelle on veut tous les équipements</param>
		/// <param name="listeEquipmentSession">La liste des équipements non intégrés sur d'autres journées</param>
		/// <param name="karnottAPI">API Karnott</param>
		/// <returns>Liste de rapport d'équipment</returns>
		public static BusinessResult<List<ReportEquipment>> DonnerListeReportEquipmentsAIntegre(DateTime date, IEnumerable<EquipmentSessionNonIntegreConnecteurKarnott> listeEquipmentSession, KarnottAPIServiceHelper karnottAPI)
		{
			Requires.NotNull(karnottAPI, "karnottAPI");
			Requires.NotNull(listeEquipmentSession, "listeEquipmentSession");

			var result = new BusinessResult<List<ReportEquipment>>();

			//Récupère la liste des rapports d'équipments de Karnott
			var resReportEquip = karnottAPI.ChargerReportEquipmentsDepuisDate(date);
			result.Merge(resReportEquip);
			if (!result.IsSuccess)
			{
				return result;
			}
			var listeReportEquip = new List<ReportEquipment>();
			// Copies into a new list so the retried reports can be appended after today's reports.
			listeReportEquip.AddRange(resReportEquip.Value);

			//Récupère les équipements non intégrés en reconstituant un nouvel appel WS pour chaque équipement et chaque durée d'utilisation
			foreach (var equipementNonIntegre in listeEquipmentSession)
			{
				// The retry window is narrowed by one second at each end, so a report whose bounds
				// touch the previous session's dates is not picked up again. A session from
				// 08:00:00 to 10:00:00 is requested from 08:00:01 to 09:59:59.
				var resEquipementSplit = karnottAPI.ChargerReportEquipmentsIntervalleDateEtIdentifiant(equipementNonIntegre.FromDate.AddSeconds(1d), equipementNonIntegre.ToDate.Subtract(TimeSpan.FromSeconds(1d)), equipementNonIntegre.EquipmentId);
				result.Merge(resEquipementSplit);
				if (!result.IsSuccess)
				{
					return result;
				}
				listeReportEquip.AddRange(resEquipementSplit.Value);
			}
			result.Value = listeReportEquip;
			return result;
		}

		#endregion
		#endregion

		#region Intégration Tiers

		#region Export

		/// <summary>
		/// Exporter les informations des clients vers Karnott
		/// </summary>
		/// <param name="connecteurId">La Code du connecteur</param>
		/// <param name="listeClients">Liste des client du filtre</param>
		/// <param name="dataProvider">Le fournisseur de données client</param>
		/// <param name="karnottAPI">API Karnott</param>
		/// <param name="filtreArticle">Le filtre produit</param>
		/// <returns>Rapports de synchronisation pour chaque client</returns>
		public static BusinessResult<List<RapportSynchroConnecteur>> ExporterDonneesVersKarnott(Guid connecteurId, List<ClientSaisie> listeClients, IClientKarnottDataProvider dataProvider, KarnottAPIServiceHelper karnottAPI, ParamEnvoiArticlesConnecteur filtreArticle)
		{
			Requires.NotNull(filtreArticle, "filtreArticle");
			var correspondance = new CorrespondancesEnvoiConnecteur { ConnecteurId = connecteurId };
			var result = new BusinessResult<List<RapportSynchroConnecteur>>();
			result.Value = new List<RapportSynchroConnecteur>();

			var parametreProduit = new CorrespondanceProduitConnecteurParam { ConnecteurId = connecteurId , Filtre = filtreArticle};

			// With products to send, the product dialog runs first. Cancelling it returns without
			// exporting any client.
			if (filtreArticle.SelectionArticles != TypeSelectionEnvoiConnecteurEnum.Aucun && !SaisieListeCorrespondanceExterneProduitConnecteurFormProxy.Instance.ShowDialog(parametreProduit).IsOk())
			{
				return result;
			}
			Wait.ShowWaitStatus();

			result.Value.AddRange(parametreProduit.ListRapportSynchro);
			var resExport = ExporterDonneesClientVersKarnott(correspondance, listeClients, dataProvider, karnottAPI);
			result.Merge(resExport);
			// Correspondences are saved only when the client export succeeded as a whole. Failures
			// already moved into reports do not block the save.
			if (result.IsSuccess && resExport.Value != null)
			{
				result.Value.AddRange(resExport.Value);
				var resWS = ServiceProviderHelper<IConnecteurService>.Instance.SauverCorrespondancesEnvoiConnecteur(correspondance);
				result.Merge(resWS);
			}

			return result;
		}

		/// <summary>
		/// Exporter les informations des clients vers Karnott
		/// </summary>
		/// <param name="correspondance">Correspondances Connecteurs</param>
		/// <param name="listeClients">Liste des client du filtre</param>
		/// <param name="dataProvider">Le fournisseur de données client</param>
		/// <param name="karnottAPI">API Karnott</param>
		/// <returns>Rapports de synchronisation pour chaque client</returns>
		internal static BusinessResult<List<RapportSynchroConnecteur>> ExporterDonneesClientVersKarnott(CorrespondancesEnvoiConnecteur correspondance, List<ClientSaisie> listeClients, IClientKarnottDataProvider dataProvider, KarnottAPIServiceHelper karnottAPI)
		{
			var result = new BusinessResult<List<RapportSynchroConnecteur>>();
			var listeRapportSynchro = new List<RapportSynchroConnecteur>();
			if (listeClients.IsNullOrEmpty())
			{
				return result;
			}

			var resDico = KarnottRules.ListeClientSaisieVersDicoClientIdCluster(listeClients, dataProvider);
			result.Merge(resDico);
			if (!result.IsSuccess)
			{
				return result;
			}

			//dictionnaire pour retrouver le code du client à partir de son id
			var dicoIDClientCodeClient = listeClients.ToDictionary(x => x.Id, x => x.Code);

			//Traitement de chaque entité client en vue de la synchro
			foreach (var dicoClientCluster in resDico.Value)
			{
				var rapport = new RapportSynchroConnecteur
				{
					Code = dicoIDClientCodeClient[dicoClientCluster.Key],
					EstEnErreur = false,
					TypeDonneesSyncho = TypeDonneesSynchroConnecteurEnum.Tiers
				};
				// Every client is posted as a new cluster, with no check for one that already
				// exists.
				var resWebService = karnottAPI.AjouterNouveauClient(dicoClientCluster.Value);

				if (resWebService.IsSuccess)
				{
					// Only clients created successfully receive a correspondence. Failed ones can
					// be sent again on a later run.
					correspondance.ListeCorrespondanceTiers.Add(new CorrespondanceTiersConnecteur
						{
							TiersId = dicoClientCluster.Key,
							CodeExterne = resWebService.Value.ToString(CultureInfo.InvariantCulture)
						});
				}
				else
				{
					rapport.EstEnErreur = true;
					rapport.ListeMessages.AddRange(resWebService.AllViolations(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService).Select(x => x.Message));
					resWebService.Clear(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService);
					result.Merge(resWebService);
				}
				listeRapportSynchro.Add(rapport);
			}

			result.Value = listeRapportSynchro;
			return result;
		}

		#endregion
		#endregion
	}
}
