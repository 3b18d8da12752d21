/*
 * Prints the stock declaration through the report engine. Imprimer loads the header values and
 * opens the print-choice dialog. It then renders a DocumentRender whose request behavior calls
 * back into this class for the template, the header fields and the two iteration data sets.
 * Imprimer stores the fiscal entity, date, header values and choice result in fields before
 * rendering, because the handlers read them. Every step merges its errors into one shared result,
 * and later steps only act while that result is still a success.
 */
using System.Collections.Generic;
using System.Data;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Rendering;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using System;
using System.Text;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.Common.Interop;

namespace Lanlavik.GC.GestionCom.Stock.Impressions
{

    public class ImpressionDeclarationStock : ImpressionRGBase
    {
        /// <summary>
        /// Errors from every step are merged here, including errors raised inside the render
        /// callbacks, and Imprimer returns this result. The field is only ever merged into, so one
        /// failure makes every later IsSuccess check false and the remaining steps are skipped.
        /// </summary>
        private readonly BusinessResult _erreurImpression = new BusinessResult();

        /// <summary>
        /// These three fields are set by Imprimer before rendering, because the render event
        /// handlers have no other access to the request parameters or the loaded header values.
        /// </summary>
        private Guid _entrFiscId;
        private DateTime _date;
        private ImpressionDeclarationStockChampsUniques _champsUniques;

        /// <summary>
        /// The result of the print-choice dialog. Its CodeForm names the template that
        /// RequestBehavior_NeedReport loads, so it must be set before ImprimerDocumentVers runs.
        /// </summary>
        protected ReportGInfoRetour InfoRetour { get; set; }

