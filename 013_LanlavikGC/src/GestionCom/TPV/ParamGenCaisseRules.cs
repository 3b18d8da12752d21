using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Compta;

namespace Lanlavik.GC.GestionCom.TPV
{
    public static class ParamGenCaisseRules
    {
        public static BusinessResult ControlerTPVCategorieMvtEspece(TPVCategorieMvtEspece categorieMvtEspece)
        {
            BusinessResult br = new BusinessResult();

            if (string.IsNullOrWhiteSpace(categorieMvtEspece.Libelle))
            {
                br.AddError(() => categorieMvtEspece.Libelle, BusinessErrorKindsCommon.ErreursCommunes.LibelleObligatoire, BusinessErrorResGestionCom.ParamGenCaisse.LibelleEtCompteObligatoire);
            }

            if (string.IsNullOrWhiteSpace(categorieMvtEspece.Compte))
            {
                br.AddError(() => categorieMvtEspece.Compte, BusinessErrorKindsGestionCom.ParamGenCaisse.CompteCategorieMvtEspeceObligatoire, BusinessErrorResGestionCom.ParamGenCaisse.LibelleEtCompteObligatoire);
            }

            // A VAT rate is required only for coin-type categories that have a VAT code; other
            // types never need one.
            if (categorieMvtEspece.TypeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.Piece && !string.IsNullOrWhiteSpace(categorieMvtEspece.CodeTva))
            {
                if (!categorieMvtEspece.TauxTva.HasValue)
                {
                    br.AddError(() => categorieMvtEspece.TauxTva, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.ParamGenCaisse.TauxTVAObligatoire);
                }
            }

            return br;
        }

        /// <summary>
        /// Contrôle si la libelle passée en paramétre existe déja ou pas
        /// </summary>
        /// <param name="listeCategorie">Liste des catégories existantes</param>
        /// <param name="categorieMvtEspece"></param>
        /// <param name="libelleAControler">La chaine de caratère que l'on veut contrôler</param>
        /// <returns></returns>
        public static BusinessResult ControlerLibelleUniqueTPVCategorieMvtEspece(IEnumerable<TPVCategorieMvtEspece> listeCategorie, TPVCategorieMvtEspece categorieMvtEspece, string libelleAControler)
        {
            Requires.NotNull(listeCategorie, "listeCategorie");
            Requires.NotNull(categorieMvtEspece, "categorieMvtEspece");

            BusinessResult br = new BusinessResult();

            // The existing label is matched ignoring case under the current culture, so "Fond" and
            // "fond" count as the same label.
            TPVCategorieMvtEspece categ = listeCategorie.FirstOrDefault(c => string.Equals(c.Libelle, libelleAControler, StringComparison.CurrentCultureIgnoreCase));

            if (categ != null)
                {
                    // A label held by an unusable category gets its own message, as the user may
                    // not see that category in the list.
                    if (categ.EstInutilisable)
                    {
                        br.AddError(() => categorieMvtEspece.Libelle, BusinessErrorKindsCommon.ErreursCommunes.LibelleExisteDeja, BusinessErrorResGestionCom.ParamGenCaisse.LibelleExisteDejaInutilisable);
                    }
                    else
                    {
                        br.AddError(() => categorieMvtEspece.Libelle, BusinessErrorKindsCommon.ErreursCommunes.LibelleExisteDeja, BusinessErrorResGestionCom.ParamGenCaisse.LibelleExisteDeja);
                    }
                }

            return br;
        }

        public static BusinessResult ControlerEstParDefaut(bool estParDefaut, bool? estInutilisable, TPVCst.TypeCategorieCaisseEnum typeCategorieCaisse)
        {
            BusinessResult br = new BusinessResult();

            // Coin-type categories are exempt: a default category may be unusable only for that
            // type.
            if (typeCategorieCaisse != TPVCst.TypeCategorieCaisseEnum.Piece && estParDefaut && estInutilisable.HasValue && estInutilisable.Value)
            {
                br.AddError(BusinessErrorKindsGestionCom.ParamGenCaisse.MvtEspeceImpossibleInutilisable, BusinessErrorResGestionCom.ParamGenCaisse.MvtEspeceImpossibleInutilisable);
            }

            return br;
        }

        public static BusinessResult ControlerEstInutilisable(bool estInutilisable, bool? estParDefaut)
        {
            BusinessResult br = new BusinessResult();

            // A null default flag is treated as not default, so no error is raised.
            if (estInutilisable && estParDefaut.HasValue && estParDefaut.Value)
            {
                br.AddError(BusinessErrorKindsGestionCom.ParamGenCaisse.MvtEspeceImpossibleParDefaut, BusinessErrorResGestionCom.ParamGenCaisse.MvtEspeceImpossibleParDefaut);
            }

            return br;
        }

        /// <summary>
        /// Méthode de recherche et de retour du numéro de compte à utiliser après le radical saisi suivi de zéros
        /// </summary>
        /// <remarks>
        /// Fonctionnement:
        /// Rechercher la première itération de compte:
        ///     -> Commence par la valeur du radical
        ///     -> Ne pas être un compte étalon
        ///     -> Au-delà de la longueur du radical, tout est zéro
        /// Rechercher la première itération de compte étalon:
        ///     -> Commence par la valeur du radical
        ///     -> Être un compte étalon
        ///     -> Au-delà de la longueur du radical, tout est zéro
        /// Méthode de recherche: recherche d'un compte qui vérifie le premier cas de la liste est vrai:
        ///     -> Compte
        ///     -> Compte étalon
        /// </remarks>
        /// <param name="prefixe">le radical du compte saisi par l'utilisateur</param>
        /// <param name="listeCompte">liste des comptes</param>
        /// <returns>le numéro de compte à utiliser après le radical saisi suivi de zéros</returns>
        public static string DonnerNumeroComptePourPrefixeSuiviDeZeros(string prefixe, List<Compte> listeCompte)
        {
            Requires.NotNull(listeCompte, "listeCompte");
            Requires.NotNull(prefixe, "prefixe");

            string numero = string.Empty;

            // Accepts an account that starts with the prefix and has only zeros after it, for
            // example prefix "53" matches "530000" and "53" itself but not "531000"; the first
            // ordinary account in list order wins.
            Compte compte = listeCompte.FirstOrDefault(c => !c.EstCompteEtalon &&
                                                        c.NumeroCompte.StartsWith(prefixe, StringComparison.Ordinal) &&
                                                        c.NumeroCompte.Substring(prefixe.Length).Replace("0", string.Empty).IsNullOrEmpty());
            if (compte != null)
            {
                numero = compte.NumeroCompte;
            }
            else // Si on trouve pas de compte on rechercher un compte étalon pour ce radical
            {
                // Standard accounts are searched only when no ordinary account matches, so an
                // ordinary account always takes priority over a standard one of the same shape.
                Compte compteEtalon = listeCompte.FirstOrDefault(c => c.EstCompteEtalon &&
                                                        c.NumeroCompte.StartsWith(prefixe, StringComparison.Ordinal) &&
                                                        c.NumeroCompte.Substring(prefixe.Length).Replace("0", string.Empty).IsNullOrEmpty());
                if (compteEtalon != null)
                {
                    numero = compteEtalon.NumeroCompte;
                }
            }

            // Returns an empty string, never null, when nothing matches; callers test for
            // emptiness.
            return numero;
        }


