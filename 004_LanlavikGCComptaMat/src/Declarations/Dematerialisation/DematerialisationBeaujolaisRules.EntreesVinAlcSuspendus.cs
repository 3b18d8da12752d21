/*
 * Sorts one balance iteration of a suspended-duty wine or alcohol entry into the matching part of
 * an EchangeBeaujolaisSuspEntrees object, and stamps the iteration with the CodeBalise it was
 * reported under. The dispatcher tests the movement nature in a fixed order. Simple natures add
 * the quantity from DonnerQuantiteBeaujolais to a scalar total and set its Specified flag.
 * Relogement, bottling, other travail à façon, distillation and compensated reintegration go to
 * helpers that keep lists of lines keyed by accompanying document, CRD state or period. Each
 * helper reuses a matching line or creates one, so repeated calls for the same key add up on a
 * single line. Messages from fetching the accompanying document are merged into the returned
 * BusinessResult.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais;

using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	/// <summary>
	/// Classe fournissant les méthodes relatives aux mouvements VinAlcSuspendus dans le module Demat Beaujolais.
	/// </summary>
	public static partial class DematerialisationBeaujolaisRules
	{
		/// <summary>
		/// Alimente les mouvements VinAlcSuspendus entrées.
		/// </summary>
		/// <param name="iteration">L'itération de la balance comptable.</param>
		/// <param name="entreesVinSuspendus">La méthode de comptabilisation VinAlcSuspendus entrées.</param>
		/// <param name="vinAlc">Vin et/ou alcool concernés par le mouvement.</param>
		/// <param name="centilisation">La centilisation du produit.</param>
		/// <param name="dicMouvementRepliRenoncement">Indication d'un mouvement repli ou renoncement</param>
		/// <param name="rapportErreur">Le rapport d'erreur de la compta matière à compléter.</param>
		/// <param name="fournisseurDonnees">Fournisseur de données de la téléprocédure dématérialisation.</param>
		/// <param name="estControleParametres">Indique que l'on est dans le cadre du contrôle des paramètres.</param>
		/// <param name="statutDeclarant">Statut du déclarant de l'itération DRM</param>
		private static BusinessResult AjouterMouvementEntreesVinAlcSuspendus(DRMBalanceIterationBALAN iteration, EchangeBeaujolaisSuspEntrees entreesVinSuspendus, VinAlc vinAlc, Centilisation centilisation, Dictionary<Guid, bool> dicMouvementRepliRenoncement, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees, bool estControleParametres, ParametreCst.StatutDeclarantEnum statutDeclarant)
		{
			// Only the helper branches that fetch an accompanying document add messages to this
			// result; the branches that update a total directly leave it empty.
			BusinessResult resultat = new BusinessResult();

			// The tests run top to bottom and the first match wins, so a nature that passes more
			// than one test is reported only under the earliest one. Reordering the branches
			// changes which field receives the quantity and which CodeBalise is set.
			if (MvtComptaMatNatureRules.EstRecolteAchat5P(iteration) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Import), StringComparison.OrdinalIgnoreCase))
			{
				// The quantity is added rather than assigned, so every harvest or import iteration
				// in the period sums into one DeclarationRecolte; for example, 10 and then 5 give
				// 15.
				entreesVinSuspendus.DeclarationRecolte += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
				// The Specified flag marks the total as present. Each branch sets it alongside its
				// total so the field is emitted even when the summed value is zero.
				entreesVinSuspendus.DeclarationRecolteSpecified = true;
				// CodeBalise records which tag this iteration was counted under, so later code can
				// tell which section received it.
				iteration.CodeBalise = CodeBaliseEnum.B400;
			}
			else if (MvtComptaMatNatureRules.EstRepli(iteration))
			{
				bool estRenoncement;
				// TryGetValue leaves estRenoncement false when the movement id is not in the
				// dictionary, so such a repli is counted as a plain Repli. MvtComptaMatId.Value
				// throws InvalidOperationException if the id is null.
				dicMouvementRepliRenoncement.TryGetValue(iteration.MvtComptaMatId.Value, out estRenoncement);
				if (estRenoncement)
				{
					// Renoncement and Repli are separate totals with their own tags (B740 and
					// B730). The dictionary entry alone decides which one a repli feeds.
					entreesVinSuspendus.Renoncement += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
					entreesVinSuspendus.RenoncementSpecified = true;
					iteration.CodeBalise = CodeBaliseEnum.B740;
				}
				else
				{
					entreesVinSuspendus.Repli += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
					entreesVinSuspendus.RepliSpecified = true;
					iteration.CodeBalise = CodeBaliseEnum.B730;
				}
			}
			else if (MvtComptaMatNatureRules.EstDeclassement(iteration))
			{
				entreesVinSuspendus.Declassement += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
				entreesVinSuspendus.DeclassementSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.B755;
			}
			else if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Correction), StringComparison.OrdinalIgnoreCase))
			{
				entreesVinSuspendus.TransfertProduit += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
				entreesVinSuspendus.TransfertProduitSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.B780;
			}
			else if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MelangeMport), StringComparison.OrdinalIgnoreCase))
			{
				entreesVinSuspendus.TransformationEffervescent += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
				entreesVinSuspendus.TransformationEffervescentSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.B770;
			}
			else if (MvtComptaMatNatureRules.EstRelogement(iteration) || MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
			{
				// Relogement entries are grouped by accompanying document, not summed into one
				// scalar. The result is merged because document lookup can report problems.
				resultat.Merge(AjouterEntreeRelogement(iteration, entreesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres));
				iteration.CodeBalise = CodeBaliseEnum.B930;
			}
			else if (MvtComptaMatNatureRules.EstReintegration(iteration))
			{
				// AvecCompensation sends the quantity either to the replacement list grouped by
				// CRD state and period (B820) or to the single Reintegration total (B900).
				if (iteration.AvecCompensation)
				{
					AjouterReplacement(iteration, entreesVinSuspendus, centilisation, vinAlc, rapportErreur, estControleParametres);
					iteration.CodeBalise = CodeBaliseEnum.B820;
				}
				else
				{
					entreesVinSuspendus.Reintegration += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
					entreesVinSuspendus.ReintegrationSpecified = true;
					iteration.CodeBalise = CodeBaliseEnum.B900;
				}
			}
			else if (MvtComptaMatNatureRules.EstInventaireDouane(iteration))
			{
				// The inventory correction is one nested object, created on the first inventory
				// movement. Its QuantiteCorrectionSpecified is set once at creation, and later
				// inventory iterations reuse the same object.
				if (entreesVinSuspendus.CorrectionInventaireSuspendus == null)
				{
					entreesVinSuspendus.CorrectionInventaireSuspendus = new CorrectionInventaire { QuantiteCorrectionSpecified = true };
				}
				entreesVinSuspendus.CorrectionInventaireSuspendus.QuantiteCorrection += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
				// Each iteration's observations are combined with the text already held through
				// CompleterObservations instead of overwriting it, so several corrections keep all
				// their remarks.
				entreesVinSuspendus.CorrectionInventaireSuspendus.Observations = DematerialisationRules.CompleterObservations(entreesVinSuspendus.CorrectionInventaireSuspendus.Observations, iteration.Observations);
				iteration.CodeBalise = CodeBaliseEnum.B870;
			}
			else if (MvtComptaMatNatureRules.EstEntreeTravailAFaconEmbou(iteration))
			{
				// Bottling is keyed on the document and also on CRD state and fiscality, so it
				// cannot share the plain document-only matching used by the relogement and TAF
				// helpers.
				resultat.Merge(AjouterEntreeEmbouteillage(iteration, entreesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres));
				iteration.CodeBalise = CodeBaliseEnum.B910;
			}
			else if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ImportTAF), StringComparison.OrdinalIgnoreCase))
			{
				resultat.Merge(AjouterEntreeAutreTAF(iteration, entreesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres));
				iteration.CodeBalise = CodeBaliseEnum.B920;
			}
			else if (MvtComptaMatNatureRules.EstEntreeTravailAFaconDistil(iteration))
			{
				resultat.Merge(AjouterEntreeDistillation(iteration, entreesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres));
				iteration.CodeBalise = CodeBaliseEnum.B921;
			}
			else if (MvtComptaMatNatureRules.EstAchat(iteration))
			{
				entreesVinSuspendus.Achat += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
				entreesVinSuspendus.AchatSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.B905;
			}
			else if (EstMouvementManipulation(iteration))
			{
				entreesVinSuspendus.EntreeManipulation += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
				entreesVinSuspendus.EntreeManipulationSpecified = true;
				iteration.CodeBalise = CodeBaliseEnum.B950;
			}
			else if (EstEntreeSV12(iteration, statutDeclarant))
			{
				entreesVinSuspendus.EntreeSV12 += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
				entreesVinSuspendus.EntreeSV12Specified = true;
				iteration.CodeBalise = CodeBaliseEnum.B951;
			}
			else
			{
				// When no nature matches, no field is touched and CodeBalise is reset to the enum
				// default. This also clears any code left on the iteration by an earlier pass.
				iteration.CodeBalise = default(CodeBaliseEnum);
			}

			return resultat;
		}

		/// <summary>Ajoute un mouvement avec compensation</summary>
		private static void AjouterReplacement(DRMBalanceIterationBALAN iteration, EchangeBeaujolaisSuspEntrees entreesVinSuspendus, Centilisation centilisation, VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
		{
			// The CRD state is true only when EtatFiscal equals the SousCRD code, compared without
			// regard to case.
			bool cdrApposee = string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase);
			// The replacement period is the acquittement date as a yyyyMM integer; year Y, month 3
			// gives Y*100+3. DateAcquittement.Value throws if the date is null, so a compensated
			// reintegration must carry one.
			int dateCompensation = Convert.ToInt32(iteration.DateAcquittement.Value.ToString("yyyyMM", CultureInfo.CurrentCulture), CultureInfo.CurrentCulture);
			// Replacement lines are keyed by CRD state and period. Two compensated reintegrations
			// with the same state in the same month add into one line, while different months get
			// separate lines.
			EchangeBeaujolaisSuspEntreesReplacementSuspension replacement = entreesVinSuspendus.EntreeReplacementSuspension.FirstOrDefault(x => x.CRDApposee == cdrApposee && x.PeriodeReplacement == dateCompensation);
			if (replacement == null)
			{
				// A new line is created with its key values and every Specified flag set, then
				// added to the list so the next matching iteration finds it.
				replacement = new EchangeBeaujolaisSuspEntreesReplacementSuspension { QuantiteEntreeReplacementSpecified = true, CRDApposee = cdrApposee, CRDApposeeSpecified = true, PeriodeReplacement = dateCompensation, PeriodeReplacementSpecified = true };
				entreesVinSuspendus.EntreeReplacementSuspension.Add(replacement);
			}
			replacement.QuantiteEntreeReplacement += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
			// Observations accumulate on the replacement line in the same way as on the inventory
			// correction.
			replacement.Observations = DematerialisationRules.CompleterObservations(replacement.Observations, iteration.Observations);
		}

		/// <summary>Ajoute un mouvement d’entrée de type embouteillage</summary>
		private static BusinessResult AjouterEntreeEmbouteillage(DRMBalanceIterationBALAN iteration, EchangeBeaujolaisSuspEntrees entreesVinSuspendus, Centilisation centilisation, VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees, bool estControleParametres)
		{
			BusinessResult resultat = new BusinessResult();
			string fiscaliteCRD = string.Empty;
			// fiscaliteCRD stays an empty string unless the product is under CRD. All non-CRD
			// bottlings with the same document therefore match on an empty FiscaliteCRD and merge.
			bool embouteillageAvecCRD = string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase);
			if (embouteillageAvecCRD)
			{
				fiscaliteCRD = DematerialisationFranceLinkRules.DonnerFiscaliteCRD(iteration);
			}
			// The document returned here supplies the matching key: justificatif number and type
			// plus the recipient excise number. Its messages are merged before the lookup.
			BusinessResult<DocAccompagnement> docAccompagnementResult = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
			resultat.Merge(docAccompagnementResult);
			DocAccompagnement docAccompagnement = docAccompagnementResult.Value;
			// String parts of the key are compared without regard to case, while TypeJustificatif
			// uses ==. A line matches only when all five parts agree: the three document values,
			// the CRD state and the fiscality.
			EchangeBeaujolaisSuspEntreesEmbouteillage mouvementEmbouteillage = entreesVinSuspendus.RetourEmbouteillage.FirstOrDefault(x => string.Equals(x.DocumentAccompagnement.NumeroJustificatif, docAccompagnement.NumeroJustificatif, StringComparison.OrdinalIgnoreCase) && x.DocumentAccompagnement.TypeJustificatif == docAccompagnement.TypeJustificatif && string.Equals(x.DocumentAccompagnement.NumeroAcciseDestinataire, docAccompagnement.NumeroAcciseDestinataire, StringComparison.OrdinalIgnoreCase) && x.EmbouteillageAvecCRD == embouteillageAvecCRD && string.Equals(x.FiscaliteCRD, fiscaliteCRD, StringComparison.OrdinalIgnoreCase));
			if (mouvementEmbouteillage == null)
			{
				// The new line holds a reference to the docAccompagnement object returned for this
				// iteration rather than a separate copy.
				mouvementEmbouteillage = new EchangeBeaujolaisSuspEntreesEmbouteillage { QuantiteEmbouteillageSpecified = true, EmbouteillageAvecCRD = embouteillageAvecCRD, EmbouteillageAvecCRDSpecified = true, FiscaliteCRD = fiscaliteCRD, DocumentAccompagnement = docAccompagnement };
				entreesVinSuspendus.RetourEmbouteillage.Add(mouvementEmbouteillage);
			}
			// The quantity is added after the lookup or creation, so the first and later
			// iterations for a key follow the same path.
			mouvementEmbouteillage.QuantiteEmbouteillage += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
			return resultat;
		}

		/// <summary>Ajoute un mouvement d’entrée de type relogement</summary>
		private static BusinessResult AjouterEntreeRelogement(DRMBalanceIterationBALAN iteration, EchangeBeaujolaisSuspEntrees entreesVinSuspendus, Centilisation centilisation, VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees, bool estControleParametres)
		{
			BusinessResult resultat = new BusinessResult();
			// The relogement helper uses the same fetch-then-match pattern as bottling, but its
			// key has only the three document values, with no CRD state or fiscality.
			BusinessResult<DocAccompagnement> docAccompagnementResult = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
			resultat.Merge(docAccompagnementResult);
			DocAccompagnement docAccompagnement = docAccompagnementResult.Value;
			// Iterations sharing a justificatif number, type and recipient excise number merge
			// into one RetourRelogement line.
			EchangeBeaujolaisSuspEntreesRelogement mouvementRelogement = entreesVinSuspendus.RetourRelogement.FirstOrDefault(x => string.Equals(x.DocumentAccompagnement.NumeroJustificatif, docAccompagnement.NumeroJustificatif, StringComparison.OrdinalIgnoreCase) && x.DocumentAccompagnement.TypeJustificatif == docAccompagnement.TypeJustificatif && string.Equals(x.DocumentAccompagnement.NumeroAcciseDestinataire, docAccompagnement.NumeroAcciseDestinataire, StringComparison.OrdinalIgnoreCase));
			if (mouvementRelogement == null)
			{
				// A new relogement line is added to RetourRelogement only when no existing line
				// has the same document values.
				mouvementRelogement = new EchangeBeaujolaisSuspEntreesRelogement { QuantiteRelogementSpecified = true, DocumentAccompagnement = docAccompagnement };
				entreesVinSuspendus.RetourRelogement.Add(mouvementRelogement);
			}
			mouvementRelogement.QuantiteRelogement += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
			return resultat;
		}

		/// <summary>Ajoute un mouvement d’entrée de type autre travail à façon</summary>
		private static BusinessResult AjouterEntreeAutreTAF(
			DRMBalanceIterationBALAN iteration,
			EchangeBeaujolaisSuspEntrees entreesVinSuspendus,
			Centilisation centilisation,
			VinAlc vinAlc,
			RapportErreurDematerialisation rapportErreur,
			IDematerialisationManagerDataProvider fournisseurDonnees,
			bool estControleParametres)
		{
			BusinessResult resultat = new BusinessResult();
			// The other-TAF helper repeats the relogement pattern against the RetourTAF list. It
			// is reached only for the ImportTAF nature.
			BusinessResult<DocAccompagnement> docAccompagnementResult = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
			resultat.Merge(docAccompagnementResult);
			DocAccompagnement docAccompagnement = docAccompagnementResult.Value;
			// The key is the same three document values used for relogement, with the same
			// case-insensitive string comparison.
			EchangeBeaujolaisSuspEntreesTravailFacon mouvementAutreTAF = entreesVinSuspendus.RetourTAF.FirstOrDefault(x => string.Equals(x.DocumentAccompagnement.NumeroJustificatif, docAccompagnement.NumeroJustificatif, StringComparison.OrdinalIgnoreCase) && x.DocumentAccompagnement.TypeJustificatif == docAccompagnement.TypeJustificatif && string.Equals(x.DocumentAccompagnement.NumeroAcciseDestinataire, docAccompagnement.NumeroAcciseDestinataire, StringComparison.OrdinalIgnoreCase));
			if (mouvementAutreTAF == null)
			{
				mouvementAutreTAF = new EchangeBeaujolaisSuspEntreesTravailFacon { QuantiteTravailFaconSpecified = true, DocumentAccompagnement = docAccompagnement };
				entreesVinSuspendus.RetourTAF.Add(mouvementAutreTAF);
			}
			// Quantities for the same document add up on one RetourTAF line.
			mouvementAutreTAF.QuantiteTravailFacon += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
			return resultat;
		}

		/// <summary>Ajoute un mouvement d’entrée de type travail à façon distillé</summary>
		private static BusinessResult AjouterEntreeDistillation(
			DRMBalanceIterationBALAN iteration,
			EchangeBeaujolaisSuspEntrees entreesVinSuspendus,
			Centilisation centilisation,
			VinAlc vinAlc,
			RapportErreurDematerialisation rapportErreur,
			IDematerialisationManagerDataProvider fournisseurDonnees,
			bool estControleParametres)
		{
			BusinessResult resultat = new BusinessResult();
			// The distillation helper follows the same pattern against RetourDistillation, reached
			// for travail à façon distillation entries (B921).
			BusinessResult<DocAccompagnement> docAccompagnementResult = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
			resultat.Merge(docAccompagnementResult);
			DocAccompagnement docAccompagnement = docAccompagnementResult.Value;
			// The match uses the same document key as the relogement and TAF helpers, so
			// distillations sharing one accompanying document merge into a single line.
			EchangeBeaujolaisSuspEntreesDistillation mouvementDistillation = entreesVinSuspendus.RetourDistillation.FirstOrDefault(
				x =>
					string.Equals(
						x.DocumentAccompagnement.NumeroJustificatif,
						docAccompagnement.NumeroJustificatif,
						StringComparison.OrdinalIgnoreCase)
					&& x.DocumentAccompagnement.TypeJustificatif == docAccompagnement.TypeJustificatif
					&&
					string.Equals(
						x.DocumentAccompagnement.NumeroAcciseDestinataire,
						docAccompagnement.NumeroAcciseDestinataire,
						StringComparison.OrdinalIgnoreCase));
			if (mouvementDistillation == null)
			{
				mouvementDistillation = new EchangeBeaujolaisSuspEntreesDistillation { QuantiteDistillationSpecified = true, DocumentAccompagnement = docAccompagnement };
				entreesVinSuspendus.RetourDistillation.Add(mouvementDistillation);
			}
			// The quantity is added to the matched or newly created distillation line, and the
			// merged document messages are returned to the dispatcher.
			mouvementDistillation.QuantiteDistillation += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
			return resultat;
		}
	}
}
