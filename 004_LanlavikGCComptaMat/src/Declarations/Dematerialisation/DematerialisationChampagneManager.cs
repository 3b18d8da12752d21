/*
 * Builds the Champagne portal's dematerialised DRM and returns it as UTF-8 XML bytes validated
 * against the "champagne.xsd" schema. TraiterDRMDematerialisee calls ConstruireDRM, which reads
 * the schema version and then splits the balance and capsule iterations. Champenois lines are
 * written straight into the IMPORTDRM. The other lines are first built as a CIEL viti
 * MouvementsBalances and then transferred in. The DRM is serialised only when no error in the
 * report is blocking. The tag-code methods here combine this portal's codes with those of
 * DematerialisationCielVitiManager, so both portals' lists and classifiers must stay in step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	/// <summary>
	/// Gère la déclaration du portail Champagne
	/// </summary>
	public class DematerialisationChampagneManager : DematerialisationXMLManager
	{
		#region Implémentation de DematerialisationXMLManager

		/// <see cref="DematerialisationXMLManager.EstVolumeEnLitre"/>
		public override bool EstVolumeEnLitre
		{
			get
			{
				// Volumes on this portal are not expressed in litres; callers read this flag to
				// choose the unit before building volume values.
				return false;
			}
		}

		/// <see cref="DematerialisationXMLManager.EstGestionCodeINAO"/>
		public override bool EstGestionCodeINAO
		{
			get
			{
				// Products are identified by their INAO code on this portal, which is why the
				// appellation check below works from InaoAppelationId.
				return true;
			}
		}

		/// <see cref="IDematerialisationXML.EstGestionCodeInterpro"/>
		public override bool EstGestionCodeInterpro
		{
			get
			{
				// Interprofession codes are not handled on this portal.
				return false;
			}
		}

		/// <see cref="DematerialisationXMLManager.NomFichierXsd"/>
		internal override string NomFichierXsd
		{
			// Used both to read the schema version into the DRM and to validate the generated XML,
			// so both steps depend on the provider finding this file.
			get { return "champagne.xsd"; }
		}

		/// <see cref="DematerialisationXMLManager.NbDecimalesVolumes"/>
		internal override int NbDecimalesVolumes
		{
			// Five decimals are kept on volumes; ConstruireDRM passes this value to the stock-end
			// rounding step.
			get { return 5; }
		}

		/// <see cref="DematerialisationXMLManager.NbDecimalesTav"/>
		internal override int NbDecimalesTav
		{
			// Alcohol strength (TAV) is kept to two decimals; it is passed to the CIEL viti
			// completion through ParamTraitementIterationCielViti.
			get { return 2; }
		}
		/// <summary>
		/// Decimal count given to the CIEL viti post-completion step for the non-champenois part;
		/// it is static because that step is not tied to the instance's overrides.
		/// </summary>
		internal static int NbDecimalesVolumesCielViti { get { return 5; } }
		#endregion

		/// <summary>
		/// Controle l'appellation du vin spécifique au portail Champagne
		/// </summary>
		/// <param name="vinAlc">Vin d'alcool</param>
		public override BusinessResult ControlerVinAlcPourPourSpecificitePortail(VinAlc vinAlc)
		{
			// An empty result means the product is accepted; the check below adds at most one
			// error.
			BusinessResult result = new BusinessResult();

			// A missing INAO appellation id becomes 0, so no appellation rule is expected to match
			// and only the fiscal-label tests can accept the product.
			if (!EstAppellationPourPortailChampagne(vinAlc.InaoAppelationId.GetValueOrDefault(), vinAlc.DematLibelleFiscal))
			{
				// The error is attached to the DematCodeINAO property so that it is shown on the
				// INAO code field of the product.
				result.AddError(() => vinAlc.DematCodeINAO, BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.VinAlcNonGere, BusinessErrorResComptaMat.DRMDematerialiseeChampagne.VinAlcNonGere);
			}

			return result;
		}

		/// <summary>
		/// Détermine si l'appellation à l'INAO donnée peut être déclarée pour le portail Champagne
		/// </summary>
		/// <param name="appellationId">Id de l'appellation à l'INAO</param>
		/// <param name="libelleFiscalId">Libellé fiscal du VinAlc</param>
		/// <returns>True s'il s'agit d'un appellation pour le portail Champagne</returns>
		static bool EstAppellationPourPortailChampagne(int appellationId, string libelleFiscalId)
		{
			// The product is accepted when one of the six appellation families matches, or when
			// its fiscal label equals one of four generic "other alcohol" or "other intermediate
			// product" labels, above or below 18. The label test is ordinal and ignores case, so
			// "abc" and "ABC" count as equal, and a null label simply fails those four tests.
			return VinAlcRules.EstChampagneOuPourElaborationChampagne(appellationId) ||
				VinAlcRules.EstCoteauxChampenois(appellationId) ||
				VinAlcRules.EstEauDeVieOuMarcDeChampagne(appellationId) ||
				VinAlcRules.EstRosesDeRiceys(appellationId) ||
				VinAlcRules.EstRatafia(appellationId) ||
				VinAlcRules.EstEauDeVieDeMarneOuFineChampenoise(appellationId) ||
				String.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18, StringComparison.OrdinalIgnoreCase) ||
				String.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18, StringComparison.OrdinalIgnoreCase) ||
				String.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_PI_SUP_18, StringComparison.OrdinalIgnoreCase) ||
				String.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Donne la liste des codes balises suivant les différents critères
		/// </summary>
		/// <param name="acquittes">Vrai si les balises des mouvements acquittés doivent être donnés</param>
		/// <param name="suspendus">Vrai si les balises des mouvements suspendus doivent être donnés</param>
		/// <param name="entree">Vrai si les balises des mouvements rentrés doivent être donnés</param>
		/// <param name="sortie">Vrai si les balises des mouvements sortis doivent être donnés</param>
		/// <returns>La liste des balises trouvées</returns>
		public override List<CodeBaliseEnum> DonnerListeCodeBalise(bool acquittes, bool suspendus, bool entree, bool sortie)
		{
			// Tags are added in fixed groups: entries, suspended then acquitted, and then exits in
			// the same order. The caller can therefore rely on this order before any sorting.
			List<CodeBaliseEnum> liste = new List<CodeBaliseEnum>();

			// When entree and sortie are both false, no Champagne tag is added; only what the CIEL
			// viti manager returns for the same flags ends up in the list.
			if (entree)
			{
				if (suspendus)
				{
					// Suspended entries: bulk components by product, standard-bottle components
					// and the exemption volumes.
					liste.Add(CodeBaliseEnum.compVracJusSTE);
					liste.Add(CodeBaliseEnum.compVracMoutSTE);
					liste.Add(CodeBaliseEnum.compVracCuveeCoupSTE);
					liste.Add(CodeBaliseEnum.compVracTravAlcoSTE);
					liste.Add(CodeBaliseEnum.compVracEauxVieSTE);
					liste.Add(CodeBaliseEnum.compVracPinotMeuniSTE);
					liste.Add(CodeBaliseEnum.compVracVinCoteauxChampSTE);
					liste.Add(CodeBaliseEnum.compVracRoseSTE);
					liste.Add(CodeBaliseEnum.compVracAuresSTE);
					liste.Add(CodeBaliseEnum.compVracVendanSTE);
					liste.Add(CodeBaliseEnum.compVracRatafiaSTE);
					liste.Add(CodeBaliseEnum.compVracAutresPisSTE);
					liste.Add(CodeBaliseEnum.compVracAlcoolSTE);
					liste.Add(CodeBaliseEnum.compVracChampBlancsSTE);
					liste.Add(CodeBaliseEnum.compVracChampBlancsDoublesSTE);
					liste.Add(CodeBaliseEnum.compVracChampBlancsBlancsSTE);
					liste.Add(CodeBaliseEnum.compVracChampRosesSTE);
					liste.Add(CodeBaliseEnum.compVracChampVintageSTE);
					liste.Add(CodeBaliseEnum.compVracChampDemiSecSTE);
					liste.Add(CodeBaliseEnum.compVracChampSecSTE);
					liste.Add(CodeBaliseEnum.compVracChampExtraSecSTE);
					liste.Add(CodeBaliseEnum.compVracEncSanctSTE);
					liste.Add(CodeBaliseEnum.compVracACSTE);
					liste.Add(CodeBaliseEnum.compVracBIBSTE);
					liste.Add(CodeBaliseEnum.compVracBIVSTE);
					liste.Add(CodeBaliseEnum.compStdPlateformeVertesSTE);
					liste.Add(CodeBaliseEnum.compStdHorsPlateformeVertesSTE);
					liste.Add(CodeBaliseEnum.compStdAssembPlVertesSTE);
					liste.Add(CodeBaliseEnum.exemptEntVolDefSTE);
					liste.Add(CodeBaliseEnum.exemptEntVolDefDASTE);
					liste.Add(CodeBaliseEnum.exemptEntVolDatePremVenteSTE);
				}

				if (acquittes)
				{
					// Acquitted entries: only the calculated volumes and the exemption volumes
					// apply.
					liste.Add(CodeBaliseEnum.compVracVolCalcAC);
					liste.Add(CodeBaliseEnum.compStdVolCalcAC);
					liste.Add(CodeBaliseEnum.exemptEntVolDefAC);
					liste.Add(CodeBaliseEnum.exemptEntVolDateACPrecedente);
				}
			}

			if (sortie)
			{
				if (suspendus)
				{
					// Suspended exits: exports and shipments by destination, industrial uses,
					// production uses, and the out-of-Champagne exits.
					liste.Add(CodeBaliseEnum.sortie_Vin_Destination_Export_PaysDestination);
					liste.Add(CodeBaliseEnum.sortie_Vin_Destination_Export_Reexpedition_PaysDest);
					liste.Add(CodeBaliseEnum.sortie_Vin_Destination_Export_VINSDestination);
					liste.Add(CodeBaliseEnum.sortie_Vin_Destination_Export_AdjonctionAiguillage);
					liste.Add(CodeBaliseEnum.sortie_Vin_Destination_Export_TravailALAlcCommBier);
					liste.Add(CodeBaliseEnum.sortie_Vin_Destination_Export_Raffinerie);
					liste.Add(CodeBaliseEnum.sortie_Vin_Destination_Export_Autre_UsageIndus);
					liste.Add(CodeBaliseEnum.sortie_Vin_Destination_Export_Comm_Pharma);
					liste.Add(CodeBaliseEnum.sortie_Vin_Destination_Export_ElaborVinogAromat);
					liste.Add(CodeBaliseEnum.sortie_Vin_Destination_Export_ElaborVermouth);
					liste.Add(CodeBaliseEnum.sortie_Vin_Destination_Export_PrepAperitifVinogAromat);
					liste.Add(CodeBaliseEnum.sortieHorsChampVolSuspendu);
					liste.Add(CodeBaliseEnum.sortie_Export_Hors_UE);
					liste.Add(CodeBaliseEnum.sortie_Expedition_vers_UE);
					liste.Add(CodeBaliseEnum.sortie_Export_Au_Alambic);
					liste.Add(CodeBaliseEnum.sortie_Export_Hors_UE_Exempt);
					liste.Add(CodeBaliseEnum.sortie_Expedition_vers_UE_Exempt);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_DemolitionModifLongueur);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_DemolitionModifLargeurFond);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_DistillerMaisonProduction);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_IncorpVinChampagnePerle);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_IncorVinDeepetAlambic);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_FabricMoutConcentre);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_FabricJusCoupage);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_FabricElabVinCuveeVin);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_FabricSurmutage);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_FabricCompoVinClair);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_IncorpJusConcentre);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_PreparBaseEffervescent);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_RestElaboInitVin);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_FabricMateCompoSpiri);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_FabricMarcDeChampTravail);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_AlambiqMarcAutreVin);
					liste.Add(CodeBaliseEnum.sortieHorsChampVinElabor);
					liste.Add(CodeBaliseEnum.sortieHorsChampVinReformul);
					liste.Add(CodeBaliseEnum.sortieHorsChampVinChgtCondit);
				}

				if (acquittes)
				{
					// Acquitted exits: only the export tags with "Siglement".
					liste.Add(CodeBaliseEnum.sortie_Export_HorsUE_Export_Sigl);
					liste.Add(CodeBaliseEnum.sortieExpVersUE_Export_Siglement);
					liste.Add(CodeBaliseEnum.sortie_Export_Au_Alambic_Export_Sigl);
					liste.Add(CodeBaliseEnum.sortie_Export_HorsUE_Exempt_Export_Sigl);
					liste.Add(CodeBaliseEnum.sortieExpVersUE_Exempt_Export_Siglement);
					liste.Add(CodeBaliseEnum.sortie_Autre_Sortie_Export_Siglement);
				}
			}

			// The CIEL viti tags for the same flags are always appended after the Champagne ones,
			// because non-champenois products are declared through that format and then
			// transferred in. A code returned by both managers appears twice.
			liste.AddRange(new DematerialisationCielVitiManager().DonnerListeCodeBalise(acquittes, suspendus, entree, sortie));

			return liste;
		}
		/// <see cref="DematerialisationXMLManager.EstGereLibelleCiel"/>
		public override bool EstGereLibelleCiel()
		{
			// Returning true tells the base class that this portal fills CIEL labels, which
			// enables the contract call below.
			return true;
		}

		/// <see cref="DematerialisationXMLManager.RenseignerLibelleCielSurContratAchat"/>
		public override void RenseignerLibelleCielSurContratAchat(List<DRMBalanceIterationCONTRAT> iterationCONTRAT)
		{
			// Uses the inherited dictionary of CIEL labels keyed by accounting movement detail id.
			// The same dictionary is given to CompleterIterationCielViti in the CIEL path, so both
			// read the same mapping.
			DematerialisationRules.RenseignerLibelleCielSurContratAchat(iterationCONTRAT, DictionnaireLibelleCielParMvtComptaDetailId);
		}

		/// <see cref="DematerialisationXMLManager.TraiterDRMDematerialisee"/>
		public override BusinessResult<byte[]> TraiterDRMDematerialisee(IDematerialisationManagerDataProvider fournisseurDonnees, Guid entrFiscId,
			DateTime dtFinDeclaration, List<DRMBalanceIterationBALAN> iterationsBALAN, List<DRMBalanceIterationCAPSUDemat> iterationsCAPSUDemat,
			List<DRMBalanceIterationNAPUR> iterationsNAPUR, List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT, List<DRMBalanceIterationCONTRAT> iterationCONTRAT,
			RapportErreurDematerialisation rapportErreur, Boolean doitGenererFichier, Boolean estControleParametres)
		{
			// The provider and the report are required up front; the other lists are checked
			// inside ConstruireDRM.
			Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
			Requires.NotNull(rapportErreur, "rapportErreur");

			if (doitGenererFichier)
			{
				// The previous error trace file is cleared only when a file will be produced, so a
				// check-only run leaves the last trace in place.
				fournisseurDonnees.EffacerFichierTraceErreur();
			}

			BusinessResult<byte[]> result = new BusinessResult<byte[]>();

			#region Créer la DRM
			// Any failure while building returns at once with no bytes. Errors recorded in
			// rapportErreur do not by themselves make the result fail.
			BusinessResult<IMPORTDRM> resultConstruireDRM = ConstruireDRM(fournisseurDonnees, entrFiscId, dtFinDeclaration, iterationsBALAN, iterationsCAPSUDemat, rapportErreur, estControleParametres);
			result.Merge(resultConstruireDRM);
			if (!result.IsSuccess)
			{
				return result;
			}
			#endregion

			if (doitGenererFichier && result.IsSuccess)
			{
				// On génère la DRM que s'il n'y a pas d'erreur bloquante
				Boolean bErreurBloquante = rapportErreur.Erreurs.Exists(e => e.Bloquant);
				// Blocking errors in the report stop generation silently: the result stays
				// successful but its Value is null. Callers must check Value as well as IsSuccess.
				if (!bErreurBloquante)
				{
					using (MemoryStream streamXsd = new MemoryStream())
					{
						// If the provider cannot supply the schema, nothing is generated and no
						// error is added, so the same null Value is returned.
						if (fournisseurDonnees.DonnerFichierXsd(NomFichierXsd, streamXsd))
						{
							// Serialises the IMPORTDRM built above, validating it against the
							// schema stream just loaded.
							BusinessResult<byte[]> resultCreerXml = CreerXml(typeof(IMPORTDRM), resultConstruireDRM.Value, streamXsd, fournisseurDonnees);
							result.Merge(resultCreerXml);
							if (!result.IsSuccess) return result;
							// Remplacer les '&amp;' par des '&' qui sont automatiquement généré par le XML Writer
							using (MemoryStream stream = new MemoryStream(resultCreerXml.Value))
							{
								// The bytes are decoded as UTF-8 with byte-order-mark detection.
								// The buffer size is the stream's capacity, which here is the
								// array length, and leaveOpen is true because the outer using
								// statement disposes the stream.
								using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8, true, stream.Capacity, true))
								{
									String resXml = reader.ReadToEnd();
									// The replacement runs on the serialised text after CreerXml
									// has returned, so the bytes handed back are not exactly the
									// ones CreerXml produced. Every "&amp;" sequence in the
									// document becomes a bare "&", including one inside a value
									// that was already escaped.
									resXml = resXml.Replace("&amp;", "&");
									// Re-encoding through Encoding.UTF8.GetBytes writes no
									// byte-order mark, so the returned bytes carry none even if
									// CreerXml wrote one.
									result.Value = System.Text.Encoding.UTF8.GetBytes(resXml);
								}
							}
						}
					}
				}
			}

			// On the success path Value holds the rewritten XML; on every other non-failing path
			// it stays null.
			return result;
		}

		#region Méthodes internes
		internal static bool EstAcquittesEntrees(CodeBaliseEnum codeBalise)
		{
			// A tag counts as an acquitted entry when its resource id starts with "CH-DA-E_" in
			// any case, or when the CIEL viti manager classes it so. Example: an id "ch-da-e_X"
			// matches.
			return EnumHelper.GetResourceId(codeBalise).StartsWith("CH-DA-E_", StringComparison.OrdinalIgnoreCase)
				|| DematerialisationCielVitiManager.EstAcquittesEntrees(codeBalise);
		}

		internal static bool EstSuspendusEntrees(CodeBaliseEnum codeBalise)
		{
			// Suspended entries are matched on the "CH-DS-E_" prefix or by the CIEL viti
			// classifier.
			return EnumHelper.GetResourceId(codeBalise).StartsWith("CH-DS-E_", StringComparison.OrdinalIgnoreCase)
				|| DematerialisationCielVitiManager.EstSuspendusEntrees(codeBalise);
		}

		/// <summary>
		/// 'new' hides the base member of the same name, so a call made through the base type does
		/// not reach this version. Inside this class the unqualified call in TrierCodesBalise binds
		/// here.
		/// </summary>
		public static new Boolean EstAcquittesSorties(CodeBaliseEnum codeBalise)
		{
			// Acquitted exits are matched on the "CH-DA-S_" prefix or by the CIEL viti classifier.
			return EnumHelper.GetResourceId(codeBalise).StartsWith("CH-DA-S_", StringComparison.OrdinalIgnoreCase)
				|| DematerialisationCielVitiManager.EstAcquittesSorties(codeBalise);
		}

		internal static bool EstSuspendusSorties(CodeBaliseEnum codeBalise)
		{
			// Suspended exits are matched on the "CH-DS-S_" prefix or by the CIEL viti classifier.
			return EnumHelper.GetResourceId(codeBalise).StartsWith("CH-DS-S_", StringComparison.OrdinalIgnoreCase)
				|| DematerialisationCielVitiManager.EstSuspendusSorties(codeBalise);
		}

		/// <summary>
		/// Balise sur le compte export simplifiée, portail Champagne :
		/// Les balises doivent apparaître d'abord pour le module NC, et ensuite
		/// pour le module DV.
		/// </summary>
		/// <param name="balise1"></param>
		/// <param name="balise2"></param>
		/// <returns></returns>
		int ComparerBalise(CodeBaliseEnum balise1, CodeBaliseEnum balise2)
		{
			// Used as a Comparison for List.Sort. Any tag whose resource id starts with "DV-"
			// sorts after any tag without that prefix. Example: balise1 "DV-A" and balise2 "NC-B"
			// give 1, so "DV-A" goes later.
			if (EnumHelper.GetResourceId(balise1).StartsWith("DV-", StringComparison.OrdinalIgnoreCase) &&
				!EnumHelper.GetResourceId(balise2).StartsWith("DV-", StringComparison.OrdinalIgnoreCase))
			{
				return 1;
			}

			// This test reads the resource id, like the one above.
			// Any change to the resource id must keep the "DV-" prefix consistent with the tests
			// that read it.
			if (!EnumHelper.GetResourceId(balise1).StartsWith("DV-", StringComparison.OrdinalIgnoreCase) &&
				EnumHelper.GetResourceId(balise2).StartsWith("DV-", StringComparison.OrdinalIgnoreCase))
			{
				// The mirror case: a non-"DV-" first tag against a "DV-" second tag gives -1, so
				// the order is consistent whichever side each tag is on.
				return -1;
			}

			// Within the same group, tags are ordered by their display string, ordinal and
			// ignoring case. For example, "b" and "B" compare equal, and "A" comes before "b".
			return string.Compare(EnumHelper.GetResourceString(balise1), EnumHelper.GetResourceString(balise2), StringComparison.OrdinalIgnoreCase);
		}

		/// <see cref="DematerialisationXMLManager.TrierCodesBalise"/>
		public override List<String> TrierCodesBalise(List<CodeBaliseEnum> listeATrier)
		{
			// Each tag is kept both as an enum, for sorting, and as its display string, for the
			// final list.
			Requires.NotNull(listeATrier, "listeATrier");
			List<CodeBaliseEnum> listAcquittesEntrees = new List<CodeBaliseEnum>();
			List<String> listStrAcquittesEntrees = new List<String>();
			List<CodeBaliseEnum> listSuspendusEntrees = new List<CodeBaliseEnum>();
			List<String> listStrSuspendusEntrees = new List<String>();
			List<CodeBaliseEnum> listAcquittesSorties = new List<CodeBaliseEnum>();
			List<String> listStrAcquittesSorties = new List<String>();
			List<CodeBaliseEnum> listSuspendusSorties = new List<CodeBaliseEnum>();
			List<String> listStrSuspendusSorties = new List<String>();

			// Categories are tested in a fixed order and a tag goes to the first one it matches,
			// so a code that matches two prefixes lands only in the earlier one. A tag that
			// matches none is dropped from the output.
			foreach (CodeBaliseEnum codeBalise in listeATrier)
			{
				if (EstAcquittesEntrees(codeBalise))
				{
					listAcquittesEntrees.Add(codeBalise);
				}
				else if (EstSuspendusEntrees(codeBalise))
				{
					listSuspendusEntrees.Add(codeBalise);
				}
				else if (EstAcquittesSorties(codeBalise))
				{
					listAcquittesSorties.Add(codeBalise);
				}
				else if (EstSuspendusSorties(codeBalise))
				{
					listSuspendusSorties.Add(codeBalise);
				}
			}

			// List.Sort is not stable, so two tags that ComparerBalise rates as equal may come out
			// in either order.
			listAcquittesEntrees.Sort(ComparerBalise);
			foreach (CodeBaliseEnum balise in listAcquittesEntrees)
			{
				// Strings are taken after sorting so that they follow the sorted enum order.
				listStrAcquittesEntrees.Add(EnumHelper.GetResourceString(balise));
			}

			listSuspendusEntrees.Sort(ComparerBalise);
			foreach (CodeBaliseEnum balise in listSuspendusEntrees)
			{
				listStrSuspendusEntrees.Add(EnumHelper.GetResourceString(balise));
			}

			listAcquittesSorties.Sort(ComparerBalise);
			foreach (CodeBaliseEnum balise in listAcquittesSorties)
			{
				listStrAcquittesSorties.Add(EnumHelper.GetResourceString(balise));
			}

			// These suspended-exit strings keep the order in which the tags appeared in
			// listeATrier.
			foreach (CodeBaliseEnum balise in listSuspendusSorties)
			{
				listStrSuspendusSorties.Add(EnumHelper.GetResourceString(balise));
			}

			// The lists are passed acquitted entries, acquitted exits, suspended entries,
			// suspended exits; this argument order differs from the order in which they were
			// built.
			return DematerialisationRules.CreerListeAAfficherCodeBalises(listStrAcquittesEntrees, listStrAcquittesSorties, listStrSuspendusEntrees, listStrSuspendusSorties);
		}
		#endregion
		#region Méthodes privés

		/// <summary>
		/// Construit la DRM
		/// </summary>
		/// <param name="fournisseurDonnees">Fournisseur de donnée</param>
		/// <param name="entrFiscId">Id de l'entreput pour lequel il faut générer la DRM</param>
		/// <param name="dtFinDeclaration">Date de fin de période de la déclaration pour laquelle on construit la DRM</param>
		/// <param name="iterationsBALAN">Les itérations BALAN</param>
		/// <param name="iterationsCAPSUDemat">Les itérations CAPSUDemat</param>
		/// <param name="rapportErreur">Le rapport d'érreur</param>
		/// <param name="estControleParametres">Vrai pour contrôler les paramètres</param>
		public BusinessResult<IMPORTDRM> ConstruireDRM(IDematerialisationManagerDataProvider fournisseurDonnees, Guid entrFiscId,
			DateTime dtFinDeclaration, List<DRMBalanceIterationBALAN> iterationsBALAN, List<DRMBalanceIterationCAPSUDemat> iterationsCAPSUDemat,
			RapportErreurDematerialisation rapportErreur, Boolean estControleParametres)
		{
			// Builds the IMPORTDRM in a set order: schema version, software block, declarant,
			// period, champenois lines, capsules, check of unhandled products, rounding, and
			// finally the transfer of non-champenois lines. Later steps read what earlier ones
			// wrote into result.Value.
			Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

			BusinessResult<IMPORTDRM> result = new BusinessResult<IMPORTDRM>();
			result.Value = new IMPORTDRM();

			#region Renseigner la version du XSD
			// An error here, such as a schema with no version attribute, is merged, but building
			// goes on; the failed result is returned at the next IsSuccess check.
			result.Merge(RenseignerVersionXSD(result.Value, fournisseurDonnees));
			#endregion

			#region Traitement DRM dématérialisée
			Requires.NotNull(iterationsBALAN, "iterationsBALAN");
			Requires.NotNull(iterationsCAPSUDemat, "iterationsCAPSUDemat");

			// The software block is created before the DRM node exists, so CreerLogiciel works on
			// the IMPORTDRM itself and may or may not create the DRM node.
			result.Merge(DematerialisationChampagneRules.CreerLogiciel(result.Value, fournisseurDonnees));
			if (result.Value.DRM == null)
			{
				// The DRMChampagne is created here only if the steps above did not already create
				// it.
				result.Value.DRM = new DRMChampagne();
			}
			// On ne crée l'id déclarant que si on ne l'a pas encore trouvé
			if (result.Value.DRM.IdentificationDeclarant == null)
			{
				// The declarant identification is a precondition for everything that follows, so a
				// failure returns at once.
				result.Merge(DematerialisationChampagneRules.CreerIdentificationDeclarant(result.Value.DRM, entrFiscId, rapportErreur, estControleParametres, fournisseurDonnees));
				if (!result.IsSuccess)
				{
					return result;
				}
			}
			if (result.Value.DRM.Periode == null)
			{
				// The period is created only when missing; its result is merged without an early
				// return.
				result.Merge(DematerialisationChampagneRules.CreerPeriode(result.Value.DRM, dtFinDeclaration));
			}

			// Non-champenois iterations are collected here for the CIEL viti path. The dictionary
			// collects champenois product amounts keyed by string for the global check below.
			List<DRMBalanceIterationBALAN> iterationsNonChampenoisBALAN = new List<DRMBalanceIterationBALAN>();
			Dictionary<String, Decimal> dicoProduitsChampenois = new Dictionary<String, Decimal>();
			foreach (DRMBalanceIterationBALAN iteration in iterationsBALAN)
			{
				// Iterations of blocked wine are left out of both the champenois and the
				// non-champenois processing.
				if (!DRMRules.EstIterationVinBloque(iteration))
				{
					// Deciding whether a line is champenois can itself fail, for example through
					// provider data, so a failure stops the build at once.
					BusinessResult<Boolean> resultatEstChampe = DematerialisationChampagneRules.EstProduitChampenoisDRM(iteration, fournisseurDonnees);
					result.Merge(resultatEstChampe);
					if (!result.IsSuccess)
					{
						return result;
					}
					if (resultatEstChampe.Value)
					{
						result.Merge(DematerialisationChampagneRules.TraiterLigneProduitChampenois(result.Value.DRM, iteration, rapportErreur, estControleParametres, dicoProduitsChampenois, fournisseurDonnees));
					}
					else
					{
						iterationsNonChampenoisBALAN.Add(iteration);
					}
				}
				// Every iteration, blocked or not, has its register tag filled, so this runs
				// outside the blocked-wine test.
				DematerialisationChampagneRules.RenseignerBaliseRegistreES(iteration);
			}

			List<DRMBalanceIterationCAPSUDemat> iterationsNonChampenoisCAPSUDemat = new List<DRMBalanceIterationCAPSUDemat>();
			foreach (DRMBalanceIterationCAPSUDemat iteration in iterationsCAPSUDemat)
			{
				// Capsule lines are split the same way, but the test needs no provider and cannot
				// fail.
				if (DematerialisationChampagneRules.EstCapsuleProduitChampenoisDRM(iteration))
				{
					result.Merge(DematerialisationChampagneRules.TraiterLigneCapsuleChampenoise(result.Value.DRM, iteration, rapportErreur, estControleParametres));
				}
				else
				{
					iterationsNonChampenoisCAPSUDemat.Add(iteration);
				}
			}

			// Traitement particulier car ventilation globale par vin/alc INAO/coip
			DematerialisationChampagneRules.ControlerProduitChampenoisNonGere(dicoProduitsChampenois, rapportErreur);

			#region Gérer l'arrondi du vinAlc dont on gère le stock fin
			// Rounding runs only after all champenois lines and capsules have been added, because
			// it works on the stock-end amounts and their breakdown as built so far.
			result.Merge(DematerialisationChampagneRules.CalculerArrondiStockFinEtVentilations(result.Value, rapportErreur, estControleParametres, NbDecimalesVolumes, entrFiscId, fournisseurDonnees));
			if (!result.IsSuccess)
			{
				return result;
			}
			#endregion

			#region Gérer les produits non champenois
			// The CIEL viti path runs only when at least one non-champenois iteration exists, so a
			// purely champenois declaration never loads the CIEL data.
			if (!iterationsNonChampenoisCAPSUDemat.IsNullOrEmpty() || !iterationsNonChampenoisBALAN.IsNullOrEmpty())
			{
				BusinessResult<MouvementsBalances> resultMvts = TraiterDRMDematerialiseeMouvementBalanceCielViti(fournisseurDonnees, entrFiscId,
						dtFinDeclaration, iterationsNonChampenoisBALAN, iterationsNonChampenoisCAPSUDemat, rapportErreur, estControleParametres);
				result.Merge(resultMvts);
				if (!result.IsSuccess)
				{
					return result;
				}
				// The movements built in CIEL viti form are copied into this portal's DRM; this is
				// the last step of the build.
				result.Merge(DematerialisationChampagneRules.TransfererCielVitiVersCIVC(resultMvts.Value, result.Value, fournisseurDonnees));
			}
			#endregion
			#endregion

			return result;
		}

		/// <summary>
		/// Renseigne le numéro de version du XSD
		/// </summary>
		/// <param name="importDRM">Renseigne le contenu de la DRM dématérialisée</param>
		/// <param name="fournisseurDonnees">Fournisseur de données</param>
		BusinessResult RenseignerVersionXSD(IMPORTDRM importDRM, IDematerialisationManagerDataProvider fournisseurDonnees)
		{
			// The schema's root element is expected to carry a "version" attribute, which becomes
			// IMPORTDRM.VersionXSD.
			BusinessResult result = new BusinessResult();
			using (MemoryStream streamXsd = new MemoryStream())
			{
				// When the provider has no schema, no error is added and VersionXSD is left unset.
				if (fournisseurDonnees.DonnerFichierXsd(NomFichierXsd, streamXsd))
				{
					using (XmlReader xmlReader = XmlReader.Create(streamXsd))
					{
						XmlDocument xmlDocument = new XmlDocument();
						xmlDocument.Load(xmlReader);
						XmlAttribute version = xmlDocument.DocumentElement.GetAttributeNode("version");
						if (version != null)
						{
							importDRM.VersionXSD = version.Value;
						}
						else
						{
							// A schema without a "version" attribute adds a technical error, which
							// makes the build fail at its next success check.
							result.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, BusinessErrorResComptaMat.DRMDematerialisee.VersionNonTrouvee);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Traite les itérations BALAN pour chercher les vins non champenois et remplir le document CIEL Vitivinicole
		/// </summary>
		/// <param name="fournisseurDonnees">Fournisseur de données</param>
		/// <param name="entrFiscId">Id de l'entreput pour lequel il faut générer la DRM</param>
		/// <param name="dtFinDeclaration">Date de la fin de la période de la DRM</param>
		/// <param name="iterationsBALAN">Liste itérations BALAN</param>
		/// <param name="listeIterationsCAPSUDemat">Liste iterationsCAPSUDemat</param>
		/// <param name="rapportErreur">Le rapport d'erreur</param>
		/// <param name="estControleParametres">Vrai pour contrôler les paramètres</param>
		BusinessResult<MouvementsBalances> TraiterDRMDematerialiseeMouvementBalanceCielViti(IDematerialisationManagerDataProvider fournisseurDonnees, Guid entrFiscId,
			DateTime dtFinDeclaration, List<DRMBalanceIterationBALAN> iterationsBALAN, List<DRMBalanceIterationCAPSUDemat> listeIterationsCAPSUDemat,
			RapportErreurDematerialisation rapportErreur, Boolean estControleParametres)
		{
			// Builds the CIEL viti document for the non-champenois lines. Each data lookup returns
			// early on failure: the product list, then the fiscal warehouse, its status check, and
			// its regional parameters.
			Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
			Requires.NotNull(rapportErreur, "rapportErreur");

			List<ErreurDematerialisation> lstErreurs = new List<ErreurDematerialisation>();
			lstErreurs.AddRange(rapportErreur.Erreurs);

			BusinessResult<MouvementsBalances> result = new BusinessResult<MouvementsBalances>();
			// The full product list is loaded once and handed to the completion step through
			// ParamTraitementIterationCielViti.
			BusinessResult<IEnumerable<VinAlc>> resultListeVinAlc = fournisseurDonnees.DonnerListeVinAlc();
			result.Merge(resultListeVinAlc);
			if (!result.IsSuccess)
			{
				return result;
			}
			BusinessResult<EntrFisc> resultEntrFisc = fournisseurDonnees.DonnerEntrFisc(entrFiscId);
			result.Merge(resultEntrFisc);
			if (!result.IsSuccess)
			{
				return result;
			}
			// The warehouse status is checked before any document is built, so a warehouse with an
			// invalid status produces no CIEL data.
			result.Merge(DematerialisationCielVitiRules.ControlerStatutEntrepotFiscal(resultEntrFisc.Value));
			if (!result.IsSuccess)
			{
				return result;
			}
			BusinessResult<ParamEntrFisc> resultParamRegionEntrFisc = fournisseurDonnees.DonnerParamRegionEntrFisc(resultEntrFisc.Value.ParamEntrFiscId);
			result.Merge(resultParamRegionEntrFisc);
			if (!resultParamRegionEntrFisc.IsSuccess)
			{
				return result;
			}

			#region Remplir le document CIEL Vitivinicole
			// A fresh empty MouvementsBalances is created; the later steps fill it in place.
			result.Value = DematerialisationCielVitiRules.InitialiserMouvementsBalances();

			// The identification block, built from the excise number, is filled only when the
			// regional parameters enable dematerialised DRM.
			if (resultParamRegionEntrFisc.Value.EstDematDRM)
			{
				result.Merge(DematerialisationCielVitiRules.CompleterIdentification(result.Value, resultEntrFisc.Value.NrAccise, estControleParametres));
			}
			result.Merge(DematerialisationCielVitiRules.CompleterPeriode(result.Value.PeriodeTaxation, dtFinDeclaration));
			// Completion puts the BALAN and capsule lines into the document, using the product
			// list, the report, the warehouse, the TAV precision, the control flag and the shared
			// CIEL label dictionary.
			result.Merge(DematerialisationChampagneRules.CompleterIterationCielViti(iterationsBALAN, listeIterationsCAPSUDemat, result.Value,
				new ParamTraitementIterationCielViti() { ListeVinAlc = resultListeVinAlc.Value.ToList(), RapportErreur = rapportErreur, EntrepotFiscal = resultEntrFisc.Value, NbDecimalTav = this.NbDecimalesTav, EstControleParametres = estControleParametres },
				fournisseurDonnees, DictionnaireLibelleCielParMvtComptaDetailId));
			// The post-completion step gets NbDecimalesVolumesCielViti as its volume precision.
			DematerialisationCielVitiRules.TraiterDematCielVitiApresCompletion(iterationsBALAN, result.Value,
				resultEntrFisc.Value, NbDecimalesVolumesCielViti);

			// The declaration is checked last, after all lines are in place, and its findings are
			// merged into the result.
			result.Merge(DematerialisationCielVitiRules.ControlerDeclaration(result.Value, dtFinDeclaration, rapportErreur, estControleParametres));
			#endregion

			return result;
		}
		#endregion
	}
}