        public static TPVCategorieMvtEspece InitialiserTPVCategorieMvtEspeceAvecValeurParDefaut(string radicalCompte, List<Compte> listeCompte, Guid entrepriseId, string libelle, bool estParDefaut, int ordre, TPVCst.TypeCategorieCaisseEnum typeCategorieCaisse)
        {
            string compte = DonnerNumeroComptePourPrefixeSuiviDeZeros(radicalCompte, listeCompte);

            // No category is created when no account fits the radical, and the caller receives
            // null.
            if (!compte.IsNullOrEmpty())
            {
                return new TPVCategorieMvtEspece
                    {
                        EntrepriseFacturanteId = entrepriseId,
                        Libelle = libelle,
                        Compte = compte,
                        TypeCategorieCaisse = typeCategorieCaisse,
                        TypeDonneeExtraComptable = TPVCst.TypeDonneeExtraComptableEnum.Aucune,
                        Ordre = ordre,
                        EstParDefaut = estParDefaut,
                        Id = Guid.NewGuid()
                    };
            }

            return null;

        }


           public static List<ParamGenCaisse> DupliquerParamGenCaisse(ParamGenCaisse paramGenCaisseOrigine,
                                                               IList<Guid> listeSitesDestination,
                                                               List<ParamGenCaisse> listeParamGenCaisse)
        {
            Requires.NotNull(listeSitesDestination, "listeSitesDestination");
            Requires.NotNull(listeParamGenCaisse, "listeParamGenCaisse");

            List<ParamGenCaisse> paramGenCaissesDestination = new List<ParamGenCaisse>();

            foreach (Guid siteId in listeSitesDestination)
            {
                // Each existing setting can be matched once: it is removed from the caller's list
                // after use, so a site listed twice in the destinations gets a new setting the
                // second time, and the caller's list is changed.
                ParamGenCaisse paramGenCaisseExistant = listeParamGenCaisse.FirstOrDefault(x => x.SiteId.IsEqual(siteId));

                if (paramGenCaisseExistant != null)
                {
                    // An existing destination keeps its own Id, site, cash categories and cash
                    // payment mode; everything else is taken from the origin.
                    paramGenCaissesDestination.Add(CopierParamGenCaisse(
                        paramGenCaisseOrigine,
                        paramGenCaisseExistant.Id,
                        paramGenCaisseExistant.SiteId,
                        paramGenCaisseExistant.ListeCategorieMvtEspece,
                        paramGenCaisseExistant.ModeReglementEspece));

                    listeParamGenCaisse.Remove(paramGenCaisseExistant);
                }
                else
                {
                    // A site without settings gets a new Id and the origin's categories, which are
                    // given new Ids in the copy.
                    paramGenCaissesDestination.Add(CopierParamGenCaisse(
                        paramGenCaisseOrigine,
                        Guid.NewGuid(),
                        siteId,
                        null,
                        null));
                }
            }

            return paramGenCaissesDestination;
        }

        private static ParamGenCaisse CopierParamGenCaisse(ParamGenCaisse paramOrigine,
                                                                         Guid paramGenCaisseId,
                                                                         Guid siteId,
                                                                         List<TPVCategorieMvtEspece> listeTPVCategorieMvtEspece,
                                                                         string modeRegementEspece)
        {
            // A deep copy is taken so the origin's child lists and objects are not changed by the
            // Id and site rewrites below.
            ParamGenCaisse paramDestination = CloneableManager.DeepCopy(paramOrigine);
            paramDestination.Id = paramGenCaisseId;
            paramDestination.SiteId = siteId;

            // Copied categories keep their contents but get new Ids so they do not share keys with
            // the origin; a destination that already had categories keeps them instead.
            if (listeTPVCategorieMvtEspece.IsNullOrEmpty())
            {
                foreach (var categorie in paramDestination.ListeCategorieMvtEspece)
                {
                    categorie.Id = Guid.NewGuid();
                }
            }
            else
            {
                paramDestination.ListeCategorieMvtEspece.Clear();
                paramDestination.ListeCategorieMvtEspece.AddRange(listeTPVCategorieMvtEspece);
            }

            // An empty cash payment mode on the destination leaves the origin's value in place.
            if (!modeRegementEspece.IsNullOrEmpty())
            {
                paramDestination.ModeReglementEspece = modeRegementEspece;
            }

            // Child rows must point at the new setting and site, otherwise they would still
            // reference the origin.
            foreach (var compositionCode in paramDestination.TPVCompositionsCodes)
            {
                compositionCode.TPVParamGenCaisseId = paramGenCaisseId;
                compositionCode.TPVParamGenCaisseSiteId = siteId;
            }

            foreach (var produitPref in paramDestination.ProduitsPreferentiels)
            {
                produitPref.ParamGenCaisseId = paramGenCaisseId;
            }

            // Barcode descriptions and their elements get new Ids, as they would otherwise
            // duplicate the origin's keys.
            foreach (var codesBarresInfoMultDescription in paramDestination.CodesBarresInfoMultDescriptions)
            {
                codesBarresInfoMultDescription.Id = Guid.NewGuid();
                foreach (var elementsDescription in codesBarresInfoMultDescription.ElementsDescription)
                {
                    elementsDescription.Id = Guid.NewGuid();
                }
            }
            return paramDestination;
        }

        public static Dictionary<string, string> DonnerFormsParDefaut(bool estLienBalanceActif)
        { 
            Dictionary<string, string> mapFormes = new Dictionary<string,string>();

            // Both keys are always present so callers can read them without checking; without the
            // scale link the invoice form is an empty string.
            if (estLienBalanceActif)
            {
                mapFormes.Add("FormeImpressionCode", CommonCst.CodeForm.CodeFormTicketBalance);
                mapFormes.Add("FormeImpressionFactCode", CommonCst.CodeForm.CodeFormFactureBalance);
            }
            else
            {
                mapFormes.Add("FormeImpressionCode", CommonCst.CodeForm.CodeForm_DocTicketCaisse);
                mapFormes.Add("FormeImpressionFactCode", string.Empty);
            }

            return mapFormes;
        }

        public static string DonnerTypeForm(bool estLienBalanceActif)
        {
            return estLienBalanceActif ? CommonCst.TypForm.TypFormBalance : CommonCst.TypForm.TypForm_Doc;
        }

