/*
 * Prints a dégorgement report. Imprimer opens the print-choice dialog for form code "RCDEG" and,
 * if the user confirms, renders the document through a DocumentRender whose request behavior calls
 * back into this class for three things: the report template, the single-value société fields and
 * the rows of each named iteration. The top Degorgement iteration loads its rows by the id stored
 * during Imprimer. The McrLiqueur, PdtObtenu, BvdLies, RetourDoseuse and Fournitures iterations
 * each read the DegorgementId of their parent's current record and load their own DataTable. Each
 * table is wrapped in a DataTableReader, and every report field is bound to a column through a
 * case-insensitive name-mapping method. Errors from the dialog, the template load and the render
 * build up in _erreurImpression, which Imprimer returns.
 */
#region

using System;
using System.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Client.Common.Cuve;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Client.Stock;
using Lanlavik.GC.GestionCom.Client.Stock.Userfile;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.UI.Localisation;
using Lanlavik.GC.UI.Localisation.GestionCom.Localisator;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.JasperReports;
using Lanlavik.Reporting.UI.WPF.Design;
using Lanlavik.Reporting.UI.WPF.Design.Filter;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Desktop;
using Lanlavik.Windows.IwScope;
using Ip.Windows;
using Ip.Windows.Ucd;
using Lanlavik.Windows;
using System.IO;

#endregion

namespace Lanlavik.GC.GestionCom.Stock.Impressions
{
    using Reporting = Lanlavik.Reporting;
    /// <summary>
    /// Classe d'accès au service d'impression de l'état de dégorgement
    /// </summary>
    public class ImpressionDegorgement : ImpressionRGBase
    {
        /// <summary>
        /// Set by Imprimer only when its argument passes the null-or-empty check; otherwise it
        /// keeps its previous value, which is null on a new instance.
        /// RenseignerIterationDataDegorgement reads .Value, so it must hold an id by the time the
        /// top-level iteration asks for data.
        /// </summary>
        private Guid? _degorgementId;
        /// <summary>
        /// Copied as is into the ZZEntrepriseCode unique field by
        /// RequestBehavior_NeedUniqueFieldsData, so a null argument reaches the report as null.
        /// </summary>
        private string _codeSociete;
        /// <summary>
        /// Copied as is into the ZZEntrepriseLibelle unique field by
        /// RequestBehavior_NeedUniqueFieldsData.
        /// </summary>
        private string _LibSociete;

        /// <summary>
        /// Gets the info retour.
        /// </summary>
        protected ReportGInfoRetour InfoRetour { get; set; }

