/*
 * Maps wine, alcohol and derived-product data onto the Alsace dematerialised DRM declaration. It
 * picks the catalogue entry or full label for a product, builds capsule packaging labels, and
 * classifies each balance movement into a declaration movement type. Product lookups go through
 * the injected IDematerialisationManagerDataProvider, and their messages are combined into the
 * returned result through BusinessResult.Merge. Movement classification first dispatches on duty
 * status (suspended or paid) and on direction (entry or exit). It then tries an ordered chain of
 * predicates, and the first one that matches wins. Every classification path also writes
 * iteration.CodeBalise, setting AucunType when nothing matches, so one call gives callers both a
 * movement type string and a tag code.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Alsace;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using System;
using System.Globalization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Règles métiers de la démattérialisation en fonction de l'alsace 
    /// </summary>
    public static class DematerialisationAlsaceRules
    {
        /// <summary>
        /// Donner l'objet DRMDematVinAlcActualys
        /// Si code INAO commençant par 4 ==> recherche code INAO pour vin sans IG
        /// </summary>
        /// <param name="typeContenant">Type de contenant</param>
        /// <param name="dt">Date</param>
        /// <param name="vinAlc">VinAlc</param>
        /// <param name="fournisseurDonnees">fournisseurDonnees</param>
        /// <returns>DRMDematVinAlcActualys</returns>
        #region DonnerDRMDematVinAlcActualys
        public static BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(string typeContenant, DateTime dt, VinAlc vinAlc, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Chooses one of three lookups from the fiscal label. Products identified by INAO code
            // go to the ALSAC catalogue by that code, foreign wines get a locally built label, and
            // everything else is looked up as another product by article reference. A product
            // whose label is INAO-identified but whose DematCodeINAO is null or empty does not
            // take the first branch; it is routed through the foreign-wine and other-product tests
            // instead.
            Requires.NotNull(vinAlc, "vinAlc");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            BusinessResult<DRMDematVinAlcActualys> result = new BusinessResult<DRMDematVinAlcActualys>();

            if (DematerialisationActualysRules.EstVinAlcIdentifieParCodeINAO(vinAlc.DematLibelleFiscal)
                && !string.IsNullOrEmpty(vinAlc.DematCodeINAO))
            {
                // The work is done on a local copy of the code, which the substitution below may
                // replace. Example: a code beginning with "4" is replaced by the no-IG code from
                // DematerialisationActualysRules before the catalogue query; any other code is
                // queried as it is.
                string codeINAO = vinAlc.DematCodeINAO;
                if (codeINAO.StartsWith("4", StringComparison.OrdinalIgnoreCase))
                {
                    codeINAO = DematerialisationActualysRules.DonnerCodeINAOPourVinSansIG(vinAlc);
                }
                // The catalogue lookup is restricted to the ALSAC portal type. Its messages are
                // merged into result whether or not an entry was found.
                var resultDRMDematVinAlcActualys = fournisseurDonnees.DonnerVinAlcActualys(ParametreCst.TypeDRMPortailDemat.ALSAC, codeINAO);
                result.Merge(resultDRMDematVinAlcActualys);
                // When there is no catalogue entry, the code falls back to the INAO variant table.
                // This fallback queries with the unmodified vinAlc.DematCodeINAO, not with the
                // possibly substituted codeINAO. If the variant is found, a new entry is built
                // with the fiscal label as Id and the variant's Libelle as Complement; if it is
                // not, result.Value is left unset.
                if (resultDRMDematVinAlcActualys.Value == null)
                {
                    var resultDRMDematCodeINAO = fournisseurDonnees.DonnerInformationVarianteInao(vinAlc.DematCodeINAO);
                    result.Merge(resultDRMDematCodeINAO);
                    if (resultDRMDematCodeINAO.Value != null)
                    {
                        result.Value = new DRMDematVinAlcActualys() { Id = vinAlc.DematLibelleFiscal, Complement = resultDRMDematCodeINAO.Value.Libelle };
                    }
                }
                else
                {
                    // A catalogue hit is stored as DeepCopy() of the provider's value rather than
                    // as the returned instance itself.
                    result.Value = resultDRMDematVinAlcActualys.Value.DeepCopy();
                }
            }
            else if (DematerialisationActualysRules.EstVinEtrangers(vinAlc.DematLibelleFiscal))
            {
                // The foreign-wine result replaces result outright. Nothing has been merged into
                // result yet on this branch, so no earlier messages are dropped.
                result = DematerialisationAlsaceRules.DonnerDRMDematVinAlcActualysVinEtrangers(vinAlc, dt, fournisseurDonnees);
            }
            else
            {
                string refArticle;
                // A fiscal label is translated to a raw-materials/spirits label only when it is in
                // the alcohol context and sits in an Alcool container, with the container code
                // compared case-insensitively. A wine label in an Alcool container, or an alcohol
                // label in another container, is looked up by its fiscal label unchanged.
                if (DematerialisationActualysRules.EstVinAlcContexteAlcool(vinAlc.DematLibelleFiscal)
                    && string.Equals(typeContenant, ParametreCst.TypeContenant.Alcool.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    refArticle = VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal);
                }
                else
                {
                    refArticle = vinAlc.DematLibelleFiscal;
                }
                // As in the foreign branch, the provider's result is returned directly, together
                // with its messages and a Value that may be null.
                result = fournisseurDonnees.DonnerAutreProduitActualys(ParametreCst.TypeDRMPortailDemat.ALSAC, refArticle);
            }

            return result;
        }

        /// <summary>
        /// Donner l'objet DRMDematVinAlcActualys pour les vins étrangers
        /// </summary>
        /// <param name="vinAlc">Vin Alc</param>
        /// <param name="dt">Date</param>
        /// <param name="fournisseurDonnees">fournisseurDonnees</param>
        /// <returns>DRMDematVinAlcActualys pour les vins étrangers</returns>
        public static BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualysVinEtrangers(VinAlc vinAlc, DateTime dt, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Builds a catalogue-style entry for a foreign wine. Id is the fiscal label, and
            // LibelleComplet is composed locally rather than fetched from the provider.
            Requires.NotNull(vinAlc, "vinAlc");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            BusinessResult<DRMDematVinAlcActualys> result = new BusinessResult<DRMDematVinAlcActualys>();
            BusinessResult<Pays> resultPays = new BusinessResult<Pays>();

            // The country is loaded only when PaysId is set. Without a PaysId, resultPays keeps
            // the Value of a freshly created BusinessResult. If that Value is null, the label
            // builders handle it: the VDT builder falls back to the generic foreign still-wine
            // label, and the AOP/IGP builder returns an empty string.
            if (!string.IsNullOrEmpty(vinAlc.PaysId))
            {
                resultPays = fournisseurDonnees.DonnerPays(vinAlc.PaysId);
                result.Merge(resultPays);
                // A failed country lookup returns at once with the merged messages and no Value,
                // so no label is ever built from a country that could not be loaded.
                if (!result.IsSuccess)
                {
                    return result;
                }
            }

            result.Value = new DRMDematVinAlcActualys
            {
                Id = vinAlc.DematLibelleFiscal,
                LibelleComplet = DonnerLibelleCompletPourVinEtrangers(vinAlc.DematLibelleFiscal, vinAlc.QualiteAlcId, resultPays.Value, vinAlc.CouleurId, dt)
            };

            return result;
        }

        /// <summary>
        /// Donner le libellé complet pour les vins étrangers
        /// </summary>
        /// <param name="libelleFiscal">libellé fiscal</param>
        /// <param name="qualiteAlcId">qualité Alc</param>
        /// <param name="pays">Pays </param>
        /// <param name="couleurId">Couleur</param>
        /// <param name="dt">Date</param>
        /// <returns>Libellé complet pour vin étranger</returns>
        private static string DonnerLibelleCompletPourVinEtrangers(string libelleFiscal, string qualiteAlcId, Pays pays, string couleurId, DateTime dt)
        {
            // Branches are tested in order, and the first match wins. The foreign sparkling-wine
            // fiscal label is checked first; it ignores quality, country and date and gives the
            // sparkling label plus the colour. Otherwise the quality decides: AOP and IGP share
            // one builder that is given different certification text, and VDT has its own builder.
            // Any other quality code yields an empty string.
            string libelleCompletVinEtrangers = string.Empty;
            if (string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.VMETRANGERS, StringComparison.OrdinalIgnoreCase))
            {
                libelleCompletVinEtrangers = DRMDematAlsaceCst.LibelleHorsRef.VinMousseuxEtrangers + " " + DematerialisationActualysRules.DonnerLibelleCouleur(couleurId);
            }
            else if (string.Equals(qualiteAlcId, ParametreCst.QualitesAlcCode.AOP, StringComparison.OrdinalIgnoreCase))
            {
                libelleCompletVinEtrangers = DonnerLibelleCompletPourAOPIGPEtrangers(DRMDematAlsaceCst.LibelleHorsRef.LibAOP, couleurId, pays, dt);
            }
            else if (string.Equals(qualiteAlcId, ParametreCst.QualitesAlcCode.IGP, StringComparison.OrdinalIgnoreCase))
            {
                libelleCompletVinEtrangers = DonnerLibelleCompletPourAOPIGPEtrangers(DRMDematAlsaceCst.LibelleHorsRef.LibIGP, couleurId, pays, dt);
            }
            else if (string.Equals(qualiteAlcId, ParametreCst.QualitesAlcCode.VDT, StringComparison.OrdinalIgnoreCase))
            {
                libelleCompletVinEtrangers = DonnerLibelleCompletPourVDTEtrangers(pays, couleurId, dt);
            }

            return libelleCompletVinEtrangers;
        }

        /// <summary>
        /// Donner le libelle complet pour les vdt étrangers
        /// </summary>
        /// <param name="pays">Pays</param>
        /// <param name="couleur">Couleur</param>
        /// <param name="dt">Date</param>
        /// <returns>libellé complet</returns>
        private static string DonnerLibelleCompletPourVDTEtrangers(Pays pays, string couleur, DateTime dt)
        {
            // There are three outcomes, all separated by spaces. With no country or a French ISO
            // code, the result is "<foreign still wine> <colour>". With a country that
            // PaysRules.EstPaysUE accepts for date dt, it is "<VDT> <UE> <colour>". Otherwise it
            // is "<VDT> <hors UE> <colour>".
            string libelleSousCertification = string.Empty;
            if (pays == null || PaysRules.EstCodeIsoFrance(pays.Id))
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} {1}", DRMDematAlsaceCst.LibelleHorsRef.VinTranquilleEtrangers, DematerialisationActualysRules.DonnerLibelleCouleur(couleur));
            }

            // libelleSousCertification starts empty and receives exactly one of the two constants,
            // so the format at the end always has its three space-separated parts.
            if (PaysRules.EstPaysUE(pays, dt))
            {
                libelleSousCertification += DRMDematAlsaceCst.LibelleHorsRef.LibUE;
            }
            else
            {
                libelleSousCertification += DRMDematAlsaceCst.LibelleHorsRef.LibHorsUE;
            }

            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", DRMDematAlsaceCst.Certification.VDT, libelleSousCertification, DematerialisationActualysRules.DonnerLibelleCouleur(couleur));
        }

        /// <summary>
        /// Donner le libelle complet pour les AOP / IGP
        /// </summary>
        /// <param name="libCertification">Certification</param>
        /// <param name="couleur">Couleur</param>
        /// <param name="pays">Pays</param>
        /// <param name="dt">Date</param>
        /// <returns>libellé complet Etrangers</returns>
        private static string DonnerLibelleCompletPourAOPIGPEtrangers(string libCertification, string couleur, Pays pays, DateTime dt)
        {
            // A label is produced only for a country that PaysRules.EstPaysUE accepts for date dt,
            // giving "<certification> <UE> <colour>". A null country or a country outside the EU
            // returns an empty string, so a foreign AOP/IGP wine from outside the EU ends up with
            // an empty LibelleComplet.
            if (pays != null && PaysRules.EstPaysUE(pays, dt))
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", libCertification, DRMDematAlsaceCst.LibelleHorsRef.LibUE, DematerialisationActualysRules.DonnerLibelleCouleur(couleur));
            }

            return string.Empty;
        }

        /// <summary>
        /// Donner l'appellation du produit dérivé
        /// </summary>
        /// <param name="produitDerive">produit dérivé</param>
        /// <returns>Appellation du Produit Dérivés</returns>
        #endregion

        #region DonnerAppellationProduitDerive
        public static string DonnerAppellationProduitDerive(string produitDerive)
        {
            // Maps a derived-product code to its appellation. Lie gives LiesBourbes, both DRA
            // codes (white and red) share DPLC, Rebeche gives Rebeches, and any other value,
            // including null, gives an empty string. These comparisons use string.Equals without a
            // comparison type, which is ordinal and case-sensitive, unlike the genre and colour
            // methods below.
            if (string.Equals(produitDerive, ParametreCst.ProduitDerive.Lie.GetDataValue()))
            {
                return DRMDematAlsaceCst.AppellationPD.LiesBourbes;
            }

            if (string.Equals(produitDerive, ParametreCst.ProduitDerive.DraBlanc.GetDataValue()) ||
                   string.Equals(produitDerive, ParametreCst.ProduitDerive.DraRouge.GetDataValue()))
            {
                return DRMDematAlsaceCst.AppellationPD.DPLC;
            }

            if (string.Equals(produitDerive, ParametreCst.ProduitDerive.Rebeche.GetDataValue()))
            {
                return DRMDematAlsaceCst.AppellationPD.Rebeches;
            }

            return string.Empty;
        }

        /// <summary>
        /// Donner le genre du produit dérivé
        /// </summary>
        /// <param name="produitDerive">produit dérivé</param>
        /// <returns>Genre du Produit Dérivés</returns>

        #endregion

        #region DonnerGenreProduitDerive
        public static string DonnerGenreProduitDerive(string produitDerive)
        {
            // All four known derived products (Lie, DraBlanc, DraRouge and Rebeche) share the
            // Tranquille genre. Matching is case-insensitive, and an unknown or null code gives an
            // empty string.
            if (string.Equals(produitDerive, ParametreCst.ProduitDerive.Lie.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(produitDerive, ParametreCst.ProduitDerive.DraBlanc.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(produitDerive, ParametreCst.ProduitDerive.DraRouge.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(produitDerive, ParametreCst.ProduitDerive.Rebeche.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematAlsaceCst.Genre.Tranquille;
            }

            return string.Empty;
        }

        /// <summary>
        /// Donner la couleur du produit dérivé
        /// </summary>
        /// <param name="produitDerive">produit dérivé</param>
        /// <returns>Couleur du Produit Dérivés</returns>

        #endregion

        #region DonnerCouleurProduitDerive
        public static string DonnerCouleurProduitDerive(string produitDerive)
        {
            // Only the two DRA codes carry a colour: DraRouge gives red and DraBlanc gives white.
            // Lie, Rebeche and unknown codes return an empty string.
            if (string.Equals(produitDerive, ParametreCst.ProduitDerive.DraRouge.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.CouleurCode.Rouge;
            }

            if (string.Equals(produitDerive, ParametreCst.ProduitDerive.DraBlanc.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.CouleurCode.Blanc;
            }

            return string.Empty;
        }

        /// <summary>
        /// Donner le libellé complet du produit dérivé
        /// </summary>
        /// <param name="produitDerive">produit dérivé</param>
        /// <returns>Libellé complet du Produit Dérivés</returns>

        #endregion

        #region DonnerLibelleCompletProduitDerive
        public static string DonnerLibelleCompletProduitDerive(string produitDerive)
        {
            // Each of the four derived products has its own full label, so white and red DRA are
            // told apart here, unlike in the appellation. Matching is ordinal and case-sensitive,
            // and unmatched input returns an empty string.
            if (string.Equals(produitDerive, ParametreCst.ProduitDerive.Lie.GetDataValue()))
            {
                return DRMDematAlsaceCst.LibelleCompletPD.Lies;
            }

            if (string.Equals(produitDerive, ParametreCst.ProduitDerive.DraBlanc.GetDataValue()))
            {
                return DRMDematAlsaceCst.LibelleCompletPD.DRAB;
            }

            if (string.Equals(produitDerive, ParametreCst.ProduitDerive.DraRouge.GetDataValue()))
            {
                return DRMDematAlsaceCst.LibelleCompletPD.DRAR;
            }

            if (string.Equals(produitDerive, ParametreCst.ProduitDerive.Rebeche.GetDataValue()))
            {
                return DRMDematAlsaceCst.LibelleCompletPD.Rebeches;
            }

            return string.Empty;
        }

        /// <summary>
        /// Donner la centilisation de la capsule
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <returns>Centilisation de la capsule</returns>

        #endregion

        #region DonnerCentilisationCapsule
        public static string DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            // Builds "<packaging> <size><unit>". Bottle sizes are multiplied by 100 and shown with
            // the centilitre unit and at most one decimal. Bag-in-box sizes are shown unscaled
            // with the litre unit and up to three decimals. Example: a bottle with Centilisation
            // 0.75 gives 75, printed as "75".
            Requires.NotNull(iteration, "iteration");
            string typeConditionnement = string.Empty;
            string centilisation = string.Empty;
            string uniteVolume = string.Empty;

            if (iteration.TypeConditionnement.HasValue)
            {
                // Only Bouteille and BagInBox are handled. A null type or any other enum value
                // leaves all three parts empty, and the method then returns a single space.
                switch (iteration.TypeConditionnement)
                {
                    case TypeConditionnementEnum.Bouteille:
                        typeConditionnement = DRMDematAlsaceCst.TypeConditionnement.BT;
                        // Formatting uses CurrentUICulture, so the decimal separator follows the
                        // user's interface culture. For example, 0.375 becomes 37.5 and prints as
                        // "37.5" or "37,5". The "0.#" pattern keeps at most one decimal and rounds
                        // anything finer.
                        centilisation = string.Format(CultureInfo.CurrentUICulture, "{0:0.#}", (iteration.Centilisation * 100));
                        uniteVolume = DRMDematActualysCst.UniteVolume.Centilitre;
                        break;
                    case TypeConditionnementEnum.BagInBox:
                        typeConditionnement = DRMDematAlsaceCst.TypeConditionnement.BIB;
                        // Bag-in-box values are not scaled. The "0.###" pattern prints up to three
                        // decimals, so 1.5 prints as "1.5" (or "1,5", depending on culture) and 3
                        // prints as "3".
                        centilisation = string.Format(CultureInfo.CurrentUICulture, "{0:0.###}", (iteration.Centilisation));
                        uniteVolume = DRMDematActualysCst.UniteVolume.Litre;
                        break;
                }
            }

            // No separator is placed between the size and its unit.
            return typeConditionnement + " " + centilisation + uniteVolume;
        }

        /// <summary>
        /// Donner le type de mouvement vin alcaloïde
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <returns>Type de mouvement vin alcaloïde</returns>

        #endregion

        #region DonnerTypeMouvementVinAlc
        public static string DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Dispatches on duty status, then on direction, to one of four handlers: suspended
            // entry, suspended exit, paid entry or paid exit. Status and direction are compared
            // case-insensitively with their parameter codes. Each handler sets CodeBalise itself
            // before returning.
            Requires.NotNull(iteration, "iteration");

            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtVinAlcEntreeSuspendu(iteration);
                }
                else if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtVinAlcSortieSuspendu(iteration);
                }
            }
            else if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtVinAlcEntreeAcquitte(iteration);
                }
                else if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtVinAlcSortieAcquitte(iteration);
                }
            }

            // This point is reached when the status is neither suspended nor paid, or when the
            // status is known but the direction is neither entry nor exit. The movement is then
            // tagged AucunType and gets no type.
            iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.AucunType;

            return string.Empty;
        }

        /// <summary>
        /// Donner le type de mouvement vin alcaloïde pour entrée suspendu
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <returns>Type de mouvement vin alcaloïde pour entrée suspendu</returns>

        #endregion

        #region DonnerTypeMvtVinAlcEntreeSuspendu
        private static string DonnerTypeMvtVinAlcEntreeSuspendu(DRMBalanceIterationBALAN iteration)
        {
            // Predicates are tried in order, and the first true one decides both the type and
            // CodeBalise, so a movement matching several natures is classed by the earliest. A
            // movement accepted by EstRecolteAchat5P or by EstMiseBtDecondiBtAlcool is declared as
            // Recolte. Because this test runs before EstAchat, a movement satisfying both is not
            // reported as a purchase.
            if (MvtComptaMatNatureRules.EstRecolteAchat5P(iteration) || DematerialisationRules.EstMiseBtDecondiBtAlcool(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeRecolte;
                return DRMDematActualysCst.TypeMouvement.Recolte;
            }

            if (MvtComptaMatNatureRules.EstAchat(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeAchat;
                return DRMDematActualysCst.TypeMouvement.AchatNonCRD;
            }

            // Reintegrations are handed to a sub-method that tells relogement, compensated and
            // uncompensated returns apart; that sub-method sets CodeBalise on each of its
            // branches.
            if (MvtComptaMatNatureRules.EstReintegration(iteration))
            {
                return DonnerTypeMvtVinAlcEntreSuspReintegration(iteration);
            }

            // Customs inventory adjustments on entry are reported as an inventory surplus.
            if (MvtComptaMatNatureRules.EstInventaireDouane(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeExcedentInventaire;
                return DRMDematAlsaceCst.TypeMouvement.ExcedentInventaire;
            }

            if (MvtComptaMatNatureRules.EstDeclassementRepli(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeRepli;
                return DRMDematActualysCst.TypeMouvement.Repli;
            }

            // The bottling contract-work return is tested before the non-bottling contract-work
            // return, so the Embou case wins if both rules accept the same movement.
            if (MvtComptaMatNatureRules.EstEntreeTravailAFaconEmbou(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeRetourTravAFaconEmbou;
                return DRMDematActualysCst.TypeMouvement.RetourEmbouteillage;
            }

            if (DematerialisationActualysRules.EstEntreeTravailAFaconHorsEmbou(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeRetourTravAFacon;
                return DRMDematAlsaceCst.TypeMouvement.RetourTravAFacon;
            }

            // Circulation, Coupage, Vinage, Manipulation, MiseBouteille and
            // MouvementAvecTransformation natures are all grouped as manipulations on entry.
            if (EstManipulation(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeManipulation;
                return DRMDematAlsaceCst.TypeMouvement.Manipulations;
            }

            if (MvtComptaMatNatureRules.EstEntreeMouvementVCI(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeVCI;
                return DRMDematActualysCst.TypeMouvement.VCI;
            }

            // The generic natures come last. MouvementDivers maps to Autre, and RelogementProduit
            // maps to a relogement return, only when none of the predicates above matched.
            // Anything left over is tagged AucunType with an empty type.
            if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.MouvementDivers.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeAutre;
                return DRMDematActualysCst.TypeMouvement.Autre;
            }

            if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.RelogementProduit.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeRelogement;
                return DRMDematAlsaceCst.TypeMouvement.RetourRelogement;
            }

            iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.AucunType;
            return string.Empty;
        }

        /// <summary>
        /// Vérifier si c'est un mouvement de manipulations
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <returns>true or false</returns>

        #endregion

        #region EstManipulation
        private static bool EstManipulation(DRMBalanceIterationBALAN iteration)
        {
            // Tests, case-insensitively, whether NatureMvt is one of six nature codes. A null
            // NatureMvt matches none of them and gives false.
            return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Circulation.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Coupage.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Vinage.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Manipulation.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.MiseBouteille.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.MouvementAvecTransformation.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Donner le type de mouvement vin alcaloïde pour entrée suspendu de reintegration
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <returns>Type de mouvement vin alcaloïde pour entrée suspendu reintegration</returns>

        #endregion

        #region DonnerTypeMvtVinAlcEntreSuspReintegration
        private static string DonnerTypeMvtVinAlcEntreSuspReintegration(DRMBalanceIterationBALAN iteration)
        {
            // A relogement return needs all three conditions: DAI circulation mode, the exact
            // Reintegration nature, and Relogement set to the yes code. If any of them fails, the
            // compensation flag decides: AvecCompensation true gives a return of taxed goods, and
            // false gives a return of untaxed goods.
            if (iteration.ModeCircu == ParametreCst.ModeCirculation.DAI
                && string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Reintegration.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                && string.Equals(iteration.Relogement, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeRelogement;
                return DRMDematAlsaceCst.TypeMouvement.RetourRelogement;
            }
            else if (iteration.AvecCompensation)
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeRetourMarchandiseTaxee;
                return DRMDematActualysCst.TypeMouvement.RetourMarchandiseTaxees;
            }
            else
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeRetourMarchandiseNonTaxee;
                return DRMDematActualysCst.TypeMouvement.RetourMarchandiseNonTaxees;
            }
        }

        /// <summary>
        /// Donner le type de mouvement vin alcaloïde pour Suspendu Et Sortie
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <returns>Type de mouvement vin alcaloïde pour Suspendu Et Sortie</returns>

        #endregion

        #region DonnerTypeMvtVinAlcSortieSuspendu
        private static string DonnerTypeMvtVinAlcSortieSuspendu(DRMBalanceIterationBALAN iteration)
        {
            // Order matters here. Taxable sales in DominanteVin, Acquitte or Detaillant mode are
            // classified first, split into France or export by tax country. Then come DAI
            // movements, exempt sales, tasting and declassing, and finally the remaining natures
            // in the next method. The France and export tests split on opposite tax-country
            // conditions, so for a taxable sale in those modes exactly one of them is true.
            if (EstVenteFranceCRD(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieVenteFranceCRD;
                return DRMDematActualysCst.TypeMouvement.VenteFranceCRD;
            }

            if (EstVenteExportTaxe(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieExportTaxe;
                return DRMDematAlsaceCst.TypeMouvement.ExportTaxe;
            }

            // DAI movements go to the DAA handler only when EstSortieSaisieMetierAvecTitreMvt is
            // false. Otherwise they carry on down this chain like any other exit.
            if (iteration.ModeCircu == ParametreCst.ModeCirculation.DAI
                && !DematerialisationRules.EstSortieSaisieMetierAvecTitreMvt(iteration))
            {
                return DonnerTypeMvtVinAlcSortieSuspDAA(iteration);
            }

            // The same exclusion as for DAI applies: an exempt sale accepted by
            // EstSortieSaisieMetierAvecTitreMvt is not reported as VenteExo and falls through to
            // the later checks.
            if (EstVenteExonere(iteration)
                && !DematerialisationRules.EstSortieSaisieMetierAvecTitreMvt(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieVenteExo;
                return DRMDematAlsaceCst.TypeMouvement.VenteExo;
            }

            if (MvtComptaMatNatureRules.EstDegustationConsoFam(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieDegustation;
                return DRMDematActualysCst.TypeMouvement.Degustation;
            }

            if (MvtComptaMatNatureRules.EstDeclassementRepli(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieRepli;
                return DRMDematActualysCst.TypeMouvement.Repli;
            }

            return DonnerAutresTypeMvtVinAlcSortieSuspendu(iteration);
        }

        /// <summary>
        /// Donner les autres type de mouvement vin alcaloïde pour Suspendu Et Sortie
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <returns>Autres type de mouvement vin alcaloïde pour Suspendu Et Sortie</returns>

        #endregion

        #region DonnerAutresTypeMvtVinAlcSortieSuspendu
        private static string DonnerAutresTypeMvtVinAlcSortieSuspendu(DRMBalanceIterationBALAN iteration)
        {
            // Continues the suspended-exit chain, where again the first match wins. The order is
            // lees loss, inventory loss/breakage, bottling contract work, other contract work,
            // manipulations, VCI, then MouvementDivers. Anything else is tagged AucunType.
            if (MvtComptaMatNatureRules.EstPerteLies(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieLies;
                return DRMDematActualysCst.TypeMouvement.Lies;
            }

            if (MvtComptaMatNatureRules.EstInventairePerteDouane(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieCasses;
                return DRMDematActualysCst.TypeMouvement.DestructionPerte;
            }

            if (MvtComptaMatNatureRules.EstSortieTravailAFaconEmbou(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieEmbouteillage;
                return DRMDematActualysCst.TypeMouvement.Embouteillage;
            }

            if (DematerialisationActualysRules.EstSortieTravailAFaconHorsEmbou(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieTravAFaçon;
                return DRMDematActualysCst.TypeMouvement.TravailAFacon;
            }

            // Exit manipulations cover the Circulation, MouvementAvecTransformation and
            // MiseBouteille natures, plus movements accepted by EstMiseBtDecondiBtAlcool, which on
            // entry are classed as Recolte instead. Unlike EstManipulation, which is used on
            // entry, this list does not include the Coupage, Vinage or Manipulation natures, so
            // those reach the later checks.
            if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Circulation.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
             string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.MouvementAvecTransformation.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
             string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.MiseBouteille.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
             DematerialisationRules.EstMiseBtDecondiBtAlcool(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieManip;
                return DRMDematAlsaceCst.TypeMouvement.Manipulations;
            }

            if (MvtComptaMatNatureRules.EstSortieMouvementVCI(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieVCI;
                return DRMDematActualysCst.TypeMouvement.VCI;
            }

            if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.MouvementDivers.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieAutre;
                return DRMDematActualysCst.TypeMouvement.Autre;
            }

            iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.AucunType;
            return string.Empty;
        }

        /// <summary>
        /// Vérifier si c'est une vente France CRD
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <returns>true or false</returns>

        #endregion

        #region EstVenteFranceCRD
        private static bool EstVenteFranceCRD(DRMBalanceIterationBALAN iteration)
        {
            // Returns true for a taxable exit (SortieTaxable equal to the yes code) in
            // DominanteVin, Acquitte or Detaillant mode, taxed in France. A null or empty
            // PaysTaxation counts as France. Example: an empty PaysTaxation, mode Acquitte and
            // SortieTaxable yes give true; the same movement with a foreign tax country gives
            // false here and true in EstVenteExportTaxe.
            if (string.IsNullOrEmpty(iteration.PaysTaxation) || PaysRules.EstCodeIsoFrance(iteration.PaysTaxation))
            {
                if (   iteration.ModeCircu == ParametreCst.ModeCirculation.DominanteVin
                    || iteration.ModeCircu == ParametreCst.ModeCirculation.Acquitte
                    || iteration.ModeCircu == ParametreCst.ModeCirculation.Detaillant)
                {
                    return string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase);
                }
            }

            return false;
        }

        /// <summary>
        /// Vérifier si c'est une vente Export taxée
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <returns>true or false</returns>

        #endregion

        #region EstVenteExportTaxe
        private static bool EstVenteExportTaxe(DRMBalanceIterationBALAN iteration)
        {
            // Mirrors EstVenteFranceCRD: it needs a non-empty tax country that is not France, one
            // of the same three modes, and a taxable exit.
            if (!string.IsNullOrEmpty(iteration.PaysTaxation) && !PaysRules.EstCodeIsoFrance(iteration.PaysTaxation))
            {
                if (   iteration.ModeCircu == ParametreCst.ModeCirculation.DominanteVin
                    || iteration.ModeCircu == ParametreCst.ModeCirculation.Acquitte
                    || iteration.ModeCircu == ParametreCst.ModeCirculation.Detaillant)
                {
                    return string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase);
                }
            }

            return false;
        }

        /// <summary>
        /// Vérifier si c'est une vente exonerée
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <returns>true or false </returns>

        #endregion

        #region EstVenteExonere
        private static bool EstVenteExonere(DRMBalanceIterationBALAN iteration)
        {
            // An exit counts as exempt only with EXO circulation mode together with SortieTaxable
            // equal to the no code. A null SortieTaxable gives false.
            return iteration.ModeCircu == ParametreCst.ModeCirculation.EXO &&
                string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Donner le type de mouvement vin alcaloïde pour Suspendu Et Sortie , si nature = réintégration suspendu
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <returns>Type de mouvement vin alcaloïde pour Suspendu Et Sortie d'une réintégration suspendu</returns >

        #endregion

        #region DonnerTypeMvtVinAlcSortieSuspDAA
        private static string DonnerTypeMvtVinAlcSortieSuspDAA(DRMBalanceIterationBALAN iteration)
        {
            // Because && binds tighter than ||, this condition reads as (ReintegrationASortie
            // nature and Relogement yes) or RelogementProduit nature. A RelogementProduit movement
            // is therefore a relogement whatever its Relogement flag.
            if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.ReintegrationASortie.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                && string.Equals(iteration.Relogement, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.RelogementProduit.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieRelogement;
                return DRMDematAlsaceCst.TypeMouvement.Relogement;
            }

            // Non-taxable DAI exits are split by contract. With a purchase contract number, Vrac
            // packaging gives VenteVrac and any other packaging gives BouteilleNue. Without a
            // contract number, the exit is reported as Export. A taxable or unset SortieTaxable
            // leaves the movement untyped, with AucunType.
            if (string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase))
            {
                if (!string.IsNullOrEmpty(iteration.NrContratAchat))
                {
                    if (iteration.TypeConditionnement == TypeConditionnementEnum.Vrac)
                    {
                        iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieVenteVrac;
                        return DRMDematActualysCst.TypeMouvement.VenteVrac;
                    }
                    else
                    {
                        iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieBouteilleNue;
                        return DRMDematAlsaceCst.TypeMouvement.BouteilleNue;
                    }
                }
                else
                {
                    iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieExport;
                    return DRMDematActualysCst.TypeMouvement.Export;
                }
            }

            iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.AucunType;
            return string.Empty;
        }

        /// <summary>
        /// Donner le type de mouvement vin alcaloïde pour Entrée et Acquitté
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <returns>Type de mouvement vin alcaloïde pour Entrée et Acquitté</returns>

        #endregion

        #region DonnerTypeMvtVinAlcEntreeAcquitte
        private static string DonnerTypeMvtVinAlcEntreeAcquitte(DRMBalanceIterationBALAN iteration)
        {
            // Paid entries default to a purchase. Only an uncompensated reintegration becomes
            // Reintegration, and a relogement entered as a divers movement gets no type. A
            // compensated reintegration therefore ends up as Achat.
            if (MvtComptaMatNatureRules.EstReintegration(iteration) && !iteration.AvecCompensation)
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeReintegration;
                return DRMDematAlsaceCst.TypeMouvement.Reintegration;
            }

            if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.AucunType;
                return string.Empty;
            }

            iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeAchat1;
            return DRMDematActualysCst.TypeMouvement.Achat;
        }

        /// <summary>
        /// Donner le type de mouvement vin alcaloïde Sortie et Acquitté
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <returns>Type de mouvement vin alcaloïde pour Sortie et Acquitté</returns>

        #endregion

        #region DonnerTypeMvtVinAlcSortieAcquitte
        private static string DonnerTypeMvtVinAlcSortieAcquitte(DRMBalanceIterationBALAN iteration)
        {
            // The DegustationDemonstration and ReechantillonageDemonstration natures come first,
            // then customs inventory losses. Both use the tag variants ending in 1 rather than the
            // tags used for suspended exits.
            if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.DegustationDemonstration.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.ReechantillonageDemonstration.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieDegustation1;
                return DRMDematActualysCst.TypeMouvement.Degustation;
            }

            if (MvtComptaMatNatureRules.EstInventairePerteDouane(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieCasses1;
                return DRMDematActualysCst.TypeMouvement.DestructionPerte;
            }

            // The remaining paid exits taxed in France, or with no tax country according to
            // StringHelperGc.IsNullOrEmptyWithTrim, are CRD sales unless they are relogements
            // entered as divers movements. Relogement is checked again below, so it gets AucunType
            // whatever its country. Every other exit taxed abroad defaults to Export.
            if (StringHelperGc.IsNullOrEmptyWithTrim(iteration.PaysTaxation) || PaysRules.EstCodeIsoFrance(iteration.PaysTaxation))
            {
                if (!MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
                {
                    iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieVenteFranceCRD1;
                    return DRMDematActualysCst.TypeMouvement.VenteFranceCRD;
                }
            }

            if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.AucunType;
                return string.Empty;
            }

            iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieExport1;
            return DRMDematActualysCst.TypeMouvement.Export;
        }

        /// <summary>
        /// Donner le type de mouvement produit dérivé
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <param name="estMvtRecolte">est mouvement Recolte</param>
        /// <returns>Type de mouvement produits dérivés</returns>

        #endregion

        #region DonnerTypeMouvementProduitsDerives
        public static string DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration, bool estMvtRecolte)
        {
            // Derived products are typed only under suspended duty. Any paid-duty movement,
            // unknown direction or unmatched product falls through to AucunType with an empty
            // string.
            Requires.NotNull(iteration, "iteration");

            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    // estMvtRecolte is passed on to
                    // DematerialisationActualysRules.EstEntreeRecolteLiesDRA, which decides which
                    // entries count as harvest. Apart from that, only Lie and Rebeche entries are
                    // typed, as manipulations, so a DRA entry that is not a harvest stays untyped.
                    if (DematerialisationActualysRules.EstEntreeRecolteLiesDRA(iteration, estMvtRecolte))
                    {
                        iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeRecolte;
                        return DRMDematActualysCst.TypeMouvement.Recolte;
                    }

                    if (string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.Lie.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                                 string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.Rebeche.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.EntreeManipulation;
                        return DRMDematAlsaceCst.TypeMouvement.Manipulations;
                    }
                }
                else if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    // On exit, white and red DRA go to industrial use whatever their nature.
                    // Rebeche and Lie follow the same pattern: a Coulant nature is reported as
                    // Repli, and any other nature as their own type, Rebeches or Lies.
                    if (string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.DraBlanc.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                                string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.DraRouge.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieDpalcIndust;
                        return DRMDematActualysCst.TypeMouvement.UsageIndustriel;
                    }

                    if (string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.Rebeche.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Coulant.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                        {
                            iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieRepli;
                            return DRMDematActualysCst.TypeMouvement.Repli;
                        }

                        iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieRebeches;
                        return DRMDematAlsaceCst.TypeMouvement.Rebeches;
                    }

                    if (string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.Lie.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Coulant.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                        {
                            iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieRepli;
                            return DRMDematActualysCst.TypeMouvement.Repli;
                        }

                        iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.SortieLies;
                        return DRMDematActualysCst.TypeMouvement.Lies;
                    }
                }
            }

            iteration.CodeBalise = DRMDematAlsaceCst.CodeBalise.AucunType;
            return string.Empty;
        }
        #endregion
    }
}
