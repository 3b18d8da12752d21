/*
 * Builds the error entries and code mappings used when a Bourgogne dematerialised declaration
 * (DRM) is checked. Stock, binary-operation and capsule lines that fail a check become
 * ErreurDematerialisation entries appended to the report passed in; they block the declaration
 * unless the check is only a parameter check. Product codes are resolved against the wine/alcohol
 * list from an IDematerialisationManagerDataProvider, and lookup failures are merged into the
 * returned BusinessResult rather than thrown. Operation types are chosen by declarant status
 * (récoltant, négociant vinificateur, négociant pur), and duplicate negative-movement violations
 * can be removed from a new result when the existing result already carries them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
   
   public static partial class DematerialisationBourgogneRules
	{
        
        #region Métode privée

        #region DonnerLibVinAlcPourCodeInao

        /// <summary>
        /// Returns the code suffixed with the label of the first matching wine/alcohol; for
        /// example, code "X" whose wine has label "Y" gives "X / Y". A wine matches on its INAO
        /// code, or on its interprofession code only when it has no INAO code, and both comparisons
        /// ignore case. A null or empty code, or a code with no match, comes back unchanged.
        /// </summary>
        private static BusinessResult<string> DonnerLibVinAlcPourCodeInao(string codeInao, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var bResult = new BusinessResult<string>();
            bResult.Value = codeInao;
            if (!String.IsNullOrEmpty(codeInao))
            {
                var bistVin = fournisseurDonnees.DonnerListeVinAlc();
                bResult.Merge(bistVin);
                // If the list could not be loaded, the result carries that failure and its Value
                // is still the bare code.
                if (!bResult.IsSuccess) return bResult;
                foreach (var vin in bistVin.Value)
                {
                    if (codeInao.Equals(vin.DematCodeINAO, StringComparison.OrdinalIgnoreCase) ||
                        (String.IsNullOrEmpty(vin.DematCodeINAO) && codeInao.Equals(vin.CodeInterProf, StringComparison.OrdinalIgnoreCase)))
                    {
                        bResult.Value = bResult.Value + " / " + vin.Libelle;
                        // Stops at the first match, so at most one label is appended.
                        break;
                    }
                }
            }
            return bResult;
        }
        #endregion

        #region DonnerCodeBivbVracAlcool

        /// <summary>
        /// Donner le code bivb examiné par rapport à Eaudevie, Fine, Marc
        /// </summary>
        /// <param name="codeBivb">Code bivb</param>
        /// <param name="libelleFiscal">Libelle fiscal de l'article</param>
        internal static string DonnerCodeBivbVracAlcool(string codeBivb, string libelleFiscal)
        {
            // These fixed codes for fine, eau-de-vie and marc variants take precedence over the
            // fiscal label check; for example, "MARCS" gives "MARC_VIEILLISSEMENT" whatever the
            // label.
            switch (codeBivb)
            {
                case "FINE":
                    return "FINE_VIEILLISSEMENT";
                case "EAUDEVIE":
                    return "MP_ALCOOL";
                case "MARC":
                case "MARCJ":
                case "MARCS":
                case "MARC_SAVOIE":
                    return "MARC_VIEILLISSEMENT";
            }
            // Any other code maps to MP_ALCOOL when the fiscal label is an alcohol or spirits
            // raw-material label; otherwise the code is returned unchanged.
            if (VinAlcRules.EstLibelleFiscalMatieresPremieresAlcools(libelleFiscal) ||
                VinAlcRules.EstLibelleFiscalMatieresPremieresSpiritueux(libelleFiscal))
            {
                return "MP_ALCOOL";
            }
            return codeBivb;
        }


        #endregion

        #region DonnerCodeBivbVinAlc

        private static string DonnerCodeBivbVinAlc(VinAlc vinAlc, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // The INAO code wins, except for reserve wine, which is declared under its
            // interprofession code.
            if (!string.IsNullOrEmpty(vinAlc.DematCodeINAO))
            {
                if(EstVinDeReserve(vinAlc))
                {
                    return vinAlc.CodeInterProf;
                }
                return vinAlc.DematCodeINAO;
            }
            // Without an interprofession code, négociants fall back on the fiscal label; other
            // statuses get the null or empty interprofession code as it stands.
            if (string.IsNullOrEmpty(vinAlc.CodeInterProf) && (statutDeclarant == ParametreCst.StatutDeclarantEnum.NegociantPur || statutDeclarant == ParametreCst.StatutDeclarantEnum.NegociantVinificateur))
            {
                return vinAlc.DematLibelleFiscal;
            }
            return vinAlc.CodeInterProf;
        }
        #endregion

        #region AjouterErreurStockVin

        /// <summary>
        /// Records one error for a stock line, using the opening or the closing volume depending on
        /// estStockDebut and dated at the end of the declaration period. The returned result
        /// carries only failures from the article label lookup. The error is still added to the
        /// report when that lookup fails, with the bare code as its article.
        /// </summary>
        private static BusinessResult AjouterErreurStockVin(string motifRejet, RapportErreurDematerialisation rapport, DRMDematVinDRMStockDetail ligne, DateTime dtFinDeclaration, bool estControleParametres, bool estStockDebut, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var bResult = new BusinessResult();
            var erreur = new ErreurDematerialisation();
            // Parameter-check errors are only warnings; every other error blocks the declaration.
            erreur.Bloquant = !estControleParametres;
            erreur.RaisonRejet = motifRejet;
            erreur.DateMouvement = dtFinDeclaration;
            if (estStockDebut)
            {
                erreur.Reference = ObtenirRessourceErreur("ReferenceStockDebut");
                erreur.Volume = ligne.VolumeDebut;
            }
            else
            {
                erreur.Reference = ObtenirRessourceErreur("ReferenceStockFin");
                erreur.Volume = ligne.VolumeFin;
            }

            var bRes = DonnerLibVinAlcPourCodeInao(ligne.Produit.CodeBivb, fournisseurDonnees);
            erreur.CodeArticle = bRes.Value;
            bResult.Merge(bRes);
            rapport.Erreurs.Add(erreur);
            return bResult;
        }


        #endregion

        #region AjouterErreurOperationBinaire

        private static void AjouterErreurOperationBinaire(string motifRejet, RapportErreurDematerialisation rapport, DRMDematVinDRMOperationBinaire ligne, bool estControleParametres)
        {
            var erreur = new ErreurDematerialisation();
            if (estControleParametres) erreur.Bloquant = false;
            else erreur.Bloquant = true;
            erreur.RaisonRejet = motifRejet;
            // Either product may be absent, so the article text can be empty or begin with a
            // space.
            erreur.Reference = "Type opération " + ligne.TypeOperation.ToString();
            erreur.CodeArticle = String.Empty;
            if (ligne.ProduitSource != null)
                erreur.CodeArticle = "Produit source " + ligne.ProduitSource.CodeBivb;
            if (ligne.ProduitDestination != null)
                erreur.CodeArticle += " Produit destination " + ligne.ProduitDestination.CodeBivb;
            erreur.DateMouvement = ligne.DateOperation;
            erreur.Volume = ligne.Volume;
            rapport.Erreurs.Add(erreur);
        }

        #endregion

        #region AjouterErreurCapsule

        private static void AjouterErreurCapsule(string motifRejet, RapportErreurDematerialisation rapport, DRMBalanceIterationCAPSUDemat ligne, bool estControleParametres)
        {
            var erreur = new ErreurDematerialisation();
            if (estControleParametres) erreur.Bloquant = false;
            else erreur.Bloquant = true;
            // The capsule article reads type / colour / centilisation, with the centilisation
            // formatted in the current culture.
            erreur.CodeArticle = ligne.TypeCapsule + " / " + ligne.Couleur + " / "
                                 + ligne.Centilisation.ToString(CultureInfo.CurrentCulture);
            ParametreCst.MvtComptaMatNature nature;
            // Stock lines are labelled "Stock". Movement lines use the localized name of the
            // parsed movement nature, or the raw nature text when it does not parse.
            if (ligne.NatureLigne == DeclarationCst.NatureLigneItérationCAPSUDematEnum.Stock)
            {
                erreur.Reference = "Stock";
            }
            else if (EnumHelper.Parse(ligne.NatureMvt, out nature))
            {
                erreur.Reference = EnumHelper.GetResourceString(nature);
            }
            else
            {
                erreur.Reference = ligne.NatureMvt;
            }
            erreur.Sens = EnumHelper.GetDataValue(ligne.Sens);
            erreur.RaisonRejet = motifRejet;
            erreur.Volume = ligne.Quantite;
            rapport.Erreurs.Add(erreur);
        }

        #endregion

        #region SupprimerMessageDoublon

        /// <summary>
        /// Permet de supprimer les messages d'erreurs sur un VINEE/8 dans le cas où l'objet résultat serait valide.
        /// lié à l'analyse d'un mouvement sur le même produit.
        /// </summary>
        /// <param name="brNouveau">Nouveau résultat</param>
        /// <param name="brResultat">Résultat existant</param>
        private static void SupprimerMessageDoublon(BusinessResult brNouveau, BusinessResult brResultat)
        {
            // Acts only when both results hold a negative-movement violation, so the existing
            // result still reports it once.
            if (brNouveau.HasViolations(BusinessErrorKindsComptaMat.DRMDematerialisee.CtrlMvtNegatif)
               && brResultat.HasViolations(BusinessErrorKindsComptaMat.DRMDematerialisee.CtrlMvtNegatif))
            {
                // Removes each negative-movement violation from the new result; violations of
                // other kinds stay.
                foreach (BusinessViolation bv in brNouveau.AllViolations(BusinessErrorKindsComptaMat.DRMDematerialisee.CtrlMvtNegatif))
                {
                    if (bv.ErrorKind == BusinessErrorKindsComptaMat.DRMDematerialisee.CtrlMvtNegatif)
                    {
                        brNouveau.Violations.Remove(bv);
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Méthodes publiques

        public static string ObtenirRessourceErreur(string ressourceId)
        {
            // Prefixes the id with the Bourgogne DRM error namespace; for example,
            // "ReferenceStockDebut" looks up
            // "ComptaMat.Declarations.Erreur.DRMDematerialiseeBourgogne.ReferenceStockDebut".
            return ApplicationResources.Instance.GetString("ComptaMat.Declarations.Erreur.DRMDematerialiseeBourgogne." + ressourceId);
        }

        #region DonnerTypeOperation

        private static TypeOperation? DonnerTypeOperation(ParametreCst.StatutDeclarantEnum statutDeclarant, TypeOperation? typeOperationRecoltant, TypeOperation? typeOperationNegociantViniticateur = null, TypeOperation? typeOperationNegociantPur = null)
        {
            // Any status other than the three handled below yields null. A négociant status whose
            // parameter was omitted also yields null, because those parameters default to null.
            TypeOperation? typeOperationExprtXml = null;
            switch (statutDeclarant)
            {
                case ParametreCst.StatutDeclarantEnum.Recoltant:
                    typeOperationExprtXml = typeOperationRecoltant;
                    break;
                case ParametreCst.StatutDeclarantEnum.NegociantVinificateur:
                    typeOperationExprtXml = typeOperationNegociantViniticateur;
                    break;
                case ParametreCst.StatutDeclarantEnum.NegociantPur:
                    typeOperationExprtXml = typeOperationNegociantPur;
                    break;
            }
            return typeOperationExprtXml;
        }

        
        #endregion

        #region EstOperationIdentique

        /// <summary>
        /// Vérifier si le type d'opération correspond à ce qui est défini dans le paramétrage : opération identique ou inverse
        /// </summary>
        private static bool EstOperationIdentique(ParametreCst.StatutDeclarantEnum statutDeclarant, TypeOperation typeOperationAComparer, TypeOperation? typeOperationRecoltant, TypeOperation? typeOperationNegociantVinificateur = null, TypeOperation? typeOperationNegociantPur = null)
        {
            // True only when the parameter for the declarant's status is set and equals the
            // operation. Any status other than négociant vinificateur or récoltant is compared
            // with the négociant-pur parameter.
            if (statutDeclarant == ParametreCst.StatutDeclarantEnum.NegociantVinificateur)
            {
                return typeOperationNegociantVinificateur.HasValue && typeOperationAComparer == typeOperationNegociantVinificateur.Value;
            }
            if (statutDeclarant == ParametreCst.StatutDeclarantEnum.Recoltant)
            {
                return typeOperationRecoltant.HasValue && typeOperationAComparer == typeOperationRecoltant.Value;
            }
            return typeOperationNegociantPur.HasValue && typeOperationAComparer == typeOperationNegociantPur.Value;
        }


        #endregion

        #endregion

    }
}