        /// <summary>
        /// Imprimes the specified degorgement id.
        /// </summary>
        /// <param name="degorgementId">The degorgement id.</param>
        /// <param name="codeSociete">The code societe.</param>
        /// <param name="libelleSociete">The libelle societe.</param>
        /// <returns>The result of the business.</returns>
        public BusinessResult Imprimer(Guid? degorgementId, string codeSociete, string libelleSociete)
        {
            // The arguments are kept in fields because the event handlers run later, inside the
            // render, and cannot see Imprimer's parameters. Two overlapping calls on one instance
            // would overwrite each other's values.
            _codeSociete = codeSociete;
            _LibSociete = libelleSociete;

            // The assignment is skipped when GuidHelper reports the id as null or empty, leaving
            // the field as it was.
            if(!GuidHelper.IsNullOrEmpty(degorgementId))
            {
                _degorgementId = degorgementId;
            }

            // Reused as the out target of both service calls below; each call overwrites it, so it
            // is merged into _erreurImpression right after each one.
            BusinessResult resultBusinessResult;

            //ouvre le paramètres d'impression
            string codeForm = "RCDEG";
            // The request carries the dégorgement form type and the fixed code "RCDEG". The form
            // that is later loaded comes from InfoRetour.CodeForm, the code returned by the
            // dialog, not from this constant.
            var choixImpression = new ReportGChoixImpression
            {
                TypeForme = CommonCst.TypForm.TypFormDegorgement,
                CodeForme = codeForm
            };
            // Kept in a property rather than a local because RequestBehavior_NeedReport reads
            // InfoRetour.CodeForm while the document renders.
            InfoRetour =
                ReportGInteropServiceProxy.Instance.OuvrirChoixImpression(choixImpression, out resultBusinessResult);
            // _erreurImpression is renewed at each call to Imprimer, so failures from an earlier
            // call on the same instance do not block the confirmation test or the data mappings
            // that check IsSuccess.
            _erreurImpression = new BusinessResult();
            // Merging into the fresh result makes the dialog's outcome the first entry, and the
            // confirmation test below depends on it.
            _erreurImpression.Merge(resultBusinessResult);

            // si confirmation on imprime.
            if(_erreurImpression.IsSuccess && InfoRetour != null && !InfoRetour.Abandon &&
               !string.IsNullOrEmpty(InfoRetour.CodeForm))
            {
                // The using block disposes the renderer once ImprimerDocumentVers returns or
                // throws.
                using(var documentRender = new Reporting.Rendering.DocumentRender())
                {
                    // A new behavior is built on each call, so handlers from earlier calls are
                    // never attached to this renderer.
                    var requestBehavior = new DataSourceRequestBehavior();
                    // Supplies the template stream. Without it the renderer would have no report
                    // to fill.
                    requestBehavior.NeedReport += RequestBehavior_NeedReport;
                    // Supplies the single-value fields: the société code and label.
                    requestBehavior.NeedUniqueFieldsData += RequestBehavior_NeedUniqueFieldsData;
                    // Supplies the rows and column bindings for every named iteration, both the
                    // top one and the child ones.
                    requestBehavior.NeedIterationData += RequestBehavior_NeedIterationData;
                    // The subscriptions and this registration must all be in place before
                    // ImprimerDocumentVers runs the render.
                    documentRender.RequestBehaviors.Add(requestBehavior);

                    // Rendering uses the InfoRetour returned by the dialog. Any handler errors
                    // merged into _erreurImpression during this call stay there alongside the
                    // result merged next.
                    ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(documentRender, InfoRetour,
                                                                             out resultBusinessResult);
                }
                // The render result is merged after the using block, so it adds to the handler
                // errors instead of replacing them.
                _erreurImpression.Merge(resultBusinessResult);
            }

            // The caller receives every error merged into _erreurImpression: the dialog, the
            // print and the event handlers.
            return _erreurImpression;
        }

        /// <summary>
        /// Handles the NeedReport event of the RequestBehavior control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NeedReportEventArgs" /> instance containing the event data.</param>
        private void RequestBehavior_NeedReport(object sender, NeedReportEventArgs e)
        {
            // Chargement du flux
            BusinessResult resultBusinessResult;

            // Nom du fichier
            string codeForm = InfoRetour.CodeForm;

            // The template is loaded by form type and by the code the dialog returned, and it
            // comes back as a stream for the renderer.
            Stream reportStream =
                Lanlavik.GC.Common.Interop.FormImpressionInteropServiceProxy.Instance.ChargerFormImpressionAvecFlux(
                    CommonCst.TypForm.TypeFormDegorgement, codeForm, out resultBusinessResult);

            // On success with a null stream, the event args are left unset and no error is
            // recorded. On failure the error is merged. That error then also stops the column
            // mapping in every iteration handler, because they all test
            // _erreurImpression.IsSuccess.
            if(resultBusinessResult.IsSuccess)
            {
                if(reportStream != null)
                {
                    // The stream is passed on to the renderer, which uses it after this handler
                    // returns.
                    e.ReportStream = reportStream;
                    // The report name is the form code, for example whatever code the user picked
                    // in the dialog.
                    e.ReportName = codeForm;
                }
            }
            else
            {
                // This is the only handler that records its failure. The data handlers ignore
                // failed loads.
                _erreurImpression.Merge(resultBusinessResult);
            }
        }