        /// <summary>
        /// Méthode de création des filtres d'un catalogue pour GestionCom.NET
        /// </summary>
        /// <remarks>
        /// Liste des filtres applicables et présent dans la liste des codes composé du paramétrage général caisse passée en paramétre.
        /// Charge si nécessaire les paramétrage dans la base de données à l'aide du data provider.
        /// Si la liste des filtres passés en paramétre est non nulle et de taille supérieur à 0, elle sera concaténé avec la liste des filtres crées depuis les codes composés.
        /// Le paramétrage passé en paramétre est utilisé pour compléter les filtres:
        ///     - complete les catégories
        ///     - complete les valeurs possibles d'une catégories
        ///     Il manque les paramétrages, ils sont calculés à la fin en fonction de liste des identifiants des valeurs possibles pour un filtre.
        /// </remarks>
        /// <param name="listeCompoCode">La liste des codes composés du paramétrage général caisse.</param>
        /// <param name="listeTPVCompositionCode">La liste des paramétrages des codes composés du paramétrage général caisse.</param>
        /// <param name="listeFiltreCar">Filtres qui n'ont pas de code composés comme les caractéristiques de produit et les filtres spécifique non produit.</param>
        /// <param name="siteId">Identification du site.</param>
        /// <param name="dataProvider">Fournisseur de données.</param>
        /// <returns>La liste des catégories pour un catalogue GestionCom.NET avec un code retour.</returns>
        public static BusinessResult<List<FiltreCatalogue>> ChargerFiltreCataloguePourFiltresNet(List<CompoCodeElement> listeCompoCode,
                                                                                              List<TPVCompositionCode> listeTPVCompositionCode,
                                                                                              IEnumerable<FiltreCatalogue> listeFiltreCar,
                                                                                              Guid? siteId,
                                                                                              IFiltreCatalogueDataProvider dataProvider)
        {
            Requires.NotNull(dataProvider, "dataProvider");
            Requires.NotNull(listeCompoCode, "listeCompoCode");
            Requires.NotNull(listeFiltreCar, "listeFiltreCar");

            BusinessResult<List<FiltreCatalogue>> br = new BusinessResult<List<FiltreCatalogue>>
            {
                Value = new List<FiltreCatalogue>()
            };

            BusinessResult<List<FiltreCatalogue>> brListeFiltresNet = ChargerFiltresNet(listeCompoCode, listeTPVCompositionCode, siteId, dataProvider);
            br.Merge(brListeFiltresNet);

            // Titles and parent codes are filled only if loading the base filters succeeded; on
            // failure the returned list stays empty.
            if (br.IsSuccess)
            {
                if (brListeFiltresNet.Value != null && brListeFiltresNet.Value.Count > 0)
                {
                    foreach (FiltreCatalogue filtre in brListeFiltresNet.Value)
                    {
                        BusinessResult<IEnumerable<ProduitCarac>> brListeProdCar = dataProvider.DonnerListeProduitCaracSuivantNotion(filtre.TypeFiltre);
                        br.Merge(brListeProdCar);

                        if (br.IsSuccess && brListeProdCar.Value != null)
                        {
                            foreach (CompoCodeElement compoCodeElement in listeCompoCode)
                            {
                                // The filter takes the title of the first composite code element
                                // of the same type.
                                if (filtre.TypeFiltre == compoCodeElement.TypeElt)
                                {
                                    filtre.Libelle = compoCodeElement.Libelle;
                                    break;
                                }
                            }

                            // Values whose code is not among the product characteristics keep
                            // their parent code unchanged.
                            RecupererCaracParente(filtre.ListeValeursPossibles, brListeProdCar.Value);
                        }
                    }
                }

                // Extra filters are appended before ordering, so they are kept only if their type
                // appears in the composite code list.
                AjouterFiltreDelphiANet(listeFiltreCar, brListeFiltresNet.Value);

                br.Value.AddRange(OrdonnerFiltre(listeCompoCode, brListeFiltresNet.Value));
            }

            return br;
        }

        /// <summary>
        /// Méthode d'ajout des filtres issus de provenance différentes de delphi et non prise en compte précédement dans la méthode ChargerFiltreCataloguePourFiltresNet
        /// <remarks>
        /// Cette méthode à pour but de supprimer le tuillage de méthode de la méthode ChargerFiltreCataloguePourFiltresNet
        /// </remarks>
        /// </summary>
        /// <param name="listeFiltreCar">Liste de filtres à ajouter à la liste de réception</param>
        /// <param name="listeFiltresNet">List de réception, contenant potentielement déja une liste de filtres</param>
        private static void AjouterFiltreDelphiANet(IEnumerable<FiltreCatalogue> listeFiltreCar, List<FiltreCatalogue> listeFiltresNet)
        {
            if (listeFiltreCar.Any())
                listeFiltresNet.AddRange(listeFiltreCar);
        }


        /// <summary>
        /// Méthode de transformation des code composé récupéré par le data providder en filtres
        /// <remarks>
        /// - Complete la valeur de la catégorie par le code parent de la valeur possible
        /// - Si un valeur possible ne contient pas de code parent contenu dans la liste des caractéristiques de produit, la liste des valeurs possible peut-être vide.
        /// >Exemple: le système agricole n'existe pas pour le code composés 'Paroisse / Secteur'
        /// </remarks>
        /// </summary>
        /// <param name="listeValeursPossibles">La liste des valeures possibles pour un filtres</param>
        /// <param name="listeProduitCarac">La liste des caractéristiques de produit</param>
        private static void RecupererCaracParente(List<ValeurFiltreCatalogue> listeValeursPossibles, IEnumerable<ProduitCarac> listeProduitCarac)
        {
            foreach (ValeurFiltreCatalogue valeur in listeValeursPossibles)
            {
                ProduitCarac prodCar = listeProduitCarac.FirstOrDefault(p => string.Compare(p.Code, valeur.Code, StringComparison.OrdinalIgnoreCase) == 0);
                if (prodCar != null)
                {
                    valeur.CodePrec = prodCar.CodePrec;
                }
            }
        }

        /// <summary>
        /// Méthode de tri des filtres pour les filtres provenant de codes composés,
        /// pour avoir une meilleur interface de TPV il faut que les filtres soit dans l'ordre des code composés,
        /// les autres filtres sont ajoutés après les systèmes.
        /// </summary>
        /// <param name="listeCompoCode">La liste des code composés, sert de gabarit.</param>
        /// <param name="listeFiltresNet">La liste des filtres.</param>
        /// <returns>La liste des filtres ordonnés.</returns>
        private static List<FiltreCatalogue> OrdonnerFiltre(List<CompoCodeElement> listeCompoCode, List<FiltreCatalogue> listeFiltresNet)
        {
            List<FiltreCatalogue> listeFiltreNetOrdonne = new List<FiltreCatalogue>();
          
            // filtre famille toujours en premier, normalement c'est la code la piste pour ordonner la suite.
            FiltreCatalogue filtreFamille = listeFiltresNet.FirstOrDefault(filt=>filt.TypeFiltre == ProduitCst.CompoCodeNotion.Famille);
            // The family filter is always placed first, whether or not family appears in the
            // composite codes.
            if (filtreFamille != null)
            { 
                listeFiltresNet.Remove(filtreFamille);
                listeFiltreNetOrdonne.Add(filtreFamille);
            }


            // The remaining filters follow composite code order; for each element only the first
            // filter of its type is kept, and filters whose type is in no element are dropped.
            foreach (CompoCodeElement compoCode in listeCompoCode)
            {
                foreach (FiltreCatalogue filtre in listeFiltresNet)
                {
                    if (filtre.TypeFiltre == compoCode.TypeElt)
                    {
                        listeFiltreNetOrdonne.Add(filtre);
                        break;
                    }
                        
                }
            }

            return listeFiltreNetOrdonne;
        }

