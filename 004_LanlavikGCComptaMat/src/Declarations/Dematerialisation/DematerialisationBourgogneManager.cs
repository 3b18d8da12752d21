/*
 * Builds the Bourgogne-format dematerialised DRM declaration. The input iteration lists are merged
 * into one container, and DematerialisationBourgogneRules fills a DRMDematVin from them. When a
 * file is requested, that object is serialised to XML against an XSD whose name depends on the
 * declarant status. The declarant status given to the constructor also decides which headings are
 * offered, how they are grouped for display and which per-product checks apply. Both the listing
 * and the display order of headings come from one fixed rank table.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Lanlavik.Data;
	using Lanlavik.GC.BaseMen;
	using Lanlavik.GC.ComptaMat.Declarations;
	using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne;
	using Lanlavik.GC.ComptaMat.LibelleCiel;
	using Lanlavik.GC.ComptaMat.Parametre;
	using Lanlavik.GC.ComptaMat.Registres;

	public class DematerialisationBourgogneManager : DematerialisationXMLManager
	{
		/// <summary>
		/// Created on first use by Demat and kept for the life of the manager, so every call of
		/// TraiterDRMDematerialisee hands this same instance to the rules and to CreerXml.
		/// </summary>
		private Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne.DRMDematVin _demat;
		/// <summary>
		/// The only constructor always sets it, but StatutDeclarant still throws if it has no
		/// value.
		/// </summary>
		private Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum? _statutDeclarant;
		private readonly bool _estPremiereDRMDemat;

		public DematerialisationBourgogneManager(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum statutDeclarant, bool estPremiereDRMDemat)
		{
			_statutDeclarant = statutDeclarant;
			_estPremiereDRMDemat = estPremiereDRMDemat;
		}

		private Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne.DRMDematVin Demat
		{
			get
			{
				if (_demat == null)
				{
					_demat = new DRMDematVin();
				}

				return _demat;
			}
		}

		public override bool EstGestionCodeINAO
		{
			get { return true; }
		}

		public override bool EstGestionCodeInterpro
		{
			get { return true; }
		}

		/// <summary>
		/// Clears the trace file (only when generating), builds the declaration and returns early
		/// on any error. It then optionally produces the XML bytes and finally fills the Ciel
		/// labels on the purchase contracts. The contract iterations take no part in building the
		/// declaration; they are used only in that last step.
		/// </summary>
		public override BusinessResult<byte[]> TraiterDRMDematerialisee(
			IDematerialisationManagerDataProvider fournisseurDonnees,
			Guid entrFiscId,
			DateTime dtFinDeclaration,
			List<DRMBalanceIterationBALAN> iterationsBALAN,
			List<DRMBalanceIterationCAPSUDemat> iterationsCAPSUDemat,
			List<DRMBalanceIterationNAPUR> iterationsNAPUR,
			List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT,
			List<DRMBalanceIterationCONTRAT> iterationCONTRAT,
			RapportErreurDematerialisation rapportErreur,
			bool doitGenererFichier,
			bool estControleParametres)
		{
			Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

			if (doitGenererFichier)
			{
				// This happens before NomFichierXsd is read in the build call, so an unsupported
				// declarant status throws after the trace file has already been cleared.
				fournisseurDonnees.EffacerFichierTraceErreur();
			}

			BusinessResult<byte[]> resultat = new BusinessResult<byte[]>();

			// Null or empty lists are skipped, so the container's lists are empty rather than null
			// for them.
			DRMDematBourgogneListeIterations dematIterations = DematerialisationBourgogneRules.InitialiserDRMDematBourgogneListeIterations(iterationsBALAN, iterationsCAPSUDemat, iterationsNAPUR, iterationsTITREMVT);

			resultat.Merge(DematerialisationBourgogneRules.ConstruireDRMDematerialisee(this.Demat, entrFiscId, dtFinDeclaration, dematIterations, estControleParametres, this.NomFichierXsd, _estPremiereDRMDemat, rapportErreur, fournisseurDonnees, this.DictionnaireLibelleCielParMvtComptaDetailId));

			// On failure neither the XML nor the contract labels are produced.
			if (!resultat.IsSuccess)
			{
				return resultat;
			}

			if (doitGenererFichier)
			{
				using (MemoryStream fichierXsd = new MemoryStream())
				{
					// If no XSD is returned, no XML is created; the result stays successful and
					// Value is left unset.
					if (fournisseurDonnees.DonnerFichierXsd(this.NomFichierXsd, fichierXsd))
					{
						// The type argument tells CreerXml which root type to serialise the cached
						// Demat object as.
						BusinessResult<byte[]> fichierXml = DematerialisationXMLManager.CreerXml(typeof(Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne.DRMDematVin), this.Demat, fichierXsd, fournisseurDonnees);
						resultat.Merge(fichierXml);

						if (!resultat.IsSuccess)
						{
							return resultat;
						}

						// Bytes are copied only after the merged result is confirmed successful,
						// so a failed serialisation never leaves partial output in Value.
						resultat.Value = fichierXml.Value;
					}
				}
			}

			// Reached whether or not a file was generated, as long as the build succeeded.
			this.RenseignerLibelleCielSurContratAchat(iterationCONTRAT);

			return resultat;
		}

		/// <summary>
		/// Volumes carry three decimals here and alcohol strength (next property) two.
		/// </summary>
		internal override int NbDecimalesVolumes
		{
			get
			{
				return 3;
			}
		}

		internal override int NbDecimalesTav
		{
			get
			{
				return 2;
			}
		}

		public override bool EstVolumeEnLitre
		{
			get { return true; }
		}

		/// <summary>
		/// Keeps, from the headings allowed for the declarant status, those matching the requested
		/// flags. Entry and exit tests apply only when entree or sortie is set, but suspended
		/// binary operations are added whenever suspendus is set. For example, with suspendus true
		/// and the other three flags false, only those binary headings are returned. Nothing
		/// removes duplicates, so a heading passing two enabled tests appears once per match.
		/// </summary>
		public override List<CodeBaliseEnum> DonnerListeCodeBalise(bool acquittes, bool suspendus, bool entree, bool sortie)
		{
			List<CodeBaliseEnum> liste = new List<CodeBaliseEnum>();

			foreach (CodeBaliseEnum balise in DematerialisationBourgogneRules.ListeBalise(StatutDeclarant))
			{
				if (entree)
				{
					if (suspendus)
					{
						if (DematerialisationBourgogneRules.EstEntreeCapsule(balise, StatutDeclarant) || DematerialisationBourgogneRules.EstVinEntreeSuspendu(balise))
						{
							liste.Add(balise);
						}
					}

					if (acquittes)
					{
						if (DematerialisationBourgogneRules.EstVinEntreeAcquitte(balise, StatutDeclarant))
						{
							liste.Add(balise);
						}
					}
				}

				if (sortie)
				{
					if (suspendus)
					{
						if (DematerialisationBourgogneRules.EstSortieCapsule(balise, StatutDeclarant) || DematerialisationBourgogneRules.EstVinSortieSuspendu(balise))
						{
							liste.Add(balise);
						}
					}

					if (acquittes)
					{
						if (DematerialisationBourgogneRules.EstVinSortieAcquitte(balise, StatutDeclarant))
						{
							liste.Add(balise);
						}
					}
				}

				if (suspendus)
				{
					if (DematerialisationBourgogneRules.EstVinOperationBinaireSuspendu(balise, StatutDeclarant))
					{
						liste.Add(balise);
					}
				}
			}

			// List.Sort is not stable, so headings of equal rank, including all unranked ones at
			// -999, may come out in any order among themselves.
			liste.Sort(this.ComparerBalise);

			return liste;
		}

		/// <summary>
		/// Turns headings into display lines. Each group title ("Capsule", "Vin en suspension",
		/// "Vin en acquitté") is followed by a tab-indented direction line and then
		/// double-tab-indented heading labels. Sorting a copy leaves the caller's list unchanged.
		/// </summary>
		public override List<string> TrierCodesBalise(List<CodeBaliseEnum> listeATrier)
		{
			List<string> listeTriee = new List<string>();
			List<CodeBaliseEnum> listeBalisesTriees = new List<CodeBaliseEnum>();
			listeBalisesTriees.AddRange(listeATrier);
			listeBalisesTriees.Sort(this.ComparerBalise);
			// The -1 sentinels match no real group or direction, so the first heading always
			// prints both its group and direction lines.
			int groupePrecedent = -1;
			int sensPrecedent = -1;

			for (int i = 0; i < listeBalisesTriees.Count; i++)
			{
				bool afficheCapsule = false;
				bool afficheSuspendu = false;
				bool afficheAcquitte = false;
				bool afficheEntree = false;
				bool afficheSortie = false;
				CodeBaliseEnum balise = listeBalisesTriees[i];

				// Group and direction are worked out for every heading; their lines are emitted
				// only when they differ from those of the previous heading.
				{
					// Tests are tried in order: capsule first, then suspended wine, and anything
					// else counts as acquitted. Acquitted headings never get an entry or exit
					// line, and a capsule or suspended heading that is neither entry nor exit gets
					// none either.
					if (DematerialisationBourgogneRules.EstCapsule(balise, StatutDeclarant))
					{
						afficheCapsule = true;

						if (DematerialisationBourgogneRules.EstEntreeCapsule(balise, StatutDeclarant))
						{
							afficheEntree = true;
						}
						else if (DematerialisationBourgogneRules.EstSortieCapsule(balise, StatutDeclarant))
						{
							afficheSortie = true;
						}
					}
					else if (DematerialisationBourgogneRules.EstVinSuspendu(balise, StatutDeclarant))
					{
						afficheSuspendu = true;

						if (DematerialisationBourgogneRules.EstVinEntreeSuspendu(balise))
						{
							afficheEntree = true;
						}
						else if (DematerialisationBourgogneRules.EstVinSortieSuspendu(balise))
						{
							afficheSortie = true;
						}
					}
					else
					{
						afficheAcquitte = true;
					}
				}

				// Groups are coded 0 capsule, 1 suspended, 2 acquitted; directions are coded 1
				// entry, 2 exit, 0 none. For capsule headings A (entry), B (entry) and C (exit),
				// the output is "Capsule", "\tEntrée", "\t\tA", "\t\tB", "\tSortie", "\t\tC". B
				// repeats both codes, so both lines are dropped; C repeats only the group.
				int groupe = afficheCapsule ? 0 : (afficheSuspendu ? 1 : 2);
				int sens = afficheEntree ? 1 : (afficheSortie ? 2 : 0);
				bool memeGroupe = groupe == groupePrecedent;

				if (memeGroupe)
				{
					afficheCapsule = afficheSuspendu = afficheAcquitte = false;
				}

				// The direction line is suppressed only within the same group, so after a group
				// change it is printed again even when the direction code is unchanged.
				if (memeGroupe && sens == sensPrecedent)
				{
					afficheEntree = afficheSortie = false;
				}

				groupePrecedent = groupe;
				sensPrecedent = sens;

				if (afficheCapsule)
				{
					listeTriee.Add("Capsule");
				}
				else if (afficheSuspendu)
				{
					listeTriee.Add("Vin en suspension");
				}
				else if (afficheAcquitte)
				{
					listeTriee.Add("Vin en acquitté");
				}

				if (afficheEntree)
				{
					listeTriee.Add("\tEntrée");
				}
				else if (afficheSortie)
				{
					listeTriee.Add("\tSortie");
				}

				// The label comes from the heading's resource string, not its enum name.
				listeTriee.Add("\t\t" + EnumHelper.GetResourceString(balise));
			}

			return listeTriee;
		}

		/// <summary>
		/// Gives each heading its sort rank; lower ranks sort first. Several distinct headings
		/// share a rank, and the gaps between ranks (19 to 30, 46 to 60, 64 to 100) separate
		/// families. Any heading not listed gets -999 and therefore sorts ahead of every ranked
		/// heading.
		/// </summary>
		private static int DonnerValeurTriBaliseSortie(CodeBaliseEnum balise)
		{
			int valeurTri;

			switch (balise)
			{
				case CodeBaliseEnum.VIN_AOC_MOUSSEUX:
				case CodeBaliseEnum.VIN_AOC_MOUSSEUX_PERIM:
					valeurTri = 0;
					break;
				case CodeBaliseEnum.VIN_AOC_TRANQUILLE:
				case CodeBaliseEnum.VIN_AOC_TRANQUILLE_PERIM:
					valeurTri = 1;
					break;
				case CodeBaliseEnum.VIN_DE_LIQUEUR:
				case CodeBaliseEnum.VIN_DE_LIQUEUR_PERIM:
					valeurTri = 2;
					break;
				case CodeBaliseEnum.VIN_DE_POMME_ET_POIRE:
					valeurTri = 3;
					break;
				case CodeBaliseEnum.BOISSON_IG:
					valeurTri = 4;
					break;
				case CodeBaliseEnum.BOISSON_SANS_IG:
					valeurTri = 5;
					break;
				case CodeBaliseEnum.FILTRAGE_SORTIE:
					valeurTri = 6;
					break;
				case CodeBaliseEnum.MOUTS_AOC:
				case CodeBaliseEnum.MOUTS_AOC_PERIM:
					valeurTri = 7;
					break;
				case CodeBaliseEnum.MOUTS_AOC_PARTIELLE:
				case CodeBaliseEnum.MOUTS_AOC_PARTIELLE_PERIM:
					valeurTri = 8;
					break;
				case CodeBaliseEnum.MOUTS_IG:
				case CodeBaliseEnum.MOUTS_IG_PERIM:
					valeurTri = 9;
					break;
				case CodeBaliseEnum.MOUTS_IG_PARTIELLE:
				case CodeBaliseEnum.MOUTS_IG_PARTIELLE_PERIM:
					valeurTri = 10;
					break;
				case CodeBaliseEnum.MOUTS_SANS_IG:
				case CodeBaliseEnum.MOUTS_SANS_IG_PERIM:
					valeurTri = 11;
					break;
				case CodeBaliseEnum.MOUTS_SANS_IG_PARTIELLE:
				case CodeBaliseEnum.MOUTS_SANS_IG_PARTIELLE_PERIM:
					valeurTri = 12;
					break;
				case CodeBaliseEnum.RAISINS_FRAIS:
				case CodeBaliseEnum.RAISINS_FRAIS_PERIM:
					valeurTri = 13;
					break;
				case CodeBaliseEnum.RAISINS_FRAIS_PARTIELLE:
				case CodeBaliseEnum.RAISINS_FRAIS_PARTIELLE_PERIM:
					valeurTri = 14;
					break;
				case CodeBaliseEnum.PLANTS_FERMENTES_PRODUITS_AOC:
				case CodeBaliseEnum.PLANTS_FERMENTES_PRODUITS_AOC_PERIM:
					valeurTri = 15;
					break;
				case CodeBaliseEnum.PLANTS_FERM_PROD_AOC_PARTIELLE:
				case CodeBaliseEnum.PLANTS_FERM_PROD_AOC_PARTIELLE_PERIM:
					valeurTri = 16;
					break;
				case CodeBaliseEnum.PLANTS_FERM_PROD_IG:
				case CodeBaliseEnum.PLANTS_FERM_PROD_IG_PERIM:
					valeurTri = 17;
					break;
				case CodeBaliseEnum.PLANTS_FERM_PROD_IG_PARTIELLE:
					valeurTri = 18;
					break;
				case CodeBaliseEnum.RAISINS_SEC:
					valeurTri = 19;
					break;
				case CodeBaliseEnum.AUTRES_ALCOOLS:
				case CodeBaliseEnum.AUTRES_ALCOOLS_PERIM:
				case CodeBaliseEnum.ALCOOLS:
					valeurTri = 30;
					break;
				case CodeBaliseEnum.ALCOOLS_PERIM:
					valeurTri = 31;
					break;
				case CodeBaliseEnum.ALCOOLS_PARTIEL:
				case CodeBaliseEnum.AUTRESALCOOLSVOLUMEPARTIEL:
					valeurTri = 32;
					break;
				case CodeBaliseEnum.AUTRESALCOOLSVOLUMEPARTIELPERIM:
				case CodeBaliseEnum.ALCOPERIMPARTIEL:
				case CodeBaliseEnum.ALCOOLS_PARTIEL_PERIM:
					valeurTri = 33;
					break;
				case CodeBaliseEnum.MOUTSPARTIELCONCENTRE:
				case CodeBaliseEnum.MOUSTSCONCENTREPARTIEL:
					valeurTri = 34;
					break;
				case CodeBaliseEnum.MOUSTSCONCENTREPARTIELPERIM:
				case CodeBaliseEnum.MOUSTSCONCENTREPARTIELPERIME:
					valeurTri = 35;
					break;
				case CodeBaliseEnum.MOUSTSRECONSTITUESPARTIEL:
				case CodeBaliseEnum.MOUSTSREC:
				case CodeBaliseEnum.MOUSTSRECPARTIELPERIM:
					valeurTri = 36;
					break;
				case CodeBaliseEnum.MOUSTSRECONSTITUESPARTIELPERIM:
				case CodeBaliseEnum.MOUSTSCONCENTRE:
				case CodeBaliseEnum.CONCENTRE:
					valeurTri = 37;
					break;
				case CodeBaliseEnum.CONCENTREPERIM:
				case CodeBaliseEnum.MOUSTSCONCENTREPERIM:
				case CodeBaliseEnum.MOUSTSCONCENTREPERIME:
					valeurTri = 38;
					break;
				case CodeBaliseEnum.MOUSTSRECONSTITUES:
				case CodeBaliseEnum.MOUTSRECONSTITUES:
					valeurTri = 39;
					break;
				case CodeBaliseEnum.MOUSTSRECONSTITUESPERIM:
				case CodeBaliseEnum.MOUTSRECONSTITUESPERIM:
					valeurTri = 40;
					break;
				case CodeBaliseEnum.JUS:
				case CodeBaliseEnum.PARHUILE:
				case CodeBaliseEnum.JUSPARTIEL:
					valeurTri = 41;
					break;
				case CodeBaliseEnum.JUSPERIM:
				case CodeBaliseEnum.CONCENTREENT:
				case CodeBaliseEnum.JUSPERIME:
					valeurTri = 42;
					break;
				case CodeBaliseEnum.VINSANSDOCVITIVINI:
				case CodeBaliseEnum.AUTREALCOOLCONCENTREENT:
				case CodeBaliseEnum.VINSSANSDOCVITIVINI:
					valeurTri = 43;
					break;
				case CodeBaliseEnum.VINSANSDOCVITIVINIPERIM:
				case CodeBaliseEnum.VINSSANSDOCVITIVINIPERIM:
					valeurTri = 44;
					break;
				case CodeBaliseEnum.JUSTABLE:
				case CodeBaliseEnum.MOUTSATABLE:
					valeurTri = 45;
					break;
				case CodeBaliseEnum.MOUTSATABLEPERIM:
					valeurTri = 46;
					break;
				case CodeBaliseEnum.SANGRIA:
				case CodeBaliseEnum.SANGRIA_PERIM:
					valeurTri = 60;
					break;
				case CodeBaliseEnum.TRANSFORMVRACCAP:
					valeurTri = 61;
					break;
				case CodeBaliseEnum.VINTRANSFORMBOISSONS:
				case CodeBaliseEnum.VINTRANSFORMBOISSONSCAP:
					valeurTri = 62;
					break;
				case CodeBaliseEnum.ALCOOLDISTILLEVIN:
					valeurTri = 63;
					break;
				case CodeBaliseEnum.PIED_CUVE:
					valeurTri = 64;
					break;
				case CodeBaliseEnum.INTENT_AOC:
				case CodeBaliseEnum.INTENTION_AOC_PERIME:
				case CodeBaliseEnum.INTENTION_PANACHAGE:
					valeurTri = 100;
					break;
				case CodeBaliseEnum.AVECHANGEMENTDESTCAPSULE:
				case CodeBaliseEnum.VINSTRANQUILLESPRODUITSAOCNONCOMPTEA:
				case CodeBaliseEnum.VINSTRANQUILLESPRODUITSAOCNONCOMPTEAPERIM:
					valeurTri = 110;
					break;
				case CodeBaliseEnum.AVECHANGEMENTDESTCAPSULEPERIME:
				case CodeBaliseEnum.VINSTRANQUILPRODUITSAOCNONCOMPTEAPERIME:
				case CodeBaliseEnum.AVECHANGEMENTDESTCAPSULEPERIM:
					valeurTri = 111;
					break;
				case CodeBaliseEnum.CRDDESTCAPSULE:
				case CodeBaliseEnum.MOUTSRECONSTITUESPARTPERIME:
				case CodeBaliseEnum.CRDDESTCAPSULEPERIM:
					valeurTri = 112;
					break;
				case CodeBaliseEnum.AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINI:
				case CodeBaliseEnum.AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINIACQUITTE:
				case CodeBaliseEnum.AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINISUSPENDU:
					valeurTri = 120;
					break;
				case CodeBaliseEnum.AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINIPERIME:
				case CodeBaliseEnum.AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINIPERIMEACQUITTE:
				case CodeBaliseEnum.AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINIPERIMESUSPENDU:
					valeurTri = 121;
					break;
				case CodeBaliseEnum.CRDDESTCAPSULEVINSSANSDOCVITIVINI:
				case CodeBaliseEnum.CRDDESTCAPSULEVINSSANSDOCVITIVINIACQUITTE:
				case CodeBaliseEnum.CRDDESTCAPSULEVINSSANSDOCVITIVINISUSPENDU:
					valeurTri = 122;
					break;
				default:
					valeurTri = -999;
					break;
			}

			return valeurTri;
		}

		/// <summary>
		/// Comparison delegate used by both List.Sort calls; it compares ranks only, never the enum
		/// values themselves.
		/// </summary>
		private int ComparerBalise(CodeBaliseEnum element1, CodeBaliseEnum element2)
		{
			return DonnerValeurTriBaliseSortie(element1).CompareTo(DonnerValeurTriBaliseSortie(element2));
		}

		#region Gestion du fichier XSD

		/// <summary>
		/// Only three declarant statuses map to a schema file. Any other status throws, and because
		/// this name is passed into the build, the whole declaration fails for that status.
		/// </summary>
		internal override string NomFichierXsd
		{
			get
			{
				if (StatutDeclarant == ParametreCst.StatutDeclarantEnum.SimpleDistillationViticole)
				{
					return "bourgogneN.xsd";
				}
				else if (StatutDeclarant == ParametreCst.StatutDeclarantEnum.DoubleDistillationViticole)
				{
					return "bourgogneNV.xsd";
				}
				else if (StatutDeclarant == ParametreCst.StatutDeclarantEnum.ViticoleVinificateur)
				{
					return "bourgogne.xsd";
				}

				throw new System.NotImplementedException("Erreur technique - Le statut déclarant de l'EF ne permet pas de trouver le fichier .xsd associé");
			}
		}

		#endregion

		private Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum StatutDeclarant
		{
			get
			{
				if (_statutDeclarant.HasValue)
				{
					return _statutDeclarant.Value;
				}

				throw new System.NotImplementedException("Erreur technique - Le satut déclarant de l'EF n'a pas été initialisé");
			}
		}

		/// <summary>
		/// Errors accumulate, so both checks can report on the same product. A winemaking declarant
		/// must give an INAO code or an interprofession code. Distilling declarants may not use an
		/// overseas rum fiscal label.
		/// </summary>
		public override BusinessResult ControlerVinAlcPourPourSpecificitePortail(VinAlc vinAlc)
		{
			BusinessResult resultat = new BusinessResult();

			// The error is raised only when both codes are blank; whitespace-only counts as blank.
			if ((StatutDeclarant == ParametreCst.StatutDeclarantEnum.ViticoleVinificateur) && ((string.IsNullOrWhiteSpace(vinAlc.DematCodeINAO)) && (string.IsNullOrWhiteSpace(vinAlc.CodeInterProf))))
			{
				resultat.AddError(() => vinAlc.DematCodeINAO, BusinessErrorKindsComptaMat.VinAlcObligatoire.CodeINAOCodeInterprofObligatoire, BusinessErrorResComptaMat.VinAlc.CodeINAOCodeInterprofObligatoire);
			}

			if ((StatutDeclarant == ParametreCst.StatutDeclarantEnum.DoubleDistillationViticole) || (StatutDeclarant == ParametreCst.StatutDeclarantEnum.SimpleDistillationViticole))
			{
				if (VinAlcRules.EstRhumDOMTOM(vinAlc.DematLibelleFiscal))
				{
					// The message is formatted with the product code so the offending product can
					// be identified.
					resultat.AddError(() => vinAlc.DematLibelleFiscal, BusinessErrorKindsComptaMat.DRMDematerialisee.LibFiscalRhumDomTomInterdit, BusinessErrorResComptaMat.DRMDematerialisee.LibFiscalRhumDomTomInterditFmt, vinAlc.Code);
				}
			}

			return resultat;
		}

		public override bool EstGereLibelleCiel()
		{
			return false;
		}

		public override void RenseignerLibelleCielSurContratAchat(List<Lanlavik.GC.ComptaMat.Declarations.DRMBalanceIterationCONTRAT> iterationCONTRAT)
		{
			//pour le moment, la dematerialisation bourgogne n'a pas de choix multiples, donc on n'a pas besoin du libelle ciel
			//mais on peut le faire comme un autre
			DematerialisationRules.RenseignerLibelleCielSurContratAchat(iterationCONTRAT, this.DictionnaireLibelleCielParMvtComptaDetailId);
		}
	}
}
