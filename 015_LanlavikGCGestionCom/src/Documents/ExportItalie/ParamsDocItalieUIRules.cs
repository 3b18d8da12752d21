/*
 * Static helpers for the Italian document-export parameter screens. They supply localized step
 * titles keyed 1 to 8, map creation steps to breadcrumb steps, check a company list for at least
 * one exportable company while gathering labels for warnings, return the "not filled in" label,
 * and flag when clients exist. The methods share no state: each works only from its arguments or
 * from ApplicationResources. The company check builds quoted, comma-separated label strings and
 * passes them with two flags to ParamsDocItalieRules.AfficherMessageSiSocieteNonExportable, then
 * merges that result into its own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Common.Rules;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Presentation;
using Lanlavik.GC.Common.Entities;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    public static class ParamsDocItalieUIRules
    {
        /// <summary>
        /// Keys 1 to 8 give the display order of the steps. The resource strings are read again on
        /// each call, so every call returns a new dictionary that the caller may change freely.
        /// </summary>
        public static Dictionary<int, string> DonnerNomsEtapesParamDocItalie()
        {
            return new Dictionary<int, string>
            {
                { 1, 
                    ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ParametrerSocietes") },
                { 2, 
                    ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ParametrerClients") },
                { 3, 
                    ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ParametrerArticles") },
                { 4, 
                    ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ParametrerReglements") },
                { 5, 
                    ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ParametrerTaxes") },
                { 6, 
                    ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ParametrerTVA") },
                { 7, 
                    ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ParametrerDocuments") },
                { 8,
                    ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.ParametrerGenererXml") }
            };
        }

        public static Lanlavik.GC.GestionCom.GRC.EtapeFilArianeEnum ConvertirEtapeCreationParamDocItalieVersEtapeFilAriane(EtapeCreationParamDocItalieEnum etapeCreation)
        {
            // Each creation step maps to the breadcrumb step of the same name. Only the last step
            // here, SelectionArticles, has no matching title in DonnerNomsEtapesParamDocItalie.
            switch (etapeCreation)
            {
                case EtapeCreationParamDocItalieEnum.ParametrageArticles:
                    return Lanlavik.GC.GestionCom.GRC.EtapeFilArianeEnum.ParametrageArticles;
                case EtapeCreationParamDocItalieEnum.ParametrageEtablissements:
                    return Lanlavik.GC.GestionCom.GRC.EtapeFilArianeEnum.ParametrageEtablissements;
                case EtapeCreationParamDocItalieEnum.ParametrageSocietes:
                    return Lanlavik.GC.GestionCom.GRC.EtapeFilArianeEnum.ParametrageSocietes;
                case EtapeCreationParamDocItalieEnum.ParametrageTVA:
                    return Lanlavik.GC.GestionCom.GRC.EtapeFilArianeEnum.ParametrageTVA;
                case EtapeCreationParamDocItalieEnum.ParametrageDocuments:
                    return Lanlavik.GC.GestionCom.GRC.EtapeFilArianeEnum.ParametrageDocuments;
                case EtapeCreationParamDocItalieEnum.GenererFichierXml:
                    return Lanlavik.GC.GestionCom.GRC.EtapeFilArianeEnum.GenererFichierXml;
                case EtapeCreationParamDocItalieEnum.ParametrageClients:
                    return Lanlavik.GC.GestionCom.GRC.EtapeFilArianeEnum.ParametrageClients;
                case EtapeCreationParamDocItalieEnum.SelectionArticles:
                    return Lanlavik.GC.GestionCom.GRC.EtapeFilArianeEnum.SelectionArticles;
                // Any value not listed above falls back to ParametrageArticles instead of
                // throwing.
                default:
                    return Lanlavik.GC.GestionCom.GRC.EtapeFilArianeEnum.ParametrageArticles;
            }
        }

        /// <summary>
        /// Value is true when at least one company is marked for export, is resident in Italy and
        /// uses no fiscal representative. The messages from the rule call are merged whatever Value
        /// ends up being.
        /// </summary>
        public static BusinessResult<bool> ControlerSiSocieteExportable(ListView<ParamDocItalieSocieteView> listeParamDocItalieSocieteView)
        {
            Requires.NotNull(listeParamDocItalieSocieteView, "listeParamDocItalieSocieteView");

            BusinessResult<bool> result = new BusinessResult<bool>();
            bool societeExportable = false;
            string libellesSocietesNonResident = string.Empty;
            string libellesSocietesAvecRepFiscal = string.Empty;
            bool existeNonResidente = false;
            bool existeAvecRepFiscal = false;
            List<string> listeLibellesSocietesNonResident = new List<string>();
            List<string> listeLibellesSocietesAvecRepFiscal = new List<string>();
            var builderLibellesSocietesNonResident = new StringBuilder();
            var builderLibellesSocietesAvecRepFiscal = new StringBuilder();

            // Non-resident and fiscal-representative labels are collected for every company in the
            // list, not just those marked for export. A company that is both appears in both
            // lists.
            foreach (ParamDocItalieSocieteView paramDocItalieSocieteView in listeParamDocItalieSocieteView)
            {
                if (paramDocItalieSocieteView.EstNonResidenteItalie.Value)
                {
                    existeNonResidente = true;
                    listeLibellesSocietesNonResident.Add(paramDocItalieSocieteView.LibelleInfoSociete);
                }
                if (paramDocItalieSocieteView.UtiliseRepresentantFiscal.Value)
                {
                    existeAvecRepFiscal = true;
                    listeLibellesSocietesAvecRepFiscal.Add(paramDocItalieSocieteView.LibelleInfoSociete);
                }

                // Example: company A is marked for export, resident, with no representative, and
                // company B is non-resident. Then societeExportable becomes true,
                // existeNonResidente becomes true, and the non-resident label list holds only B.
                if (paramDocItalieSocieteView.EstConcerneExportDoc.Value)
                {
                    if (!paramDocItalieSocieteView.EstNonResidenteItalie.Value)
                    {
                        if (!paramDocItalieSocieteView.UtiliseRepresentantFiscal.Value)
                        {
                            societeExportable = true;
                        }
                    }
                }
            }

            // Each label is wrapped in single quotes and joined with ", ", giving for example 'A',
            // 'B'. An empty list gives an empty string.
            libellesSocietesNonResident = builderLibellesSocietesNonResident.Append(string.Join(", ", listeLibellesSocietesNonResident.Select(l => string.Format(CultureInfo.InvariantCulture, "'{0}'", l)))).ToString();
            libellesSocietesAvecRepFiscal = builderLibellesSocietesAvecRepFiscal.Append(string.Join(", ", listeLibellesSocietesAvecRepFiscal.Select(l => string.Format(CultureInfo.InvariantCulture, "'{0}'", l)))).ToString();
            // The rule receives both flags and both label strings together. Its result is merged
            // before Value is set, so the merge cannot overwrite the exportability answer.
            result.Merge(ParamsDocItalieRules.AfficherMessageSiSocieteNonExportable(existeNonResidente, existeAvecRepFiscal, libellesSocietesNonResident, libellesSocietesAvecRepFiscal));
            result.Value = societeExportable;
            return result;
        }

        /// <summary>
        /// The text comes from the shared resource file on each call.
        /// </summary>
        public static string DonnerLibelleNonRenseigne()
        {
            return ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.NonRenseigne");
        }

        /// <summary>
        /// Only ever sets EstAuMoinsUnClientExistant to true. An empty list leaves the current
        /// value unchanged, so a true set earlier is never reset to false here.
        /// </summary>
        public static void QualifierClient(ParamsDocItalieView paramsDocItalie, List<ClientListe> listeClientAParametrer)
        {
            // Both arguments are checked before anything is read. A null list fails even if
            // paramsDocItalie is valid.
            Requires.NotNull(listeClientAParametrer, "listeClientAParametrer");
            Requires.NotNull(paramsDocItalie, "paramsDocItalie");

            if (listeClientAParametrer.Count > 0)
            {
                paramsDocItalie.EstAuMoinsUnClientExistant = true;
            }
        }
    }
}
