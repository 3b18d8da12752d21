/*
 * Prints the report for one habillage (dressing) article. Imprimer stores the article id, the
 * tire-bouche unit price and the unique field values on the instance. It loads the saved form code
 * and shows the print-choice dialog. If the user confirms, it hands a renderer to the print
 * service; the renderer's data behavior raises events that call back here for the report layout,
 * the single-value fields and the habillage and dry-matter iteration tables. Every service outcome
 * is merged into _erreurImpression, which Imprimer returns.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Rendering;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Stock.Impressions;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common.Entities;
using System.IO;
using Lanlavik.CFGIP.General.Client.Software;
using Lanlavik.CFGIP.General.Entities;
using Lanlavik.GC.Common.UI;

namespace Lanlavik.GC.GestionCom.Stock.Impressions
{
    /// <summary>
    /// Permet d'imprimer un article habillage.
    /// </summary>
    public class ImpressionHabillage: ImpressionRGBase
    {
        #region Attributs et Propriétés

        /// <summary>
        /// ReportGInfoRetour.
        /// </summary>
        protected ReportGInfoRetour InfoRetour { get; set; }

        /// <summary>
        /// Habillage Id.
        /// </summary>
        private Guid HabillageId { get; set; }

        /// <summary>
        /// Prix unitaire
        /// </summary>
        private double PuTireBouche { get; set; }

        /// <summary>
        /// Champs Unique.
        /// </summary>
        private ImpressionHabillageChampsUniques _impressionHabillageChampsUniques;

        /// <summary>
        /// Erreur impression.
        /// </summary>
        private BusinessResult _erreurImpression = new BusinessResult();

        #endregion

        /// <summary>
        /// Lancement de l'impression.
        /// </summary>
        public BusinessResult Imprimer(Guid habillageId, ImpressionHabillageChampsUniques impressionHabillageChampsUniques, double puTireBouche)
        {
            // The event handlers read these three values when the renderer asks for data, so they
            // are stored on the instance before the renderer is built.
            HabillageId = habillageId;
            PuTireBouche = puTireBouche;
            _impressionHabillageChampsUniques = impressionHabillageChampsUniques;

            // The constant is the fallback form code, kept when the service fails or returns null.
            String codeForme = CommonCst.CodeForm.CodeFormHabillage;
            BusinessResult<String> businessResult = ServiceProviderHelper<IImpressionHabillageService>.Instance.ChargerCodeForme();
            // Merging puts this call's outcome into the result returned at the end, and the
            // IsSuccess test before printing sees it too.
            _erreurImpression.Merge(businessResult);
            if (businessResult.IsSuccess && businessResult.Value != null)
            {
                codeForme = businessResult.Value;
            }
            // The request passes the habillage form type and the current form code to the
            // print-choice dialog.
            var reportGChoixImpression = new ReportGChoixImpression { TypeForme = CommonCst.TypForm.TypFormHabillage, CodeForme = codeForme};
            BusinessResult erreurImpression;
            InfoRetour = ReportGInteropServiceProxy.Instance.OuvrirChoixImpression(reportGChoixImpression, out erreurImpression);
            _erreurImpression.Merge(erreurImpression);
            // Printing happens only when no error has been merged so far, the dialog returned a
            // result, the user did not abandon and a form code was chosen; otherwise the collected
            // result is returned unchanged.
            if (_erreurImpression.IsSuccess
                && InfoRetour != null
                && !InfoRetour.Abandon
                && !string.IsNullOrEmpty(InfoRetour.CodeForm))
            {
                using (DocumentRender documentRender = new DocumentRender())
                {
                    // The three handlers supply the report layout, the unique fields and the
                    // per-iteration tables on demand, and each records its errors in
                    // _erreurImpression.
                    DataSourceRequestBehavior behaviorDataSource = new DataSourceRequestBehavior();
                    behaviorDataSource.NeedReport += RequestBehavior_NeedReport;
                    behaviorDataSource.NeedUniqueFieldsData += RequestBehavior_NeedUniqueFieldsData;
                    behaviorDataSource.NeedIterationData += RequestBehavior_NeedIterationData;

                    documentRender.RequestBehaviors.Add(behaviorDataSource);

                    BusinessResult erreurDocumentRender;
                    ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(documentRender, InfoRetour, out erreurDocumentRender);
                    _erreurImpression.Merge(erreurDocumentRender);
                    // A form code that differs from the one loaded, ignoring case, is saved
                    // through the service that loaded it; the same code is not saved again.
                    if (!(String.Equals(codeForme, InfoRetour.CodeForm, StringComparison.OrdinalIgnoreCase)))
                    {
                        _erreurImpression.Merge(ServiceProviderHelper<IImpressionHabillageService>.Instance.SauverCodeForme(InfoRetour.CodeForm));
                    }
                }
            }
            // The result is returned whether or not anything was printed, so an abandoned dialog
            // still yields the result merged so far.
            return _erreurImpression;
        }

        /// <summary>
        /// Permet de fournir un report et son nom.
        /// </summary>
        private void RequestBehavior_NeedReport(object sender, NeedReportEventArgs e)
        {
            String format = InfoRetour.CodeForm;
            // Récupération du report.
            Stream reportStream;
            BusinessResult businessResult;
            // The report layout is loaded as a stream from the habillage form type and the code
            // chosen in the dialog.
            reportStream = FormImpressionInteropServiceProxy.Instance.ChargerFormImpressionAvecFlux(CommonCst.TypForm.TypFormHabillage, format, out businessResult);
            // On success with a null stream nothing is set on e and no error is merged; on failure
            // only the error is recorded.
            if (businessResult.IsSuccess)
            {
                if (reportStream != null)
                {
                    e.ReportStream = reportStream;
                    e.ReportName = format;
                }
            }
            else
            {
                _erreurImpression.Merge(businessResult);
            }
        }

        /// <summary>
        /// Permet de fournir une itération et son jeu de donnée.
        /// </summary>
        private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
        {
            // Iteration names are compared without case; a name that matches neither constant gets
            // no data source.
            if (e.Iteration.Name.Equals(ImpressionHabillageRg.TypeIteration.Habillage, StringComparison.OrdinalIgnoreCase))
            {
                RenseignerIterationDataHabillage(e);
            }
            else if (e.Iteration.Name.Equals(ImpressionHabillageRg.TypeIteration.MatiereSeche, StringComparison.OrdinalIgnoreCase))
            {
                RenseignerIterationDataMatiereSeche(e);
            }
        }

        /// <summary>
        /// Permet de fournir les champs uniques.
        /// </summary>
        private void RequestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            // Fields are matched by name, ignoring case, and filled from the values passed to
            // Imprimer; only these four names are handled, and other fields keep their values.
            foreach (FieldData fieldData in e.FieldsData)
            {
                if (String.Equals(fieldData.Field.Name, ImpressionHabillageRg.ChampsUniqueColonneRG.CodeSociete,
                    StringComparison.OrdinalIgnoreCase))
                {
                    fieldData.Value = _impressionHabillageChampsUniques.CodeSociete;
                }
                else if (String.Equals(fieldData.Field.Name, ImpressionHabillageRg.ChampsUniqueColonneRG.NomSociete, StringComparison.OrdinalIgnoreCase))
                {
                    fieldData.Value = _impressionHabillageChampsUniques.NomSociete;
                }
                else if (String.Equals(fieldData.Field.Name, ImpressionHabillageRg.ChampsUniqueColonneRG.GestionStockTiresBouches,
                    StringComparison.OrdinalIgnoreCase))
                {
                    fieldData.Value = _impressionHabillageChampsUniques.GestionStockTiresBouches;
                }             
                else if (String.Equals(fieldData.Field.Name, ImpressionHabillageRg.ChampsUniqueColonneRG.ValorisationStock, StringComparison.OrdinalIgnoreCase))
                {
                    fieldData.Value = _impressionHabillageChampsUniques.ValorisationStock;
                }
            }
        }

        /// <summary>
        /// Permet de renseigner les données de l'itération.
        /// </summary>
        /// <param name="e">Vue requête.</param>
        private void RenseignerIterationDataMatiereSeche(NeedIterationDataEventArgs e)
        {
            // Dry-matter rows belong to one habillage detail, read from the parent iteration's
            // current record; without a parent or with a null detail id, the iteration gets no
            // data source.
            if (e.Iteration.ParentIteration == null
                || e.Iteration.ParentIteration.CurrentDataRecord[ImpressionHabillageLibelleColonne.HabillageColonne.HabillageDetailId] == DBNull.Value)
            {
                return;
            }
            Guid habillageDetailId = (Guid)e.Iteration.ParentIteration.CurrentDataRecord[ImpressionHabillageLibelleColonne.HabillageColonne.HabillageDetailId];

            BusinessResult<DataTable> datatableResult = ServiceProviderHelper<IImpressionHabillageService>.Instance.ChargerDonneesMatiereSeche(habillageDetailId);
            _erreurImpression.Merge(datatableResult);
            // The test covers the accumulated result, so any earlier failure, not just this load,
            // leaves the iteration without data.
            if (!_erreurImpression.IsSuccess)
            {
                return;
            }

            // Supplier code and name are written into the rows before pricing and sorting, so the
            // sorted copy keeps them.
            foreach (DataRow ligne in datatableResult.Value.Rows)
            {
                AlimenterInfosDelphiMatiereSeche(ligne);
            }

            #region Prix de revient

            // The stock parameters decide whether the unit price column is replaced by a cost
            // price.
            ParamStockUIService garniture = InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription);
            BusinessResult<ParamStock> garnitureResult = garniture.DonnerElement();
            _erreurImpression.Merge(garnitureResult);

            if (!_erreurImpression.IsSuccess)
            {
                return;
            }

            // Pu is overwritten only when stock valuation is on and manufacturing is valued at the
            // average unit cost price, and only in rows with a product id; for example, a product
            // whose cost price is 3.5 prints 3.5 whatever Pu the service returned.
            if (garnitureResult != null && garnitureResult.Value.ValorisationStock && garnitureResult.Value.TypeValFabrication == StockCst.TypeValFabricationEnum.PruMoyenUnitaire)
            {
                foreach (DataRow ligne in datatableResult.Value.Rows)
                {
                    if (ligne[ImpressionHabillageLibelleColonne.MatiereSecheColonne.ProduitId] != DBNull.Value)
                    {
                        Double prixRevient = PrixRevientUIService.RecupererPrixRevient((Guid)ligne[ImpressionHabillageLibelleColonne.MatiereSecheColonne.ProduitId]);

                        ligne.BeginEdit();
                        ligne[ImpressionHabillageLibelleColonne.MatiereSecheColonne.Pu] = prixRevient;
                        ligne.EndEdit();
                    }
                }
            }

            #endregion
            // With sort descriptions, the view is sorted and copied with ToTable, so the reader
            // walks the rows in sorted order while the loaded table keeps its own order.
            if (e.Iteration.SortDescriptions != null)
            {
                // RecupererTrisMatiereSeche returns an empty string when no description targets
                // the article code, and an empty Sort leaves the view's order unchanged.
                datatableResult.Value.DefaultView.Sort = RecupererTrisMatiereSeche(e.Iteration.SortDescriptions);
                datatableResult.Value.DefaultView.ApplyDefaultSort = true;

                e.DataSource = new DataTableReader(datatableResult.Value.DefaultView.ToTable());
            }
            else
            {
                e.DataSource = new DataTableReader(datatableResult.Value);
            }

            // Informations Field de l'iteration
            foreach (Field item in e.Iteration.Fields)
            {
                // Each report field is mapped to its data column through the dry-matter rule
                // fields, so the reader's columns are found from the field names used in the
                // report.
                AlimenterInformationsMatiereSeche(item);
            }
        }

        /// <summary>
        /// Permet de renseigner les données de l'itération habillage.
        /// </summary>
        /// <param name="e"> Les arguments.</param>
        private void RenseignerIterationDataHabillage(NeedIterationDataEventArgs e)
        {
            // The habillage table is loaded by the id given to Imprimer.
            BusinessResult<DataTable> datatableResult = ServiceProviderHelper<IImpressionHabillageService>.Instance.ChargerDonneesHabillage(HabillageId);
            _erreurImpression.Merge(datatableResult);
            // As for dry matter, any failure merged earlier also skips this iteration.
            if (!_erreurImpression.IsSuccess)
            {
                return;
            }

            // A null table leaves the iteration with neither a data source nor a column mapping.
            if (datatableResult.Value != null)
            {
                // --> affectation du PuTireBouche
                if (datatableResult.Value.Rows.Count > 0)
                {
                    datatableResult.Value.Rows[0].BeginEdit();
                    // Only the first row's TbPu is replaced by the price given to Imprimer; other
                    // rows keep the service's values, and an empty table is passed on as it is.
                    datatableResult.Value.Rows[0][ImpressionHabillageLibelleColonne.HabillageColonne.TbPu] = PuTireBouche;
                    datatableResult.Value.Rows[0].EndEdit();
                }
                
                // Informations du datatable
                e.DataSource = new DataTableReader(datatableResult.Value);

                // Informations Field de l'iteration
                foreach (Field item in e.Iteration.Fields)
                {
                    AlimenterInformationsHabillage(item);
                }
            }
        }

        /// <summary>
        /// Permet de récupérer les tris de l'itération matière sèche.
        /// </summary>
        /// <param name="sortDescriptionCollection">Descriptions des tris.</param>
        /// <returns> Les tris.</returns>
        private static String RecupererTrisMatiereSeche(SortDescriptionCollection sortDescriptionCollection)
        {
            // The sort string is built from the report's sort descriptions; only the article code
            // field is recognised, and every other field is ignored.
            StringBuilder tris = new StringBuilder();
            foreach (SortDescription item in sortDescriptionCollection)
            {
                if (item.FieldName.Equals(ImpressionHabillageRg.MatiereSecheRG.ArticleCode, StringComparison.OrdinalIgnoreCase))
                {
                    // Each match appends the column name and a comma, so two article-code
                    // descriptions add the column twice; the direction is not carried over, so the
                    // view sorts ascending.
                    tris.Append(ImpressionHabillageLibelleColonne.MatiereSecheColonne.ArticleCode + ",");
                }
            }

            string stringTris = tris.ToString();

            // The trailing comma is removed; a single match turns "column," into "column", and no
            // match returns an empty string.
            if (!string.IsNullOrEmpty(stringTris))
            {
                stringTris = stringTris.Substring(0, stringTris.Length - 1);
            }

            return stringTris;
        }

        /// <summary>
        /// Permet de renseigner les informations de delphi non accessible par des requêtes.
        /// </summary>
        /// <param name="ligne">Les informations.</param>
        private void AlimenterInfosDelphiMatiereSeche(DataRow ligne)
        {
            //Rechercher du fournisseur
            if (ligne[ImpressionHabillageLibelleColonne.MatiereSecheColonne.TiersId] != DBNull.Value)
            {
                // Rows without a supplier id keep the supplier columns they were loaded with.
                Guid tiersIdDetailFourni = (Guid)ligne[ImpressionHabillageLibelleColonne.MatiereSecheColonne.TiersId];

                BusinessResult businessResult;
                // A service instance is fetched for every row that has a supplier, and the
                // supplier is loaded from the row's tiers id.
                Fournisseur fournisseur =
                        InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription)
                            .DonnerElement(tiersIdDetailFourni, out businessResult);
                _erreurImpression.Merge(businessResult);
                // The check covers the accumulated result, so after any failure later rows are no
                // longer filled, though their lookups still run.
                if (_erreurImpression.IsSuccess && fournisseur != null)
                {
                    ligne.BeginEdit();
                    ligne[ImpressionHabillageLibelleColonne.MatiereSecheColonne.FournisseurCode] = fournisseur.Code;
                    ligne[ImpressionHabillageLibelleColonne.MatiereSecheColonne.FournisseurNom] = fournisseur.Nom;
                    ligne.EndEdit();
                }
            }
        }

        /// <summary>
        /// Permet d'alimenter les informations du champs 
        /// pour l'itération habillage.
        /// </summary>
        /// <param name="item">Le champ avec ses informations.</param>
        private static void AlimenterInformationsHabillage(Field item)
        {
            // The field's name is translated into a column of the habillage table using the
            // habillage rule fields type, with a new rules object for each field.
            item.DataColumnName = new ImpressionHabillageRules().DonnerDataColumnNameAPartirNomChampsFichierRG(typeof(ImpressionHabillageRg.HabillageRG), item.Name);
        }

        /// <summary>
        /// Alimente le champ de donnée à partir du jeu de donnée.
        /// </summary>
        /// <param name="item">Le champ à alimenter.</param>
        private static void AlimenterInformationsMatiereSeche(Field item)
        {
            // This uses the same mapping as the habillage fields, but against the dry-matter rule
            // fields.
            item.DataColumnName = new ImpressionHabillageRules().DonnerDataColumnNameAPartirNomChampsFichierRG(typeof(ImpressionHabillageRg.MatiereSecheRG), item.Name);
        }
    }
}