        /// <summary>
        /// Méthode de création des filtres pour un catalogue GestionCom.NET
        /// </summary>
        /// <param name="listeCompoCode">La liste des codes composés avec ce qui doit être un filtre dans GestionCom.NET.</param>
        /// <param name="listeTPVCompositionCodes">La liste des code composé de TPV que l'on veut utiliser dans le catalogue</param>
        /// <param name="siteId">Le site que l'on charge</param>
        /// <param name="dataProvider">Fournisseur de données.</param>
        /// <returns>La liste des filtres possibles dans un catalogue dans GestionCom.NET</returns>
        private static BusinessResult<List<FiltreCatalogue>> ChargerFiltresNet(List<CompoCodeElement> listeCompoCode, List<TPVCompositionCode> listeTPVCompositionCodes, Guid? siteId, IFiltreCatalogueDataProvider dataProvider)
        {
            if (listeCompoCode == null)
                throw new ArgumentNullException("listeCompoCode");

            BusinessResult<List<FiltreCatalogue>> br = new BusinessResult<List<FiltreCatalogue>>() { Value = new List<FiltreCatalogue>() };

            // Family is always loaded; the other four are loaded only if their type is in the
            // composite codes, and each step runs only while no error has been recorded.
            AjouterFiltreCatalogue(ChargerFiltreFamille, listeTPVCompositionCodes, br, siteId, dataProvider);

            if(br.IsSuccess)
            {
                if (listeCompoCode.Exists(c => c.TypeElt == ProduitCst.CompoCodeNotion.Millesime))
			    {
                    AjouterFiltreCatalogue(ChargerFiltreMillesime, listeTPVCompositionCodes, br, siteId, dataProvider);
			    }
		    }

            if(br.IsSuccess)
            {
                if (listeCompoCode.Exists(c => c.TypeElt == ProduitCst.CompoCodeNotion.Conditionnement))
                {
                    AjouterFiltreCatalogue(ChargerFiltreConditionnement, listeTPVCompositionCodes, br, siteId, dataProvider);
                }
            }

            if(br.IsSuccess)
            {
                if (listeCompoCode.Exists(c => c.TypeElt == ProduitCst.CompoCodeNotion.Emballage))
                {
                    AjouterFiltreCatalogue(ChargerFiltreEmballage, listeTPVCompositionCodes, br, siteId, dataProvider);
                }
            }

            if(br.IsSuccess)
            {
                if (listeCompoCode.Exists(c => c.TypeElt == ProduitCst.CompoCodeNotion.Cuvee))
                {
                    AjouterFiltreCatalogue(ChargerFiltreCuvee, listeTPVCompositionCodes, br, siteId, dataProvider);
                }
            }

            return br;
        }

        private static void AjouterFiltreCatalogue(Func<List<TPVCompositionCode>, Guid?, IFiltreCatalogueDataProvider, BusinessResult<FiltreCatalogue>> methodeChargement,
            List<TPVCompositionCode> listeTPVCompositionCodes,
            BusinessResult<List<FiltreCatalogue>> br,
            Guid? siteId, 
            IFiltreCatalogueDataProvider dataProvider)
        {
            BusinessResult<FiltreCatalogue> brFiltre = methodeChargement(listeTPVCompositionCodes, siteId, dataProvider);
            br.Merge(brFiltre);

            // A filter with no values is left out so the till shows no empty filter.
            if (br.IsSuccess && brFiltre.Value != null && brFiltre.Value.ListeValeursPossibles.Count > 0)
                br.Value.Add(brFiltre.Value);
        }

        /// <summary>
        /// Méthode de chargement d'un filtres catalogue pour les millesimes.
        /// </summary>
        /// <remarks>
        /// Mise en rapport des valeurs:
        /// - Mise en rapport des filtres et des valeurs récupérées avec les compositions des codes selon:
        ///     - l'identification de la valeur 
        ///     - l'évaluation de l'identification du site
        ///     - l'évaluation de l'identification du paramétrage
        /// </remarks>
        /// <param name="listeTPVCompositionCodes">La liste des compositions des codes pour le TPV</param>
        /// <param name="siteId">Le site utilisé.</param>
        /// <param name="dataProvider">Le fournisseur de données nécessaire.</param>
        /// <returns>Le filtres catalogue</returns>
        private static BusinessResult<FiltreCatalogue> ChargerFiltreMillesime(List<TPVCompositionCode>listeTPVCompositionCodes, Guid? siteId, IFiltreCatalogueDataProvider dataProvider)
        {
            BusinessResult<FiltreCatalogue> br = new BusinessResult<FiltreCatalogue> { Value = new FiltreCatalogue() };

            if (!siteId.IsNullOrEmpty())
	        {
                br.Value.SiteId = siteId.Value;
	        }
            
            List<ValeurFiltreCatalogue> listeMillesime = null;
            BusinessResult<List<Millesime>> brMillesime = dataProvider.DonnerListeMillesime();
            br.Merge(brMillesime);

            if (br.IsSuccess && brMillesime.Value != null)
            {
                listeMillesime = new List<ValeurFiltreCatalogue>();

                int i = 1;
                foreach (Millesime millesime in brMillesime.Value)
                {
                    TPVCompositionCode composition = listeTPVCompositionCodes.FirstOrDefault(t => t.Id.IsEqual(millesime.Id) && t.TPVParamGenCaisseSiteId.IsEqual(siteId));

                    ValeurFiltreCatalogue valeur = new ValeurFiltreCatalogue
                    {
                        Id = millesime.Id,
                        Code = millesime.Code,
                        Libelle = millesime.Code
                    };

                    if (composition != null)
                    {
                        valeur.Ordre = composition.Ordre;
                        valeur.Couleur = composition.Couleur;
                    }
                    else
                    {
                        // Unmatched vintages are numbered after the count of the loaded list: with
                        // 5 vintages the first unmatched one gets 6, the next 7, so they follow
                        // values whose configured order is within the list size.
                        valeur.Ordre = brMillesime.Value.Count + i;
                        i++;
                        valeur.Couleur = TPVCst.CouleurParDefautFiltreCatalogue;
                    }

                    listeMillesime.Add(valeur);
                }


                br.Value.TypeFiltre = ProduitCst.CompoCodeNotion.Millesime;
                br.Value.Libelle = ApplicationResources.Instance.GetStringByLanguage("GestionCom.TPV.CatalogueForm.Millesime", System.Globalization.CultureInfo.CurrentUICulture);

                br.Value.ListeValeursPossibles.AddRange(listeMillesime);
            }

            return br;
        }

