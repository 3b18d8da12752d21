using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	/// <summary>
	/// Règles métier associées aux types "Métier Code OnLine"  
	/// </summary>
	public static class CodeOnLineRules
	{
		/// <summary>
		/// Initialisation de l'identification.
		/// Conformément à la conception, on cherche l'unique société avec un GLN et on utilise cette société.
		/// Sinon, s'il n'y a qu'une seule société, on utilise celle-ci.
		/// </summary>
		/// <param name="identification"></param>
		/// <param name="listeParamEDISociete"></param>
		public static void InitialiserIdentification(CodeOnLineIdentification identification, IEnumerable<ParamEDISociete> listeParamEDISociete)
		{
			Requires.NotNull(listeParamEDISociete, "listeParamEDISociete");
			Requires.NotNull(identification, "identification");

			// A company is chosen only when exactly one entry has a non-blank GLN; two or more GLN
			// entries count as no choice and fall through to the single-entry rule below.
			var paramEDISiUniqueAvecGLN = DonnerParamEDISiUniqueAvecGLN(listeParamEDISociete);
			if (paramEDISiUniqueAvecGLN != null)
			{
				// The identification is only ever written here, never cleared: when no rule
				// applies, an existing EntrepriseFacturanteId is left as it was.
				identification.EntrepriseFacturanteId = paramEDISiUniqueAvecGLN.SocieteId;
			}
			else if (listeParamEDISociete.Count() == 1)
			{
				// Reached when no entry has a GLN or several do; a single entry is taken even if
				// its GLN is blank, and validation then reports the missing GLN.
				identification.EntrepriseFacturanteId = listeParamEDISociete.First().SocieteId;
			}
		}

		/// <summary>
		/// Donner un contenant par défaut en fonction du conditionnement
		/// </summary>
		/// <param name="conditionnement"></param>
		/// <param name="listeContenant"></param>
		/// <returns></returns>
		public static string DonnerContenantParDefaut(Lanlavik.GC.GestionCom.Produits.Conditionnement conditionnement, IEnumerable<CodeOnLineFormatContenant> listeContenant)
		{
			// The container list is checked but not used below: the default depends only on the
			// Loge and EstBib flags of the packaging.
			Requires.NotNull(conditionnement, "conditionnement");
			Requires.NotNull(listeContenant, "listeContenant");

			//si on est en vrac
			if (conditionnement.Loge == false)
			{
				// Bulk is tested first, so a non-Loge packaging gives "others" even when EstBib is
				// true.
				return GestionComCst.CodeOnLine.FormatContenantAutres;
			}

			//Si on est bib
			if (conditionnement.EstBib)
			{
				return GestionComCst.CodeOnLine.FormatContenantBagInBox;
			}

			//si on est en bouteille
			return GestionComCst.CodeOnLine.FormatContenantBouteilleEnVerre;

		}

		/// <summary>
		/// Initialiser les étapes de correspondance pour les contenants
		/// </summary>
		/// <param name="etapeCorrespondance"></param>
		/// <param name="funcDonnerListeCondtionnements"></param>
		/// <param name="funcDonnerListeCodeOnLineFormatContenant"></param>
		/// <returns></returns>
		public static BusinessResult InitialiserEtapesCorrespondancesContenant(CodeOnLineEtapeCorrespondanceConditionnement etapeCorrespondance ,
						Func<BusinessResult<IEnumerable<Conditionnement>>> funcDonnerListeCondtionnements ,
						Func<BusinessResult<IEnumerable<CodeOnLineFormatContenant>>> funcDonnerListeCodeOnLineFormatContenant)
		{
			Requires.NotNull(etapeCorrespondance, "etapeCorrespondance");
						
			// Each loader's result is merged before being tested, so a failure returns every
			// message gathered so far and no correspondence is added.
			var businessResult = new BusinessResult();
			// Charger les conditionnements
			var businessResultConditionnements = funcDonnerListeCondtionnements();
			businessResult.Merge(businessResultConditionnements);
			if (!businessResult.IsSuccess)
			{
				return businessResult;
			}

			//charger les formats de contenants
			var businessResultFormats = funcDonnerListeCodeOnLineFormatContenant() ;
			businessResult.Merge(businessResultFormats);
			if (!businessResult.IsSuccess)
			{
				return businessResult;
			}

			//traiter chacun des conditionneemnt
			foreach (var conditionnement in businessResultConditionnements.Value)
			{
				// par défaut on convertit en bouteille en verre si c'est du loge non bib, en bag in box si bib et en autres si vrac.
				var correspondanceContenant = new CodeOnLineCorrespondanceConditionnement()
												{
													ConditionnementIsaVigneId = conditionnement.Id ,
													ConditionnementCodeOnLineCode = DonnerContenantParDefaut(conditionnement, businessResultFormats.Value) ,
												};

				etapeCorrespondance.ListeCorrespondances.Add(correspondanceContenant);

			}

			return businessResult;
		}
		
		/// <summary>
		/// Valider la classe Code OnLine
		/// </summary>
		/// <param name="codeOnline"></param>
		/// <param name="funcDonnerParamEDISociete"></param>
		/// <returns></returns>
		public static BusinessResult Valider(CodeOnLine codeOnline, Func<Guid , BusinessResult<ParamEDISociete>> funcDonnerParamEDISociete)
		{
			Requires.NotNull(codeOnline, "codeOnline") ;
			Requires.NotNull(codeOnline.IdentificationCompte, "IdentificationCompte");

			var businessResult = new BusinessResult();
			
			// The lookup runs before the empty-company check in the overload below, so it receives
			// Guid.Empty when no company has been chosen yet.
			var businessResultParamEDISociete = funcDonnerParamEDISociete(codeOnline.IdentificationCompte.EntrepriseFacturanteId);
			businessResult.Merge(businessResultParamEDISociete);
			
			if (! businessResult.IsSuccess)
			{
				return businessResult;
			}

			// Reached only when the lookup succeeded, so the ParamEDISociete passed on is the one
			// matching the identification's company.
			businessResult.Merge(Valider(codeOnline, businessResultParamEDISociete.Value));
			return businessResult;
		}

		/// <summary>
		/// Valider la classe Code OnLine
		/// </summary>
		/// <param name="codeOnline"></param>
		/// <param name="paramEDISociete"></param>
		/// <returns></returns>
		public static BusinessResult Valider(CodeOnLine codeOnline, ParamEDISociete paramEDISociete)
		{
			Requires.NotNull(codeOnline, "codeOnline");

			var businessResult = new BusinessResult();
			businessResult.Merge(ValiderCodeOnLineIdentification(codeOnline.IdentificationCompte, paramEDISociete));
			return businessResult;
		}

		/// <summary>
		/// Valider l'identification Code OnLine.
		/// </summary>
		/// <param name="identification"></param>
		/// <param name="paramEDISociete"></param>
		/// <returns></returns>
		public static BusinessResult ValiderCodeOnLineIdentification(CodeOnLineIdentification identification, ParamEDISociete paramEDISociete)
		{
			Requires.NotNull(identification, "identification");

			var businessResult = new BusinessResult();

			//L'entreprise est obligatoire
			if (GuidHelper.IsNullOrEmpty(identification.EntrepriseFacturanteId))
			{
				// An empty company stops validation here, before paramEDISociete is required, so
				// callers may pass null in that case.
				businessResult.AddError(() => identification.EntrepriseFacturanteId,
										BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
										BusinessErrorResGestionCom.CodeOnLine.EntrepriseObligatoire);
				return businessResult;
			}

			Requires.NotNull(paramEDISociete, "paramEDISociete");
			// A mismatch between the identification and the supplied settings is a caller error
			// and throws, rather than becoming a business message.
			if ( ! ( object.Equals(identification.EntrepriseFacturanteId, paramEDISociete.SocieteId) ) )
			{
				throw new ArgumentException("Le ParamEDISociete fourni ne correspond pas à l'entreprise indiquée dans l'identification");
			}

			// L'entreprise doit avoir un GLN
			if (string.IsNullOrWhiteSpace(paramEDISociete.GLN))
			{
				// A blank or whitespace-only GLN counts as missing, matching the test used when
				// choosing the company.
				businessResult.AddError(() => identification.EntrepriseFacturanteId,
										BusinessErrorKindsGestionCom.CodeOnLine.ErreurEntrepriseGLN,
										BusinessErrorResGestionCom.CodeOnLine.EntrepriseSansGLN);
			}
			
			return businessResult;
		}

		/// <summary>
		/// Retourne vrai s'il existe un GLN dans les params sociétés
		/// </summary>
		/// <param name="listeParamEDISociete"></param>
		/// <returns></returns>
		public static bool ExisteUnGLN(IEnumerable<ParamEDISociete> listeParamEDISociete)
		{
			// Throws if the list is null; an empty list gives false.
			return listeParamEDISociete.Any(p => !string.IsNullOrWhiteSpace(p.GLN));
		}
	
		/// <summary>
		/// Retourner un texte pour informer de l'utilité d'un GLN
		/// </summary>
		/// <param name="entrepriseFacturanteId"></param>
		/// <param name="gln"></param>
		/// <returns></returns>
		public static string DonnerTextePourVisuelGLN(Guid entrepriseFacturanteId, string gln)
		{
			// No message at all until a company is chosen; a chosen company without a GLN gets the
			// explanatory text instead.
			if (GuidHelper.IsNullOrEmpty(entrepriseFacturanteId))
			{
				return string.Empty;
			}

			if (string.IsNullOrWhiteSpace(gln))
			{
				return string.Format(CultureInfo.CurrentCulture, ApplicationResources.Instance.GetString("GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLineForm.EntrepriseSansGLN"));
			}

			// The GLN fills the placeholder of the resource text; the culture is only for
			// formatting.
			return string.Format(CultureInfo.CurrentCulture, ApplicationResources.Instance.GetString("GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLineForm.EntrepriseAvecGLN"), gln);
		}

		/// <summary>
		/// Donner ParamEDISociete si unique avec GLN
		/// </summary>
		/// <param name="listeParamEDISociete"></param>
		/// <returns></returns>
		private static ParamEDISociete DonnerParamEDISiUniqueAvecGLN(IEnumerable<ParamEDISociete> listeParamEDISociete)
		{
			var paramsSocietesAvecGLN = listeParamEDISociete.Where(p => !string.IsNullOrWhiteSpace(p.GLN));
			// Count() and First() each enumerate the filtered sequence, so the source is walked
			// twice.
			if (paramsSocietesAvecGLN.Count() == 1)
			{
				return paramsSocietesAvecGLN.First();
			}
			return null;
		}

		/// <summary>
		/// Controler la liste de produits avant envoi
		/// </summary>
		/// <param name="listeProduits"></param>
		/// <returns></returns>
		public static List<CodeOnLineRapportLigneMessageSynchro> ControlerListeProduitsCodeOnlinePourEnvoi(ProduitsCodeOnLineEnvoi listeProduits)
		{
			Requires.NotNull(listeProduits, "listeProduits");
			var retour = new List<CodeOnLineRapportLigneMessageSynchro>();
			
			// Every check runs for every product and none stops the loop, so one product can
			// produce several error lines, all tagged with its SynchronisationId.
			foreach (var produit in listeProduits.Produits)
			{
				//le libellé court est obligatoire
				if (StringHelper.IsNullOrEmpty(produit.Marque))
				{
					retour.Add(CreerLigneRapportErreur(produit.SynchronisationId, ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.LibCourt")));
				}

				//le degré à zéro est signalé dans le rapport
				if (produit.Degree == 0)
				{
					retour.Add(CreerLigneRapportErreur(produit.SynchronisationId, ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.Degre")));
				}

				//La quantité du volume, si elle est null, pas besoin de gérer la chose;
				//le volume à zéro est signalé dans le rapport
				if (produit.VolumeEnvoi != null && produit.VolumeEnvoi.Any() && produit.VolumeEnvoi[0].Volume == 0)
				{
					retour.Add(CreerLigneRapportErreur(produit.SynchronisationId, ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.Volume")));
				}

				if (StringHelper.IsNullOrEmpty(produit.PaysDeProduction))
				{
					retour.Add(CreerLigneRapportErreur(produit.SynchronisationId, ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.Pays")));
				}

				if (StringHelper.IsNullOrEmpty(produit.CouleurVin))
				{
					retour.Add(CreerLigneRapportErreur(produit.SynchronisationId, ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.CouleurVin")));
				}

				if (0 == produit.Vintage)
				{
					retour.Add(CreerLigneRapportErreur(produit.SynchronisationId, ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.Millesime")));
				}

				// A null allergen list is an error, while an empty one is accepted as "none
				// declared".
				if (produit.Allergenes == null)
				{
					retour.Add(CreerLigneRapportErreur(produit.SynchronisationId, ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.Allergenes")));
				}

				if (StringHelper.IsNullOrEmpty(produit.AncienNom))
				{
					retour.Add(CreerLigneRapportErreur(produit.SynchronisationId, ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.Cuvee")));
				}

				if (StringHelper.IsNullOrEmpty(produit.GTIN))
				{
					retour.Add(CreerLigneRapportErreur(produit.SynchronisationId, ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.GTINObligatoire")));
				}
				
				//les propriétés du type correspondance GS1 sont obligatoires
				ControlerProprietesTypeCorrespondanceGS1(retour, produit);
			}

			return retour;
		}

		/// <summary>
		/// Controler les propriétés du type GS1 présentes dans le produit.
		/// </summary>
		/// <param name="listeMessages"></param>
		/// <param name="produit"></param>
		private static void ControlerProprietesTypeCorrespondanceGS1(List<CodeOnLineRapportLigneMessageSynchro> listeMessages, ProduitCodeOnLineEnvoi produit)
		{
			if (StringHelper.IsNullOrEmpty(produit.GIS))
			{
				listeMessages.Add(CreerLigneRapportErreur(produit.SynchronisationId,
				                                          ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.QualiteVin")));
			}
			
			//L'appellatino est obligatoire dès lors que le GIS est différent de "Sans IGP"
			if (! string.Equals(produit.GIS , GestionComCst.CodeOnLine.CodeSansIndicationGeographique, StringComparison.Ordinal)
			    &&
			    StringHelper.IsNullOrEmpty(produit.AOC))
			{
				listeMessages.Add(CreerLigneRapportErreur(produit.SynchronisationId,
														ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.Appellation")));
			}

			if (StringHelper.IsNullOrEmpty(produit.CodeGPC))
			{
				listeMessages.Add(CreerLigneRapportErreur(produit.SynchronisationId,
														ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.CodeGPC")));
			}

			//Pour les effervescents, la teneur en sucre est obligatoire
			if (object.Equals(produit.CodeGPC, GestionComCst.CodeOnLine.CodeClassificationVinEffervescent)
				 && 
				StringHelper.IsNullOrEmpty(produit.ContenanceEnSucre))
			{
				listeMessages.Add(CreerLigneRapportErreur(produit.SynchronisationId,
														ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.TeneurSucre")));
			}
			
			//si on n'est pas sur le code effervescent et qu'une teneur en sucre est renseignée, il y a incompatibilité entre les deux valeurs
			if ( ! object.Equals(produit.CodeGPC, GestionComCst.CodeOnLine.CodeClassificationVinEffervescent)
				 &&
				 !StringHelper.IsNullOrEmpty(produit.ContenanceEnSucre)
				 &&
				 !StringHelper.IsNullOrEmpty(produit.CodeGPC))
			{
				listeMessages.Add(CreerLigneRapportErreur(produit.SynchronisationId,
														ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.BlocageTeneurSucre")));
			}

			// As with allergens, only null is an error; an empty certification list passes.
			if (produit.Certifications == null)
			{
				listeMessages.Add(CreerLigneRapportErreur(produit.SynchronisationId,
														ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.Certifications")));
			}

			if (StringHelper.IsNullOrEmpty(produit.Contenant))
			{
				listeMessages.Add(CreerLigneRapportErreur(produit.SynchronisationId,
														ApplicationResources.Instance.GetString("GestionCom.Import.Erreur.CodeOnline.FormatContenant")));

			}
		}

		/// <summary>
		/// Creer la ligne de rapport erreur 
		/// </summary>
		/// <param name="produitId"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		private static CodeOnLineRapportLigneMessageSynchro CreerLigneRapportErreur(Guid produitId, string message)
		{
			// Every line built here is of type Erreur; these checks never produce warnings.
			var retour = new CodeOnLineRapportLigneMessageSynchro
			             {
				             ProduitId = produitId,
				             TypeMessage = CodeOnLineRapportTypeLigneMessageSynchro.Erreur,
				             Texte = message
			             };
			return retour;
		}

		/// <summary>
		/// Donner la liste des couples idProduit//GTIN pour les produits dont le GTIN vient d'être créé par code onLine.
		/// Pour ça on controler tous les GTIN des produits envoyés avec la liste des produits synchronisés.
		/// </summary>
		/// <param name="produitsEnvoyes"></param>
		/// <param name="reponseEnvoi"></param>
		/// <returns></returns>
		public static List<Tuple<Guid, string>> DonnerListeIdProduitsAvecNouveauGTIN(ProduitsCodeOnLineEnvoi produitsEnvoyes, ReponseEnvoiProduitsCodeOnLine reponseEnvoi)
		{
			Requires.NotNull(produitsEnvoyes, "produitsEnvoyes");
			Requires.NotNull(reponseEnvoi, "reponseEnvoi");
			var retour = new List<Tuple<Guid, string>>();

			//si rien de synchronisé on retour une liste vide
			if (reponseEnvoi.ProduitsSynchronises == null)
			{
				return retour;
			}

			foreach (var produitReponse in reponseEnvoi.ProduitsSynchronises)
			{
				//si les GTIN sont différents alors c'est un produit dont le champ GTIN est crée
				var produitEnvoi = produitsEnvoyes.Produits.Any(p => string.Equals(p.GTIN, produitReponse.GTIN, StringComparison.OrdinalIgnoreCase)
																	 &&
					GuidHelper.IsEqual(p.SynchronisationId, produitReponse.SynchronisationId));
				
				if (produitEnvoi == false)
				{
					// Example: sent (id A, GTIN blank), returned (id A, GTIN "123") gives (A,
					// "123").
					retour.Add(new Tuple<Guid, string>(produitReponse.SynchronisationId, produitReponse.GTIN));
				}
			}

			return retour;
		}
	}
}
