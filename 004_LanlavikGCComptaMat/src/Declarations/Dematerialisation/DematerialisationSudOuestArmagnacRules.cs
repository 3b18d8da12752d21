using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.SudOuestArmagnac;
using Lanlavik.GC.ComptaMat.Parametre;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Règles de démat SUD OUEST / ARMAGNAC.
    /// </summary>
    public static class DematerialisationSudOuestArmagnacRules
    {
        /// <summary>
        /// Permet de renvoyer un DRMDematVinAlcActualys en fonction du VinAlc.
        /// </summary>
        /// <param name="vinAlc">Le PS.</param>
        /// <param name="iteration">L'iteration concernée.</param>
        /// <param name="entrepotFiscal">L'entrepôt fiscal.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données pour les propriétaires viticoles.</param>
        /// <returns>L'objet DRMDematVinAlcActualys correspondant au VinAlc fourni.</returns>
        public static BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(VinAlc vinAlc, DRMBalanceIterationBALAN iteration, EntrFisc entrepotFiscal, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Only vinAlc, iteration and the data provider are checked here; entrepotFiscal is
            // checked later, and only on the code INAO path that reaches DonnerComplementVinAlc.
            Requires.NotNull(vinAlc, "vinAlc");
            Requires.NotNull(iteration, "iteration");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            BusinessResult<DRMDematVinAlcActualys> result = new BusinessResult<DRMDematVinAlcActualys>();

            // Si c'est un PS provenant d'Actualys, on identifie celui-ci par le code INAO, renseigné depuis Actualys.

            if (DematerialisationActualysRules.EstVinAlcIdentifieParCodeINAO(vinAlc.DematLibelleFiscal) && !string.IsNullOrEmpty(vinAlc.DematCodeINAO))
            {
                string codeINAOVinAlc = vinAlc.DematCodeINAO;

                // 1B610Z et 1S610Z = se mappent sur Flocs, en fonction des couleurs.

                if (string.Equals(codeINAOVinAlc, DRMDematSudOuestArmagnacCst.CodeInao.CodeInao1B610Z, StringComparison.OrdinalIgnoreCase))
                {
                    result.Value = DonnerLibelleFiscalDRMDematVinAlcActualysPourFloc();
                    result.Value.LibelleComplet = DRMDematSudOuestArmagnacCst.LibelleVinAlc.FlocGascogneBlanc;
                }
                else if (string.Equals(codeINAOVinAlc, DRMDematSudOuestArmagnacCst.CodeInao.CodeInao1S610Z, StringComparison.OrdinalIgnoreCase))
                {
                    result.Value = DonnerLibelleFiscalDRMDematVinAlcActualysPourFloc();
                    result.Value.LibelleComplet = DRMDematSudOuestArmagnacCst.LibelleVinAlc.FlocGascogneRose;
                }

                // Sinon, on identifie par le code INAO via méthode Actualys standard.
                else
                {
                    result = DonnerDRMDematVinAlcActualys(vinAlc, iteration, entrepotFiscal, fournisseurDonnees, codeINAOVinAlc);
                }
            }

            // Si c'est un PS provenant d'Actualys mais que le code INAO est un 'faux' code attribué aux contenants Alcool / spiritueux, 
            // alors on renseigne la valeur en fonction des matières premières associées.
            // Également, si le mouvement est associée à un contexte 'alcool', on récupère uniquement les matières premières, sans aucune indication du contenant.

            else if (DematerialisationActualysRules.EstVinAlcContexteAlcool(vinAlc.DematLibelleFiscal) && string.Equals(iteration.TypeContenant, ParametreCst.TypeContenant.Alcool.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                string libelleFiscauxAlcool = VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal);
                result = DonnerDRMDematAutreProduitActualys(vinAlc, libelleFiscauxAlcool, fournisseurDonnees);
            }

            // Sinon, c'est un mouvement issu d'Actualys.

            else
            {
                // Every other product is looked up by its own fiscal label.
                result = DonnerDRMDematAutreProduitActualys(vinAlc, vinAlc.DematLibelleFiscal, fournisseurDonnees);
            }

            return result;
        }

        /// <summary>
        /// Permet de renvoyer le libelle fiscal DRMDematVinAlcActualys pour les vins F.L.O.C.S.
        /// </summary>
        /// <returns>Le libelle fiscal DRMDematVinAlcActualys pour les vins F.L.O.C.S.</returns>
        private static DRMDematVinAlcActualys DonnerLibelleFiscalDRMDematVinAlcActualysPourFloc()
        {
            return new DRMDematVinAlcActualys 
            {
                Id = VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18
            };
        }

        /// <summary>
        /// Permet de renvoyer un DRMDematVinAlcActualys en fonction du VinAlc et du code INAO.
        /// </summary>
        /// <param name="vinAlc">Le PS.</param>
        /// <param name="iteration">L'iteration concernée.</param>
        /// <param name="entrepotFiscal">L'entrepôt fiscal.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données pour les propriétaires viticoles.</param>
        /// <param name="codeINAOActualys">Code INAO du mouvement</param>
        /// <returns>L'objet DRMDematVinAlcActualys correspondant au VinAlc fourni.</returns>
        private static BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(VinAlc vinAlc, DRMBalanceIterationBALAN iteration, EntrFisc entrepotFiscal, IDematerialisationManagerDataProvider fournisseurDonnees, string codeINAOActualys)
        {
            BusinessResult<DRMDematVinAlcActualys> result = new BusinessResult<DRMDematVinAlcActualys>();

            // Code INAO commençant par '4' : vins sans IG
            if (codeINAOActualys.StartsWith("4", StringComparison.OrdinalIgnoreCase))
            {
                // Codes starting with '4' are replaced by a code derived from the product itself,
                // and every lookup below uses that replacement. The similarity lookup at the end
                // is the exception: it reads vinAlc.DematCodeINAO directly.
                codeINAOActualys = DematerialisationActualysRules.DonnerCodeINAOPourVinSansIG(vinAlc);
            }

            // Récupère les informations du vin via le code INAO
            BusinessResult<DRMDematVinAlcActualys> resultInfosInterpros = fournisseurDonnees.DonnerVinAlcActualys(ParametreCst.TypeDRMPortailDemat.Actualys, codeINAOActualys);

            result.Merge(resultInfosInterpros);

            // Si on ne trouve pas le code INAO, on peut essayer par le début du code devant obligatoirement faire 5 caractères
            if (resultInfosInterpros.Value == null)
            {
                // The prefix fallback runs only when the code is at least 5 characters long. A
                // shorter code that misses the exact lookup leaves Value null, and no complement
                // is added.
                if (!string.IsNullOrEmpty(codeINAOActualys) && codeINAOActualys.Length >= 5)
                {
                    // An empty prefix makes this helper return a new, empty object rather than
                    // null. The caller then treats that as a hit and copies an item with no Id and
                    // no Appellation.
                    resultInfosInterpros = DonnerVinAlcActualysCodeCommencePar(vinAlc, fournisseurDonnees);

                    result.Merge(resultInfosInterpros);

                    // Si on ne trouve toujours pas le code INAO, on peut rechercher par similitude (les 3 premiers caractères) afin d'afficher le libellé complet du vin
                    if (resultInfosInterpros.Value == null)
                    {
                        // This is the last resort. It does not give a product mapping: the Id is
                        // the product's own fiscal label, and only the variant's label is used as
                        // the complement.
                        BusinessResult<DRMDematCodeINAO> resulInfoINAO = fournisseurDonnees.DonnerInformationVarianteInao(vinAlc.DematCodeINAO);

                        result.Merge(resulInfoINAO);

                        if (resulInfoINAO.Value != null)
                        {
                            result.Value = new DRMDematVinAlcActualys
                            {
                                Id = vinAlc.DematLibelleFiscal,
                                Complement = resulInfoINAO.Value.Libelle
                            };
                        }
                    }
                    else
                    {
                        // A deep copy is taken so that setting Complement below edits this result,
                        // not the object handed back by the provider.
                        result.Value = CloneableManager.DeepCopy(resultInfosInterpros.Value);
                    }
                }
            }
            else
            {
                result.Value = CloneableManager.DeepCopy(resultInfosInterpros.Value);
            }

            // A complement is looked up only when the matched item carries an appellation. The
            // similarity fallback never sets one, so its complement is never overwritten.
            if (result.Value != null && !string.IsNullOrEmpty(result.Value.Appellation))
            {
                BusinessResult<string> resultComplement = DonnerComplementVinAlc(vinAlc, result.Value.Appellation, fournisseurDonnees, iteration, entrepotFiscal);
                result.Merge(resultComplement);

                // The complement is replaced only by a non-empty successful value. This keeps any
                // complement already set by the similarity fallback.
                if (resultComplement.IsSuccess && !string.IsNullOrEmpty(resultComplement.Value))
                {
                    result.Value.Complement = resultComplement.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode permettant de recupérer un VinAlcActualys dont le code commence par un certain code.
        /// </summary>
        /// <param name="vinAlc">Le VinAlc à vérifier.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données permettant de savoir si le vin fourni existe chez les propriétaires viticoles.</param>
        private static BusinessResult<DRMDematVinAlcActualys> DonnerVinAlcActualysCodeCommencePar(VinAlc vinAlc, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            BusinessResult<DRMDematVinAlcActualys> result = new BusinessResult<DRMDematVinAlcActualys>();
            result.Value = new DRMDematVinAlcActualys();

            string codeINAOCommencePar = DematerialisationActualysRules.DonnerCodeINAOCommencePar(vinAlc.DematCodeINAO);

            if (!string.IsNullOrEmpty(codeINAOCommencePar))
            {
                result = fournisseurDonnees.DonnerVinAlcActualys(ParametreCst.TypeDRMPortailDemat.Actualys, codeINAOCommencePar);
            }

            return result;
        }

        /// <summary>
        /// Permet de renvoyer le complément à afficher pour un PS.
        /// </summary>
        /// <param name="vinAlc">Le PS fourni.</param>
        /// <param name="appellationVA">Le code appellation de DCV.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données pour les propriétaires viticoles.</param>
        /// <param name="iteration">L'iteration.</param>
        /// <param name="entrepotFiscal">L'entrepôt fiscal.</param>
        public static BusinessResult<string> DonnerComplementVinAlc(VinAlc vinAlc, string appellationVA, IDematerialisationManagerDataProvider fournisseurDonnees, DRMBalanceIterationBALAN iteration, EntrFisc entrepotFiscal)
        {
            Requires.NotNull(vinAlc, "vinAlc");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Requires.NotNull(entrepotFiscal, "entrepotFiscal");
            Requires.NotNull(iteration, "iteration");

            BusinessResult<string> result = new BusinessResult<string>();

            // La première chose a vérifier est que si le code appellation Actualys, qu'il n'est pas le même que le code appellation DCV 

            string appellationDCV = appellationVA;

            if (!appellationVA.IsNullOrEmpty())
            {
                // Diacritics are removed and the text is upper-cased with the invariant culture.
                // This lets the appellation constants and the Contains test below match regardless
                // of accents or case. A null or empty appellation is kept as is, and both blocks
                // below then skip.
                appellationDCV = StringHelperGc.NettoyerDiacritique(appellationVA).ToUpper(CultureInfo.InvariantCulture);
            }

            // Si le code appellation est ok, on tente de remonter un complement lorsqu'il n'y a pas de code INAO pour chaque appellation ci-dessous       

            if (!appellationDCV.IsNullOrEmpty() && vinAlc.InaoDenominationId.HasValue)
            {
                if (string.Equals(appellationDCV, DRMDematSudOuestArmagnacCst.Appellation.Ariege, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(appellationDCV, DRMDematSudOuestArmagnacCst.Appellation.CotesduLot, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(appellationDCV, DRMDematSudOuestArmagnacCst.Appellation.CotesDeGascogne, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(appellationDCV, DRMDematSudOuestArmagnacCst.Appellation.CotesDuTarn, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(appellationDCV, DRMDematSudOuestArmagnacCst.Appellation.Landes, StringComparison.OrdinalIgnoreCase))
                {
                    // On récupère la dénomination du vin
                    BusinessResult<INAODenomination> resultDenomination = fournisseurDonnees.DonnerINAODenomination(vinAlc.InaoDenominationId.Value);

                    result.Merge(resultDenomination);

                    // The merged result is tested rather than resultDenomination, so any earlier
                    // merged failure also stops here. Returning early avoids dereferencing a
                    // missing denomination.
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    // Si le libellé contient le nom de l'appellation on le renvoit en complément, sinon on envoit vide
                    if (resultDenomination.Value.Libelle.Contains(appellationDCV))
                    {
                        // The appellation text is cut out of the denomination label and the
                        // remainder is trimmed. For a label "APPELLATION SUFFIXE" with appellation
                        // "APPELLATION", the complement is "SUFFIXE".
                        result.Value = resultDenomination.Value.Libelle.RemoveTextPatternOccurences(appellationDCV).Trim();
                    }
                }
            }

            // Même chose sauf que ici, on va marqué si c'est un vieux, soit avec a valeur 'VIEUX', soit avec la campagne pour les non millésimé et les autres sinon le millésime fourni.
            if (!appellationDCV.IsNullOrEmpty() && string.Equals(appellationDCV, DRMDematSudOuestArmagnacCst.Appellation.Cahors, StringComparison.OrdinalIgnoreCase))
            {
                // On récupère la date de début de campagne Actualys pour cet entrepôt fiscal
                BusinessResult<DateTime> resultDateCampagneActualys = fournisseurDonnees.DonnerDateDebutCampagneCourante(entrepotFiscal.Id);

                // The Cahors complement is computed after the denomination block. It overwrites
                // any value set there, although Cahors is not among the appellations that block
                // handles.
                if (resultDateCampagneActualys.IsSuccess)
                {
                    DateTime debutCampagneActualys = resultDateCampagneActualys.Value;

                    // Si le millésime est compris entre la date de la campagne courante et 4 années antérieures et différent de 9999, on renvoi le millésime
                    // Sinon, on renvoi la campagne actuelle si le millésime est égal à 0 ou 9999 (non millésimé ou sans info de millésime)
                    // Sinon, on renvoi 'VIEUX'
                    int millesimeVinAlc = 0;

                    // Worked example with a campaign starting in 2023, so the floor is 2019:
                    // "2021" returns "2021", "2017" returns Vieux, and "0" or "9999" returns
                    // NonMillesime. A value that fails to parse leaves millesimeVinAlc at 0, so it
                    // also gets NonMillesime. The 9999 exclusion matters because 9999 would
                    // otherwise pass the lower bound.
                    if (int.TryParse(iteration.Millesime, out millesimeVinAlc) && millesimeVinAlc >= (debutCampagneActualys.Year - 4) && millesimeVinAlc != 9999)
                    {
                        // The original text is returned rather than the parsed number, so any
                        // leading zeros or spacing that TryParse accepted stay in the complement.
                        result.Value = iteration.Millesime;
                    }
                    else if (millesimeVinAlc == 0 || millesimeVinAlc == 9999)
                    {
                        result.Value = DRMDematSudOuestArmagnacCst.Complement.NonMillesime;
                    }
                    else
                    {
                        result.Value = DRMDematSudOuestArmagnacCst.Complement.Vieux;
                    }
                }

                // Merged after the branch so a failure to read the campaign date is still
                // reported. In that case Value stays unset and no vintage complement is produced.
                result.Merge(resultDateCampagneActualys);
            }

            return result;
        }

        /// <summary>
        /// Permet de construire un DRMDematVinAlcActualys en fonction d'un autre produit Actualys.
        /// </summary>
        /// <param name="vinAlc">Le VinAlc d'origine.</param>
        /// <param name="libFiscal">Le libellé fiscal d'origine.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>
        /// <returns>Le DRMDematVinAlcActualys correspondant au libellé fiscal.</returns>
        private static BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematAutreProduitActualys(VinAlc vinAlc, string libFiscal, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            BusinessResult<DRMDematVinAlcActualys> result = new BusinessResult<DRMDematVinAlcActualys>();

            // Récupère les informations du vinAlc via le libellé fiscal Actualys
            BusinessResult<DRMDematVinAlcActualys> resultDRMDematActualys = fournisseurDonnees.DonnerAutreProduitActualys(ParametreCst.TypeDRMPortailDemat.Actualys, libFiscal);

            result.Merge(resultDRMDematActualys);

            if (resultDRMDematActualys.Value != null)
            {
                // The copy is edited in place below: a colour is appended or the label is
                // replaced. Copying keeps those edits off the provider's object.
                result.Value = CloneableManager.DeepCopy(resultDRMDematActualys.Value);

                // Certains libellés fiscaux se distinguent par leurs couleurs,
                // on renseigne donc cette valeur à la fin du libellé complet si celle-ci est pertinente.
                if (string.Equals(libFiscal, VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(libFiscal, VinAlcLibelleFiscauxCst.AUTRES_PI_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VDNVDLAOPINF18, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VDNVDLAOPSUP18, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(libFiscal, VinAlcLibelleFiscauxCst.PETILLANTS_INF_8_5, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VTETRANGERS, StringComparison.OrdinalIgnoreCase))
                {
                    string couleur = DematerialisationActualysRules.DonnerLibelleCouleur(vinAlc.CouleurId);

                    if (!string.IsNullOrEmpty(couleur))
                    {
                        result.Value.LibelleComplet += " " + couleur;
                    }
                }
                else if (string.Equals(libFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18, StringComparison.OrdinalIgnoreCase) && VinAlcRules.EstArmagnac(vinAlc))
                {
                    // Appellation id 37 gets the ArmagnacBlanche label; every other Armagnac
                    // appellation gets the generic Armagnac label.
                    if (vinAlc.InaoAppelationId == 37)
                    {
                        result.Value.LibelleComplet = DRMDematSudOuestArmagnacCst.LibelleComplet.ArmagnacBlanche;
                    }
                    else
                    {
                        result.Value.LibelleComplet = DRMDematSudOuestArmagnacCst.LibelleComplet.Armagnac;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de renvoyer la centilisation d'un contenant.
        /// </summary>
        /// <param name="iteration">L'itération fournie.</param>
        /// <returns>La centilisation sous la forme de l'ID du contenant suivi de sa centilisation à l'unité appropriée.</returns>
        public static string DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            Requires.NotNull(iteration, "iteration");

            // La CAPSULE affiche la centilisation des bouteilles en cl, il faut donc multiplier par 100.
            double centilisationML = Convert.ToDouble(iteration.Centilisation);

            // 0 = Bouteille, 1 = Bib.
            if (iteration.TypeConditionnement == TypeConditionnementEnum.Bouteille)
            {
                // The value is held in litres, so bottles are scaled to centilitres: 0.75 becomes
                // "75 cl". A Bib keeps litres, so 3 gives "3 l". ToString() follows the current
                // culture, which decides the decimal separator for non-whole values.
                centilisationML *= 100;
                return DRMDematSudOuestArmagnacCst.Contenant.Bouteille + " " + centilisationML.ToString() + " cl";
            }
            else if (iteration.TypeConditionnement == TypeConditionnementEnum.BagInBox)
            {
                return DRMDematSudOuestArmagnacCst.Contenant.Bib + " " + centilisationML.ToString() + " l";
            }

            // Any other packaging type yields an empty string rather than a label.
            return string.Empty;
        }

        /// <summary>
        /// Méthode permettant de recupérer la certification lors de la conversion d'un produit dérivé vers un produit Actualys.
        /// </summary>
        /// <returns>La certification d'un produit dérivé.</returns>
        public static string DonnerCertificationProduitDerive()
        {
            return DRMDematSudOuestArmagnacCst.Certification.Autres;
        }

        /// <summary>
        /// Permet de renvoyer l'appellation d'un produit dérivé lors de sa conversion vers un produit Actualys.
        /// </summary>
        /// <param name="produitDerive">Le produit dérivé.</param>
        /// <returns>Le libellé d'une appellation d'un produit dérivé.</returns>
        public static string DonnerAppellationProduitDerive(string produitDerive)
        {
            // Null, empty or unmapped derived products give an empty string, and so do the two
            // methods below. Lie, Petillant and Medium are the only values these three mappings
            // cover.
            if (!String.IsNullOrEmpty(produitDerive))
            {
                // Si c'est une lie on mappe sur les Lies de Bourbes.
                if (produitDerive.Equals(ParametreCst.ProduitDerive.Lie.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DRMDematSudOuestArmagnacCst.AppellationPD.LiesBourbes;
                }
                else if (produitDerive.Equals(ParametreCst.ProduitDerive.Petillant.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                    produitDerive.Equals(ParametreCst.ProduitDerive.Medium.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DRMDematSudOuestArmagnacCst.AppellationPD.DPLC;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Permet de renvoyer la couleur d'un produit dérivé lors de sa conversion vers un produit Actualys.
        /// </summary>
        /// <param name="produitDerive">L'identifiant du produit dérivé.</param>
        /// <returns>Le code couleur correspondant au produit dérivé.</returns>
        public static string DonnerCouleurProduitDerive(string produitDerive)
        {
            if (!String.IsNullOrEmpty(produitDerive))
            {
                // Lie has no colour mapping, so it returns empty here while still getting an
                // appellation and a label.
                if (produitDerive.Equals(ParametreCst.ProduitDerive.Petillant.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return ParametreCst.CouleurCode.Blanc;
                }
                else if (produitDerive.Equals(ParametreCst.ProduitDerive.Medium.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return ParametreCst.CouleurCode.Rouge;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Permet de renvoyer le libelle complet d'un produit dérivé lors de sa conversion vers un produit Actualys.
        /// </summary>
        /// <param name="produitDerive">L'identifiant du produit dérivé.</param>
        /// <returns>Le libellé complet correspondant au produit dérivé.</returns>
        public static string DonnerLibelleCompletProduitDerive(string produitDerive)
        {
            if (!String.IsNullOrEmpty(produitDerive))
            {
                if (produitDerive.Equals(ParametreCst.ProduitDerive.Lie.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DRMDematSudOuestArmagnacCst.LibellePD.LiesBourbes;
                }
                else if (produitDerive.Equals(ParametreCst.ProduitDerive.Petillant.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DRMDematSudOuestArmagnacCst.LibellePD.DPLCBlanc;
                }
                else if (produitDerive.Equals(ParametreCst.ProduitDerive.Medium.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DRMDematSudOuestArmagnacCst.LibellePD.DPLCRouge;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Permet de renvoyer le type de mouvement.
        /// </summary>
        /// <param name="iteration">L'iteration fournie.</param>
        /// <returns>Le type de mouvement correspondant à l'iteration fournie.</returns>
        public static string DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");

            // A suspension fiscale
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                // Entrée
                if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtEntreeSuspVinAlc(iteration);
                }

                // Sortie
                else if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtSortieSuspVinAlc(iteration);
                }
            }

            // A acquitté
            else
            {
                // Entrée
                if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtEntreeAcqVinAlc(iteration);
                }

                // Sortie
                else if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtSortieAcqVinAlc(iteration);
                }
            }

            // Aucun.
            iteration.CodeBalise = CodeBaliseEnum.CBVL;
            return string.Empty;
        }

        /// <summary>
        /// Permet de renvoyer le type de mouvement des produits dérivés.
        /// </summary>
        /// <param name="iteration">L'iteration fournie.</param>
        /// <returns>Le type de mouvement correspondant à l'iteration fournie.</returns>
        public static string DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration, bool estMvtRecolte)
        {
            Requires.NotNull(iteration, "iteration");

            // A suspension fiscale
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                // Entrée
                if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    // Récolte
                    if (DematerialisationActualysRules.EstEntreeRecolteLiesDRA(iteration, estMvtRecolte))
                    {
                        iteration.CodeBalise = CodeBaliseEnum.CGVV;
                        return DRMDematActualysCst.TypeMouvement.Recolte;
                    }

                    // Perte.
                    else if (MvtComptaMatNatureRules.EstPerteLies(iteration))
                    {
                        iteration.CodeBalise = CodeBaliseEnum.CGVY;
                        return DRMDematActualysCst.TypeMouvement.Declassement;
                    }
                    // Autre.
                    else
                    {
                        iteration.CodeBalise = CodeBaliseEnum.CBVL;
                        return string.Empty;
                    }
                }

                // Sortie
                else if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    iteration.CodeBalise = CodeBaliseEnum.DHYN;
                    return DRMDematActualysCst.TypeMouvement.DistillationUsageIndustriel;
                }
            }

            // A acquitté
            else
            {
                if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    iteration.CodeBalise = CodeBaliseEnum.FNPK;
                    return DRMDematActualysCst.TypeMouvement.Autre;
                }
                else if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    iteration.CodeBalise = CodeBaliseEnum.FNWY;
                    return DRMDematActualysCst.TypeMouvement.Autre;
                }
            }

            // Aucun
            return string.Empty;
        }

        /// <summary>
        /// Permet de renvoyer le type de mouvement d'un VIN / ALC lorsque le sens est Entrée et l'état fiscal Suspendu.
        /// </summary>
        /// <param name="iteration">L'iteration fournie.</param>
        /// <returns>Le type de mouvement correspondant.</returns>
        private static string DonnerTypeMvtEntreeSuspVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Récolte.
            if (EstRecolte(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CGVV;
                return DRMDematActualysCst.TypeMouvement.Recolte;
            }

            // Repli inv. départ
            else if (MvtComptaMatNatureRules.EstRepli(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CGVX;
                return DRMDematActualysCst.TypeMouvement.Repli;
            }

            // Déclassement
            else if (MvtComptaMatNatureRules.EstDeclassement(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CGVY;
                return DRMDematActualysCst.TypeMouvement.Declassement;
            }

            // Transfert de récolte
            else if (EstTransfertRecolte(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.PAJA;
                return DRMDematSudOuestArmagnacCst.TypeMouvement.TransfertsRecolte;
            }

            // Retour d'embouteillage
            else if (MvtComptaMatNatureRules.EstEntreeTravailAFaconEmbou(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CHAS;
                return DRMDematActualysCst.TypeMouvement.RetourEmbouteillage;
            }

            // Transfert acquitté (relogement)
            else if (MvtComptaMatNatureRules.EstRelogement(iteration) || MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CGVZ;
                return DRMDematActualysCst.TypeMouvement.TransfertComptaMatiereCession;
            }

            // Travail à façon - Hors embouteillage
            else if (DematerialisationActualysRules.EstEntreeTravailAFaconHorsEmbou(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CBBZ;
                return DRMDematActualysCst.TypeMouvement.TravailAFacon;
            }

            // Réintégration acquitté.
            else if (EstReintegrationAcquitte(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CBCA;
                return DRMDematActualysCst.TypeMouvement.RetourMarchandiseAcquitte;
            }

            // Réintégration avec compensation
            else if (DematerialisationActualysRules.EstReintegrationAvecCompensation(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CBCB;
                return DRMDematActualysCst.TypeMouvement.RetourMarchandiseTaxees;
            }

            // Réintégration
            else if (EstReintegration(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CBCC;
                return DRMDematActualysCst.TypeMouvement.RetourMarchandiseNonTaxees;
            }

            // Achat
            else if (MvtComptaMatNatureRules.EstAchat(iteration))
            {
                // Achat.
                if (string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                {
                    iteration.CodeBalise = CodeBaliseEnum.CBCD;
                    return DRMDematActualysCst.TypeMouvement.AchatCRD;
                }
                else
                {
                    iteration.CodeBalise = CodeBaliseEnum.CGWC;
                    return DRMDematActualysCst.TypeMouvement.AchatNonCRD;
                }
            }

            // Régularisation d'inventaire douane
            else if (MvtComptaMatNatureRules.EstInventaireDouane(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CGWE;
                return DRMDematActualysCst.TypeMouvement.Regularisation;
            }

            // Entrée zonée
            else if (MvtComptaMatNatureRules.EstEntreeMouvementVCI(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.AEAC;
                return DRMDematSudOuestArmagnacCst.TypeMouvement.IntegrationVCI;
            }

            // Coupage
            else if (DematerialisationActualysRules.EstCoupage(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.AEFD;
                return DRMDematSudOuestArmagnacCst.TypeMouvement.Changementdenomination;
            }

            // Autre.
            else
            {
                iteration.CodeBalise = CodeBaliseEnum.CBVL;
                return string.Empty;
            }
        }

        /// <summary>
        /// Permet de savoir si l'iteration correspond à un type de récolte.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True si l'iteration correspond à un type de mouvement Récolte, false sinon.</returns>
        private static bool EstRecolte(DRMBalanceIterationBALAN iteration)
        {
            // Bottling from alcohol stock and conversions of derived products are declared as
            // harvest entries, alongside harvest and 5P purchases.
            return MvtComptaMatNatureRules.EstRecolteAchat5P(iteration) ||
                DematerialisationRules.EstMiseBtDecondiBtAlcool(iteration) ||

                // Conversion produit dérivé
                string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.ConversionProduitDerive.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Permet de savoir si l'iteration correspond à un type de transfert de récolte.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True si l'iteration correspond à un type de mouvement TransfertRecolte, false sinon.</returns>
        private static bool EstTransfertRecolte(DRMBalanceIterationBALAN iteration)
        {
            return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.TransfertRecolte.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Permet de savoir si l'iteration correspond à un type de réintégration acquitté.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True si l'iteration correspond à un type de mouvement ReintegrationAcquitte, false sinon.</returns>
        private static bool EstReintegrationAcquitte(DRMBalanceIterationBALAN iteration)
        {
            // Object.Equals is used so that a null TypeCapsule compares as not equal instead of
            // throwing.
            return MvtComptaMatNatureRules.EstReintegration(iteration)
                    && !iteration.AvecCompensation
                    && string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase)
                    && Object.Equals(iteration.TypeCapsule, ParametreCst.TypeCapsuleEnum.Expedition);
        }

        /// <summary>
        /// Permet de savoir si l'iteration correspond à un type de réintégration.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True si l'iteration correspond à un type de mouvement Reintegration, false sinon.</returns>
        private static bool EstReintegration(DRMBalanceIterationBALAN iteration)
        {
            return MvtComptaMatNatureRules.EstReintegration(iteration)
                    && !iteration.AvecCompensation
                    && !EstReintegrationAcquitte(iteration);
        }

        /// <summary>
        /// Permet de renvoyer le type de mouvement d'un VIN / ALC lorsque le sens est Sortie et l'état fiscal Suspendu.
        /// </summary>
        /// <param name="iteration">L'iteration fournie.</param>
        /// <returns>Le type de mouvement correspondant.</returns>
        private static string DonnerTypeMvtSortieSuspVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Vente vrac.
            if (EstSortieVrac(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAB;
                return DRMDematActualysCst.TypeMouvement.VenteVrac;
            }

            // Vrac sans contrat suspendu.
            else if (EstSortieVracSuspendu(iteration) && !DematerialisationRules.EstSortieSaisieMetierAvecTitreMvt(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAC;
                return DRMDematActualysCst.TypeMouvement.VracSansContratSuspendu;
            }

            // Vrac sans contrat acquitté.
            else if (EstSortieVracAcquitte(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAD;
                return DRMDematActualysCst.TypeMouvement.VracSansContratAcquitte;
            }

            // Vente France avec CRD.
            else if (EstVenteFranceCRD(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAE;
                return DRMDematActualysCst.TypeMouvement.VenteFranceCRD;
            }

            // Vente France avec CRD acquitté.
            else if (EstVenteFranceCRDAcquitte(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAF;
                return DRMDematActualysCst.TypeMouvement.VenteFranceCRDAcquitte;
            }

            // Export.
            else if (EstVenteExport(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAG;
                return DRMDematActualysCst.TypeMouvement.Export;
            }

            // Dégustation.
            else if (MvtComptaMatNatureRules.EstDegustationConsoFam(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAH;
                return DRMDematActualysCst.TypeMouvement.Degustation;
            }

            // Déclassement. 
            else if (MvtComptaMatNatureRules.EstDeclassement(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAI;
                return DRMDematActualysCst.TypeMouvement.Declassement;
            }

            // Repli départ.
            else if (MvtComptaMatNatureRules.EstRepli(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAJ;
                return DRMDematActualysCst.TypeMouvement.Repli;
            }

            // Transfert de récolte
            else if (EstTransfertRecolte(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.PAJF;
                return DRMDematSudOuestArmagnacCst.TypeMouvement.TransfertsRecolte;
            }

            // Embouteillage
            else if (MvtComptaMatNatureRules.EstSortieTravailAFaconEmbou(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAL;
                return DRMDematActualysCst.TypeMouvement.Embouteillage;
            }

            // Cession.
            else if (EstTransfertCession(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAM;
                return DRMDematActualysCst.TypeMouvement.TransfertComptaMatiere;
            }

            // Travail à façon - Hors embouteillage.
            else if (DematerialisationActualysRules.EstSortieTravailAFaconHorsEmbou(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAN;
                return DRMDematActualysCst.TypeMouvement.TravailAFacon;
            }

            // Distillation / Usage Industriel.
            else if (((EstDistillationUsageIndustriel(iteration) && !DematerialisationRules.EstSortieSaisieMetierAvecTitreMvt(iteration)) ||
                MvtComptaMatNatureRules.EstDistillation(iteration)))
            {
                iteration.CodeBalise = CodeBaliseEnum.DHYN;
                return DRMDematActualysCst.TypeMouvement.DistillationUsageIndustriel;
            }

            // Perte.
            else if (EstPerte(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAP;
                return DRMDematActualysCst.TypeMouvement.DestructionPerte;
            }

            // Régularisation d'inventaire douane
            else if (MvtComptaMatNatureRules.EstInventaireDouane(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CIAQ;
                return DRMDematActualysCst.TypeMouvement.Manquant;
            }

            // Offre sous CRD suspendues
            else if (EstVenteCRDOfferteSusp(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.AEDB;
                return DRMDematSudOuestArmagnacCst.TypeMouvement.OffreCRDSuspendues;
            }

            // Offre sous CRD acquittées
            else if (EstVenteCRDOfferteAcq(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.AEDA;
                return DRMDematSudOuestArmagnacCst.TypeMouvement.OffreCRDAcquittees;
            }

            // Sortie zonée
            else if (MvtComptaMatNatureRules.EstSortieMouvementVCI(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.AECB;
                return DRMDematSudOuestArmagnacCst.TypeMouvement.RevendicationVCI;
            }

            // Manipulations / soutirages
            else if (EstManipulationSoutirage(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.AECH;
                return DRMDematSudOuestArmagnacCst.TypeMouvement.ManipulationsSoutirages;
            }

            // Coupage
            else if (DematerialisationActualysRules.EstCoupage(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.AEPA;
                return DRMDematSudOuestArmagnacCst.TypeMouvement.Changementdenomination;
            }

            // Autre.
            else
            {
                iteration.CodeBalise = CodeBaliseEnum.CBVL;
                return string.Empty;
            }
        }

        /// <summary>
        /// Permet de savoir s'il s'agit d'une vente vrac.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True s'il s'agit d'une vente vrac, false sinon.</returns>
        private static bool EstSortieVrac(DRMBalanceIterationBALAN iteration)
        {
            // Vrac with a contract number is a bulk sale unless it qualifies as distillation or
            // industrial use. The contract and no-contract checks are split on NrContratAchat
            // being null or empty.
            return Object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Vrac)
                    && !string.IsNullOrEmpty(iteration.NrContratAchat)
                    && !EstDistillationUsageIndustriel(iteration);
        }

        /// <summary>
        /// Permet de savoir s'il s'agit d'une vente vrac sans contrat suspendu.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True s'il s'agit d'une vente vrac suspendue, false sinon.</returns>
        private static bool EstSortieVracSuspendu(DRMBalanceIterationBALAN iteration)
        {
            return Object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Vrac)
                    && string.IsNullOrEmpty(iteration.NrContratAchat)
                    && !EstDistillationUsageIndustriel(iteration)
                    && !EstVenteExport(iteration)
                    && !EstTransfertCession(iteration);
        }

        /// <summary>
        /// Permet de savoir s'il s'agit d'une vente vrac sans contrat acquitté.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True s'il s'agit d'une vente vrac non soumise à l'accise / soumise à l'accise justifiée avec l'état fiscal Aucun ou Neutre, false sinon.</returns>
        private static bool EstSortieVracAcquitte(DRMBalanceIterationBALAN iteration)
        {
            // The fiscal state must be Aucun or Neutre. Otherwise a taxable exit under these modes
            // is not a contract-less acquitted bulk sale.
            if ((Object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.NonSoumisAccise)
                || Object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.SoumisAcciseJustifiee))
                && string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)
                && (string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.Aucun, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase)))
            {
                return !EstDistillationUsageIndustriel(iteration);
            }

            return false;
        }

        /// <summary>
        /// Permet de savoir s'il s'agit d'une vente sous CRD.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True s'il s'agit d'une vente sous CRD, false sinon.</returns>
        private static bool EstVenteFranceCRD(DRMBalanceIterationBALAN iteration)
        {
            return Object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.SoumisAcciseDroitPaye)
                    && string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase)
                    && !EstVenteCRDOfferteSusp(iteration);
        }

        /// <summary>
        /// Permet de savoir s'il s'agit d'une vente sous CRD acquitté.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True s'il s'agit d'une vente sous CRD acquitté, false sinon.</returns>
        private static bool EstVenteFranceCRDAcquitte(DRMBalanceIterationBALAN iteration)
        {
            // A DSA exit with acquitted CRD counts alongside non-taxable SousCRD exits, but
            // tastings and family consumption are always left out. Free deliveries are also
            // excluded so that they reach AEDA.
            if (((Object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.SoumisAcciseDroitPaye)
                && string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase)
                && string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                || DematerialisationRules.EstDSAAvecCRDAcquittes(iteration))
                && !Lanlavik.GC.ComptaMat.Parametre.MvtComptaMatNatureRules.EstDegustationConsoFam(iteration))
            {
                return !EstVenteCRDOfferteAcq(iteration);
            }

            return false;
        }

        /// <summary>
        /// Permet de savoir s'il s'agit d'une délivrance CRD suspendus.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True s'il s'agit d'une délivrance CRD suspendus, false sinon.</returns>
        private static bool EstVenteCRDOfferteSusp(DRMBalanceIterationBALAN iteration)
        {
            // A missing price counts as 0, so a Vente with no price is treated as a free delivery.
            return iteration.PrixVente.GetValueOrDefault() == 0
                    && Object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.SoumisAcciseDroitPaye)
                    && string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)
                    && iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Vente)
                    && string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Permet de savoir s'il s'agit d'une délivrance CRD acquittés.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True s'il s'agit d'une délivrance CRD acquittés, false sinon.</returns>
        private static bool EstVenteCRDOfferteAcq(DRMBalanceIterationBALAN iteration)
        {
            return iteration.PrixVente.GetValueOrDefault() == 0
                    && Object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.SoumisAcciseDroitPaye)
                    && string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase)
                    && iteration.NatureMvt.IsDataValueEqual(ParametreCst.MvtComptaMatNature.Vente)
                    && string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Permet de savoir s'il s'agit d'une vente avec export.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True s'il s'agit d'une vente avec export, false sinon.</returns>
        private static bool EstVenteExport(DRMBalanceIterationBALAN iteration)
        {
            // Export needs bulk circulation, a non-blank taxation country other than France, a
            // non-taxable exit, and no distillation. A blank or whitespace country never counts as
            // export.
            return Object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Vrac)
                    && !StringHelperGc.IsNullOrEmptyWithTrim(iteration.PaysTaxation)
                    && !PaysRules.EstCodeIsoFrance(iteration.PaysTaxation)
                    && string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase)
                    && !EstDistillationUsageIndustriel(iteration);
        }

        /// <summary>
        /// Permet de savoir s'il s'agit d'un transfert / cession.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True s'il s'agit d'un transfert / cession, false sinon.</returns>
        private static bool EstTransfertCession(DRMBalanceIterationBALAN iteration)
        {
            // && binds tighter than ||, so a RelogementDSA nature counts as transfer/cession on
            // its own, whatever the mode or the Relogement flag.
            return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.TransfertCession.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    && Object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Vrac)
                    && string.Equals(iteration.Relogement, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)
                || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.RelogementDSA.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Permet de savoir s'il s'agit d'une distillation / usage industriel.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True s'il s'agit d'une distillation / usage industriel, false sinon.</returns>
        private static bool EstDistillationUsageIndustriel(DRMBalanceIterationBALAN iteration)
        {
            // The small-distillery mode always qualifies. Bulk qualifies only when it goes to a
            // distillery and is not taxable.
            return Object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.VinatierFrancaisPetitesDistilleries)
                || (Object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Vrac)
                    && string.Equals(iteration.Distillerie, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Permet de savoir s'il s'agit d'une manipulation / soutirage.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True s'il s'agit d'une manipulation / soutirage, false sinon.</returns>
        private static bool EstManipulationSoutirage(DRMBalanceIterationBALAN iteration)
        {
            return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.MouvementDiversManipulation.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Manipulation.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Demanipulation.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Remanipulation.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Soutirage.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.ManipulationChaud.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Ouillage.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Assemblage.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                || DematerialisationRules.EstMiseBtDecondiBtAlcool(iteration)
                || MvtComptaMatNatureRules.EstMouvementDiversManipulation(iteration.NatureMvt)
                || DematerialisationActualysRules.EstFabrication(iteration);
        }

        /// <summary>
        /// Permet de savoir s'il s'agit d'une perte.
        /// </summary>
        /// <param name="iteration">L'iteration.</param>
        /// <returns>True s'il s'agit d'une perte, false sinon.</returns>
        private static bool EstPerte(DRMBalanceIterationBALAN iteration)
        {
            // Only these two natures are losses here. Losses of lees are handled separately in the
            // derived-product rules.
            return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.MouvementDiversPertes.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.PertesFabrication.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Permet de renvoyer le type de mouvement d'un VIN / ALC lorsque le sens est Entrée et l'état fiscal Acquitté.
        /// </summary>
        /// <param name="iteration">L'iteration fournie.</param>
        /// <returns>Le type de mouvement correspondant.</returns>
        private static string DonnerTypeMvtEntreeAcqVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Achat.
            if (MvtComptaMatNatureRules.EstAchat(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CBCE;
                return DRMDematActualysCst.TypeMouvement.Achat;
            }

            // Relogement du CRD.
            else if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CBVL;
                return string.Empty;
            }

            // Autre.
            else
            {
                iteration.CodeBalise = CodeBaliseEnum.FNPK;
                return DRMDematActualysCst.TypeMouvement.Autre;
            }
        }

        /// <summary>
        /// Permet de renvoyer le type de mouvement d'un VIN / ALC lorsque le sens est Sortie et l'état fiscal Acquitté.
        /// </summary>
        /// <param name="iteration">L'iteration fournie.</param>
        /// <returns>Le type de mouvement correspondant.</returns>
        private static string DonnerTypeMvtSortieAcqVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Vente.
            if (MvtComptaMatNatureRules.EstVente(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CGVQ;
                return DRMDematActualysCst.TypeMouvement.Vente;
            }

            // Reintegration suspension.
            else if (MvtComptaMatNatureRules.EstReintegration(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CGVR;
                return DRMDematSudOuestArmagnacCst.TypeMouvement.ReplacementSuspension;
            }

            // Relogement du CRD.
            else if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CBVL;
                return string.Empty;
            }

            // Autre.
            else
            {
                iteration.CodeBalise = CodeBaliseEnum.FNWY;
                return DRMDematActualysCst.TypeMouvement.Autre;
            }
        }

        /// <summary>
        /// Permet de savoir si le code INAO est obligatoire pour un libellé fiscal donné.
        /// </summary>
        /// <param name="libelleFiscal">Le libellé fiscal.</param>
        /// <returns>True si le code INAO est obligatoire pour le libellé fiscal, false sinon.</returns>
        public static bool EstCodeINAOObligatoire(string libelleFiscal)
        {
            // List.Contains uses ordinal, case-sensitive comparison, so the fiscal label must
            // match the constant exactly. A null label returns false.
            if (!ListeLibelleFiscauxCodeINAOObligatoire.Contains(libelleFiscal))
            {
                return false;
            }

            return true;
        }

        private static List<string> _listeLibelleFiscauxCodeINAOObligatoire;

        /// <summary>
        /// Contient la liste des libellés fiscaux pour lesquels le code INAO est obligatoire.
        /// </summary>
        private static List<string> ListeLibelleFiscauxCodeINAOObligatoire
        {
            get
            {
                // The list is built on first read and reused afterwards.
                if (_listeLibelleFiscauxCodeINAOObligatoire == null)
                {
                    _listeLibelleFiscauxCodeINAOObligatoire = new List<string>()
                    {
                        VinAlcLibelleFiscauxCst.VMIGAOP,
                        VinAlcLibelleFiscauxCst.VMIGIGP,
                        VinAlcLibelleFiscauxCst.VMSANSIGAUTRES,
                        VinAlcLibelleFiscauxCst.VMSANSIGCEPAGE,
                        VinAlcLibelleFiscauxCst.VTIGAOP,
                        VinAlcLibelleFiscauxCst.VTIGIGP,
                        VinAlcLibelleFiscauxCst.VTSANSIGAUTRES,
                        VinAlcLibelleFiscauxCst.VTSANSIGCEPAGE
                    };
                }

                return _listeLibelleFiscauxCodeINAOObligatoire;
            }
        }
    }
}
