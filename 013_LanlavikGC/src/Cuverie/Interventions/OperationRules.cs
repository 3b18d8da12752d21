/*
 * Rules for operations on containers. Controler checks the date and requires a type, an
 * oenological product or equipment. When a product is set, it also needs a destocking place and a
 * dose and quantity on each detail, and the detail checks run only when controlerOpeDetails is
 * true. Initialiser gives a new id and today's date, and its model overload then copies the
 * model's set fields. DonnerDescription joins the container codes of the details' contents,
 * fetched through the data provider.
 */
namespace Lanlavik.GC.Cuverie.Interventions
{
    using Lanlavik.Data;
    using Lanlavik.GC.Cuverie.BusinessErrorResCuverie;
    using Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie;
    using static Lanlavik.GC.Common.BusinessErrorKindsCommon;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Linq.Expressions;
    using Lanlavik.GC.Cuverie;

    public static class OperationRules
    {
        public static void Controler(Operation operationAControler, bool controlerOpeDetails, BusinessResult br)
        {
            // DateTime.MinValue stands for an unset date. Initialiser sets today, so only
            // operations built without it reach this error.
            if (operationAControler.Dt == DateTime.MinValue)
            {
                br.EntitiesRef[operationAControler].PropertiesRef["Dt"].Violations.Add(ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Error, BusinessErrorResCuverie.ErreursCommunesCV.DateObligatoire);
            }

            // When none of the three ids is set, an entity-level violation is added and the method
            // returns. The date violation above may stay, but no other check runs.
            if (!ContientAuMoinsUneInfoObligatoire(operationAControler))
            {
                br.EntitiesRef[operationAControler].Violations.Add(BusinessErrorKindsCuverie.Operations.OperationIncomplete, BusinessViolationLevel.Error, BusinessErrorResCuverie.Operations.OperationIncomplete);
                return;
            }
            // When an oenological product is set, a destocking place becomes required. With
            // controlerOpeDetails, each detail must also carry a positive dose and quantity.
            if (!GuidHelper.IsNullOrEmpty(operationAControler.PdtOenoId))
            {
                if (GuidHelper.IsNullOrEmpty(operationAControler.LieuDestockageId))
                {
                    br.EntitiesRef[operationAControler].PropertiesRef["LieuDestockageId"].Violations.Add(ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Error, BusinessErrorResCuverie.Operations.LieuDestockageObligatoire);
                }

                if (controlerOpeDetails)
                {
                    foreach (var opeDetail in operationAControler.Details)
                    {
                        // Each detail gets at most one dose violation: -2 fails only the positive
                        // check, 0 or null fails only the required check, and 3 passes.
                        if (opeDetail.Dose.HasValue)
                        {
                            if (opeDetail.Dose.Value < 0)
                            {
                                br.EntitiesRef[operationAControler].PropertiesRef["Details"].EntityChildRef[opeDetail].PropertiesRef["Dose"].Violations.Add(ErreursGeneriques.NombreDoitEtrePositif, BusinessViolationLevel.Error, BusinessErrorResCuverie.Operations.DosePositive);
                            }
                        }

                        if (!opeDetail.Dose.HasValue || opeDetail.Dose.Value == 0.0)
                        {
                            br.EntitiesRef[operationAControler].PropertiesRef["Details"].EntityChildRef[opeDetail].PropertiesRef["Dose"].Violations.Add(ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Error, BusinessErrorResCuverie.Operations.DoseObligatoire);
                        }

                        // Quantity follows the same pattern as dose. A negative value gets the
                        // positive-number error, and zero or null gets the required error.
                        if (opeDetail.Quantite.HasValue)
                        {
                            if (opeDetail.Quantite.Value < 0)
                            {
                                br.EntitiesRef[operationAControler].PropertiesRef["Details"].EntityChildRef[opeDetail].PropertiesRef["Quantite"].Violations.Add(ErreursGeneriques.NombreDoitEtrePositif, BusinessViolationLevel.Error, BusinessErrorResCuverie.Operations.QuantitePositive);
                            }
                        }

                        if (!opeDetail.Quantite.HasValue || opeDetail.Quantite.Value == 0.0)
                        {
                            br.EntitiesRef[operationAControler].PropertiesRef["Details"].EntityChildRef[opeDetail].PropertiesRef["Quantite"].Violations.Add(ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Error, BusinessErrorResCuverie.Operations.QuantiteObligatoire);
                        }
                    }
                }
            }
            
            // When the flag is true, this check applies to every operation, with or without a
            // product. It adds an entity-level violation when no detail has a set ContenuId.
            if (controlerOpeDetails)
            {
                // Soit ce n'est pas un produit oénologique donc 
                // on doit voir des contenus dans les détails
                if (operationAControler.Details.Where(opeDetail => !GuidHelper.IsNullOrEmpty(opeDetail.ContenuId)).IsEmpty())
                {
                    br.EntitiesRef[operationAControler].Violations.Add(BusinessErrorKindsCuverie.Operations.DetailObligatoire, BusinessViolationLevel.Error, BusinessErrorResCuverie.Operations.DetailObligatoire);
                }
            }
        }

