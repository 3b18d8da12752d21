/*
 * Prints one record of a stock operation through a reporting engine, with its header data and its
 * detail lines. Imprimer first asks the interop service which printout to use and where to send
 * it, then renders a DocumentRender whose DataSourceRequestBehavior raises events that this class
 * answers. The handlers read state that Imprimer sets beforehand: the record id, the company code
 * and label, and the picker result in InfoRetour. The record data comes from
 * IImpressionFonteSucreService, and template field names are mapped to data table column names.
 * Errors from each step collect in one BusinessResult, which Imprimer returns.
 */
using System;
using System.Data;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Rendering;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock.Impressions
{
    /// <summary>
    /// Runs one print per Imprimer call: the fields below are filled at the start of that call and
    /// are then read by the event handlers while the document renders.
    /// </summary>
    public class ImpressionFonteSucre : ImpressionRGBase
    {
        /// <summary>
        /// Created once per instance and never reset, so a second Imprimer call on the same
        /// instance returns the errors of earlier calls as well. Its IsSuccess also gates printing
        /// and the field mapping in the iteration loaders.
        /// </summary>
        private BusinessResult _erreurImpression = new BusinessResult();

        /// <summary>
        /// Result of the print picker. RequestBehavior_NeedReport reads its CodeForm, so it must be
        /// set before the document is rendered.
        /// </summary>
        protected ReportGInfoRetour InfoRetour { get; set; }
        /// <summary>
        /// Read with .Value by both iteration loaders. When Imprimer gets a null or empty id, this
        /// keeps its earlier value, and if it was never set, .Value throws
        /// InvalidOperationException.
        /// </summary>
        private Guid? _fonteSucreId;
        private string _codeSociete;
        private string _libSociete;

        public Lanlavik.Data.BusinessResult Imprimer(Nullable<Guid> fonteSucreId, string codeSociete, string libelleSociete)
        {
            _codeSociete = codeSociete;
            _libSociete = libelleSociete;
            // Only a non-empty id replaces the stored one. The company code and label above are
            // always overwritten, even with null.
            if (!GuidHelper.IsNullOrEmpty(fonteSucreId))
            {
                _fonteSucreId = fonteSucreId;
            }

            BusinessResult erreur;
            // The picker is opened for this fixed form code together with the form type.
            string codeForm = "RCFON";
            ReportGChoixImpression modeleImp = new ReportGChoixImpression
            {
                TypeForme = CommonCst.TypForm.TypFormFonte
                , CodeForme = codeForm
            };
            // The picker's error is passed back through erreur, and InfoRetour can be null. Both
            // cases are checked below before anything is rendered.
            InfoRetour = ReportGInteropServiceProxy.Instance.OuvrirChoixImpression(modeleImp, out erreur);
            // Merging before the IsSuccess test means a picker failure stops the print and still
            // reaches the caller.
            _erreurImpression.Merge(erreur);

            if (_erreurImpression.IsSuccess)
            {
                // Nothing is rendered when the picker returned nothing or its Abandon flag is set.
                // The method then returns without adding any error.
                if ((InfoRetour != null) && (InfoRetour.Abandon == false))
                {
                    // An empty CodeForm also skips rendering, because RequestBehavior_NeedReport
                    // loads the template by that code.
                    if (!String.IsNullOrEmpty(InfoRetour.CodeForm))
                    {
                        // The using block disposes the renderer once the print call returns,
                        // whether it succeeds or fails.
                        using (DocumentRender report = new DocumentRender())
                        {
                            var requestBehavior = new DataSourceRequestBehavior();
                            // The three handlers are attached before the behavior is added and the
                            // print call is made, so the renderer can get the template, the
                            // single-value fields and the iteration rows from this instance.
                            requestBehavior.NeedReport += this.RequestBehavior_NeedReport;
                            requestBehavior.NeedUniqueFieldsData += RequestBehavior_NeedUniqueFieldsData;
                            requestBehavior.NeedIterationData += this.RequestBehavior_NeedIterationData;

                            report.RequestBehaviors.Add(requestBehavior);

                            // Sends the document to the destination chosen in the picker. Its own
                            // error comes back through erreur, which is merged after the using
                            // block.
                            ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(report, InfoRetour, out erreur);
                        }
                        _erreurImpression.Merge(erreur);
                    }
                }
            }
            // Returns every error merged into _erreurImpression: the picker, the print and the
            // report callbacks.
            return _erreurImpression;
        }

        /// <summary>
        /// Supplies the report template. It loads the stream for the same form type and for the
        /// code chosen in the picker. A failed load is merged into _erreurImpression. A successful
        /// load that returns a null stream leaves the event arguments unset and records no error.
        /// </summary>
        private void RequestBehavior_NeedReport(object sender, NeedReportEventArgs e)
        {
            BusinessResult erreur;
            string codeForm = InfoRetour.CodeForm;
            var flux = FormImpressionInteropServiceProxy.Instance.ChargerFormImpressionAvecFlux(CommonCst.TypForm.TypFormFonte, codeForm, out erreur);
            if (erreur.IsSuccess)
            {
                if (flux != null)
                {
                    e.ReportStream = flux;
                    e.ReportName = codeForm;
                }
            }
            else
            {
                _erreurImpression.Merge(erreur);
            }

        }

        /// <summary>
        /// Routes each data iteration of the template to its loader by name, ignoring case.
        /// Iterations that match neither name get no data source. The two tests are independent, so
        /// a name that matched both would run both loaders.
        /// </summary>
        private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
        {

            if (string.Equals(e.Iteration.Name, ImpressionFonteSucreLibelleRG.TypeIteration.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                RenseignerIterationDataFonteSucre(e); 
            }

            if (string.Equals(e.Iteration.Name, ImpressionFonteSucreLibelleRG.TypeIteration.FonteSucreDetail, StringComparison.OrdinalIgnoreCase))
            {
                RenseignerIterationDataFonteSucreDetail(e);
            }
        }

        /// <summary>
        /// Fills the single-value fields. Only the company code field and the company label field
        /// are set; every other field keeps the value it already had.
        /// </summary>
        private void RequestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            foreach (FieldData field in e.FieldsData)
            {
                if (string.Equals(field.Field.Name, ImpressionFonteSucreLibelleRG.ChampsUniques.ZZSOCIETE, StringComparison.OrdinalIgnoreCase))
                {
                    field.Value = _codeSociete;
                }
                if (string.Equals(field.Field.Name, ImpressionFonteSucreLibelleRG.ChampsUniques.ZZSocieteLibelle, StringComparison.OrdinalIgnoreCase))
                {
                    field.Value = _libSociete;
                }
            }
        }

        /// <summary>
        /// Loads the header rows for the stored record id and gives them to the renderer as a
        /// DataTableReader. If the service fails or returns no table, no data source is set and the
        /// failure is not added to _erreurImpression. Columns are mapped only while no error has
        /// been recorded, such as a failed template load.
        /// </summary>
        private void RenseignerIterationDataFonteSucre(NeedIterationDataEventArgs e)
        {
            var dataResult = ServiceProviderHelper<IImpressionFonteSucreService>.Instance.ChargerDonneesFonteSucre(_fonteSucreId.Value);
            if (dataResult.IsSuccess && dataResult.Value != null)
            {
                e.DataSource = new DataTableReader(dataResult.Value);
                if (_erreurImpression.IsSuccess && e.DataSource != null)
                {
                    if (_erreurImpression.IsSuccess && e.DataSource != null)
                    {
                        foreach (Field field in e.Iteration.Fields)
                        {
                            // Each template field is bound to a data column by name. Fields with
                            // no match get an empty column name from AlimenterFonteSucre.
                            field.DataColumnName = AlimenterFonteSucre(field.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as RenseignerIterationDataFonteSucre, for the detail lines of the same
        /// record id. Here AlimenterFonteSucreDetail does the field-to-column mapping.
        /// </summary>
        private void RenseignerIterationDataFonteSucreDetail(NeedIterationDataEventArgs e)
        {
            var dataResult = ServiceProviderHelper<IImpressionFonteSucreService>.Instance.ChargerDonneesFonteSucreDetail(_fonteSucreId.Value);
            if (dataResult.IsSuccess && dataResult.Value != null)
            {
                e.DataSource = new DataTableReader(dataResult.Value);
                if (_erreurImpression.IsSuccess && e.DataSource != null)
                {
                    if (_erreurImpression.IsSuccess && e.DataSource != null)
                    {
                        foreach (Field field in e.Iteration.Fields)
                        {
                            field.DataColumnName = AlimenterFonteSucreDetail(field.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a header template field name to its data column name, ignoring case, through a
        /// chain of tests checked in order. For example, a field named like FonteSucreRG.Nom in any
        /// letter case returns FonteSucreColonne.Nom. A name that matches no constant returns an
        /// empty string.
        /// </summary>
        private static string AlimenterFonteSucre(string champ)
        {

            if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.Dt, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.Dt;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.Nom, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.Nom;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.Observations, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.Observations;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.Nr, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.Nr;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.ContenantDestination, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.ContenantDestination;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.ContenantOrigine, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.ContenantOrigine;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.CuveeCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.CuveeCode;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.CuveeLibelle, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.CuveeLibelle;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.DepotCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.DepotCode;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.DepotLib, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.DepotLib;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.DetentionDroit, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.DetentionDroit;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.EtatFiscalLoge, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.EtatFiscalLoge;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.Millesime, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.Millesime;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.NrLot, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.NrLot;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.ProduitCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.ProduitCode;
            }

            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.ProduitLibelle, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.ProduitLibelle;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.ProduitLiqueurCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.ProduitLiqueurCode;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.ProduitLiqueurLibelle, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.ProduitLiqueurLibelle;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.VolumeFonteKgSucre, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.VolumeFonteKgSucre;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.VolumeVinUtilise, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.VolumeVinUtilise;
            }
            else if (string.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreRG.QuantiteTotalSucre, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreColonne.QuantiteTotalSucre;
            }
            else
            {
                // No match returns an empty column name instead of null or an exception, so the
                // field is still given a value.
                return string.Empty;
            }
        }

        /// <summary>
        /// Detail-line version of the mapping: six template field names are recognized, ignoring
        /// case, and anything else, including null, gets an empty string.
        /// </summary>
        private static string AlimenterFonteSucreDetail(string champ)
        {

            if (String.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreDetailRG.ProduitCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreDetailColonne.ProduitCode;
            }
            else if (String.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreDetailRG.ProduitLibelle, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreDetailColonne.ProduitLibelle;
            }
            else if (String.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreDetailRG.NrLot, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreDetailColonne.NrLot;
            }
            else if (String.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreDetailRG.DepotLib, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreDetailColonne.DepotLib;
            }
            else if (String.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreDetailRG.DepotCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreDetailColonne.DepotCode;
            }
            else if (String.Equals(champ, ImpressionFonteSucreLibelleRG.FonteSucreDetailRG.Quantite, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionFonteSucreLibelleColonne.FonteSucreDetailColonne.Quantite;
            }
            else
            {
                return String.Empty;
            }
        }

    }
}
