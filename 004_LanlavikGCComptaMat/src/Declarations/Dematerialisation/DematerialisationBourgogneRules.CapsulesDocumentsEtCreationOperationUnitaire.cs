/*
 * Builds pieces of a dematerialised Burgundy wine DRM from balance data. Capsule CRD lines are
 * added into per-centilisation stock counters, and each line gets its tag code. Movement titles
 * become ranges of accompanying documents, and DAA lines become entries in the list of
 * undischarged documents. A balance line becomes one unit operation. The DRM objects passed in are
 * changed in place. Non-blocking problems go to the shared RapportErreurDematerialisation, and
 * blocking ones go to the returned BusinessResult, which callers check before going on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne;
using System.Xml.Serialization;
using Lanlavik.GC.Charentes;
using Lanlavik.Data.CommonEntities;
using Lanlavik.GC.ComptaMat.Declarations.Exceptions;
using Lanlavik.GC.Declaration.CommonEntities;
using System.Xml.Schema;
using Lanlavik.GC.Common.Framework.Serialization;
using Lanlavik.GC.ComptaMat.Declarations.InstancesBd;
using Lanlavik.GC.ComptaMat.Declarations.Charentes;
using Lanlavik.GC.ComptaMat.Resources.Declarations;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Logiciel;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using Lanlavik.GC.ComptaMat.Bourgogne;

    /// <summary>
    /// Méthodes utilitaires liées à la démarerialisation de la DRM vin de Bourgogne
    /// </summary>
    public static partial class DematerialisationBourgogneRules
    {
        /// <summary>
        /// Adds one capsule line to the CRD stock counter that matches its centilisation and
        /// conditioning, and sets the line's CodeBalise. The counter is found or created in the
        /// stock returned by DonnerLigneStockCrd, so calling this for every line of the month
        /// builds the stock totals step by step. A null line leaves everything unchanged and
        /// returns the new result with nothing merged.
        /// </summary>
        private static BusinessResult ConstruireLigneCapsuleDRM(DRMDematVin demat, DRMBalanceIterationCAPSUDemat ligne, DateTime dtFinDeclaration, bool estControleParametres, EntrFisc entrFisc, ParamEntrFisc paramEntrFisc, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var resultat = new BusinessResult();

            if (ligne != null)
            {
                // Only the errors of this lookup are used; its value is discarded. Merging them
                // before the early return means a failure here stops the line before any counter
                // changes.
                BusinessResult<DRMDematVinCompte> recupLigneDRMInfosBase = DonnerLigneDRMInfosBase(demat.DRMDematVinDRM, null, dtFinDeclaration, estControleParametres, entrFisc, paramEntrFisc, fournisseurDonnees);
                resultat.Merge(recupLigneDRMInfosBase);
                if (resultat.IsSuccess == false)
                {
                    return resultat;
                }

                // Dans le stock CRD capsule à récupérer
                DRMDematVinDRMStockCrdDetail stockCRDCapsules = DonnerLigneStockCrd(demat, ligne, estControleParametres, entrFisc, rapportErreur);

                CentilisationCompteCrdType centilisationCompte = null;

                // A counter matches only when both the volume and the mapped conditioning are
                // equal. The first match is used.
                foreach (CentilisationCompteCrdType centilisationCompteCourant in stockCRDCapsules.Centilisations)
                {
                    if (centilisationCompteCourant.VolumeCentilisation == ligne.Centilisation
                        && centilisationCompteCourant.Conditionnement == DonnerTypeConditionnementPourTypeConditionnementEnum(ligne.TypeConditionnement))
                    {
                        centilisationCompte = centilisationCompteCourant;
                        break;
                    }
                }

                // The new counter is added to the stock list before it is filled, so later lines
                // with the same pair find and reuse it.
                if (centilisationCompte == null)
                {
                    centilisationCompte = new CentilisationCompteCrdType();
                    stockCRDCapsules.Centilisations.Add(centilisationCompte);
                    centilisationCompte.VolumeCentilisation = ligne.Centilisation;
                    centilisationCompte.Conditionnement = DonnerTypeConditionnementPourTypeConditionnementEnum(ligne.TypeConditionnement);
                }

                // A stock line adds to both StockDebut and StockFin, because opening stock carries
                // into closing stock, and movement lines then adjust StockFin alone. Example: STK
                // 100 gives StockDebut 100 and StockFin 100; a debit purchase of 20 then gives
                // Achat 20 and StockFin 120.
                if (ligne.NatureLigne == DeclarationCst.NatureLigneItérationCAPSUDematEnum.STK)
                {
                    centilisationCompte.StockDebut += ligne.Quantite;
                    centilisationCompte.StockFin += ligne.Quantite;
                    ligne.CodeBalise = DonnerBaliseUnitaireRNV(entrFisc.StatutDeclarant, CodeBaliseEnum.DRVQcapcStockDebMois, CodeBaliseEnum.AlcCapStockDebMois, CodeBaliseEnum.CpsDebut);
                    // The acquitted stock line is reported, but its quantity has already been
                    // added to the counters.
                    if (string.Equals(ligne.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                    {
                        AjouterErreurCapsule(ObtenirRessourceErreur("StkCapsuleCRDAcquitte"), rapportErreur, ligne, false);
                    }
                }
                else
                {
                    if (string.Equals(ligne.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                    {
                        AjouterErreurCapsule(ObtenirRessourceErreur("MvtCapsuleCRDAcquitte"), rapportErreur, ligne, false);
                    }
                    ParametreCst.MvtComptaMatNature natureMvtCapsule;
                    // A NatureMvt that does not parse is treated like an unexpected nature in the
                    // else branch: an error is reported and the tag is cleared.
                    if (EnumHelper.Parse(ligne.NatureMvt, out natureMvtCapsule))
                    {
                        // The tests run in this order, and the first predicate that matches
                        // decides the column. A line that satisfies more than one predicate is
                        // counted only once.
                        if (EstMouvementCapsuleAchat(natureMvtCapsule, ligne))
                        {
                            centilisationCompte.Achat += ligne.Quantite;
                            ligne.CodeBalise = DonnerBaliseUnitaireRNV(entrFisc.StatutDeclarant, CodeBaliseEnum.DRVQachatCap, CodeBaliseEnum.AlcAchatCap, CodeBaliseEnum.CpsAchat);
                        }
                        else if (EstMouvementCapsuleRetour(natureMvtCapsule, ligne))
                        {
                            // Returns are kept as a signed net total: credits subtract and debits
                            // add. Example: a credit of 5 then a debit of 2 leave Retour at -3.
                            if (ligne.Sens == ParametreCst.MvtComptaMatSens.Credit)
                            {
                                centilisationCompte.Retour -= ligne.Quantite;
                            }
                            else
                            {
                                centilisationCompte.Retour += ligne.Quantite;
                            }
                            ligne.CodeBalise = DonnerBaliseUnitaireRNV(entrFisc.StatutDeclarant, CodeBaliseEnum.DRVQretCap, CodeBaliseEnum.AlcRetCap, CodeBaliseEnum.CpsRetour);
                        }
                        else if (EstMouvementCapsuleInventaire(natureMvtCapsule))
                        {
                            // The inventory quantity is added by CumulerInventaireCapsule. Here
                            // only the tag is chosen: debit lines get the increase code, and all
                            // other senses get the plain code.
                            CumulerInventaireCapsule(ligne, centilisationCompte);
                            if (ligne.Sens == ParametreCst.MvtComptaMatSens.Debit)
                            {
                                ligne.CodeBalise = DonnerBaliseUnitaireRNV(entrFisc.StatutDeclarant, CodeBaliseEnum.DRVQPMAug, CodeBaliseEnum.AlcPmAug, CodeBaliseEnum.CpsPmAug);
                            }
                            else
                            {
                                ligne.CodeBalise = DonnerBaliseUnitaireRNV(entrFisc.StatutDeclarant, CodeBaliseEnum.DRVQPM, CodeBaliseEnum.AlcPm, CodeBaliseEnum.CpsPm);
                            }
                        }
                        else if (EstMouvementCapsuleDestruction(natureMvtCapsule))
                        {
                            centilisationCompte.Destruction += ligne.Quantite;
                            ligne.CodeBalise = DonnerBaliseUnitaireRNV(entrFisc.StatutDeclarant, CodeBaliseEnum.DRVQdest, CodeBaliseEnum.AlcAchatDest, CodeBaliseEnum.CpsDest);
                        }
                        else if (EstMouvementCapsuleUtilisation(natureMvtCapsule, ligne))
                        {
                            // The absolute value makes Utilisation grow even for negative
                            // quantities. StockFin below still uses the signed quantity.
                            centilisationCompte.Utilisation += System.Math.Abs(ligne.Quantite);
                            ligne.CodeBalise = DonnerBaliseUnitaireRNV(entrFisc.StatutDeclarant, CodeBaliseEnum.DRVCapsUti, CodeBaliseEnum.AlcCapsUti, CodeBaliseEnum.CpsUtilisation);
                        }
                        else
                        {
                            // Whether this error counts as a parameter control follows
                            // estControleParametres. The counters stay unchanged, except StockFin
                            // below.
                            AjouterErreurCapsule(string.Format(CultureInfo.InvariantCulture, ObtenirRessourceErreur("ErreurMvtCapsuleNonPrevuFmt"), ligne.NatureMvt), rapportErreur, ligne, estControleParametres);
                            // le mouvement de capsule n'a pas de nature de mouvement prévu dans les rubriques balise/alcool/capsule à renseigner
                            ligne.CodeBalise = 0;
                        }
                    }
                    else
                    {
                        AjouterErreurCapsule(string.Format(CultureInfo.InvariantCulture, ObtenirRessourceErreur("ErreurMvtCapsuleNonPrevuFmt"), ligne.NatureMvt), rapportErreur, ligne, estControleParametres);
                        // le mouvement de capsule n'a pas de nature de mouvement prévu dans les rubriques balise/alcool/capsule à renseigner
                        ligne.CodeBalise = 0;
                    }

                    // This runs for every non-stock line, including lines with an unrecognised
                    // nature. Debit adds and any other sense subtracts. Example: StockFin 120 and
                    // a credit of 30 give 90.
                    if (ligne.Sens == ParametreCst.MvtComptaMatSens.Debit)
                    {
                        centilisationCompte.StockFin += ligne.Quantite;
                    }
                    else
                    {
                        centilisationCompte.StockFin -= ligne.Quantite;
                    }
                }
            }
            return resultat;
        }
        /// <summary>
        /// Maps the balance conditioning to the capsule conditioning: Lie gives AvecMarchandise,
        /// Sac gives SansMarchandise, and null or any other value falls back to AvecMarchandise.
        /// </summary>
        private static TypeConditionnement DonnerTypeConditionnementPourTypeConditionnementEnum(TypeConditionnementEnum? typeConditionnementEnum)
        {
            switch (typeConditionnementEnum)
            {
                case TypeConditionnementEnum.Lie:
                    return TypeConditionnement.AvecMarchandise;

                case TypeConditionnementEnum.Sac:
                    return TypeConditionnement.SansMarchandise;

                default:
                    return TypeConditionnement.AvecMarchandise;
            }
        }
        #region General
        /// <summary>
        /// Sorts the distinct title numbers into three lists according to the enterprise's title
        /// validation system. It then writes the first number, the last number and the count of
        /// each list into a new DoxAccompagnement. The returned result never carries errors from
        /// this method.
        /// </summary>
        private static BusinessResult AjouterDocAccompagnement(DRMDematVinDRM drmATraiter, List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT, EntrFisc entrFisc)
        {
            var listeEmpreintes = new List<string>();
            var listeDAADAC = new List<string>();
            var listeDSADSAC = new List<string>();

            if (iterationsTITREMVT != null)
            {
                foreach (var titreMvtIteration in iterationsTITREMVT)
                {
                    // The switch value is the same for every iteration. A system other than the
                    // three listed adds nothing, so no document block is created.
                    switch (entrFisc.SystemeValidationTitre)
                    {
                        case ParametreCst.SystValidationTitreEnum.ImputationDirecte:
                        case ParametreCst.SystValidationTitreEnum.Creation:
                            // IndexOf keeps each title number once. A title seen on several
                            // movements is counted once.
                            if (listeEmpreintes.IndexOf(titreMvtIteration.TitreNum) == -1)
                            {
                                listeEmpreintes.Add(titreMvtIteration.TitreNum);
                            }
                            break;

                        case ParametreCst.SystValidationTitreEnum.Reception:
                            // DSA/DSAC and INT titles share one range. Every other title type goes
                            // to the DAA/DAC range.
                            if (string.Equals(titreMvtIteration.TitreType, EnumHelper.GetDataValue(ParametreCst.TypeTitreMvtEnum.DSADSAC), StringComparison.OrdinalIgnoreCase) || string.Equals(titreMvtIteration.TitreType, EnumHelper.GetDataValue(ParametreCst.TypeTitreMvtEnum.INT), StringComparison.OrdinalIgnoreCase))
                            {
                                if (listeDSADSAC.IndexOf(titreMvtIteration.TitreNum) == -1)
                                {
                                    listeDSADSAC.Add(titreMvtIteration.TitreNum);
                                }
                            }
                            else
                            {
                                if (listeDAADAC.IndexOf(titreMvtIteration.TitreNum) == -1)
                                {
                                    listeDAADAC.Add(titreMvtIteration.TitreNum);
                                }
                            }
                            break;
                    }

                }
            }

            var resultat = new BusinessResult();

            if (listeEmpreintes.Count > 0 || listeDAADAC.Count > 0 || listeDSADSAC.Count > 0)
            {
                // An existing DoxAccompagnement is kept as it is. New numbers are not merged into
                // it.
                if (drmATraiter.DoxAccompagnement == null)
                {
                    drmATraiter.DoxAccompagnement = new DRMDematVinDRMDoxAccompagnement();
                    if (listeEmpreintes.Count > 0)
                    {
                        // Min and Max compare strings, not numbers, so "10" sorts before "9".
                        // Debut and Fin are the string extremes of the list.
                        drmATraiter.DoxAccompagnement.EmpreinteDebut = listeEmpreintes.Min();
                        drmATraiter.DoxAccompagnement.EmpreinteFin = listeEmpreintes.Max();
                        drmATraiter.DoxAccompagnement.EmpreinteNb = listeEmpreintes.Count;
                    }
                    else
                    {
                        // An empty list gets empty boundaries, and its count keeps the default
                        // value of the new object.
                        drmATraiter.DoxAccompagnement.EmpreinteDebut = string.Empty;
                        drmATraiter.DoxAccompagnement.EmpreinteFin = string.Empty;
                    }

                    if (listeDAADAC.Count > 0)
                    {
                        drmATraiter.DoxAccompagnement.DaadacDebut = listeDAADAC.Min();
                        drmATraiter.DoxAccompagnement.DaadacFin = listeDAADAC.Max();
                        drmATraiter.DoxAccompagnement.DaadacNb = listeDAADAC.Count;
                    }
                    else
                    {
                        drmATraiter.DoxAccompagnement.DaadacDebut = string.Empty;
                        drmATraiter.DoxAccompagnement.DaadacFin = string.Empty;
                    }

                    if (listeDSADSAC.Count > 0)
                    {
                        drmATraiter.DoxAccompagnement.DsadsacDebut = listeDSADSAC.Min();
                        drmATraiter.DoxAccompagnement.DsadsacFin = listeDSADSAC.Max();
                        drmATraiter.DoxAccompagnement.DsadsacNb = listeDSADSAC.Count;
                    }
                    else
                    {
                        drmATraiter.DoxAccompagnement.DsadsacDebut = string.Empty;
                        drmATraiter.DoxAccompagnement.DsadsacFin = string.Empty;
                    }

                }
            }
            return resultat;
        }

        /// <summary>
        /// Adds one undischarged-document entry to ReleveNonApurement for each line circulating
        /// under DAA, in list order. Lines in any other mode are ignored. The Exists test skips the
        /// loop when the list is null or has no DAA line.
        /// </summary>
        private static void AjouterNonApurement(DRMDematVinDRM drmATraiter, List<DRMBalanceIterationNAPUR> iterationsNAPUR, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            string modeCircuDAA = EnumHelper.GetDataValue(ParametreCst.ModeCirculation.DAA);

            if (iterationsNAPUR != null && iterationsNAPUR.Exists(x => string.Equals(x.ModeCirculation, modeCircuDAA, StringComparison.OrdinalIgnoreCase)))
            {
                foreach (var ligneReleve in iterationsNAPUR)
                {
                    if (string.Equals(ligneReleve.ModeCirculation, modeCircuDAA, StringComparison.OrdinalIgnoreCase))
                    {
                        var ldoc = new DRMDematVinDRMDocumentNonApure();

                        ldoc.NumeroDocument = ligneReleve.NrTitre;

                        // Numéro d'accise renseigné seulement si le champ NrAccise est renseigné
                        if (!string.IsNullOrWhiteSpace(ligneReleve.NrAccise))
                        {
                            ldoc.AcciseAcheteur = ligneReleve.NrAccise;
                            // With the XmlSerializer Specified pattern, the buyer excise element
                            // is written only when this flag is set.
                            ldoc.AcciseAcheteurSpecified = true;
                        }

                        ldoc.TypeJustificatif = TypeJustificatifNonApurement.DAA;

                        // Builds the date from year, month and day, so the time of day of DtEnlev
                        // is dropped.
                        ldoc.DateExpedition = new DateTime(ligneReleve.DtEnlev.Year, ligneReleve.DtEnlev.Month, ligneReleve.DtEnlev.Day);

                        drmATraiter.ReleveNonApurement.Add(ldoc);

                        // The line is checked after its entry is added. A reported problem does
                        // not remove the entry.
                        DematerialisationRules.ControlerReleverNonApurement(ligneReleve, rapportErreur, estControleParametres);
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when typeOperation equals the value DonnerTypeOperation gives for the
        /// declarant status from the first triple. It also returns true when it equals the value
        /// from the second triple, if that value is present. The first call is read with .Value
        /// with no check, so it must return a value for every status that reaches here. The second
        /// is guarded by HasValue.
        /// </summary>
        private static bool EstContexteOperationInventaireSusp(TypeOperation typeOperation, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            return typeOperation == DonnerTypeOperation(statutDeclarant, TypeOperation.InventaireLiq, TypeOperation.SortieEULie, TypeOperation.SortieHorsUELie).Value
                    || (DonnerTypeOperation(statutDeclarant, TypeOperation.InventaireMouSus, TypeOperation.SortieEUSus, TypeOperation.SortieHorsUESus).HasValue
                        && (typeOperation == DonnerTypeOperation(statutDeclarant, TypeOperation.InventaireMouSus, TypeOperation.SortieEUSus, TypeOperation.SortieHorsUESus).Value));
        }
        #endregion

        #region DRM
        /// <summary>
        /// Créer un objet DRMDematVinDRMOperationUnitaire à partir d'une ligne de Balance
        /// </summary>
        /// <param name="ligne">la ligne de balance</param>        
        /// <param name="estControleParametres">true pour faire des controles sur les paramétres</param>
        /// <param name="dtFinDeclaration">la date de fin de déclaration</param>
        /// <param name="fournisseurDonnees">le fournisseur de données de démat</param>
        /// <param name="entrFisc">l'entreprise fiscale</param>
        /// <param name="rapportErreur">le rapport d'erreur</param>
        /// <returns>un objet DRMDematVinDRMOperationUnitaire</returns>
        private static BusinessResult<DRMDematVinDRMOperationUnitaire> CreerDRMDematVinDRMOperationUnitaire(DRMBalanceIterationBALAN ligne, CodeBaliseEnum balise, bool estControleParametres
                                                                                                           , DateTime dtFinDeclaration, int nbDecimalesTav
                                                                                                           , int nbDecimalesVolumes, IDematerialisationManagerDataProvider fournisseurDonnees
                                                                                                           , EntrFisc entrFisc, RapportErreurDematerialisation rapportErreur)
        {
            // The operation is set as Value at once, so early returns still give the partly filled
            // operation, except where Value is cleared below.
            var resultat = new BusinessResult<DRMDematVinDRMOperationUnitaire>();
            DRMDematVinDRMOperationUnitaire operation = new DRMDematVinDRMOperationUnitaire();
            resultat.Value = operation;

            VinAlc vinAlc = null;

            // The VinAlc is loaded only when an id is present. A failed load is merged into the
            // result, but the operation is still built, with vinAlc left null for the volume
            // conversion.
            if (!GuidHelper.IsNullOrEmpty(ligne.VinAlcId))
            {
                BusinessResult<VinAlc> recupVinAlc = fournisseurDonnees.DonnerVinAlc(ligne.VinAlcId.Value);
                resultat.Merge(recupVinAlc);
                if (resultat.IsSuccess == true && recupVinAlc.Value != null)
                {
                    vinAlc = recupVinAlc.Value;
                }
            }

            // Controle sur la date du mouvement de balance qui doit être dans la période de déclaration
            if (ligne.Dt.Month != dtFinDeclaration.Month || ligne.Dt.Year != dtFinDeclaration.Year)
            {
                // A line outside the declared month is reported and adds a blocking error to the
                // result. The operation is still built.
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(ligne, rapportErreur, ObtenirRessourceErreur("DateHorsDeclaration"), true);
                resultat.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.CtrlMvtNegatif, ObtenirRessourceErreur("MsgMouvementNegatifRegularisation"));
            }

            operation.DateOperation = ligne.Dt;

            operation.Produit = new ProduitType();
            // A failure to fill the product stops the build, and the partial operation stays in
            // Value.
            resultat.Merge(RenseignerProduitType(operation.Produit, ligne, nbDecimalesTav, entrFisc.StatutDeclarant, rapportErreur, fournisseurDonnees));
            if (resultat.IsSuccess == false)
            {
                return resultat;
            }

            // Credit lines become exits and all other senses become entries. The conversion is the
            // same call in both branches, so any sign of the volume comes from
            // ConvertirVolumeBalance.
            if (string.Equals(ligne.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Credit), StringComparison.OrdinalIgnoreCase))
            {
                operation.CategorieOperation = CategorieOperation.SORTIE;
                operation.Volume = ConvertirVolumeBalance(ligne, vinAlc);
            }
            else
            {
                operation.CategorieOperation = CategorieOperation.ENTREE;
                operation.Volume = ConvertirVolumeBalance(ligne, vinAlc);
            }

            bool typeOperationNull = false;
            // When no type is found and typeOperationNull is set, Value is cleared so the caller
            // gets no operation. When no type is found without that flag, TypeOperation keeps its
            // default enum value.
            TypeOperation? typOpe = DonnerTypeOperationUnitaire(balise, ligne, estControleParametres, entrFisc, rapportErreur, out typeOperationNull);
            if (typOpe.HasValue)
            {
                operation.TypeOperation = typOpe.Value;
            }
            else if (typeOperationNull)
            {
                resultat.Value = null;
                return resultat;
            }

            // Only TQ movements take their conditioning from the line. Here Sac gives
            // AvecMarchandise, Lie gives SansMarchandise and any other value gives VRAC. A missing
            // type is reported and Conditionnement keeps its default value. Every other movement
            // type is bulk.
            if (string.Equals(ligne.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.TQ), StringComparison.OrdinalIgnoreCase))
            {
                if (ligne.TypeConditionnement.HasValue)
                {
                    if (ligne.TypeConditionnement.Value == TypeConditionnementEnum.Sac)
                    {
                        operation.Conditionnement = Conditionnement.AvecMarchandise;
                    }
                    else if (ligne.TypeConditionnement.Value == TypeConditionnementEnum.Lie)
                    {
                        operation.Conditionnement = Conditionnement.SansMarchandise;
                    }
                    else
                    {
                        operation.Conditionnement = Conditionnement.VRAC;
                    }
                }
                else
                {
                    DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(ligne, rapportErreur, ObtenirRessourceErreur("TypeConditionnementInconnu"), estControleParametres);
                }
            }
            else
            {
                operation.Conditionnement = Conditionnement.VRAC;
            }

            // A before-inventory line in a suspended inventory context is forced to bulk with a
            // centilisation of 1, whatever the line holds.
            if (string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.InvAvant), StringComparison.OrdinalIgnoreCase) && EstContexteOperationInventaireSusp(operation.TypeOperation, entrFisc.StatutDeclarant))
            {
                operation.Centilisation = 1;
                operation.Conditionnement = Conditionnement.VRAC;
            }
            else
            {
                // The centilisation is rounded to the volume decimals, for example 0.755 with 2
                // decimals. Any bulk operation is then reset to 1.
                operation.Centilisation = Math.Round(Math.RoundKind.Round, ligne.Centilisation, nbDecimalesVolumes);
                if (operation.Conditionnement == Conditionnement.VRAC)
                {
                    operation.Centilisation = 1;
                }
            }

            // Set in every case, so the centilisation is always serialised.
            operation.CentilisationSpecified = true;

            // Si un mouvement de balance ne peut pas être transformé en opération sans être négatif il sera géré en croisement
            if (operation.Volume < 0)
            {
                // The list is created only on first use. A negative operation then carries its
                // source line for the later crossing step.
                if (operation.MvtsBalance == null)
                {
                    operation.MvtsBalance = new List<DRMBalanceIterationBALAN>();
                }
                operation.MvtsBalance.Add(ligne);
            }

            // The sections below fill the operation in place. Only the destination step can add
            // errors to the returned result. The others write to rapportErreur.
            RenseignerJustificatif(operation, ligne, estControleParametres, entrFisc.StatutDeclarant, rapportErreur, fournisseurDonnees);

            RenseignerRegleCirculation(operation, ligne);

            RenseignerObservation(operation, ligne, estControleParametres, entrFisc.StatutDeclarant, rapportErreur);

            resultat.Merge(RenseignerDestinationVente(operation, ligne, estControleParametres, entrFisc.StatutDeclarant, rapportErreur, fournisseurDonnees));

            RenseignerCapsuleCRD(operation, ligne, entrFisc.StatutDeclarant, estControleParametres, rapportErreur);

            RenseignerNumeroContrat(operation, ligne.NrContratAchat, entrFisc.StatutDeclarant);

            // The acquittal date must be set when AvecCompensation is true, because .Value is read
            // with no check. It is written as a two-digit month, a dot and the year, so month 3
            // gives "03." followed by the year.
            if (ligne.AvecCompensation)
            {
                operation.MoisAnneeDepartAcquitte = ligne.DateAcquittement.Value.Month.ToString("00", CultureInfo.InvariantCulture) + "." + ligne.DateAcquittement.Value.Year.ToString(CultureInfo.InvariantCulture);
            }
            return resultat;
        }

        /// <summary>
        /// Copies the purchase contract number only for occasional commercial declarants, and only
        /// on Achat or SortieEUMou operations. In every other case Contrat is left untouched.
        /// </summary>
        private static void RenseignerNumeroContrat(DRMDematVinDRMOperationUnitaire operation,
            string nrContratAchat, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            if (statutDeclarant == ParametreCst.StatutDeclarantEnum.DeclarantOccasionnelCommercialisation)
            {
                if (operation.TypeOperation == TypeOperation.Achat || operation.TypeOperation == TypeOperation.SortieEUMou)
                    operation.Contrat = nrContratAchat;
            }
        }
        #endregion
    }
}
