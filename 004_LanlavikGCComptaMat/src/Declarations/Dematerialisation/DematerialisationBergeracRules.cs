namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	using System;
	using System.Data;
	using System.Globalization;
	using System.Linq.Expressions;
	using System.Resources;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.ComptaMat;
	using Lanlavik.GC.ComptaMat.Declarations;
	using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
	using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bergerac;
	using Lanlavik.GC.ComptaMat.Parametre;

	/// <summary>
	/// Classe des règles de la dématerialisation pour un comptable matière bergerac.
	/// </summary>
	public static class DematerialisationBergeracRules
	{
		/// <summary>
		/// Donne l'enregistrement VinAlc à stocker dans la table technique pour la déclaration dématérialisée.
		/// </summary>
		/// <param name="typeContenant">The T type contenant vin alc.</param>
		/// <param name="vinAlc">Enregistrement vinAlc.</param>
		/// <param name="fournisseurDonnees">Fournisseur de données.</param>
		/// <returns>Enregistrement DRMDematVinAlcActualys obligatoire.</returns>
		public static BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(string typeContenant, VinAlc vinAlc, IDematerialisationManagerDataProvider fournisseurDonnees)
		{
			Requires.NotNull(vinAlc, "vinAlc");
			Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
			BusinessResult<DRMDematVinAlcActualys> resultat = new BusinessResult<DRMDematVinAlcActualys>();

			// Si il y a un idenfiant INAO sinon on prends la donnée Libèlle fiscal
			if (DematerialisationActualysRules.EstVinAlcIdentifieParCodeINAO(vinAlc.DematLibelleFiscal)
				&& !string.IsNullOrEmpty(vinAlc.DematCodeINAO))
			{
				// INAO lookup is used only when the fiscal label calls for it and a code is
				// present. Otherwise the else branch looks up the product by fiscal label.
				string codeAo = vinAlc.DematCodeINAO;

				// On test si c'est un vin sans indication géographique
				if (codeAo.StartsWith("4", StringComparison.OrdinalIgnoreCase))
				{
					// Codes starting with "4" are replaced entirely by the no-IG code computed
					// from the whole VinAlc.
					codeAo = DematerialisationActualysRules.DonnerCodeINAOPourVinSansIG(vinAlc);
				}
				else if (codeAo.StartsWith("3", StringComparison.OrdinalIgnoreCase))
				{
					// On test si c'est un IGP Périgord : on ne garde que les variantes comuneles	
					if (vinAlc.DematCodeINAO.Length >= 5)
					{
						// Only the first five characters are tried as a Périgord base code, so a
						// longer variant code is looked up by its base. If the prefix is not one
						// of the nine Périgord codes, the full code is kept.
						string test = vinAlc.DematCodeINAO.Substring(0, 5);
						if (EstIGPPerigord(test))
						{
							codeAo = test;
						}
					}
				}

				// codeAo may be the shortened Périgord base or the no-IG code, not the raw
				// DematCodeINAO.
				BusinessResult<DRMDematVinAlcActualys> resultatVinAlc = fournisseurDonnees.DonnerVinAlcActualys(ParametreCst.TypeDRMPortailDemat.BERGE, codeAo);
				resultat.Merge(resultatVinAlc);

				// Si on ne trouve pas le code appélation on test la variante vinAlc.DematCodeINAO
				if (resultatVinAlc.Value == null)
				{
					// On test le variant
					BusinessResult<DRMDematCodeINAO> resultatVariant = fournisseurDonnees.DonnerInformationVarianteInao(vinAlc.DematCodeINAO);
					resultat.Merge(resultatVariant);
					if (resultatVariant.Value != null)
					{
						// If only the variant is found, the record is built from the fiscal label
						// as Id and the variant label as Complement. If neither lookup finds
						// anything, Value stays null while the merged messages are kept.
						resultat.Value = new DRMDematVinAlcActualys { Id = vinAlc.DematLibelleFiscal, Complement = resultatVariant.Value.Libelle };
					}
				}
				else
				{
					// The returned value is a copy made with DeepCopy, not the instance the
					// provider returned.
					resultat.Value = CloneableManager.DeepCopy<DRMDematVinAlcActualys>(resultatVinAlc.Value);
				}
			}
			else
			{

				// RG document metier Mantis 35077 : 
				// Le libellé fiscal d'un alcool est un libellé technique 
				// présent uniquement afin de permettre au produit d'être  rattaché à la catégorie produits du gestionnaire (browser documentaire). 
				// Seule l'information codeINAO permet, si renseignée,  de remonter une information sur le produit 
				// (concernant la dénomination de vente entre autres, celle ci pouvant etre défféente du libellé fiscal).

				string libelleFiscal = string.Empty;
				// Only an alcohol in a cask (Fût) is mapped to the raw-material spirits label. Any
				// other container, or a non-alcohol product, keeps its own fiscal label.
				if (DematerialisationActualysRules.EstVinAlcContexteAlcool(vinAlc.DematLibelleFiscal) && string.Equals(typeContenant, EnumHelper.GetDataValue(ParametreCst.TypeContenant.Fût), StringComparison.OrdinalIgnoreCase))
				{
					libelleFiscal = VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal);
				}
				else
				{
					libelleFiscal = vinAlc.DematLibelleFiscal;
				}

				// This branch replaces the result with the provider's result instead of merging
				// into it.
				resultat = fournisseurDonnees.DonnerAutreProduitActualys(ParametreCst.TypeDRMPortailDemat.BERGE, libelleFiscal);
			}

			return resultat;
		}

		/// <summary>
		/// Cette méthode est appelée pour voir si le code INAO correspond à un IGP de type Périgord.
		/// SI les informations du produit ne remonte pas avec le code INAO complet, 
		/// alors le code INAO correspond à une variante du produit et on ne récupère que
		/// le code INAO du produit pour remonter les information du produit.
		/// </summary>
		/// <param name="codeINAO">Le code INAO du produit PérigordXXXYYYYZZZ.</param>
		/// <returns>True si le standard c'est un IGP Périgord sinon False.</returns>
		private static bool EstIGPPerigord(string codeINAO)
		{
			// The comparison ignores case and expects exactly the five-character base code, never
			// a variant with a suffix.
			return (
				string.Equals(codeINAO, DRMDematBergeracCst.CodeINAO.PerigordBlanc, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(codeINAO, DRMDematBergeracCst.CodeINAO.PerigordDordogneBlanc, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(codeINAO, DRMDematBergeracCst.CodeINAO.PerigordVinDommeBlanc, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(codeINAO, DRMDematBergeracCst.CodeINAO.PerigordRose, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(codeINAO, DRMDematBergeracCst.CodeINAO.PerigordDordogneRose, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(codeINAO, DRMDematBergeracCst.CodeINAO.PerigordVinDommeRose, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(codeINAO, DRMDematBergeracCst.CodeINAO.PerigordRouge, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(codeINAO, DRMDematBergeracCst.CodeINAO.PerigordDordogneRouge, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(codeINAO, DRMDematBergeracCst.CodeINAO.PerigordVinDommeRouge, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Donne l'appelation du produit dérivé.
		/// </summary>
		/// <param name="produitDerive">Le produit dérivé.</param>
		/// <returns>Liès de bourbes ou le DPLC.</returns>
		public static string DonnerAppellationProduitDerive(string produitDerive)
		{
			// Both BourbeSansMoutVinique and DPLC map to the DPLC appellation. Any other
			// by-product gives an empty string.
			if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.LiesBourbe), StringComparison.OrdinalIgnoreCase))
			{
				return DRMDematBergeracCst.AppellationPD.LiesBourbes;
			}
			else if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.BourbeSansMoutVinique), StringComparison.OrdinalIgnoreCase)
				|| string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.DPLC), StringComparison.OrdinalIgnoreCase))
			{
				return DRMDematBergeracCst.AppellationPD.DPLC;
			}

			return string.Empty;
		}

		/// <summary>
		/// Donne la catégorie fiscale capsule.
		/// </summary>
		/// <param name="iteration">Iteration capsule.</param>
		/// <returns>La catégorie de fiscalité capsule.</returns>
		public static string DonnerCategorieFiscaleCapsule(DRMBalanceIterationCAPSUDemat iteration)
		{
			Requires.NotNull(iteration, "iteration");
			// Sparkling is tested before still, so a colour accepted by both checks is declared as
			// sparkling. A colour accepted by neither gives an empty string.
			if (FiscaliteCapsuleRules.EstCapsuleVinMousseux(iteration.Couleur))
			{
				return DRMDematBergeracCst.CategorieFiscaleCapsule.Mousseux;
			}
			else if (FiscaliteCapsuleRules.EstCapsuleVinTranquille(iteration.Couleur))
			{
				return DRMDematBergeracCst.CategorieFiscaleCapsule.Tranquille;
			}

			return string.Empty;
		}

		/// <summary>
		/// Donne la centilisation pour la déclaration capsule.
		/// </summary>
		/// <param name="iteration">Iteration capsule.</param>
		/// <returns>La centilisation.</returns>
		public static string DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration)
		{
			Requires.NotNull(iteration, "iteration");
			// Centilisation is read as a volume in litres, the same unit the error label in
			// ControlerCapsule prints. It is compared exactly against each listed size, so 0.75
			// gives CL_75 and 0.7 matches nothing.
			double centilisationCapsule = Convert.ToDouble(iteration.Centilisation);
			// Sizes are looked up per packaging type. 1.5, 3, 5 and 6 appear in both lists, so a 3
			// L bottle gives CL_300 and a 3 L BIB gives BIB_300.
			if (iteration.TypeConditionnement == TypeConditionnementEnum.Bouteille)
			{
				if (centilisationCapsule == 0.37)
				{
					return DRMDematActualysCst.CentilisationCapsule.CL_37;
				}
				else if (centilisationCapsule == 0.375)
				{
					return DRMDematActualysCst.CentilisationCapsule.CL_37_5;
				}
				else if (centilisationCapsule == 0.5)
				{
					return DRMDematActualysCst.CentilisationCapsule.CL_50;
				}
				else if (centilisationCapsule == 0.75)
				{
					return DRMDematActualysCst.CentilisationCapsule.CL_75;
				}
				else if (centilisationCapsule == 1d)
				{
					return DRMDematActualysCst.CentilisationCapsule.CL_100;
				}
				else if (centilisationCapsule == 1.5)
				{
					return DRMDematActualysCst.CentilisationCapsule.CL_150;
				}
				else if (centilisationCapsule == 3d)
				{
					return DRMDematActualysCst.CentilisationCapsule.CL_300;
				}
				else if (centilisationCapsule == 5d)
				{
					return DRMDematActualysCst.CentilisationCapsule.CL_500;
				}
				else if (centilisationCapsule == 6d)
				{
					return DRMDematActualysCst.CentilisationCapsule.CL_600;
				}
			}
			else if (iteration.TypeConditionnement == TypeConditionnementEnum.BagInBox)
			{
				if (centilisationCapsule == 1.5)
				{
					return DRMDematActualysCst.CentilisationCapsule.BIB_150;
				}
				else if (centilisationCapsule == 2d)
				{
					return DRMDematActualysCst.CentilisationCapsule.BIB_200;
				}
				else if (centilisationCapsule == 2.25)
				{
					return DRMDematActualysCst.CentilisationCapsule.BIB_225;
				}
				else if (centilisationCapsule == 3d)
				{
					return DRMDematActualysCst.CentilisationCapsule.BIB_300;
				}
				else if (centilisationCapsule == 5d)
				{
					return DRMDematActualysCst.CentilisationCapsule.BIB_500;
				}
				else if (centilisationCapsule == 6d)
				{
					return DRMDematActualysCst.CentilisationCapsule.BIB_600;
				}
				else if (centilisationCapsule == 10d)
				{
					return DRMDematActualysCst.CentilisationCapsule.BIB_1000;
				}
				else if (centilisationCapsule == 15d)
				{
					return DRMDematActualysCst.CentilisationCapsule.BIB_1500;
				}
				else if (centilisationCapsule == 20d)
				{
					return DRMDematActualysCst.CentilisationCapsule.BIB_2000;
				}
				else if (centilisationCapsule == 22d)
				{
					return DRMDematActualysCst.CentilisationCapsule.BIB_2200;
				}
				else if (centilisationCapsule == 30d)
				{
					return DRMDematActualysCst.CentilisationCapsule.BIB_3000;
				}
				else if (centilisationCapsule == 32d)
				{
					return DRMDematActualysCst.CentilisationCapsule.BIB_3200;
				}
				else if (centilisationCapsule == 33d)
				{
					return DRMDematActualysCst.CentilisationCapsule.BIB_3300;
				}
			}

			// An empty string means the size or packaging type has no portal code.
			// ControlerCapsule relies on this to report the capsule.
			return string.Empty;
		}

		/// <summary>
		/// Contrôle capsule avant la soumission de la déclaration.
		/// </summary>
		/// <param name="iteration">Iteration capsule.</param>
		/// <param name="dtFinDeclaration">Date de fin de déclaration.</param>
		/// <param name="rapportErreur">Le rapport d'erreur.</param>
		/// <returns>True la capsule est correct sinon dans le cas contraire false.</returns>
		public static bool ControlerCapsule(DRMBalanceIterationCAPSUDemat iteration, DateTime dtFinDeclaration, RapportErreurDematerialisation rapportErreur)
		{
			Requires.NotNull(iteration, "iteration");
			bool validationCapsule = true;

			// Contrôle la centilisation capsule article 7959
			if (DematerialisationBergeracRules.DonnerCentilisationCapsule(iteration).IsEmpty())
			{
				// The label shows the size with up to three decimals in the UI culture, so a 0.375
				// size prints as 0.375 and a 0.5 size prints as 0.5.
				string capsule = DematerialisationRules.ConstruireLibelleCapsule(
					ApplicationResources.Instance.GetString("ReferenceResources.GCComptaMat.CouleurCapsule." + iteration.Couleur),
					iteration.CategPdt,
					string.Format(CultureInfo.CurrentUICulture, "{0:0.###}", iteration.Centilisation),
					DRMDematActualysCst.UniteVolume.Litre);
				DematerialisationRules.CompleterRapportErreur(rapportErreur, true, capsule, dtFinDeclaration, string.Empty, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("CentilisationNonReferencee"), null, null, null);
			}

			// Si la couleur capsule n'est pas en corréspondance, on génère l'erreur article 7959
			if (DematerialisationActualysRules.DonnerCouleurCapsule(iteration).IsEmpty())
			{
				string couleurCapsule = DematerialisationRules.ConstruireLibelleCapsule(
					ApplicationResources.Instance.GetString("ReferenceResources.GCComptaMat.CouleurCapsule." + iteration.Couleur),
					iteration.CategPdt,
					string.Format(CultureInfo.CurrentUICulture, "{0:0.###}", iteration.Centilisation),
					DRMDematActualysCst.UniteVolume.Litre);
				DematerialisationRules.CompleterRapportErreur(rapportErreur, false, couleurCapsule, dtFinDeclaration, string.Empty, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("CouleurCapsuleNonReferencee"), null, null, null);
				validationCapsule = false;
			}

			return validationCapsule;
		}

		/// <summary>
		/// Permet de donner le code de type mouvement à téléverser dans les balises pour le VracAutreContenant.
		/// </summary>
		/// <param name="iteration">Iteration balance VinAlc.</param>
		/// <returns>Le type mouvement.</returns>
		public static string DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration)
		{
			Requires.NotNull(iteration, "iteration");

			// Any detention code other than Suspendu, including null, is handled as duty-paid.
			if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
				{
					return DonnerTypeMvtEntreeSuspVinAlc(iteration);
				}
				else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
				{
					return DonnerTypeMvtSortieSuspVinAlc(iteration);
				}
			}
			else
			{
				if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
				{
					return DonnerTypeMvtEntreeAcqVinAlc(iteration);
				}
				else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
				{
					return DonnerTypeMvtSortieAcqVinAlc(iteration);
				}
			}

			// If Sens is neither entry nor exit, CodeBalise is left unchanged and an empty code is
			// returned.
			return string.Empty;
		}

		/// <summary>
		/// Permet de donner le code de type mouvement à téléverser dans les balises pour la matière première produit dérivé.
		/// </summary>
		/// <param name="iteration">Iteration balance VinAlc.</param>
		/// <returns>Le type mouvement.</returns>
		public static string DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration)
		{
			Requires.NotNull(iteration, "iteration");

			// The by-product mapping sets iteration.CodeBalise as a side effect, like the VinAlc
			// mapping. Callers read both the returned code and the tag.
			if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
			{
				if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
				{
					// Nature Mvt E : VINIQUE POUR BOURBES,E01 : VINIQUE POUR BOURBES STOCK AFFECTEE,E05 : VINIQUE POUR BOURBES STOCK 5P
					iteration.CodeBalise = CodeBaliseEnum.VSuspRec;
					return DRMDematActualysCst.TypeMouvement.Recolte;
				}
				else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
				{
					// Nature Mvt S : V36 : Distillation ou utilisations industrielles des Lies de bourbes
					if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DistillationUsageIndustrielLiesBourbes), StringComparison.OrdinalIgnoreCase))
					{
						iteration.CodeBalise = CodeBaliseEnum.VDistil;
						return DRMDematActualysCst.TypeMouvement.DistillationUsageIndustriel;
					}
					else
					{
						// Ventes, Exportation, etc... qui sont niveau formalite 
						iteration.CodeBalise = new Nullable<CodeBaliseEnum>(CodeBaliseEnum.SansBalise);
						// An empty code paired with SansBalise means the movement is not declared
						// on the portal.
						return string.Empty;
					}
				}
			}
			else
			{
				if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
				{
					iteration.CodeBalise = CodeBaliseEnum.VEntAutre;
					return DRMDematActualysCst.TypeMouvement.Autre;
				}
				else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
				{
					iteration.CodeBalise = CodeBaliseEnum.SortieAutre;
					return DRMDematActualysCst.TypeMouvement.Autre;
				}
			}

			// As above, an unknown Sens leaves CodeBalise untouched.
			return string.Empty;
		}

		/// <summary>
		/// Permet de donner le code de type mouvement à téléverser dans les balises pour le vinalc en droits suspendus.
		/// </summary>
		/// <param name="iteration">Iteration balance VinAlc.</param>
		/// <returns>Le type mouvement.</returns>
		private static string DonnerTypeMvtEntreeSuspVinAlc(DRMBalanceIterationBALAN iteration)
		{
			// Entrée suspendu
			if (MvtComptaMatNatureRules.EstRecolteAchat5P(iteration)
				|| DematerialisationRules.EstMiseBtDecondiBtAlcool(iteration))
			{
				// Nature Mvt = E : Vin suspendu récolté, acheté ou de 5e-p recoupé par le commerce, E05 : Vin suspendu stock 5P
				// et Nature Mvt = OB : Mise en bouteille de déconditionnement en bouteille d'un alcool
				iteration.CodeBalise = CodeBaliseEnum.VSuspRec;
				return DRMDematActualysCst.TypeMouvement.Recolte;
			}
			else if (MvtComptaMatNatureRules.EstRepli(iteration))
			{
				// Nature Mvt ER : Repli de vin suspendu 
				iteration.CodeBalise = CodeBaliseEnum.VRepli;
				return DRMDematActualysCst.TypeMouvement.Repli;
			}
			else if (MvtComptaMatNatureRules.EstDeclassement(iteration))
			{
				// Nature Mvt ED : E02, E03 et E04 Vin suspendu Déclassement en Preference FIPU, IG, SIG
				iteration.CodeBalise = CodeBaliseEnum.VDecl;
				return DRMDematActualysCst.TypeMouvement.Declassement;
			}
			else if (MvtComptaMatNatureRules.EstEntreeMouvementVCI(iteration))
			{
				// Nature Mvt EV : Entrée de vin en provenance de VC,
				// Nature Mvt EV06 : PD entrant et sortant en 06 - Retour de VCI de PD avec irrecuperables  
				iteration.CodeBalise = CodeBaliseEnum.VCISusp;
				return DRMDematActualysCst.TypeMouvement.VCI;
			}
			else if (MvtComptaMatNatureRules.EstEntreeTravailAFaconEmbou(iteration))
			{
				// Nature Mvt EC : Entrée de vin de façon en vue de l'embouteillage
				iteration.CodeBalise = CodeBaliseEnum.VReceU;
				return DRMDematActualysCst.TypeMouvement.RetourEmbouteillage;
			}
			else if (DematerialisationActualysRules.EstEntreeTravailAFaconHorsEmbou(iteration))
			{
				// Nature Mvt ES : Entrée VSUSP de travail à façon hors embouteillage
				iteration.CodeBalise = CodeBaliseEnum.VMFP;
				return DRMDematActualysCst.TypeMouvement.TravailAFacon;
			}
			else if (MvtComptaMatNatureRules.EstRelogement(iteration)
				|| MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
			{
				// Nature Mvt R : Transfert de compta matière avec mention plus value, EG : Transfert de compta matière avec mention plus value en vrac, PG : Transfert de compta matière avec mention plus value de compta matière en contenant
				iteration.CodeBalise = CodeBaliseEnum.TransfertComptaMatCession;
				return DRMDematActualysCst.TypeMouvement.TransfertComptaMatiereCession;
			}
			else if (MvtComptaMatNatureRules.EstReintegration(iteration))
			{
				// Nature Mvt RA : Reintegration totale / RP : Reintegration partielle / RC : Reintegration totale compensation / RF : Reintegration partielle compensation
				if (iteration.AvecCompensation)
				{
					iteration.CodeBalise = CodeBaliseEnum.RetMarchTax;
					return DRMDematActualysCst.TypeMouvement.RetourMarchandiseTaxees;
				}
				else if (EnumHelper.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Bouteille)
					&& iteration.TypeCapsule.HasValue
					&& iteration.TypeCapsule.Value == ParametreCst.TypeCapsuleEnum.Acquitte_Interpro)
				{
					iteration.CodeBalise = CodeBaliseEnum.RetMarchAcq;
					return DRMDematActualysCst.TypeMouvement.RetourMarchandiseAcquitte;
				}
				else
				{
					iteration.CodeBalise = CodeBaliseEnum.RetMarchSusp;
					return DRMDematActualysCst.TypeMouvement.RetourMarchandiseNonTaxees;
				}
			}
			else if (MvtComptaMatNatureRules.EstAchat(iteration))
			{
				// Nature Mvt H : Achat AC vin CRD, Achat DS en AOC, Achat DS en vdp, Achat rectificatif en AOC, Achat rectificatif en vdp, 
				// HI : Achat à IG, HVQPRD : Achat en VQPRD, HS : Achat DS, HSR : Achat DS recoupé par le commerce, HR : Achat rectificatif, HVS : Achat sans indication géographique, 
				// HA : Achat VC, VF en AOC, VS en AOC
				if (EnumHelper.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Bouteille))
				{
					iteration.CodeBalise = CodeBaliseEnum.VHCRD;
					return DRMDematActualysCst.TypeMouvement.AchatCRD;
				}
				else
				{
					iteration.CodeBalise = CodeBaliseEnum.VHNCRD;
					return DRMDematActualysCst.TypeMouvement.AchatNonCRD;
				}
			}
			else if (MvtComptaMatNatureRules.EstInventaireDouane(iteration))
			{
				// Nature Mvt OS : Sur avoir en compta-mat
				iteration.CodeBalise = CodeBaliseEnum.VRegul;
				return DRMDematActualysCst.TypeMouvement.Regularisation;
			}

			// Unmatched natures are tagged SansBalise and return an empty code, so they are left
			// out of the declaration.
			iteration.CodeBalise = new Nullable<CodeBaliseEnum>(CodeBaliseEnum.SansBalise);
			return string.Empty;
		}

		/// <summary>
		/// Permet de donner le code de type mouvement à téléverser dans les balises pour le vinalc en droits suspendus.
		/// </summary>
		/// <param name="iteration">Iteration balance VinAlc.</param>
		/// <returns>Le type mouvement.</returns>
		private static string DonnerTypeMvtSortieSuspVinAlc(DRMBalanceIterationBALAN iteration)
		{
			// Sortie suspendu
			if (EnumHelper.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Vrac)
				&& !string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)
				&& !DematerialisationRules.EstSortieSaisieMetierAvecTitreMvt(iteration))
			{
				// Nature Mvt S : Vin suspendu expedié, S6 : Vin suspendu expédié au commerce, SR : Vin suspendu expédié au commerce, 
				// SR0 : Sortie vin suspendu suite à retour DCRE N-1, SB : Sortie de vins suspendu avec motif Obtention espèces BTGF, 
				// SE : Vin suspendu expédié avec mention pays export, SM : Vin suspendu expédié avec mention pays mise a consommation, 
				// SF : BC - Vin de base de Champagne et VF - Vin fini de Champagne, SS : Sortie vin de façon en vue de l'embouteillage, ST : Sortie de vin de façon, 
				// STFI : Sortie de vin de façon de type filipti, SCEE : Envoi communication électronique émise, S0 : Sortie à quantité nulle
				if (!StringHelperGc.IsNullOrEmptyWithTrim(iteration.PaysTaxation)
					&& !PaysRules.EstCodeIsoFrance(iteration.PaysTaxation))
				{
					// La valeur est en Euro, donc il n'est pas possible de la dérogation à l'envoie du prix avec MouvementRegulRules.EstSortieVrac17Avec9999999999
					iteration.CodeBalise = CodeBaliseEnum.VExpExp;
					return DRMDematActualysCst.TypeMouvement.Export;
				}
				else if (!StringHelperGc.IsNullOrEmptyWithTrim(iteration.NrContratAchat))
				{
					// La valeur est en Euro, donc il n'est pas possible de la dérogation à l'envoie du prix avec MouvementRegulRules.EstSortieVrac17Avec9999999999
					iteration.CodeBalise = CodeBaliseEnum.VSortContrat;
					return DRMDematBergeracCst.TypeMouvement.Contrat;
				}
				else if ((MvtComptaMatNatureRules.EstRelogement(iteration)
					// Le cas du S est obsolète et ne devrait plus servir à l'avenir. Il permet d'être retro compatibilité.
					&& string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.TransfertComptaMat), StringComparison.OrdinalIgnoreCase))
					|| MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
				{
					// Nature Mvt S : Vin suspendu expedié (interne) lors d'un transfert de vrac à un compte de vrac, SC0 : Sortie vin suspendu Dépostage
					iteration.CodeBalise = CodeBaliseEnum.TransfCompMat;
					return DRMDematActualysCst.TypeMouvement.TransfertComptaMatiere;
				}

				// Explication II- Le vinalc vrac acquitté (SA, VA, SU, VU)
				iteration.CodeBalise = CodeBaliseEnum.VVracsansContrat;
				return DRMDematActualysCst.TypeMouvement.VracSansContratSuspendu;
			}
			else if (EstVracPart(iteration))
			{
				// Nature Mvt SA : Sa et VA : Vin suspendu expedié acquité, SU : Sa et VA : Vin suspendu expedié acquité, SM : Vin suspendu expédié avec mention pays mise a consommation

				// Explication II- Le vinalc vrac acquitté (SA, VA, SU, VU)
				iteration.CodeBalise = CodeBaliseEnum.VVracacquite;
				return DRMDematActualysCst.TypeMouvement.VracSansContratAcquitte;
			}
			else if (EstVenteCRD(iteration))
			{
				// Nature Mvt SM : Vin suspendu expédié avec mention pays mise a consommation

				// Explication II- Le vinalc vrac acquitté (SA, VA, SU, VU)
				iteration.CodeBalise = CodeBaliseEnum.VVRCRD;
				return DRMDematActualysCst.TypeMouvement.VenteFranceCRD;
			}
			else if (EstVenteCRDAcquitte(iteration))
			{
				// Nature Mvt SA : Vin suspendu expedié acquité, SU : Sa et VA : Vin suspendu expedié acquité
				iteration.CodeBalise = CodeBaliseEnum.VVRCRDAcqApBC;
				return DRMDematActualysCst.TypeMouvement.VenteFranceCRDAcquitte;
			}
			else if (MvtComptaMatNatureRules.EstRepli(iteration))
			{
				// Nature Mvt SR : Repli de vin suspendu 
				iteration.CodeBalise = CodeBaliseEnum.VRepliSortie;
				return DRMDematActualysCst.TypeMouvement.Repli;
			}
			else if (MvtComptaMatNatureRules.EstDeclassement(iteration))
			{
				// Nature Mvt SD : S01, S02, S03 et S04 Vin suspendu Déclassement en Preference, IG, vdp, AOC, SIG
				iteration.CodeBalise = CodeBaliseEnum.VDeclSortie;
				return DRMDematActualysCst.TypeMouvement.Declassement;
			}
			else if (MvtComptaMatNatureRules.EstSortieMouvementVCI(iteration))
			{
				// Nature Mvt : SV et S06 : Vin suspendu expedié en vc VF et S06 : sorite de pd vers PSD        
				iteration.CodeBalise = CodeBaliseEnum.VCISuspSortie;
				return DRMDematActualysCst.TypeMouvement.VCI;
			}
			else if (MvtComptaMatNatureRules.EstSortieTravailAFaconEmbou(iteration))
			{
				// Nature Mvt SS : Sortie VSUSP de travail à façon en vue d'embouteillage - (TMC peuvent revenir en RC, RF)
				iteration.CodeBalise = CodeBaliseEnum.VMEMBOU;
				return DRMDematActualysCst.TypeMouvement.Embouteillage;
			}
			else if (DematerialisationActualysRules.EstSortieTravailAFaconHorsEmbou(iteration))
			{
				// Nature Mvt SR : Sortie VSUSP de travail à façon hors embouteillage (TMC revienne en RP, RA)
				iteration.CodeBalise = CodeBaliseEnum.VMret;
				return DRMDematActualysCst.TypeMouvement.TravailAFacon;
			}
			else if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DistillationUsageIndustriel), StringComparison.OrdinalIgnoreCase))
			{
				// Nature Mvt S : V36 et SC : Vin suspendu expedié en Distillation industriel
				// OS : balises distillation industriel liès avec mention pays export
				iteration.CodeBalise = CodeBaliseEnum.VDistil;
				return DRMDematActualysCst.TypeMouvement.DistillationUsageIndustriel;
			}
			else if (MvtComptaMatNatureRules.EstDegustationConsoFam(iteration))
			{
				// Nature Mvt SD : Sortie pour degustation
				iteration.CodeBalise = CodeBaliseEnum.VDegus;
				return DRMDematActualysCst.TypeMouvement.Degustation;
			}
			else if (MvtComptaMatNatureRules.EstPerteHorsPerteLies(iteration))
			{
				// Nature Mvt SJ : Pertes hors pertes liées                
				iteration.CodeBalise = CodeBaliseEnum.VSORJETE;
				return DRMDematActualysCst.TypeMouvement.DestructionPerte;
			}
			else if (MvtComptaMatNatureRules.EstPerteLies(iteration)
				|| DematerialisationRules.EstMiseBtDecondiBtAlcool(iteration))
			{
				//Nature Mvt M : Mise en bouteille en sortie de vrac
				//Nature Mvt OB : Mise en bouteille de déconditionnement en bouteille d'un alcool

				// Nature Mvt SM : Vin suspendu pertes liées        
				iteration.CodeBalise = CodeBaliseEnum.VMbout;
				return DRMDematActualysCst.TypeMouvement.Lies;
			}
			else if (MvtComptaMatNatureRules.EstInventairePerteDouane(iteration))
			{
				// Nature Mvt OM : Sur avoir en compta-mat
				iteration.CodeBalise = CodeBaliseEnum.Vregul;
				return DRMDematActualysCst.TypeMouvement.Manquant;
			}

			// Unmatched exits are tagged SansBalise and return an empty code.
			iteration.CodeBalise = new Nullable<CodeBaliseEnum>(CodeBaliseEnum.SansBalise);
			return string.Empty;
		}

		/// <summary>
		/// Permet de savoir si c'est un Vrac part.
		/// </summary>
		/// <param name="iteration">Iteration balance VinAlc.</param>
		/// <returns>True ou False.</returns>
		private static bool EstVracPart(DRMBalanceIterationBALAN iteration)
		{
			// A movement counts as a bulk share only for bulk or bottle shipments that are taxable
			// and not held under CRD.
			if (EnumHelper.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.ExpeditionVrac)
				|| EnumHelper.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.ExpeditionBouteille))
			{
				if (string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
				{
					return !string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase);
				}
			}

			return false;
		}

		/// <summary>
		/// Permet de savoir si c'est une vente de CRD sans capsule acquitté.
		/// </summary>
		/// <param name="iteration">Iteration balance VinAlc.</param>
		/// <returns>True ou False.</returns>
		private static bool EstVenteCRD(DRMBalanceIterationBALAN iteration)
		{
			return (string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase)
				&& string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Permet de savoir si c'est une vente de CRD avec capsule acquitté.
		/// </summary>
		/// <param name="iteration">Iteration balance VinAlc.</param>
		/// <returns>True ou False.</returns>
		private static bool EstVenteCRDAcquitte(DRMBalanceIterationBALAN iteration)
		{
			// Without a capsule type the result is false, even when the movement is under CRD and
			// not taxable.
			if (string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase)
				&& !string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)
				&& iteration.TypeCapsule.HasValue)
			{
				return iteration.TypeCapsule.Value == ParametreCst.TypeCapsuleEnum.Acquitte_Interpro;
			}

			return false;
		}

		/// <summary>
		/// Permet de donner le code de type mouvement à téléverser dans les balises pour le vinalc en droits acquités.
		/// </summary>
		/// <param name="iteration">Iteration balance VinAlc.</param>
		/// <returns>Le type mouvement.</returns>
		private static string DonnerTypeMvtEntreeAcqVinAlc(DRMBalanceIterationBALAN iteration)
		{
			// Entrée droits acquitté
			if (MvtComptaMatNatureRules.EstAchat(iteration))
			{
				// Nature Mvt VA et VF : Entrée vin acquitté acheté, VU et VU: Vu entree d'un  vin sans cw
				iteration.CodeBalise = CodeBaliseEnum.VEntAchete;
				return DRMDematActualysCst.TypeMouvement.Achat;
			}
			else if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
			{
				// Les mouvements de "relogement saisi dans mouvement divers" ne doivent pas être remonté sur portail demat.
				iteration.CodeBalise = CodeBaliseEnum.SansBalise;
				return string.Empty;
			}

			// Every other duty-paid entry is declared as Autre, not left out.
			iteration.CodeBalise = CodeBaliseEnum.VEntAutre;
			return DRMDematActualysCst.TypeMouvement.Autre;
		}

		/// <summary>
		/// Permet de donner le code de type mouvement à téléverser dans les balises pour le vinalc en droits acquités.
		/// </summary>
		/// <param name="iteration">Iteration balance VinAlc.</param>
		/// <returns>Le type mouvement.</returns>
		private static string DonnerTypeMvtSortieAcqVinAlc(DRMBalanceIterationBALAN iteration)
		{
			// Sortie droits acquitté
			if (MvtComptaMatNatureRules.EstVente(iteration))
			{
				iteration.CodeBalise = CodeBaliseEnum.SortieVente;
				return DRMDematActualysCst.TypeMouvement.Vente;
			}
			else if (MvtComptaMatNatureRules.EstReintegration(iteration))
			{
				iteration.CodeBalise = CodeBaliseEnum.SortieRepl;
				return DRMDematActualysCst.TypeMouvement.ReplacementSuspension;
			}
			else if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
			{
				// Les mouvements de "relogement saisi dans mouvement divers" ne doivent pas être remonté sur portail demat.
				iteration.CodeBalise = CodeBaliseEnum.SansBalise;
				return string.Empty;
			}

			// Every other duty-paid exit is declared as Autre, not left out.
			iteration.CodeBalise = CodeBaliseEnum.SortieAutre;
			return DRMDematActualysCst.TypeMouvement.Autre;
		}
	}
}
