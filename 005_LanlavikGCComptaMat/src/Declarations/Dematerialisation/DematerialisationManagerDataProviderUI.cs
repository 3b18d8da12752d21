namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;

	using Data;
	using ServiceModel;

	using Lanlavik.ComponentModel;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.Tiers;
	using Lanlavik.GC.ComptaMat.Registres;
	using Lanlavik.GC.ComptaMat.Parametre;
	using Lanlavik.GC.GestionCom.Documents;
	
	using Lanlavik.GC.Common.Contracts;
	using Lanlavik.GC.ComptaMat.Contracts;

	/// <summary>
	/// Fournisseur de données pour le module de déclarations.
	/// </summary>
	/// <remarks>
	/// DematDegre100
	/// ANI-2628_DP_3304 : Envelopper les appels aux WS des services de la Dll ComptaMat par des blocs try/catch pour pouvoir mieux attraper les exceptions.
	/// RG-5962_DG_1512 : Ajouter la scission ou la fusion de la DRM (pour Dematerialisation) 
	/// </remarks>
	public class DematerialisationManagerDataProviderUI : IDematerialisationManagerDataProvider
	{
		#region CHAMPS LOCAUX

		/// <summary>
		/// Objet pour accéder aux services.
		/// </summary>
		private IObjectProvider _moduleAppelant;

		/// <summary>
		/// Liste des mouvements détaillés du VCI.
		/// </summary>
		private List<ImpressionMvtComptaMatDetail> listeMvtDetailVCI;

		/// <summary>
		/// Liste type mouvement titre (ENT/SOR/TR).
		/// </summary>
		private List<TypeTitreMouvement> _listeTypeTitre;

		/// <summary>
		/// Liste des équivalence des Vin AlC de DRM dématerialisée.
		/// </summary>
		private List<DRMDematVinAlcActualys> _listeVinAlcActualys;

		/// <summary>
		/// Liste des équivalence des Autres produits de DRM dématerialisée.
		/// </summary>
		private List<DRMDematVinAlcActualys> _listeAutreProduitActualys;

		/// <summary>
		/// Liste des équivalence des Vin AlC de DRM dématerialisée.
		/// </summary>
		private List<DRMDematReferentielInterloire> _listeReferentielInterloire;

		/// <summary>
		/// Liste des produits avec les codes INAO associés aux regroupements.
		/// </summary>
		private Dictionary<string, DrmDematCodeInaoRegroupement> _listeDrmDematCodeInaoRegroupement;
		#endregion

		#region DONNEES CALCULEES

		/// <summary>
		/// Récupère le fournisseur.
		/// </summary>
		private IObjectProvider ModuleAppelant
		{
			get { return _moduleAppelant; }
		}

		/// <summary>
		/// Permet de stoker la version dematerialisation de la DRMLibCiel dematerialisationCiel.
		/// </summary>
		private readonly List<DRMLibCielDouanes> _listeDRMLibCielDouanes = new List<DRMLibCielDouanes>();
		#endregion

		#region FONCTIONS PUBLIQUES

		/// <summary>
		/// Constructeur d'un objet <see cref="DematerialisationManagerDataProviderUI"/>.
		/// </summary>
		/// <param name="moduleAppelant">Fournisseur de données protégé du module appelant.</param>
		public DematerialisationManagerDataProviderUI(IObjectProvider moduleAppelant)
		{
			this._moduleAppelant = moduleAppelant;
		}

		/// <summary>
		/// Constructeur d'un objet <see cref="DematerialisationManagerDataProviderUI"/>.
		/// </summary>
		/// <param name="moduleAppelant">Fournisseur de données protégé du module appelant.</param>
		/// <param name="listeDRMLibCielDouanes">Permet de stoker la version dematerialisation de la DRMLibCiel.</param>
		public DematerialisationManagerDataProviderUI(IObjectProvider moduleAppelant, List<DRMLibCielDouanes> listeDRMLibCielDouanes)
		{
			this._moduleAppelant = moduleAppelant;
			// The given list is copied into this instance's list, so later changes to the caller's
			// list are not seen; a null argument fails here.
			this._listeDRMLibCielDouanes.AddRange(listeDRMLibCielDouanes);
		}

		/// <summary>
		/// Permet de charger un entrepot fiscal.
		/// </summary>
		/// <param name="entrFiscId">Identifiant de l'entrepot fiscal.</param>
		/// <returns>Objet contenant l'entrepot fiscal et le résultat 
		/// du chargement.</returns>
		public BusinessResult<EntrFisc> DonnerEntrFisc(Guid entrFiscId)
		{
			return ModuleAppelant.InstanceFor<EntrFiscUIService>().DonnerElement(entrFiscId);
		}

		/// <summary>
		/// Donne la liste des libelles douanes.
		/// </summary>
		/// <returns>La liste des libelles douanes.</returns>
		public BusinessResult<IEnumerable<DRMDematLibelleCiel>> DonnerListeLibelleCiel()
		{
			return ModuleAppelant.InstanceFor<DRMDematLibelleCielUIService>().DonnerListe();
		}

		/// <summary>
		/// Donne la liste des VinAlc paramétrées
		/// </summary>
		/// <returns>la liste des VinAlc</returns>
		/// RG-3423_DG_0910 : Support portail douane version 1.7
		public BusinessResult<IEnumerable<VinAlc>> DonnerListeVinAlc()
		{
			return ModuleAppelant.InstanceFor<VinAlcUIService>().DonnerListe();
		}

		/// <summary>
		///  Renvoi l'associaton Entrepot fiscal-région d'après son identifiant
		/// </summary>
		/// <param name="paramEntrFiscId">Identifiant de l'association Entrepôt fiscal - Région</param>
		/// <returns>l'id de la région </returns>
		public BusinessResult<ParamEntrFisc> DonnerParamRegionEntrFisc(Guid? paramEntrFiscId)
		{
			// A null or empty identifier gives an empty result instead of calling the service.
			return !paramEntrFiscId.IsNullOrEmpty() ? ModuleAppelant.InstanceFor<ParamEntrFiscUIService>().DonnerElement(paramEntrFiscId.Value) : new BusinessResult<ParamEntrFisc>();
		}

		/// <summary>
		/// Renvoi la liste des associations entrepot fiscal / région
		/// </summary>
		/// <returns>La liste des associations entrepot fiscal / région</returns>		
		public BusinessResult<IEnumerable<ParamEntrFisc>> DonnerListeParamRegionEntrFisc()
		{
			return ModuleAppelant.InstanceFor<ParamEntrFiscUIService>().DonnerListe();
		}

		/// <summary>
		///  Renvoi l'association région d'après son identifiant
		/// </summary>
		/// <param name="paramRegionId">Identifiant de la région</param>
		/// <param name="entrFiscId">Identifiant de l'entrepot fiscal</param>
		/// <returns>l'id de la région </returns>
		public BusinessResult<ParamRegion> DonnerParamRegion(string paramRegionId, Guid entrFiscId)
		{
			// Any error from the region service is not reported; only the value is carried back.
			return new BusinessResult<ParamRegion>
			       	{
			       		Value = ModuleAppelant.InstanceFor<ParamRegionUIService>().DonnerElementParEntrFisc(paramRegionId, entrFiscId)
			       	};
		}

		/// <summary>
		/// Permet de charger l'entreprise facturante liée à la société sélectionnée.
		/// </summary>
		/// <param name="societeId">Identifiant de la société (Modèle entreprise).</param>
		/// <returns>Retourne une entreprise facturante.</returns>
		public BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturante(Guid societeId)
		{
			BusinessResult result;
			// The out result is merged so that load errors reach the caller alongside the value.
			return new BusinessResult<EntrepriseFacturante>
			{
				Value = ModuleAppelant.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(societeId, out result)
			}.Merge(result);
		}

		/// <summary>
		/// Donne le fichier XSD.
		/// </summary>
		/// <param name="nomFichierXsd">Nom du fichier XSD.</param>
		/// <param name="fluxXsd">Flux XSD.</param>
		/// <returns>Booléen.</returns>
		public bool DonnerFichierXsd(string nomFichierXsd, Stream fluxXsd)
		{
			// An empty or null file name returns false without touching the stream.
			if (!string.IsNullOrEmpty(nomFichierXsd))
			{
				Requires.NotNull(fluxXsd, "fluxXsd");

				// Schema files are read from the XSD\Dematerialisation folder under the
				// application base directory.
				var cheminFichier = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"XSD\Dematerialisation", nomFichierXsd);

				// FileMode.Open throws when the file is missing; no error is turned into a false
				// return.
				using (var fluxFichier = new FileStream(cheminFichier, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					fluxFichier.CopyTo(fluxXsd);
				}

				// The stream is rewound so the caller can read the schema from the start; it must
				// therefore support seeking.
				fluxXsd.Position = 0;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Permet de charger le produit VIN ALC selon son id.
		/// </summary>
		/// <param name="vinAlcId">Id du VIN ALC (identifiant RUU).</param>
		/// <returns>Objet contenant les informations de type ProduitVinAlc et le résultat du chargement.</returns>
		public BusinessResult<VinAlc> DonnerVinAlc(Guid vinAlcId)
		{
			return ModuleAppelant.InstanceFor<VinAlcUIService>().DonnerElement(vinAlcId);
		}

		/// <summary>
		/// Donner un pays à partir de son code ISO.
		/// </summary>
		/// <param name="codeIso">Code ISO - 2 lettres minuscules.</param>
		/// <returns>Informations sur le pays correspondant.</returns>
		public BusinessResult<Pays> DonnerPays(string codeIso)
		{
			return ModuleAppelant.InstanceFor<PaysUIService>().DonnerPaysParCodeIso(codeIso);
		}

		/// <summary>
		/// Permet de charger les mouvements détaillés du VCI.
		/// </summary>
		/// <param name="entrFiscId">Identifiant de l'entrepôt fiscal</param>
		/// <param name="dtFinDeclaration">Date de fin de validité</param>
		/// <returns>Retourne une liste d'mouvements détaillés.</returns>
		public BusinessResult<List<ImpressionMvtComptaMatDetail>> DonnerRegistreVCI(Guid entrFiscId, DateTime dtFinDeclaration)
		{
			BusinessResult result;
			var resultVCI = new BusinessResult<List<ImpressionMvtComptaMatDetail>>();
			// The VCI register is loaded only once per instance; later calls return the cached
			// list whatever entrFiscId or dtFinDeclaration they pass, so a new instance is needed
			// for another warehouse or period.
			if (listeMvtDetailVCI == null)
			{
				var impressionRegistreAutre = new ImpressionRegistreAutre();
				impressionRegistreAutre.TypeRegistreAutre = RegistreCst.TypeRegistreAutre.VCI;
				// The period runs from the first day of the declaration's month to the end date,
				// e.g. an end date of 31/03 gives 01/03 to 31/03.
				impressionRegistreAutre.ImpressionRegistreCommun.DateDebut = new DateTime(dtFinDeclaration.Year, dtFinDeclaration.Month, 1);
				impressionRegistreAutre.ImpressionRegistreCommun.DateFin = dtFinDeclaration;
				impressionRegistreAutre.ImpressionRegistreCommun.EntrFiscId = entrFiscId;
				impressionRegistreAutre.ImpressionRegistreCommun.MouvementsEnAttente = true;
				impressionRegistreAutre.ImpressionRegistreCommun.MouvementsInscrits = true;
				impressionRegistreAutre.ImpressionRegistreCommun.Volumes = ParametreCst.UnitesVolumes.Hl;
				listeMvtDetailVCI = ServiceProviderHelper<IImpressionRegistreService>.Instance.ChargerRegistreAutresIterations(impressionRegistreAutre, out result);
				resultVCI.Merge(result);
				// On failure the cache stays as assigned by the service call, so the next call may
				// return that list without reloading and without the error.
				if (!resultVCI.IsSuccess) return resultVCI;
			}

			resultVCI.Value = listeMvtDetailVCI;
			return resultVCI;
		}

		/// <summary>
		/// Donner un pays à partir de son code ISO.
		/// </summary>
		/// <param name="paysId">Code ISO - 2 lettres minuscules.</param>
		/// <returns>Informations sur le pays correspondant.</returns>
		public BusinessResult<Pays> DonnerPaysOrigine(string paysId)
		{
			BusinessResult resPaysOrigine;
			return new BusinessResult<Pays>
			       	{
			       		Value = ModuleAppelant.InstanceFor<CommonDataProvider>().PaysUIService.DonnerElement(paysId, out resPaysOrigine)
			       	}.Merge(resPaysOrigine);
		}

		/// <summary>
		/// Donner l'information Variante INAO concernant un code INAO.
		/// </summary>
		/// <param name="codeInao">Code INAO</param>
		/// <returns>DRMDematCodeINAO</returns>
		public BusinessResult<DRMDematCodeINAO> DonnerInformationVarianteInao(string codeInao)
		{
			return ModuleAppelant.InstanceFor<ParametreComptaMatDataProvider>().DRMDematCodeINAOUIService.DonnerElement(codeInao);
		}

		/// <summary>
		///  Donner l'information Variante INAO concernant un code INAO.
		/// </summary>
		/// <returns>DRMDematParam</returns>
		public BusinessResult<DRMDematParam> DonnerDRMDematParam()
		{
			// Parameters are always loaded for France.
			return ServiceProviderHelper<IDematerialisationService>.Instance.ChargerDRMDematParam(CommonCst.Pays.France);
		}

		/// <summary>
		/// Donne le numéro du titre de mouvement extrait de la référence de la pièce.
		/// </summary>
		/// <param name="modeCirculation">le mode de circulation.</param>
		/// <param name="referencePiece">la reference de la piece.</param>
		/// <returns>le numéro du titre de mouvement</returns>
		public BusinessResult<string> DonnerTitreMvtSaisieMetier(ParametreCst.ModeCirculation modeCirculation, string referencePiece)
		{
			var result = new BusinessResult<string>();
			// Deposit in the cellar and deposit overseas have no movement document number, so an
			// empty result is returned without loading the type list.
			if (modeCirculation == ParametreCst.ModeCirculation.DepotChai || modeCirculation == ParametreCst.ModeCirculation.DepotOutreMer)
			{
				return result;
			}

			// The list of movement document types is cached on first use; a failed load stores
			// whatever the service returned and is not retried while it is non-null.
			if (_listeTypeTitre == null)
			{
				BusinessResult resultTypeTiers;
				var listeTypeTiers = ServiceProviderHelper<ITitreMouvementService>.Instance.ChargerListeTypeTitreMvt(out resultTypeTiers);
				result.Merge(resultTypeTiers);
				_listeTypeTitre = listeTypeTiers;
			}

			// The movement mode is matched by its data value against the type identifier, ignoring
			// case.
			var typeTitreMouvement = _listeTypeTitre.Find(t => string.Equals(t.Id, EnumHelper.GetDataValue(modeCirculation), StringComparison.OrdinalIgnoreCase));

			// The reference must start with the type label; the number is the text between that
			// prefix and the first hyphen, e.g. with label "DAE" the reference "DAE 123 - X" gives
			// "123".
			if (typeTitreMouvement != null && (referencePiece.StartsWith(typeTitreMouvement.Libelle, StringComparison.CurrentCultureIgnoreCase)))
			{
				referencePiece = referencePiece.Remove(0, typeTitreMouvement.Libelle.Length);

				// A hyphen at position 0 or no hyphen at all leaves the value null.
				if (referencePiece.IndexOf('-') > 0)
				{
					result.Value = referencePiece.Substring(0, referencePiece.IndexOf('-')).Trim();
				}
			}
			return result;
		}

		/// <summary>
		/// Recherche si un article de type produit à 100°.
		/// </summary>
		/// <returns>Bool.</returns>
		public BusinessResult<string> ExisterProduitDegre100()
		{
			return ServiceProviderHelper<IDematerialisationService>.Instance.ExisterProduitDegre100();
		}

		/// <summary>
		/// Permet d'écrire les messages des erreurs de dematerialisation
		/// </summary>
		/// <param name="fichier">Données à écrires</param>
		/// MdG-GC-CCO-1606-006176 Message d'erreur dématérialisation
		public void EcrireFichierTraceErreur(byte[] fichier)
		{
			DematerialisationUIRules.GenererFichierErreur(fichier);
		}

		/// <summary>
		/// Permet d'effacer le fichier des messages des erreurs de dematerialisation
		/// </summary>
		/// MdG-GC-CCO-1606-006176 Message d'erreur dématérialisation
		public void EffacerFichierTraceErreur()
		{
			DematerialisationUIRules.EffacerFichierErreur();
		}

		/// <summary>
		/// donner la liste complete des libelles fiscaux de la dematerialisation
		/// <returns>la liste complete des libelles fiscal</returns>
		/// </summary>
		public BusinessResult<IEnumerable<DRMDematLibelleFiscal>> DonnerListeLibelleFiscal()
		{
			return ModuleAppelant.InstanceFor<ParametreComptaMatDataProvider>().DRMDematLibelleFiscalUIService.DonnerListe();
		}

		/// <summary>
		/// Retourne le couple INAO/Actualys dans les equivalence des VinAlC DRM dematerialisation
		/// </summary>
		/// <param name="portail">Le portail de la demat</param>
		/// <param name="codeINAO">le code inao</param>
		/// <returns>le couple INAO/Actualys dans les equivalence des VinAlC DRM dematerialisation</returns>
		public BusinessResult<DRMDematVinAlcActualys> DonnerVinAlcActualys(ParametreCst.TypeDRMPortailDemat portail, string codeINAO)
		{
			var result = new BusinessResult<DRMDematVinAlcActualys>();
			// The equivalence list is loaded once for the first portal requested and reused for
			// every later portal value.
			if (_listeVinAlcActualys == null)
			{
				//Chargement de la liste des equivalences des DRM dematerialisées
				var resultatListe = ServiceProviderHelper<IDematerialisationService>.Instance.DonnerListeDRMDematVinAlcActualys(portail);
				result.Merge(resultatListe);
				_listeVinAlcActualys = resultatListe.Value;
			}

			// A failed load leaves the cache null, so the next call tries the service again; an
			// empty list is cached and never reloaded.
			if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(_listeVinAlcActualys))
			{
				DrmDematCodeInaoRegroupement oCodeInaoRegroupement = null;
				// The grouping dictionary is cached on first load with the portal given then;
				// later calls with another portal reuse it.
				var resultDrmCodeInaoRegroupements = DonnerListeDrmDematCodeInaoRegroupement(portail) ;
				result.Merge(resultDrmCodeInaoRegroupements);
				if (result.IsSuccess &&
				    !EnumerableHelper.IsNullOrEmpty(resultDrmCodeInaoRegroupements.Value) &&
				    (codeINAO != null))
				{
					resultDrmCodeInaoRegroupements.Value.TryGetValue(codeINAO, out oCodeInaoRegroupement);
				}
				// The lookup key is the grouped INAO code when the code belongs to a grouping,
				// otherwise the INAO code itself; the comparison ignores case.
				result.Value = _listeVinAlcActualys.FirstOrDefault(v => string.Equals(v.Id, oCodeInaoRegroupement != null ? oCodeInaoRegroupement.CodeInaoRegroupement : codeINAO, StringComparison.OrdinalIgnoreCase));
			}

			return result;
		}

		/// <summary>
		/// Retourne le couple libelle fiscal / Actualys dans les equivalence des Autres produits DRM dematerialisation
		/// </summary>
		/// <param name="portail">Le portail de la demat</param>
		/// <param name="libelleFiscal">le libelle fiscal</param>
		/// <returns>le couple libellele fiscal/Actualys dans les equivalence des Autres produits DRM dematerialisation</returns>
		public BusinessResult<DRMDematVinAlcActualys> DonnerAutreProduitActualys(ParametreCst.TypeDRMPortailDemat portail, string libelleFiscal)
		{
			var result = new BusinessResult<DRMDematVinAlcActualys>();
			// Same single-load rule as the wine equivalences: the first portal given decides the
			// cached list.
			if (_listeAutreProduitActualys == null)
			{
				//Chargement de la liste des equivalences des DRM dematerialisées
				var resultatListe = ServiceProviderHelper<IDematerialisationService>.Instance.DonnerListeDRMDematAutreProduitActualys(portail);
				result.Merge(resultatListe);
				_listeAutreProduitActualys = resultatListe.Value;
			}

			if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(_listeAutreProduitActualys))
			{
				result.Value = _listeAutreProduitActualys.FirstOrDefault(v => string.Equals(v.Id, libelleFiscal, StringComparison.OrdinalIgnoreCase));
			}

			return result;
		}

		/// <summary>
		/// Retourne le couple INAO/Interloire dans les equivalence des VinAlC DRM dematerialisation
		/// </summary>
		/// <param name="codeINAO">le code inao</param>
		/// <returns>le couple INAO/Interloire dans les equivalence des VinAlC DRM dematerialisation</returns>
		public BusinessResult<DRMDematReferentielInterloire> DonnerProduitInterloire(string codeINAO)
		{
			var result = new BusinessResult<DRMDematReferentielInterloire>();
			// The Interloire reference list does not depend on a portal, so one load serves all
			// INAO codes.
			if (_listeReferentielInterloire == null)
			{
				//Chargement de la liste de Referentiel Interloire des DRM dematerialisées
				var resultatListe = ServiceProviderHelper<IDematerialisationService>.Instance.DonnerListeDRMDematReferentielInterloire();
				result.Merge(resultatListe);
				_listeReferentielInterloire = resultatListe.Value;
			}

			if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(_listeReferentielInterloire))
			{
				// A missing code gives a null value with a successful result.
				result.Value = _listeReferentielInterloire.FirstOrDefault(v => string.Equals(v.Id, codeINAO, StringComparison.OrdinalIgnoreCase));
			}

			return result;
		}

		/// <summary>
		/// Permet de charger un Cepage.
		/// </summary>
		/// <param name="cepageId">Identifiant du cepage.</param>
		/// <returns>Objet contenant le Cepage et le résultat du chargement.</returns>
		public BusinessResult<Cepage> DonnerCepage(int cepageId)
		{
			BusinessResult resultatCepage;
			return new BusinessResult<Cepage>
			{
				Value = ModuleAppelant.InstanceFor<CepageUIService>().DonnerElement(cepageId, out resultatCepage)
			}.Merge(resultatCepage);
		}

		/// <summary>
		/// Permet de charger une INAODenomination.
		/// </summary>
		/// <param name="iNAODenominationId">Identifiant du iNAODenomination.</param>
		/// <returns>Objet contenant la INAODenomination et le résultat du chargement.</returns>
		public BusinessResult<INAODenomination> DonnerINAODenomination(int iNAODenominationId)
		{
			return ModuleAppelant.InstanceFor<INAODenominationUIService>().DonnerElement(iNAODenominationId);
		}

		/// <summary>
		/// Permet de charger une INAOProduit.
		/// </summary>
		/// <param name="iNAOProduitId">Identifiant du iNAOProduitId.</param>
		/// <returns>Objet contenant la INAOProduit et le résultat du chargement.</returns>
		public BusinessResult<INAOProduit> DonnerINAOProduit(int iNAOProduitId)
		{
			return ModuleAppelant.InstanceFor<INAOProduitUIService>().DonnerElement(iNAOProduitId);
		}

		/// <summary>
		/// Permet de charger la date de début de la campagne courante.
		/// </summary>
		/// <param name="entreposFiscalId">Identifiant de l'entrepôt fiscal.</param>
		/// <returns>Objet contenant la date de début de la campagne courante et le résultat du chargement.</returns>
		public BusinessResult<DateTime> DonnerDateDebutCampagneCourante(Guid entreposFiscalId)
		{
			var resultCampagne = ModuleAppelant.InstanceFor<CampagneUIService>().ChargerDerniereCampagne(entreposFiscalId);
			var resultatMethode = new BusinessResult<DateTime>();

			// The start date is read only on success; otherwise the value stays at DateTime
			// default while the errors are merged.
			if (resultCampagne.IsSuccess)
			{
				resultatMethode.Value = resultCampagne.Value.DtDebut;
			}

			resultatMethode.Merge(resultCampagne);
			return resultatMethode;
		}

		/// <summary>
		/// Retrouver la liste statique des DRMLibCiel propre à la dématerialisation
		/// </summary>
		/// <returns>la liste statique des DRMLibCiel propre à la dématerialisation</returns>
		public List<DRMLibCielDouanes> DonnerListeDRMLibCielDouanes()
		{
			// The internal list itself is returned, so changes made by the caller affect this
			// provider.
			return _listeDRMLibCielDouanes;
		}

		/// <summary>
		/// Donner le dictionnaire des code INAO.
		/// </summary>
		/// <param name="typeDRMPortailDemat">Le portail de la demat</param>
		/// <returns>Le dictionnaire des codes INAO regroupés.</returns>
		public BusinessResult<Dictionary<string, DrmDematCodeInaoRegroupement>> DonnerListeDrmDematCodeInaoRegroupement(ParametreCst.TypeDRMPortailDemat typeDRMPortailDemat)
		{
			var result = new BusinessResult<Dictionary<string, DrmDematCodeInaoRegroupement>>();

			// The dictionary is cached only on success with a non-null value, so a failure or null
			// reply triggers a new load on the next call.
			if (_listeDrmDematCodeInaoRegroupement == null)
			{
				//Chargement de la liste des code INAO regroupés.
				var resultatMethode = ServiceProviderHelper<IParamGenerauxComptaMatService>.Instance.ChargerListeDrmDematCodeInaoRegroupement(typeDRMPortailDemat);
				result.Merge(resultatMethode);
				if (result.IsSuccess && resultatMethode.Value != null)
				{
					_listeDrmDematCodeInaoRegroupement = resultatMethode.Value;
				}
			}
			// When the load fails and nothing was cached before, the result carries a null value
			// along with the merged errors.
			result.Value = _listeDrmDematCodeInaoRegroupement;
			return result;
		}

		/// <summary>
		/// Donner la version du logiciel.
		/// </summary>
		/// <returns>La version du logiciel.</returns>
		public string DonnerVersionLogiciel()
		{
			return InfosAppliUIContext.VersionMajeure;
		}
		#endregion
	}
}