        /// <summary>
        /// Initialise les valeurs par défaut de l'objet
        /// </summary>
        /// <param name="operationAInitialiser">Opération sur un contenant</param>
        public static void Initialiser(Operation operationAInitialiser)
        {
            operationAInitialiser.Id = Guid.NewGuid();
            operationAInitialiser.Dt = DateTime.Today;
        }

        /// <summary>
        /// Calls the basic overload first, then copies type, equipment, product, observations and
        /// justification from the model. Each is copied only where the model has a value, so unset
        /// model fields leave the operation's own values as they were.
        /// </summary>
        public static void Initialiser(Operation operationAInitialiser, ModeleOperation modeleOperation)
        {
            // Initialisation de base
            Initialiser(operationAInitialiser);

            // Puis dupliquation des informations du modèle dans l'opération
            if (!GuidHelper.IsNullOrEmpty(modeleOperation.TypeOperationId))
            {
                operationAInitialiser.TypeOperationId = modeleOperation.TypeOperationId;
            }

            if (!GuidHelper.IsNullOrEmpty(modeleOperation.MaterielId))
            {
                operationAInitialiser.MaterielId = modeleOperation.MaterielId;
            }

            if (!GuidHelper.IsNullOrEmpty(modeleOperation.PdtOenoId))
            {
                operationAInitialiser.PdtOenoId = modeleOperation.PdtOenoId;
            }

            if (!StringHelper.IsNullOrEmpty(modeleOperation.Observations))
            {
                operationAInitialiser.Observations = modeleOperation.Observations;
            }
            
            if (!GuidHelper.IsNullOrEmpty(modeleOperation.JustificationOperationId))
            {
                operationAInitialiser.JustificationOperationId = modeleOperation.JustificationOperationId;
            }
        }

        /// <summary>
        /// True as soon as any one of TypeOperationId, PdtOenoId or MaterielId is set. Controler
        /// stops early when it is false.
        /// </summary>
        public static bool ContientAuMoinsUneInfoObligatoire(Operation operation)
        {
            return !GuidHelper.IsNullOrEmpty(operation.TypeOperationId) ||
                !GuidHelper.IsNullOrEmpty(operation.PdtOenoId) ||
                !GuidHelper.IsNullOrEmpty(operation.MaterielId);
        }

        /// <summary>
        /// Generation de la description d'une opération
        /// Liste des contenus de l'opération
        /// </summary>
        /// <param name="listeOperations">Liste des Operation a Convertir</param>
        /// <param name="interventionsRulesDataProvider">Retour d'une liste des contenus d'une opération</param>
        /// <param name="br">Resultat de la methode</param>
        /// <returns>Description de l'opération</returns>
        public static string DonnerDescription(List<Lanlavik.GC.Cuverie.Interventions.Operation> listeOperations,
            IInterventionsRulesDataProvider interventionsRulesDataProvider,
            out BusinessResult br)
        {
            // Starts empty, so when there are no operations or no details the method returns an
            // empty string and a fresh result.
            br = new BusinessResult();
            var description = "";
            foreach (var operationtoADecrire in listeOperations)
            {
                foreach (var detailtoADecrire in operationtoADecrire.Details)
                {
                    BusinessResult BrContenu;
                    // A failed lookup leaves br unsuccessful for the rest of the call, so each
                    // later operation stops after fetching its first detail. A null content with a
                    // successful result only skips the rest of the current operation's details,
                    // because break leaves just the inner loop.
                    var contenuListe = interventionsRulesDataProvider.DonnerContenuListe(detailtoADecrire.ContenuId, out BrContenu);
                    br.Merge(BrContenu);
                    if (!br.IsSuccess || contenuListe == null)
                    {
                        break;
                    }
                    // Codes are joined with CuverieCst.Separateurs.SEPARATEUR_LISTE and no leading
                    // separator: containers C1 then C2 give C1, the separator, then C2.
                    description += (StringHelper.IsNullOrEmpty(description)) ?
                        contenuListe.ContenantListe.Code :
                        CuverieCst.Separateurs.SEPARATEUR_LISTE + contenuListe.ContenantListe.Code;
                }
            }

            return description;
        }
    }
}
