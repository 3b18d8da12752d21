/*
 * Helpers that fill exchange data from a DRM's bookkeeping. They choose the label sent for a wine
 * or alcohol, build a balancing movement when the formatted closing stock drifts from the one
 * summed from the tags, copy and verify the warehouse identifiers, pick the CRD tax code and set
 * the declared month. Each helper works only on its own arguments. Errors are gathered in
 * BusinessResult objects rather than thrown, except for null arguments.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contact;
using Lanlavik.GC.Common.Tiers;
using GCM = Lanlavik.GC.ComptaMat;
using GCMRes = Lanlavik.GC.ComptaMat.Resources;
using Ext = Tools.IW.GC;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    static class DematerialisationFranceLinkRules
    {
        /// <summary>
        /// Picks the label by priority. The custom label on the VinAlc record comes first if it is
        /// not blank. The record's own label is used for the VCI family. Otherwise the INAO variant
        /// label is used, and failing that the fiscal label whose code matches DematLibelleFiscal,
        /// ignoring case.
        /// </summary>
        internal static BusinessResult<string> RecupererLibellePersonnalise(Parametre.VinAlc vinAlc, IDematerialisationManagerDataProvider fournisseur)
        {
            #region Requires
            if (fournisseur == null)
            {
                throw new ArgumentNullException("fournisseur");
            }
            #endregion

            BusinessResult<string> brLibelle = new BusinessResult<string>();

            //Tout d'abord, on recherche le libellé à partir de la fiche VinAlc si celui-ci est renseigné dans le champ correspondant
            //Dans le cas échéant, on y retrouve directement la valeur
            if (!StringHelperGc.IsNullOrEmptyWithTrim(vinAlc.DematLibelleCiel))
            {
                brLibelle.Value = vinAlc.DematLibelleCiel;
            }
            else if (vinAlc.EstFamilleVCI)
            {
                brLibelle.Value = vinAlc.Libelle;
            }
            else
            {
                //Sinon, on utilise le code INAO correspondant pour y trouver ceux en base de l'I2i
                var brCodeInao = fournisseur.DonnerInformationVarianteInao(vinAlc.DematCodeINAO);
                brLibelle.Merge(brCodeInao);
                // If the result is no longer successful after merging the lookup, the label stays
                // unset and the fiscal list is not consulted.
                if (brLibelle.IsSuccess)
                {
                    //Si on n'a pas trouvé de code INAO en base I2i, on utilise le libellé fiscal contenu dans la fiche VinAlc
                    if (brCodeInao.Value == null)
                    {
                        // A null value from a successful lookup means no INAO variant matched, so
                        // the fiscal label list is fetched instead.
                        var brLibelleFiscal = fournisseur.DonnerListeLibelleFiscal();
                        brLibelle.Merge(brLibelleFiscal);

                        if (brLibelle.IsSuccess)
                        {
                            // With no matching code, FirstOrDefault yields null, so a successful
                            // result can still carry a null label.
                            brLibelle.Value = brLibelleFiscal.Value.Where(x => string.Equals(x.Code, vinAlc.DematLibelleFiscal, StringComparison.OrdinalIgnoreCase)).Select(x => x.Libelle).FirstOrDefault();
                        }
                    }
                    //Sinon, on retrouve directement sa valeur
                    else
                    {
                        brLibelle.Value = brCodeInao.Value.Libelle;
                    }
                }
            }

            return brLibelle;
        }


        /// <summary>
        /// Builds a gap movement that reconciles the real closing stock with the stock summed from
        /// the generated tags. It is a non-taxable tank movement of wine or alcohol.
        /// </summary>
        internal static DRMBalanceIterationBALAN ConstruireIterationMvtEcart(decimal stockFinReel, decimal stockFinCalculeViaBalises, bool estVinAlc, string libelleCIEL, string libelleFiscal, int nbDecimalesVolumes)
        {
            var iterationEcart = new DRMBalanceIterationBALAN
            {
                NatureMvt = EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatNature.Ecart),
                SortieTaxable = CommonCst.CODE_NON,
                LibelleCIEL = libelleCIEL,
                LibFiscal = libelleFiscal,
                TypeMvtProduit = estVinAlc ? EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatType.VIN) : EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatType.Alcool),
                TypeContenant = EnumHelper.GetDataValue(Parametre.ParametreCst.TypeContenant.Cuve)
            };

            // The comparison uses the formatted real stock, but the gap volume is computed from
            // the unformatted one. When both sides are equal, no direction or volume is set. For
            // example, if formatting leaves 100.5 unchanged, a real stock of 100.5 against a
            // computed 100.4 gives an entry of FormaterVolumes(0.1, nbDecimalesVolumes).
            if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) > stockFinCalculeViaBalises)
            {
                iterationEcart.Sens = EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatSens.Entree);

                iterationEcart.VolEffEntree = DematerialisationRules.FormaterVolumes((stockFinReel - stockFinCalculeViaBalises), nbDecimalesVolumes);

                // The observation text embeds the formatted gap volume.
                iterationEcart.Observations = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.GestionDecimalAGenereUnEcart", iterationEcart.VolEffEntree);
            }
            else if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) < stockFinCalculeViaBalises)
            {
                iterationEcart.Sens = EnumHelper.GetDataValue(Parametre.ParametreCst.MvtComptaMatSens.Sortie);

                iterationEcart.VolEffSortie = DematerialisationRules.FormaterVolumes((stockFinCalculeViaBalises - stockFinReel), nbDecimalesVolumes);

                iterationEcart.Observations = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.GestionDecimalAGenereUnEcart", iterationEcart.VolEffSortie);
            }

            return iterationEcart;
        }

        /// <summary>
        /// Copies the excise, CVI and SIRET numbers from the warehouse and verifies each one. Every
        /// check runs and its errors are merged, so one bad number does not stop the others from
        /// being filled.
        /// </summary>
        internal static BusinessResult RenseignerIdentification(IEchangeFranceLinkIdentification identification, Parametre.EntrFisc entrepotFiscal, bool activationDematerialisation)
        {
            Requires.NotNull(identification, "identification");
            Requires.NotNull(entrepotFiscal, "entrepotFiscal");

            BusinessResult result = new BusinessResult();

            identification.NumeroAgrement = entrepotFiscal.NrAccise;
            result.Merge(DematerialisationRules.VerifierNumeroAccise(identification.NumeroAgrement, activationDematerialisation));

            identification.NumeroCVI = entrepotFiscal.NrCVI;
            result.Merge(DematerialisationRules.VerifierNumeroCVI(identification.NumeroCVI));

            // Spaces are stripped from the SIRET before it is stored and verified.
            identification.NumeroSiret = EntrepriseFacturanteRules.DonnerSiret(entrepotFiscal.Societe).Replace(" ", string.Empty);
            result.Merge(DematerialisationRules.VerifierNumeroSIRET(identification.NumeroSiret));

            return result;
        }

        /// <summary>
        /// Donne la fiscalité.
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <returns>Code de la fiscalité.</returns>
        public static string DonnerFiscaliteCRD(DRMBalanceIterationBALAN iteration)
        {
            #region Requires
            Requires.NotNull(iteration, "iteration");
            #endregion
            // Returns "A" only for the Driveway capsule type; any other type, including none,
            // gives "S".
            return iteration.TypeCapsule != null && iteration.TypeCapsule == Parametre.ParametreCst.TypeCapsuleEnum.Driveway ? "A" : "S";
        }

        internal static BusinessResult RenseignerPeriode(IEchangeFranceLinkPeriode periode, DateTime dtFinDeclaration)
        {
            Requires.NotNull(periode, "periode");

            BusinessResult result = new BusinessResult();

            // An invalid date adds an error and leaves the period untouched.
            if (!DateHelper.SqlDateTimeValidate(dtFinDeclaration))
            {
                result.AddError(GCM.BusinessErrorKindsComptaMat.DRMDematerialisee.DateManquante, GCM.BusinessErrorResComptaMat.DRMDematerialisee.DateManquante);
            }
            else
            {
                // Only the month and year are kept, so any end day within a month gives the same
                // period.
                periode.Mois = dtFinDeclaration.Month;
                periode.Annee = dtFinDeclaration.Year;
            }

            return result;
        }
    }
}