        /// <summary>
        /// Loads the header values for the fiscal entity and date, then stamps the working date and
        /// the company's business name onto them. The company lookup only runs when the first load
        /// succeeded with a value. Its result is merged into ret, so a failed lookup turns ret into
        /// a failure while ret.Value stays set.
        /// </summary>
        private BusinessResult<ImpressionDeclarationStockChampsUniques> ChargerChampsUniques(Guid societeId,
            Guid entrFiscId, DateTime date)
        {
            BusinessResult<ImpressionDeclarationStockChampsUniques> ret =
                ServiceProviderHelper<IImpressionDeclarationStockService>.Instance.ChargerDonneesChampsUniques(
                    entrFiscId, date);

            if (ret.IsSuccess && ret.Value != null)
            {
                ret.Value.DtDuJour = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;
                BusinessResult<EntrepriseFacturante> res = InstanceFor<EntrepriseFacturanteUIService>(
                            EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(societeId);

                ret.Merge(res);

                // res.Value is checked on its own, because a successful merge says nothing about
                // whether the company was found.
                if (ret.IsSuccess && res.Value != null)
                {
                    ret.Value.LibelleSociete =EntrepriseFacturanteRules.DonnerRaisonSociale(res.Value);                    
                }
            }
            return ret;
        }

        public BusinessResult Imprimer(Guid societeId, Guid entrFiscId, DateTime date)
        {
            BusinessResult<ImpressionDeclarationStockChampsUniques> res = ChargerChampsUniques(societeId, entrFiscId, date);
            _erreurImpression.Merge(res);

            // If the load succeeds but returns no value, nothing is printed and the success result
            // is returned.
            if (_erreurImpression.IsSuccess)
            {
                if (res.Value != null)
                {
                    _entrFiscId = entrFiscId;
                    _date = date;
                    _champsUniques = res.Value;

                    // Gestion de l'impression R+G
                    ReportGChoixImpression modeleImpression = new ReportGChoixImpression
                    {
                        TypeForme = CommonCst.TypForm.TypeFormDeclarationStock,
                        CodeForme = CommonCst.CodeForm.CodeFormDeclarationStock
                    };
                    // Printing goes on only if this returns a result that is not abandoned and
                    // carries a form code.
                    InfoRetour = ReportGInteropServiceProxy.Instance.OuvrirChoixImpression(modeleImpression, out BusinessResult erreurImpression);
                    _erreurImpression.Merge(erreurImpression);

                    if (_erreurImpression.IsSuccess && InfoRetour != null
                        && !InfoRetour.Abandon && !string.IsNullOrEmpty(InfoRetour.CodeForm))
                    {
                        // Gestion de l'impression sur le poste client
                        using (DocumentRender document = new DocumentRender())
                        {
                            // The handlers are attached before ImprimerDocumentVers, so the
                            // renderer can ask for the template, header fields and iteration rows
                            // during that call. The document is disposed right after it.
                            DataSourceRequestBehavior requestBehavior = new DataSourceRequestBehavior();
                            requestBehavior.NeedReport += RequestBehavior_NeedReport;
                            requestBehavior.NeedUniqueFieldsData += RequestBehavior_NeedUniqueFieldsData;
                            requestBehavior.NeedIterationData += RequestBehavior_NeedIterationData;
                            document.RequestBehaviors.Add(requestBehavior);

                            ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(document, InfoRetour, out BusinessResult erreurImpression2);
                            _erreurImpression.Merge(erreurImpression2);
                        }
                    }
                }
            }
            return _erreurImpression;
        }


        /// <summary>
        /// Picks the data loader by iteration name, using an ordinal, case-sensitive match. A null
        /// or unknown name leaves the event arguments untouched.
        /// </summary>
        private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
        {
            string nomIteration = e.Iteration.Name;

            if (nomIteration != null)
            {
                if (string.Equals(ImpressionDeclarationStockLibelleRG.TypeIteration.StockVinAlc, nomIteration, StringComparison.Ordinal))
                {
                    RenseignerIterationStockVinAlc(e);
                }
                else if (string.Equals(ImpressionDeclarationStockLibelleRG.TypeIteration.StockPRoduitDerive, nomIteration, StringComparison.Ordinal))
                {
                    RenseignerIterationStockProduitDerive(e);
                }
            }
        }

        private void RequestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            // Maps each report field name to an accessor on the stored header values. Fields with
            // no entry keep whatever value they already had.
            Dictionary<string, Func<ImpressionDeclarationStockChampsUniques, object>> dicoAssociationChampsUniques = ImpressionDeclarationStockRules.DonnerDicoAssociationChampsUniques();

            foreach (FieldData fieldData in e.FieldsData)
            {
                if (dicoAssociationChampsUniques.TryGetValue(fieldData.Field.Name, out Func<ImpressionDeclarationStockChampsUniques, object> action))
                {
                    fieldData.Value = action(this._champsUniques);
                }
            }
        }

        private void RequestBehavior_NeedReport(object sender, NeedReportEventArgs e)
        {
            // This relies on InfoRetour having been set by Imprimer before rendering.
            string templateReport = InfoRetour.CodeForm;

            System.IO.Stream reportStream = FormImpressionInteropServiceProxy.Instance.ChargerFormImpressionAvecFlux(CommonCst.TypForm.TypeFormDeclarationStock, templateReport, out BusinessResult erreur2);
            _erreurImpression.Merge(erreur2);

            // If loading failed or returned no stream, ReportStream and ReportName stay unset.
            if (_erreurImpression.IsSuccess && reportStream != null)
            {
                e.ReportStream = reportStream;
                e.ReportName = templateReport;
            }
        }