        /// <summary>
        /// Méthode de chargement d'un filtres catalogue pour les conditionnements.
        /// </summary>
        /// <remarks>
        /// Mise en rapport des valeurs:
        /// - Mise en rapport des filtres et des valeurs récupérées avec les compositions des codes selon:
        ///     - l'identification de la valeur 
        ///     - l'évaluation de l'identification du site
        ///     - l'évaluation de l'identification du paramétrage
        /// </remarks>
        /// <param name="listeTPVCompositionCodes">La liste des compositions des codes pour le TPV</param>
        /// <param name="siteId">Le site utilisé.</param>
        /// <param name="dataProvider">Le fournisseur de données nécessaire.</param>
        /// <returns>Le filtres catalogue</returns>
        private static BusinessResult<FiltreCatalogue> ChargerFiltreConditionnement(List<TPVCompositionCode> listeTPVCompositionCodes, Guid? siteId, IFiltreCatalogueDataProvider dataProvider)
        {
            BusinessResult<FiltreCatalogue> br = new BusinessResult<FiltreCatalogue> { Value = new FiltreCatalogue() };

            if (!siteId.IsNullOrEmpty())
            {
                br.Value.SiteId = siteId.Value;
            }

            List<ValeurFiltreCatalogue> listeConditionnement = null;
            BusinessResult<List<Conditionnement>> brCondi = dataProvider.DonnerListeCondtionnement();
            br.Merge(brCondi);

            if (br.IsSuccess && brCondi.Value != null)
            {
                listeConditionnement = new List<ValeurFiltreCatalogue>();

                int i = 1;
                foreach (Conditionnement condi in brCondi.Value)
                {
                    TPVCompositionCode composition = listeTPVCompositionCodes.FirstOrDefault(t => t.Id.IsEqual(condi.Id) && t.TPVParamGenCaisseSiteId.IsEqual(siteId));

                    ValeurFiltreCatalogue valeur = new ValeurFiltreCatalogue
                    {
                        Id = condi.Id,
                        Code = condi.Code,
                        Libelle = condi.LibCourt
                    };

                    if (composition != null)
                    {
                        valeur.Ordre = composition.Ordre;
                        valeur.Couleur = composition.Couleur;
                    }
                    else
                    {
                        valeur.Ordre = brCondi.Value.Count + i;
                        i++;
                        valeur.Couleur = TPVCst.CouleurParDefautFiltreCatalogue;
                    }

                    listeConditionnement.Add(valeur);
                }

                br.Value.TypeFiltre = ProduitCst.CompoCodeNotion.Conditionnement;
                br.Value.Libelle = ApplicationResources.Instance.GetStringByLanguage("GestionCom.TPV.CatalogueForm.Conditionnement", System.Globalization.CultureInfo.CurrentUICulture);

                br.Value.ListeValeursPossibles.AddRange(listeConditionnement);
            }

            return br;
        }

        /// <summary>
        /// Méthode de chargement d'un filtres catalogue pour les familles.
        /// </summary>
        /// <remarks>
        /// Mise en rapport des valeurs:
        /// - Mise en rapport des filtres et des valeurs récupérées avec les compositions des codes selon:
        ///     - l'identification de la valeur 
        ///     - l'évaluation de l'identification du site
        ///     - l'évaluation de l'identification du paramétrage
        /// </remarks>
        /// <param name="listeTPVCompositionCodes">La liste des compositions des codes pour le TPV</param>
        /// <param name="siteId">Le site utilisé.</param>
        /// <param name="dataProvider">Le fournisseur de données nécessaire.</param>
        /// <returns>Le filtres catalogue</returns>
        public static BusinessResult<FiltreCatalogue> ChargerFiltreFamille(List<TPVCompositionCode> listeTPVCompositionCodes, Guid? siteId, IFiltreCatalogueDataProvider dataProvider)
        {
            if (dataProvider == null)
                throw new ArgumentNullException("dataProvider");

            if (listeTPVCompositionCodes == null)
                throw new ArgumentNullException("listeTPVCompositionCodes");

            BusinessResult<FiltreCatalogue> br = new BusinessResult<FiltreCatalogue>()
            {
                Value = new FiltreCatalogue()
            };

            if (!siteId.IsNullOrEmpty())
            {
                br.Value.SiteId = siteId.Value;
            }

            List<ValeurFiltreCatalogue> listeFiltreFamille = null;
            BusinessResult<List<FamArt>> brListeFamArt = dataProvider.DonnerListeFamArt();
            br.Merge(brListeFamArt);

            if (br.IsSuccess && brListeFamArt.Value != null)
            {
                listeFiltreFamille = new List<ValeurFiltreCatalogue>();

                int i = 1;
                foreach (FamArt famille in brListeFamArt.Value)
                {
                    TPVCompositionCode composition = listeTPVCompositionCodes.FirstOrDefault(t => t.Id.IsEqual(famille.Id) && t.TPVParamGenCaisseSiteId.IsEqual(siteId));

                    // This initial order is always overwritten below, either by the configured
                    // order or by count plus counter.
                    ValeurFiltreCatalogue valeur = new ValeurFiltreCatalogue
                    {
                        Id = famille.Id,
                        Code = famille.Code,
                        Libelle = famille.Libelle,
                        Ordre = listeFiltreFamille.Count + 1
                    };

                    if (composition != null)
                    {
                        valeur.Ordre = composition.Ordre;
                        valeur.Couleur = composition.Couleur;
                    }
                    else
                    {
                        // Same numbering as the other loaders: with 12 families the first family
                        // without a composition gets 13, then 14 and so on.
                        valeur.Ordre = brListeFamArt.Value.Count + i;
                        i++;
                        valeur.Couleur = TPVCst.CouleurParDefautFiltreCatalogue;
                    }

                    listeFiltreFamille.Add(valeur);
                }

                br.Value.TypeFiltre = ProduitCst.CompoCodeNotion.Famille;
                br.Value.Libelle = ApplicationResources.Instance.GetStringByLanguage("GestionCom.TPV.CatalogueForm.Famille", System.Globalization.CultureInfo.CurrentUICulture);

                br.Value.ListeValeursPossibles.AddRange(listeFiltreFamille);
            }

            return br;
        }

