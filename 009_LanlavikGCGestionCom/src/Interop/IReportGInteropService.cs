/*
 * Declares print and export calls: stock and order reports from a form code, register reports from
 * a RegCaveParamRG, a print-choice call that returns ReportGInfoRetour, and a call that sends a
 * DocumentRender using such a result.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Reporting.Rendering;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IReportGInteropService
    {
        /// <summary>
        /// The only member here with no error channel.
        /// </summary>
        void ImprimerStockSimple(string codeForme);

        void ImprimerCarnetCmdParProduit(string codeForme, out BusinessResult gestionErreurs);

        RegCaveInfoRetour ImprimerRegCave(RegCaveParamRG regCaveParamRG, out BusinessResult gestionErreurs);

        RegCaveInfoRetour ExporterRegCave(RegCaveParamRG regCaveParamRG, out BusinessResult gestionErreurs);

        ReportGInfoRetour OuvrirChoixImpression(ReportGChoixImpression impressionParam, out BusinessResult gestionErreurs);

        /// <summary>
        /// Accepts the same ReportGInfoRetour type that OuvrirChoixImpression returns, so that
        /// call's result can be passed straight through.
        /// </summary>
        void ImprimerDocumentVers(DocumentRender render, ReportGInfoRetour paramImpression, out BusinessResult br);
    }
}