        /// <summary>
        /// Builds a DataView sort string from the iteration's sort fields. Only the centilisation,
        /// vintage and bottling-date names are matched, case-insensitively, and each is mapped to
        /// its column name. Other fields are ignored, and no direction is appended, so each column
        /// sorts ascending. For example, sorts on Millesime then Centilisation give the two column
        /// names joined as "a,b". If nothing matches, the result is empty.
        /// </summary>
        private static string AppliquerTrisIteration(SortDescriptionCollection sortDescriptionCollection)
        {
            string tris = string.Empty;
            System.Text.StringBuilder builder = new StringBuilder();
            foreach (SortDescription sortDescription in sortDescriptionCollection)
            {
                if (sortDescription.FieldName.Equals(ImpressionDeclarationStockLibelleRG.StockVinAlcRG.Centilisation, StringComparison.OrdinalIgnoreCase))
                {
                    builder.Append(ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.Centilisation + ",");
                }
                if (sortDescription.FieldName.Equals(ImpressionDeclarationStockLibelleRG.StockVinAlcRG.Millesime, StringComparison.OrdinalIgnoreCase))
                {
                    builder.Append(ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.Millesime + ",");
                }
                if (sortDescription.FieldName.Equals(ImpressionDeclarationStockLibelleRG.StockVinAlcRG.DateTirage, StringComparison.OrdinalIgnoreCase))
                {
                    builder.Append(ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.DateTirage + ",");
                }
            }
            tris = builder.ToString();
            if (!string.IsNullOrEmpty(tris))
            {
                // Removes the trailing comma left by the last appended column.
                tris = tris.Substring(0, tris.Length - 1);
            }
            return tris;
        }

        /// <summary>
        /// Loads the wine and alcohol stock rows and fills in the Champagne product code using the
        /// VinAlc cache. It sorts the rows when the iteration has sort descriptions, hands them to
        /// the renderer, and then points each report field at its data column.
        /// </summary>
        private void RenseignerIterationStockVinAlc(NeedIterationDataEventArgs e)
        {
            BusinessResult<DataTable> res =
                ServiceProviderHelper<IImpressionDeclarationStockService>.Instance.
                ChargerDonneesDeclarationStockVinAlc(_entrFiscId, _date);
            _erreurImpression.Merge(res);

            if (_erreurImpression.IsSuccess && res.Value != null)
            {
                VinAlcUIService servVinAlc = InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription);

                ImpressionDeclarationStockRules.ValoriserCodeProduitChampenois(res.Value, _date, servVinAlc.DonnerCache());

                if (e.Iteration.SortDescriptions != null)
                {
                    res.Value.DefaultView.Sort = AppliquerTrisIteration(e.Iteration.SortDescriptions);
                    res.Value.DefaultView.ApplyDefaultSort = true;
                    // ToTable copies the rows in view order, so the reader returns them already
                    // sorted.
                    DataTable dataTableTriee = res.Value.DefaultView.ToTable();
                    e.DataSource = new DataTableReader(dataTableTriee.DefaultView.ToTable());
                }
                else
                {
                    e.DataSource = new DataTableReader(res.Value);
                }

                ImpressionDeclarationStockRules rules = new ImpressionDeclarationStockRules();
                // Each report field is given the column name that matches its StockVinAlcRG
                // constant.
                foreach (Field item in e.Iteration.Fields)
                {
                    item.DataColumnName = rules.DonnerDataColumnNameAPartirNomChampsFichierRG(typeof(ImpressionDeclarationStockLibelleRG.StockVinAlcRG), item.Name);
                }

            }
        }

        /// <summary>
        /// Same flow as the wine and alcohol iteration, but with no code enrichment and no sorting.
        /// The rows are passed on in the order the service returns them.
        /// </summary>
        private void RenseignerIterationStockProduitDerive(NeedIterationDataEventArgs e)
        {
            BusinessResult<DataTable> res =
                ServiceProviderHelper<IImpressionDeclarationStockService>.Instance.
                ChargerDonneesDeclarationStockProduitDerive(_entrFiscId, _date);
            _erreurImpression.Merge(res);

            if (_erreurImpression.IsSuccess && res.Value != null)
            {
                e.DataSource = new DataTableReader(res.Value);
                ImpressionDeclarationStockRules rules = new ImpressionDeclarationStockRules();
                foreach (Field item in e.Iteration.Fields)
                {
                    item.DataColumnName = rules.DonnerDataColumnNameAPartirNomChampsFichierRG(typeof(ImpressionDeclarationStockLibelleRG.StockProduitDeriveRG), item.Name);
                }

            }
        }



    }
}
