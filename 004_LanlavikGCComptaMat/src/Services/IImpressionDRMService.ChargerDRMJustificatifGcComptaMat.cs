// Missing from the first commit, written from its caller (part 015's justification of the GC stock against the excise
// stock, JustifGcComptaMatTraitement): the excise (ComptaMat) side of the comparison, served by ImpressionDRMService (014).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IImpressionDRMService
    {
        /// <summary>
        /// The excise lines of a fiscal warehouse that the GC stock is justified against: with <paramref name="stockADate"/>,
        /// the excise stock at <paramref name="dtFin"/> (one line per product, duty status, fiscal state, vintage, degree,
        /// container and capsule, its entries and exits summed); otherwise the excise movements from
        /// <paramref name="dtDebut"/> to <paramref name="dtFin"/>, one line each. <paramref name="impression"/> says articles
        /// or capsules; the lists and codes narrow the selection when given.
        /// </summary>
        [OperationContract]
        void ChargerDRMJustificatifGcComptaMat(DeclarationCst.ImpressionsDRMEnum impression, bool stockADate, ExoComptaMat exoComptaNegociant,
            Guid entrFiscId, DateTime? dtDebut, DateTime dtFin, bool recoupementUniquement, bool recoupementExclu, bool stockPhyBtParFisca,
            List<Guid> listeVinAlc, List<Guid> listeIds, string detentionDroitCode, bool selectionEtatFiscal, bool etatFiscalCRD,
            bool etatFiscalNeutre, bool etatFiscalAucun, bool? mvtEntree, bool? mvtSortie,
            out List<DRMBalanceIterationBALAN> iterations, out BusinessResult businessResult);
    }
}