        /// <summary>
        /// Handles the NeedIterationData event of the RequestBehavior control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NeedIterationDataEventArgs" /> instance containing the event data.</param>
        private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
        {
            // The six tests are independent ifs, each case-insensitive. For example, an iteration
            // whose name differs from TypeIteration.Degorgement only in letter case still goes to
            // RenseignerIterationDataDegorgement. A name matching none of them leaves the event
            // args untouched, so that iteration gets no data.
            if(string.Equals(e.Iteration.Name, ImpressionDegorgementLibelleRG.TypeIteration.Degorgement,
                             StringComparison.OrdinalIgnoreCase))
            {
                RenseignerIterationDataDegorgement(e);
            }

            if(string.Equals(e.Iteration.Name, ImpressionDegorgementLibelleRG.TypeIteration.McrLiqueur,
                             StringComparison.OrdinalIgnoreCase))
            {
                RenseignerIterationDataMCRLiqueur(e);
            }

            if(string.Equals(e.Iteration.Name, ImpressionDegorgementLibelleRG.TypeIteration.PdtObtenu,
                             StringComparison.OrdinalIgnoreCase))
            {
                RenseignerIterationDataPdtObtenu(e);
            }

            if(string.Equals(e.Iteration.Name, ImpressionDegorgementLibelleRG.TypeIteration.BvdLies,
                             StringComparison.OrdinalIgnoreCase))
            {
                RenseignerIterationDataBvdLies(e);
            }

            if(string.Equals(e.Iteration.Name, ImpressionDegorgementLibelleRG.TypeIteration.RetourDoseuse,
                             StringComparison.OrdinalIgnoreCase))
            {
                RenseignerIterationDataRetourDoseuse(e);
            }

            if(string.Equals(e.Iteration.Name, ImpressionDegorgementLibelleRG.TypeIteration.Fournitures,
                             StringComparison.OrdinalIgnoreCase))
            {
                RenseignerIterationDataFournitures(e);
            }
        }