        /// <summary>
        /// Méthode de chargement d'un filtres catalogue pour les emballages.
        /// </summary>
        /// <remarks>
        /// Mise en rapport des valeurs:
        /// - Mise en rapport des filtres et des valeurs récupérées avec les compositions des codes selon:
        ///     - l'identification de la valeur 
        ///     - l'évaluation de l'identification du site
        ///     - l'évaluation de l'identification du paramétrage
        /// </remarks>
        /// <param name="listeTPVCompositionCodes">La liste des compositions des code pour le TPV, l'évaluation permet de recupérer les informations de présentation.</param>
        /// <param name="siteId">Le site.</param>
        /// <param name="dataProvider">Le fournisseur de donnée utilisé pour récupérer des données en base.</param>
        /// <returns>Le filtre.</returns>
        private static BusinessResult<FiltreCatalogue> ChargerFiltreEmballage(List<TPVCompositionCode> listeTPVCompositionCodes, Guid? siteId, IFiltreCatalogueDataProvider dataProvider)
        {
            BusinessResult<FiltreCatalogue> br = new BusinessResult<FiltreCatalogue> { Value = new FiltreCatalogue() };

            if (!siteId.IsNullOrEmpty())
            {
                br.Value.SiteId = siteId.Value;
            }

            List<ValeurFiltreCatalogue> listeEmballage = null;
            BusinessResult<List<Emballage>> brEmballage = dataProvider.DonnerListeEmballage();
            br.Merge(brEmballage);

            if (br.IsSuccess && brEmballage.Value != null)
            {
                listeEmballage = new List<ValeurFiltreCatalogue>();

                int i = 1;
                foreach (Emballage emballage in brEmballage.Value)
                {
                    TPVCompositionCode composition = listeTPVCompositionCodes.FirstOrDefault(t => t.Id.IsEqual(emballage.Id) && t.TPVParamGenCaisseSiteId.IsEqual(siteId));

                    ValeurFiltreCatalogue valeur = new ValeurFiltreCatalogue
                    {
                        Id = emballage.Id,
                        Code = emballage.Code,
                        Libelle = emballage.LibCourt,
                        Ordre = listeEmballage.Count + 1
                    };

                    if (composition != null)
                    {
                        valeur.Ordre = composition.Ordre;
                        valeur.Couleur = composition.Couleur;
                    }
                    else
                    {
                        valeur.Ordre = brEmballage.Value.Count + i;
                        i++;
                        valeur.Couleur = TPVCst.CouleurParDefautFiltreCatalogue;
                    }

                    listeEmballage.Add(valeur);
                }

                br.Value.TypeFiltre = ProduitCst.CompoCodeNotion.Emballage;
                br.Value.Libelle = ApplicationResources.Instance.GetStringByLanguage("GestionCom.TPV.CatalogueForm.Emballage", System.Globalization.CultureInfo.CurrentUICulture);
                br.Value.ListeValeursPossibles.AddRange(listeEmballage);
            }

            return br;
        }

        /// <summary>
        /// Méthode de chargement d'un filtre catalogue pour les cuvées.
        /// </summary>
        /// <remarks>
        /// Mise en rapport des valeurs:
        /// - Mise en rapport des filtres et des valeurs récupérées avec les compositions des codes selon:
        ///     - l'identification de la valeur 
        ///     - l'évaluation de l'identification du site
        ///     - l'évaluation de l'identification du paramétrage
        /// </remarks>
        /// <param name="listeTPVCompositionCodes">La liste des compositions des code pour le TPV</param>
        /// <param name="siteId">Le site utilisé.</param>
        /// <param name="dataProvider">Le fournisseur de données nécessaire.</param>
        /// <returns>Le filtres catalogue</returns>
        private static BusinessResult<FiltreCatalogue> ChargerFiltreCuvee(List<TPVCompositionCode> listeTPVCompositionCodes, Guid? siteId, IFiltreCatalogueDataProvider dataProvider)
        {
            BusinessResult<FiltreCatalogue> br = new BusinessResult<FiltreCatalogue> {Value = new FiltreCatalogue()};

            if (!siteId.IsNullOrEmpty())
            {
                br.Value.SiteId = siteId.Value;
            }

            List<ValeurFiltreCatalogue> listeFiltreCuvee = null; 
            BusinessResult<List<Cuvee>> brListeCuvee = dataProvider.DonnerListeCuvee();
            br.Merge(brListeCuvee);

            if (br.IsSuccess && brListeCuvee.Value != null)
            {
                listeFiltreCuvee = new List<ValeurFiltreCatalogue>();

                int i = 1;
                foreach (Cuvee cuvee in brListeCuvee.Value)
                {
                    TPVCompositionCode composition = listeTPVCompositionCodes.FirstOrDefault(t => t.Id.IsEqual(cuvee.Id) && t.TPVParamGenCaisseSiteId.IsEqual(siteId));

                    ValeurFiltreCatalogue valeur = new ValeurFiltreCatalogue
                    {
                        Id = cuvee.Id,
                        Code = cuvee.Code,
                        Libelle = cuvee.Libelle,
                        Ordre = listeFiltreCuvee.Count + 1
                    };

                    if (composition != null)
                    {
                        valeur.Ordre = composition.Ordre;
                        valeur.Couleur = composition.Couleur;
                    }
                    else
                    {
                        valeur.Ordre = brListeCuvee.Value.Count + i;
                        i++;
                        valeur.Couleur = TPVCst.CouleurParDefautFiltreCatalogue;
                    }

                    listeFiltreCuvee.Add(valeur);
                }

                br.Value.TypeFiltre = ProduitCst.CompoCodeNotion.Cuvee;

                // The cuvée filter title comes from the stored cuvée notion, unlike the other
                // loaders which take a resource string; on failure the title stays unset.
                BusinessResult<NotionCuvee> brNotionCuvee = dataProvider.DonnerNotionCuvee();
                br.Merge(brNotionCuvee);

                if (br.IsSuccess && brNotionCuvee.Value != null)
                {
                    br.Value.Libelle = brNotionCuvee.Value.Libelle;
                }

                br.Value.ListeValeursPossibles.AddRange(listeFiltreCuvee);
            }

            return br;
        }