        /// <summary>
        /// Renseignes the iteration data fournitures.
        /// </summary>
        /// <param name="e">The <see cref="NeedIterationDataEventArgs" /> instance containing the event data.</param>
        private void RenseignerIterationDataFournitures(NeedIterationDataEventArgs e)
        {
            // Child iterations take their key from the parent iteration's current record. A DBNull
            // DegorgementId skips loading and leaves e.DataSource unset. The cast below assumes
            // the column holds a Guid.
            if(e.Iteration.ParentIteration.CurrentDataRecord[
                ImpressionDegorgementLibelleColonne.DegorgementColonne.DegorgementId] != DBNull.Value)
            {
                // The value passed to ChargerFourniture is the parent's DegorgementId column,
                // whatever the local name says.
                var FurnitureId =
                    (Guid)
                    e.Iteration.ParentIteration.CurrentDataRecord[
                        ImpressionDegorgementLibelleColonne.DegorgementColonne.DegorgementId];

                // One service call is made for each parent record that asks for this iteration.
                BusinessResult<DataTable> resultatTable =
                    ServiceProviderHelper<IImpressionDegorgementService>.Instance.ChargerFourniture(FurnitureId);

                // A failed or null load leaves e.DataSource unset and adds nothing to
                // _erreurImpression, so printing goes on without these rows.
                if(resultatTable.IsSuccess && resultatTable.Value != null)
                {
                    // The reader wraps the same DataTable whose rows are then enriched with
                    // supplier names below.
                    e.DataSource = new DataTableReader(resultatTable.Value);

                    // When an earlier error was recorded (for example a failed template load), the
                    // rows are not enriched and the fields keep their default column bindings,
                    // even though the reader is set.
                    if(_erreurImpression.IsSuccess && e.DataSource != null)
                    {
                        // Each row is enriched separately. An empty table runs no lookups.
                        foreach(DataRow ligne in resultatTable.Value.Rows)
                        {
                            // BeginEdit and EndEdit group the two supplier-name writes made in
                            // AlimenterInfosDelphi into a single edit of the row.
                            ligne.BeginEdit();
                            AlimenterInfosDelphi(ligne);
                            ligne.EndEdit();
                        }

                        // Each report field is bound to a DataTable column by its name. Names that
                        // AlimenterFournitures does not know get an empty column name.
                        foreach(var field in e.Iteration.Fields)
                        {
                            field.DataColumnName = AlimenterFournitures(field.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Alimenter Infos Delphi
        /// </summary>
        /// <param name="ligne">Ligne</param>
        private void AlimenterInfosDelphi(DataRow ligne)
        {            
            // The DBNull test comes first because casting DBNull to Guid throws
            // InvalidCastException. The table must contain a "FournisseurId" column, or the
            // DataRow indexer throws ArgumentException.
            if(ligne["FournisseurId"] != DBNull.Value && !GuidHelper.IsNullOrEmpty((Guid)ligne["FournisseurId"]))
            {
                Fournisseur fournisseur;
                BusinessResult resultatTable;

                // The supplier is fetched once per row with no caching. For example, ten rows
                // sharing one supplier make ten lookups.
                fournisseur = InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription).DonnerElement((Guid)ligne["FournisseurId"], out resultatTable);

                // When the lookup fails or returns null, the name columns keep their loaded values
                // and no error is recorded.
                if(resultatTable.IsSuccess && fournisseur != null)
                {
                    // The supplier's Nom and Prenom go into the columns that AlimenterFournitures
                    // later binds to the FournisseurNom and FournisseurPrenom fields.
                    ligne[ImpressionDegorgementLibelleColonne.FournituresColonne.FournisseurNom] = fournisseur.Nom;
                    ligne[ImpressionDegorgementLibelleColonne.FournituresColonne.FournisseurPrenom] = fournisseur.Prenom;
                }
            }
        }

        /// <summary>
        /// Alimenter Fournitures
        /// </summary>
        /// <param name="champ">Champ</param>
        /// <returns></returns>
        private static string AlimenterFournitures(string champ)
        {
            // The field name is tested against each FourniturestRG constant in turn, ignoring
            // case, and the first match returns its column. For example, a field named like
            // FourniturestRG.NrLot in any letter case gets FournituresColonne.NrLot.
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.FourniturestRG.DepotCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.FournituresColonne.DepotCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.FourniturestRG.DepotNom, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.FournituresColonne.DepotNom;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.FourniturestRG.NrLot, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.FournituresColonne.NrLot;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.FourniturestRG.ProduitCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.FournituresColonne.ProduitCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.FourniturestRG.ProduitLib, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.FournituresColonne.ProduitLib;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.FourniturestRG.Quantite, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.FournituresColonne.Quantite;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.FourniturestRG.QuantiteDispo, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.FournituresColonne.QuantiteDispo;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.FourniturestRG.FournisseurNom, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.FournituresColonne.FournisseurNom;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.FourniturestRG.FournisseurPrenom, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.FournituresColonne.FournisseurPrenom;
            }

            // An unknown field name maps to an empty column name instead of throwing.
            return string.Empty;
        }

        /// <summary>
        /// Renseignes the iteration data bvd lies.
        /// </summary>
        /// <param name="e">The <see cref="NeedIterationDataEventArgs" /> instance containing the event data.</param>
        private void RenseignerIterationDataBvdLies(NeedIterationDataEventArgs e)
        {
            // Same pattern as Fournitures: the key comes from the parent record's DegorgementId,
            // and a DBNull key leaves the iteration without data.
            if(e.Iteration.ParentIteration.CurrentDataRecord[
                ImpressionDegorgementLibelleColonne.DegorgementColonne.DegorgementId] != DBNull.Value)
            {
                var bvdId =
                    (Guid)
                    e.Iteration.ParentIteration.CurrentDataRecord[
                        ImpressionDegorgementLibelleColonne.DegorgementColonne.DegorgementId];

                // ChargerBvdLies receives the parent's DegorgementId.
                BusinessResult<DataTable> resultatTable =
                    ServiceProviderHelper<IImpressionDegorgementService>.Instance.ChargerBvdLies(bvdId);

                // A failed or null load is ignored, with nothing merged into _erreurImpression.
                if(resultatTable.IsSuccess && resultatTable.Value != null)
                {
                    e.DataSource = new DataTableReader(resultatTable.Value);

                    if(_erreurImpression.IsSuccess && e.DataSource != null)
                    {
                        if(_erreurImpression.IsSuccess && e.DataSource != null)
                        {
                            // Each field's column comes from AlimenterBvdLies, and an unknown name
                            // gets an empty string. No rows are enriched for this iteration.
                            foreach(var field in e.Iteration.Fields)
                            {
                                field.DataColumnName = AlimenterBvdLies(field.Name);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renseignes the iteration data retour doseuse.
        /// </summary>
        /// <param name="e">The <see cref="NeedIterationDataEventArgs" /> instance containing the event data.</param>
        private void RenseignerIterationDataRetourDoseuse(NeedIterationDataEventArgs e)
        {
            // The key is read from the parent iteration's current DegorgementId. DBNull skips
            // loading.
            if(e.Iteration.ParentIteration.CurrentDataRecord[
                ImpressionDegorgementLibelleColonne.DegorgementColonne.DegorgementId] != DBNull.Value)
            {
                var doseuseId =
                    (Guid)
                    e.Iteration.ParentIteration.CurrentDataRecord[
                        ImpressionDegorgementLibelleColonne.DegorgementColonne.DegorgementId];

                // ChargerRetourDoseuse receives the parent's DegorgementId.
                BusinessResult<DataTable> resultatTable =
                    ServiceProviderHelper<IImpressionDegorgementService>.Instance.ChargerRetourDoseuse(doseuseId);

                // Load failures are ignored here, as in the other child iterations.
                if(resultatTable.IsSuccess && resultatTable.Value != null)
                {
                    e.DataSource = new DataTableReader(resultatTable.Value);

                    if(_erreurImpression.IsSuccess && e.DataSource != null)
                    {
                        if(_erreurImpression.IsSuccess && e.DataSource != null)
                        {
                            // Fields are bound through AlimenterRetourDoseuse, but only when no
                            // error has been recorded so far.
                            foreach(var field in e.Iteration.Fields)
                            {
                                field.DataColumnName = AlimenterRetourDoseuse(field.Name);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Alimenter Retour Doseuse
        /// </summary>
        /// <param name="champ">Champ</param>
        /// <returns></returns>
        private static string AlimenterRetourDoseuse(string champ)
        {
            // This mapper works like AlimenterFournitures: it tests RetourDoseuseRG names
            // case-insensitively, the first match wins, and it returns the matching
            // RetourDoseuseColonne column.
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.RetourDoseuseRG.ContenantCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.RetourDoseuseColonne.ContenantCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.RetourDoseuseRG.DepotCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.RetourDoseuseColonne.DepotCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.RetourDoseuseRG.DepotNom, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.RetourDoseuseColonne.DepotNom;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.RetourDoseuseRG.ProduitCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.RetourDoseuseColonne.ProduitCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.RetourDoseuseRG.ProduitLib, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.RetourDoseuseColonne.ProduitLib;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.RetourDoseuseRG.Volume, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.RetourDoseuseColonne.Volume;
            }

            // An empty string marks an unmapped field.
            return string.Empty;
        }

        /// <summary>
        /// Alimenter Bvd Lies
        /// </summary>
        /// <param name="champ">Champ</param>
        /// <returns></returns>
        private static string AlimenterBvdLies(string champ)
        {
            // The field names come from the BdvLiesRG constants, and the returned columns come
            // from BvdLiesColonne. The first case-insensitive match wins.
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.BdvLiesRG.ContenantCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.BvdLiesColonne.ContenantCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.BdvLiesRG.DepotCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.BvdLiesColonne.DepotCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.BdvLiesRG.DepotNom, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.BvdLiesColonne.DepotNom;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.BdvLiesRG.ProduitCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.BvdLiesColonne.ProduitCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.BdvLiesRG.ProduitLib, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.BvdLiesColonne.ProduitLib;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.BdvLiesRG.Volume, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.BvdLiesColonne.Volume;
            }

            // An unknown field name gets an empty column name.
            return string.Empty;
        }

        /// <summary>
        /// Renseignes the iteration data pdt obtenu.
        /// </summary>
        /// <param name="e">The <see cref="NeedIterationDataEventArgs" /> instance containing the event data.</param>
        private void RenseignerIterationDataPdtObtenu(NeedIterationDataEventArgs e)
        {
            // PdtObtenu rows are keyed by the parent record's DegorgementId. DBNull leaves the
            // iteration empty.
            if(e.Iteration.ParentIteration.CurrentDataRecord[
                ImpressionDegorgementLibelleColonne.DegorgementColonne.DegorgementId] != DBNull.Value)
            {
                var productId =
                    (Guid)
                    e.Iteration.ParentIteration.CurrentDataRecord[
                        ImpressionDegorgementLibelleColonne.DegorgementColonne.DegorgementId];

                // ChargerProduitObtenu receives the parent's DegorgementId.
                BusinessResult<DataTable> resultatTable =
                    ServiceProviderHelper<IImpressionDegorgementService>.Instance.ChargerProduitObtenu(productId);

                // A failed or null table is skipped silently.
                if(resultatTable.IsSuccess && resultatTable.Value != null)
                {
                    e.DataSource = new DataTableReader(resultatTable.Value);

                    if(_erreurImpression.IsSuccess && e.DataSource != null)
                    {
                        if(_erreurImpression.IsSuccess && e.DataSource != null)
                        {
                            // Fields are bound through AlimenterPdtObtenu, but only when
                            // _erreurImpression is still successful.
                            foreach(var field in e.Iteration.Fields)
                            {
                                field.DataColumnName = AlimenterPdtObtenu(field.Name);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Alimenter Pdt Obtenu
        /// </summary>
        /// <param name="champ">Champ</param>
        /// <returns></returns>
        private static string AlimenterPdtObtenu(string champ)
        {
            // Fields are matched in order against the PdtObtenuRG names, ignoring case. For
            // example, a field matching PdtObtenuRG.Millesime returns PdtObtenuColonne.Millesime.
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.ConditionnementCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.ConditionnementCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.ConditionnementLib, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.ConditionnementLib;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.CuveeCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.CuveeCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.CuveeLib, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.CuveeLib;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.DepotCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.DepotCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.DepotNom, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.DepotNom;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.DetentionDroitId, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.DetentionDroitId;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.EtatFiscalLogeId, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.EtatFiscalLogeId;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.Millesime, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.Millesime;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.NbBouteilles, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.NbBouteilles;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.NrLot, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.NrLot;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.ProduitCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.ProduitCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.ProduitLib, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.ProduitLib;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.PdtObtenuRG.Unite, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.PdtObtenuColonne.Unite;
            }

            // An unmapped field gets an empty column name.
            return string.Empty;
        }

        /// <summary>
        /// Handles the NeedUniqueFieldsData event of the RequestBehavior control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NeedUniqueFieldsDataEventArgs" /> instance containing the event data.</param>
        private void RequestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            // Every requested field is examined, but only the two société names are recognized.
            // Other fields keep whatever value they had.
            foreach(var fieldsData in e.FieldsData)
            {
                // The comparison ignores case, so the template's spelling of the field name may
                // differ in letter case.
                if(string.Equals(fieldsData.Field.Name, ImpressionDegorgementLibelleRG.ChampsUnique.ZZEntrepriseCode,
                                 StringComparison.OrdinalIgnoreCase))
                {
                    // This is the code stored by the latest Imprimer call.
                    fieldsData.Value = _codeSociete;
                }
                if(string.Equals(fieldsData.Field.Name, ImpressionDegorgementLibelleRG.ChampsUnique.ZZEntrepriseLibelle,
                                 StringComparison.OrdinalIgnoreCase))
                {
                    // This is the label stored by the latest Imprimer call.
                    fieldsData.Value = _LibSociete;
                }
            }
        }

        /// <summary>
        /// Renseignes the iteration data mcr liqueur.
        /// </summary>
        /// <param name="e">The <see cref="NeedIterationDataEventArgs" /> instance containing the event data.</param>
        private void RenseignerIterationDataMCRLiqueur(NeedIterationDataEventArgs e)
        {
            // McrLiqueur rows are keyed by the parent record's DegorgementId. A DBNull key skips
            // loading.
            if(e.Iteration.ParentIteration.CurrentDataRecord[
                ImpressionDegorgementLibelleColonne.DegorgementColonne.DegorgementId] != DBNull.Value)
            {
                var McrLiqueurId =
                    (Guid)
                    e.Iteration.ParentIteration.CurrentDataRecord[
                        ImpressionDegorgementLibelleColonne.DegorgementColonne.DegorgementId];

                // ChargerDonneesMcrLiqueur receives the parent's DegorgementId.
                BusinessResult<DataTable> resultatTable =
                    ServiceProviderHelper<IImpressionDegorgementService>.Instance.ChargerDonneesMcrLiqueur(
                        McrLiqueurId);

                // Load failures are not recorded. The iteration simply gets no data source.
                if(resultatTable.IsSuccess && resultatTable.Value != null)
                {
                    e.DataSource = new DataTableReader(resultatTable.Value);

                    if(_erreurImpression.IsSuccess && e.DataSource != null)
                    {
                        if(_erreurImpression.IsSuccess && e.DataSource != null)
                        {
                            // Fields are bound through AlimenterMcrLiqueur only while no error has
                            // been recorded.
                            foreach(var field in e.Iteration.Fields)
                            {
                                field.DataColumnName = AlimenterMcrLiqueur(field.Name);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Alimenter Mcr Liqueur
        /// </summary>
        /// <param name="champ">Champ</param>
        /// <returns></returns>
        private static string AlimenterMcrLiqueur(string champ)
        {
            // The McrLiqueurRG names are matched case-insensitively, first match wins, and the
            // result is the McrLiqueurColonne column.
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.McrLiqueurRG.Contenant, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.McrLiqueurColonne.Contenant;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.McrLiqueurRG.DepotCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.McrLiqueurColonne.DepotCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.McrLiqueurRG.DepotNom, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.McrLiqueurColonne.DepotNom;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.McrLiqueurRG.NrLot, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.McrLiqueurColonne.NrLot;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.McrLiqueurRG.ProduitCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.McrLiqueurColonne.ProduitCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.McrLiqueurRG.ProduitLib, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.McrLiqueurColonne.ProduitLib;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.McrLiqueurRG.Volume, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.McrLiqueurColonne.Volume;
            }

            // An unknown name gets an empty column name.
            return string.Empty;
        }

        /// <summary>
        /// Renseignes the iteration data degorgement.
        /// </summary>
        /// <param name="e">The <see cref="NeedIterationDataEventArgs" /> instance containing the event data.</param>
        private void RenseignerIterationDataDegorgement(NeedIterationDataEventArgs e)
        {
            // The top-level iteration is the only one keyed by the stored _degorgementId rather
            // than by a parent record. .Value throws InvalidOperationException when the field is
            // null, so Imprimer must have received a valid id on this or an earlier call.
            BusinessResult<DataTable> resultatTable =
                ServiceProviderHelper<IImpressionDegorgementService>.Instance.ChargerDonneesDegorgement(
                    _degorgementId.Value);

            // A failed or null load leaves the top iteration without a data source and records
            // nothing, so the child iterations then have no parent rows to key on.
            if(resultatTable.IsSuccess && resultatTable.Value != null)
            {
                // The reader feeds the top iteration. Its DegorgementId column is what every child
                // handler reads from the parent's current record.
                e.DataSource = new DataTableReader(resultatTable.Value);

                if(_erreurImpression.IsSuccess && e.DataSource != null)
                {
                    if(_erreurImpression.IsSuccess && e.DataSource != null)
                    {
                        // Fields are bound through AlimenterDegorgement, but only when no error
                        // has been recorded so far.
                        foreach(var field in e.Iteration.Fields)
                        {
                            field.DataColumnName = AlimenterDegorgement(field.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Alimenter Degorgement
        /// </summary>
        /// <param name="champ">Champ</param>
        /// <returns></returns>
        private static string AlimenterDegorgement(string champ)
        {
            // The DegorgementRG names are tested in order, ignoring case, and the first match
            // returns its DegorgementColonne column. For example, a field matching
            // DegorgementRG.Dose returns DegorgementColonne.Dose.
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.Dt, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.Dt;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.Nom, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.Nom;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.Numero, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.Numero;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.Observations, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.Observations;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.ConditionnementCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.ConditionnementCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.ConditionnementLib, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.ConditionnementLib;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.CuveeCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.CuveeCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.CuveeLib, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.CuveeLib;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.DepotCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.DepotCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.DepotNom, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.DepotNom;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.DetentionDroitId, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.DetentionDroitId;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.Dose, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.Dose;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.ConditionnementLib, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.ConditionnementLib;
            }
            if (string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.EtatFiscalLogeId, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.EtatFiscalLogeId;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.FamilleCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.FamilleCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.FamilleLib, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.FamilleLib;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.Millesime, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.Millesime;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.NbBouteilles, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.NbBouteilles;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.NrLot, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.NrLot;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.ProduitCode, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.ProduitCode;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.ProduitLibelle, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.ProduitLibelle;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.Unite, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.Unite;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.VolumePerte, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.VolumePerte;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.BVD, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.BVD;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.TypePdtAdditionnel, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.TypePdtAdditionnel;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.Fourniture, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.Fourniture;
            }
            if(string.Equals(champ, ImpressionDegorgementLibelleRG.DegorgementRG.RetourDoseuse, StringComparison.OrdinalIgnoreCase))
            {
                return ImpressionDegorgementLibelleColonne.DegorgementColonne.RetourDoseuse;
            }

            // An empty string marks a field this mapper does not know.
            return string.Empty;
        }

        /// <summary>
        /// The field is initialized so the handlers can read IsSuccess on any instance. Imprimer
        /// replaces it on every call, and every data handler checks it before binding columns.
        /// </summary>
        private BusinessResult _erreurImpression = new BusinessResult();
    }
}