        /// <summary>
        /// Méthode de chargement d'une liste de filtres catalogue à partir de la liste de caractéristiques de produits récupérées en fonctionne d'une liste de code composé, de la liste des compositions de code pour TPV et du site.
        /// </summary>
        /// <param name="listeCompoCodeElement">La liste des code composé du paramétrage.</param>
        /// <param name="listeParamGenCaisse">La liste des paramétrages pour le TPV.</param>
        /// <param name="listeCompo">La liste de compisition des codes pour le TPV </param>
        /// <param name="dataProvider">Le fournisseur de données.</param>
        /// <returns>La liste des filtres catalogue.</returns>
        public static BusinessResult<List<FiltreCatalogue>> ChargerFiltresDelphi(List<CompoCodeElement> listeCompoCodeElement, IEnumerable<ParamGenCaisse> listeParamGenCaisse,List<TPVCompositionCode> listeCompo, IFiltreCatalogueDataProvider dataProvider)
        {
            Requires.NotNull(listeCompoCodeElement, "listeCompoCodeElement");
            Requires.NotNull(dataProvider, "dataProvider");
            Requires.NotNull(listeParamGenCaisse, "listeParamGenCaisse");
            
            BusinessResult<List<FiltreCatalogue>> br = new BusinessResult<List<FiltreCatalogue>>();
            List<FiltreCatalogue> listeFiltreCatalogue = new List<FiltreCatalogue>();
            br.Value = listeFiltreCatalogue;

            foreach (CompoCodeElement cce in listeCompoCodeElement)   
            {
                // These five types have their own loaders, so only other types are turned into
                // filters from product characteristics.
                if ((cce.TypeElt != ProduitCst.CompoCodeNotion.Cuvee) &&
                    (cce.TypeElt != ProduitCst.CompoCodeNotion.Famille) &&
                    (cce.TypeElt != ProduitCst.CompoCodeNotion.Emballage) &&
                    (cce.TypeElt != ProduitCst.CompoCodeNotion.Conditionnement) &&
                    (cce.TypeElt != ProduitCst.CompoCodeNotion.Millesime))
                {
                    BusinessResult<IEnumerable<ProduitCarac>> brListeProdCar = dataProvider.DonnerListeProduitCaracSuivantNotion(cce.TypeElt);
                    br.Merge(brListeProdCar);

                    if (br.IsSuccess)
                    {
                        // If the provider returns a null value the list stays null and the null
                        // test below skips it.
                        List<ProduitCarac> listeProdCarac = brListeProdCar.Value != null ? brListeProdCar.Value.ToList() : null;

                        if (listeProdCarac != null)
                        {
                            // One filter per till setting is produced for each characteristic
                            // type, each matched against that setting's site.
                            foreach (ParamGenCaisse param in listeParamGenCaisse)
                            {
                                FiltreCatalogue caracFiltreCat = TransformerListeProduitCaracEnFiltreCatalogue(listeProdCarac,listeCompo, new Guid?(param.SiteId));
                                caracFiltreCat.TypeFiltre = cce.TypeElt;
                                caracFiltreCat.Libelle = cce.Libelle;
                                listeFiltreCatalogue.Add(caracFiltreCat);
                            }
                            br.Value = listeFiltreCatalogue;
                        }
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Méthode de transfomation d'une liste de caractéristique de produit en filtre
        /// Les filtres sont rapprochés des compositions de codes pour TPV, et selon le site émetteur.
        /// Si il n'y à pas de compositions de codes il n'y à pas de type filtre, il faut compléter en amont le filtre catalogue avec le type filtre.
        /// Il y à récupération des information de présentation:
        ///  - ordre des valeurs possibles
        /// </summary>
        /// <param name="listeProduitCarac">Liste des caractéristiques de produit.</param>
        /// <param name="listeTPVCompositionCodes">Liste des compositions de code du paramétrage TPV.</param>
        /// <param name="siteId">Site emetteur.</param>
        /// <returns>Un filtre.</returns>
        public static FiltreCatalogue TransformerListeProduitCaracEnFiltreCatalogue(IEnumerable<ProduitCarac> listeProduitCarac,List<TPVCompositionCode> listeTPVCompositionCodes, Guid? siteId)
        {
            Requires.NotNull(listeProduitCarac, "listeProduitCarac");

            FiltreCatalogue newFiltreCatalogue = new FiltreCatalogue();

            if (!siteId.IsNullOrEmpty())
            {
                newFiltreCatalogue.SiteId = siteId.Value;
            }

            TPVCompositionCode composition = null;

            int i = 1;
            // When the list is null or empty maxOrdre stays 0, so unmatched values are numbered 1,
            // 2, 3 in input order; with compositions whose highest Ordre is 7 they get 8, 9, 10
            // and so sort after every configured value.
            int maxOrdre = listeTPVCompositionCodes.IsNullOrEmpty() ? 0 : listeTPVCompositionCodes.Max(v => v.Ordre);
            // This check runs after listeTPVCompositionCodes is already used above; for null input
            // the Max line is skipped and the throw happens here.
            Requires.NotNull(listeTPVCompositionCodes, "listeTPVCompositionCodes");
            foreach (ProduitCarac produitCarac in listeProduitCarac)
            {
                // A value is first matched to a till composition by Id for this site, then by code
                // (case ignored) and object type for the same site, so a characteristic whose Id
                // changed can still find its order and colour.
                composition = listeTPVCompositionCodes.FirstOrDefault(t => t.Id.IsEqual(produitCarac.Id) && t.TPVParamGenCaisseSiteId.IsEqual(siteId));

                if (composition == null)
                {
                    composition = listeTPVCompositionCodes.FirstOrDefault(t => String.Equals(t.Code, produitCarac.Code, StringComparison.OrdinalIgnoreCase) && (t.Objet == produitCarac.Objet) && t.TPVParamGenCaisseSiteId.IsEqual(siteId) );
                }

                ValeurFiltreCatalogue valeur = new ValeurFiltreCatalogue
                {
                    Id = produitCarac.Id.IsNullOrEmpty() ? Guid.NewGuid() : produitCarac.Id,
                    Code = produitCarac.Code,
                    Libelle = String.IsNullOrWhiteSpace(produitCarac.Libelle) ? produitCarac.Code : produitCarac.Libelle,
                    CodePrec = produitCarac.CodePrec
                };

                if (composition != null)
                {
                    valeur.Ordre = composition.Ordre;
                    valeur.Couleur = composition.Couleur;
                }
                else
                {
                    valeur.Ordre = maxOrdre + i;
                    i++;
                    valeur.Couleur = TPVCst.CouleurParDefautFiltreCatalogue;
                }

                newFiltreCatalogue.ListeValeursPossibles.Add(valeur);
            }

            return newFiltreCatalogue;
        }

        /// <summary>
        /// Méthode de création d'une éventuelle nouvelle liste de filtres catalogue en tenant compte de la liste des compositions de codes pour TPV, du site utilisé et du fournisseurs de données.
        /// En cas de nouvelles caractéristiques de produit il y a création des filtres catalogue associés.
        /// Il y à récupération des information de présentation:
        ///  - ordre des valeurs possibles
        ///  - couleurs des valeurs possibles
        /// </summary>
        /// <param name="siteId">Le site utilisé</param>
        /// <param name="dataProvider">Le fournisseur de données</param>
        /// <returns>La liste des nouveaux filtres.</returns>
        public static BusinessResult<IEnumerable<FiltreCatalogue>> ChargerNouveauParametrage(Guid siteId, IFiltreCatalogueDataProvider dataProvider)
        {
            Requires.NotNull(dataProvider, "dataProvider");

            BusinessResult<IEnumerable<FiltreCatalogue>> br = new BusinessResult<IEnumerable<FiltreCatalogue>>();
            List<FiltreCatalogue> listeFiltreCatalogue = new List<FiltreCatalogue>();

            BusinessResult<List<CompoCodeElement>> brListeCompoCodeElement = dataProvider.DonnerCompositionCode();
            br.Merge(brListeCompoCodeElement);

            BusinessResult<List<TPVCompositionCode>> brListeTPVCompositionCodes = dataProvider.DonnerTPVCompositionCode();
            br.Merge(brListeTPVCompositionCodes);

            List<FiltreCatalogue> listeFiltresCode = new List<FiltreCatalogue>();
            // Rechercher les caractéristiques de produit et les transformer en filtres catalogue
            foreach (CompoCodeElement cce in brListeCompoCodeElement.Value)
            {
                if ((cce.TypeElt != ProduitCst.CompoCodeNotion.Cuvee) &&
                    (cce.TypeElt != ProduitCst.CompoCodeNotion.Famille) &&
                    (cce.TypeElt != ProduitCst.CompoCodeNotion.Emballage) &&
                    (cce.TypeElt != ProduitCst.CompoCodeNotion.Conditionnement) &&
                    (cce.TypeElt != ProduitCst.CompoCodeNotion.Millesime))
                {
                    BusinessResult<IEnumerable<ProduitCarac>> brListeProdCar = dataProvider.DonnerListeProduitCaracSuivantNotion(cce.TypeElt);
                    br.Merge(brListeProdCar);

                    if (br.IsSuccess && brListeProdCar.Value != null)
                    {
                        FiltreCatalogue caracFiltreCat = TransformerListeProduitCaracEnFiltreCatalogue(brListeProdCar.Value, brListeTPVCompositionCodes.Value ,new Guid?(siteId));
                        caracFiltreCat.TypeFiltre = cce.TypeElt;
                        caracFiltreCat.Libelle = cce.Libelle;
                        listeFiltresCode.Add(caracFiltreCat);
                    }
                }
            }

            // Rechercher les filtres catalogue à partir codes composés
            BusinessResult<List<FiltreCatalogue>> brListeFiltresCatalogue = ChargerFiltreCataloguePourFiltresNet(brListeCompoCodeElement.Value, brListeTPVCompositionCodes.Value,listeFiltresCode, new Guid?(siteId), dataProvider);
            br.Merge(brListeFiltresCatalogue);

            if (br.IsSuccess)
            {
                listeFiltreCatalogue.AddRange(brListeFiltresCatalogue.Value);
            }

            // Rechercher le filtre famille pour les boutons produits sans caractéristique de produit.
            BusinessResult <FiltreCatalogue> brFamille = ChargerFiltreFamille(brListeTPVCompositionCodes.Value, new Guid?(siteId), dataProvider);
            br.Merge(brFamille);

            // The family filter is added whatever the result's success, as its value is never
            // null.
            if (brFamille.Value != null)
            {
                listeFiltreCatalogue.Add(brFamille.Value);
            }

            br.Value = listeFiltreCatalogue;
            return br;
        }

        /// <summary>
        /// Synchronise les modes de règlements du paramétrage caisse avec ceux existant dans la table ModeReglement
        /// </summary>
        /// <param name="parametrageTPV">Paramétrage de la caisse contenant les modes de règlements à synchroniser</param>
        /// <param name="listeModesReglements">List des modes de règlements déja synchroniser</param>
        /// <returns>Vrai si il y a eu des modifications sur le parametrageTPV</returns>
        public static bool SynchroniserModesReglements(ParamGenCaisse parametrageTPV, IEnumerable<ModeReglement> listeModesReglements)
        {
            Requires.NotNull(parametrageTPV, "parametrageTPV");

            //Recupere la liste des la liste passe en parametre uniquement les modes des reglements de type TPV (REGLEMENTCst.EnumTypeReglement.Espèce)
            var modesReglementsTPV = listeModesReglements.Where(item => item.TypeReglement == ReglementCst.TypeReglementEnum.Especes);
            bool enModification = false;

            foreach (var modeReglement in modesReglementsTPV)
            {
                // Recherche le code mode reglement TPV correspondant au mode reglement de model dans le paramArticle
                int index = parametrageTPV.ModesReglements.FindIndex(mr => string.Equals(mr.Code, modeReglement.Code, StringComparison.Ordinal));

                // Si le code du mode de reglement existe on met a jour le mode de reglements de la liste le ParametrageTPV a partir de l'index trouvé
                if (index > -1)
                {
                    // On priviligie le mode reglement du paramétrage caisse pour l'icon et son type de comptibilisation.
                    string iconeCodeCaisse = parametrageTPV.ModesReglements[index].CodeIcone;
                    TPVCst.TypeComptabilisationEnum typeComptabilisationCaisse = parametrageTPV.ModesReglements[index].TypeComptabilisation;

                    // On met à jour toutes les informations du mode reglement
                    parametrageTPV.ModesReglements[index] = modeReglement;

                    // On set l'icon et le TypeComptabilisation exactement comme il ont été défini dans le paramétrage caisse, car il serait incoérent de changer d'icon 
                    // comme changer de manière de comptabiliser simplement en ajustant le paramétrage dans GestionCom.NET.
                    parametrageTPV.ModesReglements[index].CodeIcone = iconeCodeCaisse;
                    parametrageTPV.ModesReglements[index].TypeComptabilisation = typeComptabilisationCaisse;
                    // The flag is raised for every matched code, even if nothing differs, so true
                    // means "a match was found" rather than "a value changed".
                    enModification = true;
                }
            }

            return enModification;
        }

        private static bool EstCategorieTarifaireObligatoire(ParamGenCaisse paramGenCaisse)
        {
            Requires.NotNull(paramGenCaisse, "paramGenCaisse");

            return paramGenCaisse.TypeCategTarifaire == TPVCst.TypeCategTarifaireEnum.UniqueTPV;
        }

        /// <summary>
        /// Méthode de validation du code catégorie de tarif d'un point de vente
        /// </summary>
        /// <param name="paramGenCaisse">Le paramétrage a contrôler</param>
        /// <returns>Résultat du contrôle</returns>
        public static BusinessResult ControlerCategorieTarifaire(ParamGenCaisse paramGenCaisse)
        {
            Requires.NotNull(paramGenCaisse, "paramGenCaisse");

            BusinessResult br = new BusinessResult();

            // A price category code is needed only when the till uses a single price category; an
            // empty string and null both fail.
            if (EstCategorieTarifaireObligatoire(paramGenCaisse) && string.IsNullOrEmpty(paramGenCaisse.CategTarifaireCode))
            {
                //Catégorie Tarifaire obligatoire pour ce point de vente
                br.AddError(() => paramGenCaisse.CategTarifaireCode, 
                    BusinessErrorKindsGestionCom.ParamGenCaisse.CategorieTarifaireObligatoire, 
                    BusinessErrorResGestionCom.ParamGenCaisse.CategorieTarifaireObligatoire);
            }
            return br;
        }
    }
}
