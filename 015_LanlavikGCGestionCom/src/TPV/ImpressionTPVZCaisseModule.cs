/*
 * Drives the X caisse and Z caisse printing screen. It proposes default sites, sociétés, dates and
 * closing months, and keeps the monthly choice enabled or locked as the selection changes. On the
 * print command it asks the printing service to write the caisse results and their breakdowns to
 * XML files, then loads them into DataTable fields. It then renders a report whose NeedReport,
 * NeedUniqueFieldsData and NeedIterationData handlers read those fields, so the tables must be
 * loaded before ImprimerDocumentVers runs. Each child breakdown is cut down to the société, site
 * and closing date of the current ZCAISSE row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;

using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Rendering;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Lookup;

using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.TPV.Lookup;

using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Description of ImpressionTPVZCaisseModule.
    /// </summary>
    public class ImpressionTPVZCaisseModule : UICustomModule<ImpressionTPVZCaisseUI>
    {
        #region Constantes

        /// <summary>
        /// Formulaire de ZCaisse
        /// </summary>
        private const string IMPRESSIONTPVCAISSE_RESX = "GestionCom.TPV.ImpressionTPVZCaisseForm";

        #endregion Constantes

        #region Variables départ

        /// <summary>
        /// Renvoie l'état du formulaire d'édition : TRUE Le formulaire a PB
        /// </summary>
        private Boolean formeImpressionIncorrecte = false;

        #endregion

        #region Variables retour

        /// <summary>
        /// Retour informations concernant l'impression
        /// </summary>
        private ImpressionTPVInfoRetour impressionTPVInfoRetour;

        /// <summary>
        /// Retour informations concernant le résultat
        /// </summary>
        private DataTable dtZCaisse;

        /// <summary>
        /// Retour informations concernant la TVA
        /// </summary>
        private DataTable dtVentilTVA;

        /// <summary>
        /// Retour informations concernant les familles article
        /// </summary>
        private DataTable dtVentilFamArt;

        /// <summary>
        /// Retour informations concernant les types de vente
        /// </summary>
        private DataTable dtVentilTypeVente;

        /// <summary>
        /// Retour informations concernant les vendeurs
        /// </summary>
        private DataTable dtVentilVendeur;

        /// <summary>
        /// Retour informations concernant les modes de règlement
        /// </summary>
        private DataTable dtVentilModeRglt;

        /// <summary>
        /// Retour informations concernant les articles
        /// </summary>
        private DataTable dtVentilArticle;

        /// <summary>
        /// Objet retour de ReportG
        /// </summary>
        private ReportGInfoRetour infoRetour;

        #endregion

        #region Méthodes Supplémentaires

        /// <summary>
        /// Filtre la ventilation par mode de règlement pour la caisse donnée
        /// </summary>
        /// <param name="societeId">Id de la société</param>
        /// <param name="siteId">Id du site</param>
        /// <param name="dtCloture">Date de cloture de la caisse</param>
        /// <returns>DataTable</returns>
        private DataTable AlimentationDataTableTempVENTILATIONMODERGLT(Guid societeId, Guid siteId, DateTime dtCloture)
        {
            // Builds a sorted copy of the payment-mode rows that belong to one ZCAISSE row of the
            // report. The working table is disposed when the using block ends, but the method
            // returns DefaultView.ToTable(), a new table holding the sorted rows, so the caller
            // receives a table that outlives this block.
            using (DataTable dt = new DataTable())
            {
                // With the invariant culture, string comparisons and sorting on the label behave
                // the same whatever the user's regional settings are.
                dt.Locale = System.Globalization.CultureInfo.InvariantCulture;

                // Constitution du DataTable résultat
                foreach (DataColumn dc in dtVentilModeRglt.Columns)
                {
                    // Only name, uniqueness and data type of each source column are copied, so the
                    // result has the same column names as dtVentilModeRglt and the report can read
                    // them, but no default values or expressions follow.
                    using (DataColumn nouvelleColonne = new DataColumn())
                    {
                        nouvelleColonne.ColumnName = dc.ColumnName;
                        // Copying Unique means a column flagged unique in the imported XML stays
                        // unique here, adding a second constraint beside the primary key below.
                        nouvelleColonne.Unique = dc.Unique;
                        nouvelleColonne.DataType = dc.DataType;
                        dt.Columns.Add(nouvelleColonne);
                    }
                }
                // The payment-mode label alone is the primary key, so the table holds at most one
                // row per label; DataTable.Rows.Add throws a ConstraintException on a second row
                // with the same label for one société, site and date.
                DataColumn[] pk = new DataColumn[1];
                pk[0] = dt.Columns["VentilModeRglt_LibModeRglt"];
                dt.PrimaryKey = pk;
                // Sorting the default view by label and ending with ToTable is what returns the
                // rows in label order, whatever order the XML file gave them.
                dt.DefaultView.Sort = "VentilModeRglt_LibModeRglt";
                dt.DefaultView.ApplyDefaultSort = true;

                // Alimentation du résultat
                foreach (DataRow dr in dtVentilModeRglt.Rows)
                {
                    // A row is kept when its closing date equals the current ZCAISSE row's date to
                    // the tick, or whatever its date in ConsolideMensuel and ConsolidePeriode,
                    // where one report line covers a whole period. Example: in Periode mode with
                    // rows closed on two different days, only the rows of the day being printed
                    // pass this test.
                    if (dtCloture.CompareTo((DateTime)dr["VentilModeRglt_DateCloture"]) == 0 || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolideMensuel || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolidePeriode)
                    {
                        // The société and site columns are parsed with new Guid(string), which
                        // throws a FormatException when the text is not a GUID; the row must match
                        // both identifiers of the current ZCAISSE row to be copied.
                        if (GuidHelper.IsEqual(societeId, new Guid(dr["VentilModeRglt_SocieteId"].ToString())) && GuidHelper.IsEqual(siteId, new Guid(dr["VentilModeRglt_SiteId"].ToString())))
                        {
                            DataRow row = dt.NewRow();

                            // Only label, quantity and amount are copied; the date and identifier
                            // columns used by the filter above stay empty in the result table.
                            row["VentilModeRglt_LibModeRglt"] = dr["VentilModeRglt_LibModeRglt"];
                            row["VentilModeRglt_Qte"] = dr["VentilModeRglt_Qte"];
                            row["VentilModeRglt_Montant"] = dr["VentilModeRglt_Montant"];

                            dt.Rows.Add(row);
                        }
                    }
                } 
                // ToTable on the sorted view yields the final rows in label order; an empty
                // source, or no matching rows, gives a table with the columns and no rows.
                return dt.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Filtre la ventilation par vendeur pour la caisse donnée
        /// </summary>
        /// <param name="societeId">Id de la société</param>
        /// <param name="siteId">Id du site</param>
        /// <param name="dtCloture">Date de cloture de la caisse</param>
        /// <returns>DataTable</returns>
        private DataTable AlimentationDataTableTempVENTILATIONVENDEUR(Guid societeId, Guid siteId, DateTime dtCloture)
        {
            // Same copy, filter and sort as the payment-mode breakdown, applied to dtVentilVendeur
            // and keyed and sorted on the salesperson name.
            using (DataTable dt = new DataTable())
            {
                dt.Locale = System.Globalization.CultureInfo.InvariantCulture;
                // Constitution du DataTable résultat
                foreach (DataColumn dc in dtVentilVendeur.Columns)
                {
                    // Each column is recreated with the source name, uniqueness and type, so the
                    // report finds the VentilVendeur_ names it expects.
                    using (DataColumn nouvelleColonne = new DataColumn())
                    {
                        nouvelleColonne.ColumnName = dc.ColumnName;
                        nouvelleColonne.Unique = dc.Unique;
                        nouvelleColonne.DataType = dc.DataType;
                        dt.Columns.Add(nouvelleColonne);
                    }
                }
                // The name alone is the key, so two rows with the same name for one société, site
                // and date cannot both be added; Rows.Add would throw a ConstraintException.
                DataColumn[] pk = new DataColumn[1];
                pk[0] = dt.Columns["VentilVendeur_Nom"];
                dt.PrimaryKey = pk;
                dt.DefaultView.Sort = "VentilVendeur_Nom";
                dt.DefaultView.ApplyDefaultSort = true;

                // Alimentation du résultat
                foreach (DataRow dr in dtVentilVendeur.Rows)
                {
                    // In Periode mode only rows of the exact closing date pass; in
                    // ConsolideMensuel and ConsolidePeriode the date test is bypassed and every
                    // row of the société and site is kept, the table having been consolidated
                    // before rendering.
                    if (dtCloture.CompareTo((DateTime)dr["VentilVendeur_DateCloture"]) == 0 || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolideMensuel || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolidePeriode)
                    {
                        // Both identifiers are parsed from their text form and compared with those
                        // read from the parent ZCAISSE row.
                        if (GuidHelper.IsEqual(societeId, new Guid(dr["VentilVendeur_SocieteId"].ToString())) && GuidHelper.IsEqual(siteId, new Guid(dr["VentilVendeur_SiteId"].ToString())))
                        {
                            DataRow row = dt.NewRow();

                            // The name and seven figure columns are copied as they are; nothing is
                            // recomputed, so the report shows exactly what the XML file gave.
                            row["VentilVendeur_Nom"] = dr["VentilVendeur_Nom"];
                            row["VentilVendeur_Qte"] = dr["VentilVendeur_Qte"];
                            row["VentilVendeur_MontantHT"] = dr["VentilVendeur_MontantHT"];
                            row["VentilVendeur_RemiseHT"] = dr["VentilVendeur_RemiseHT"];
                            row["VentilVendeur_MontantNetHT"] = dr["VentilVendeur_MontantNetHT"];
                            row["VentilVendeur_MontantTVA"] = dr["VentilVendeur_MontantTVA"];
                            row["VentilVendeur_MontantTTC"] = dr["VentilVendeur_MontantTTC"];
                            row["VentilVendeur_PourCA"] = dr["VentilVendeur_PourCA"];

                            dt.Rows.Add(row);
                        }
                    }
                } 
                return dt.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Filtre la ventilation par type de vente pour la caisse donnée
        /// </summary>
        /// <param name="societeId">Id de la société</param>
        /// <param name="siteId">Id du site</param>
        /// <param name="dtCloture">Date de cloture de la caisse</param>
        /// <returns>DataTable</returns>
        private DataTable AlimentationDataTableTempVENTILATIONTYPEVENTE(Guid societeId, Guid siteId, DateTime dtCloture)
        {
            // Sale-type breakdown built the same way as the others, keyed and sorted on the type
            // label, with both the label and its code carried to the report.
            using (DataTable dt = new DataTable())
            {
                dt.Locale = System.Globalization.CultureInfo.InvariantCulture;
                // Constitution du DataTable résultat
                foreach (DataColumn dc in dtVentilTypeVente.Columns)
                {
                    using (DataColumn nouvelleColonne = new DataColumn())
                    {
                        nouvelleColonne.ColumnName = dc.ColumnName;
                        nouvelleColonne.Unique = dc.Unique;
                        nouvelleColonne.DataType = dc.DataType;
                        dt.Columns.Add(nouvelleColonne);
                    }
                }
                // The type label is the only key column, so one row per label is accepted for each
                // société, site and date; a repeated label makes Rows.Add throw.
                DataColumn[] pk = new DataColumn[1];
                pk[0] = dt.Columns["VentilTypVente_Type"];
                dt.PrimaryKey = pk;
                dt.DefaultView.Sort = "VentilTypVente_Type";
                dt.DefaultView.ApplyDefaultSort = true;

                // Alimentation du résultat
                foreach (DataRow dr in dtVentilTypeVente.Rows)
                {
                    // Same date rule as the other breakdowns: exact closing date in Periode mode,
                    // no date test in either consolidated mode.
                    if (dtCloture.CompareTo((DateTime)dr["VentilTypVente_DateCloture"]) == 0 || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolideMensuel || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolidePeriode)
                    {
                        if (GuidHelper.IsEqual(societeId, new Guid(dr["VentilTypVente_SocieteId"].ToString())) && GuidHelper.IsEqual(siteId, new Guid(dr["VentilTypVente_SiteId"].ToString())))
                        {
                            DataRow row = dt.NewRow();

                            // The code is copied beside the label, so the report can show or group
                            // by either; the remaining columns are the quantity and six figure
                            // columns.
                            row["VentilTypVente_Type"] = dr["VentilTypVente_Type"];
                            row["VentilTypVente_TypeCode"] = dr["VentilTypVente_TypeCode"];
                            row["VentilTypVente_Qte"] = dr["VentilTypVente_Qte"];
                            row["VentilTypVente_MontantHT"] = dr["VentilTypVente_MontantHT"];
                            row["VentilTypVente_RemiseHT"] = dr["VentilTypVente_RemiseHT"];
                            row["VentilTypVente_MontantNetHT"] = dr["VentilTypVente_MontantNetHT"];
                            row["VentilTypVente_MontantTVA"] = dr["VentilTypVente_MontantTVA"];
                            row["VentilTypVente_MontantTTC"] = dr["VentilTypVente_MontantTTC"];
                            row["VentilTypVente_PourCA"] = dr["VentilTypVente_PourCA"];

                            dt.Rows.Add(row);
                        }
                    }
                } 
                return dt.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Filtre la ventilation par famille d'article pour la caisse donnée
        /// </summary>
        /// <param name="societeId">Id de la société</param>
        /// <param name="siteId">Id du site</param>
        /// <param name="dtCloture">Date de cloture de la caisse</param>
        /// <returns>DataTable</returns>
        private DataTable AlimentationDataTableTempVENTILATIONFAMILLE(Guid societeId, Guid siteId, DateTime dtCloture)
        {
            // Article-family breakdown: same column copy and filter, but with a three-column key.
            using (DataTable dt = new DataTable())
            {
                dt.Locale = System.Globalization.CultureInfo.InvariantCulture;
                // Constitution du DataTable résultat
                foreach (DataColumn dc in dtVentilFamArt.Columns)
                {
                    using (DataColumn nouvelleColonne = new DataColumn())
                    {
                        nouvelleColonne.ColumnName = dc.ColumnName;
                        nouvelleColonne.Unique = dc.Unique;
                        nouvelleColonne.DataType = dc.DataType;
                        dt.Columns.Add(nouvelleColonne);
                    }
                }
                // The key spans label, quantity and amount excluding tax, so one family may appear
                // on several lines when quantity or amount differ; only a row identical on all
                // three is rejected. Sorting uses the label alone, so such lines come out next to
                // each other.
                DataColumn[] pk = new DataColumn[3];
                pk[0] = dt.Columns["VentilFam_LibFamille"];
                pk[1] = dt.Columns["VentilFam_Qte"];
                pk[2] = dt.Columns["VentilFam_MontantHT"];
                dt.PrimaryKey = pk;
                dt.DefaultView.Sort = "VentilFam_LibFamille";
                dt.DefaultView.ApplyDefaultSort = true;

                // Alimentation du résultat
                foreach (DataRow dr in dtVentilFamArt.Rows)
                {
                    // Exact closing date in Periode mode; in the consolidated modes every row of
                    // the matching société and site passes.
                    if (dtCloture.CompareTo((DateTime)dr["VentilFam_DateCloture"]) == 0 || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolideMensuel || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolidePeriode)
                    {
                        if (GuidHelper.IsEqual(societeId, new Guid(dr["VentilFam_SocieteId"].ToString())) && GuidHelper.IsEqual(siteId, new Guid(dr["VentilFam_SiteId"].ToString())))
                        {
                            DataRow row = dt.NewRow();

                            // The assignments fill columns by name, so their order has no effect
                            // on the result row.
                            row["VentilFam_LibFamille"] = dr["VentilFam_LibFamille"];
                            row["VentilFam_Qte"] = dr["VentilFam_Qte"];
                            row["VentilFam_RemiseHT"] = dr["VentilFam_RemiseHT"];
                            row["VentilFam_MontantHT"] = dr["VentilFam_MontantHT"];
                            row["VentilFam_MontantNetHT"] = dr["VentilFam_MontantNetHT"];
                            row["VentilFam_MontantTVA"] = dr["VentilFam_MontantTVA"];
                            row["VentilFam_MontantTTC"] = dr["VentilFam_MontantTTC"];
                            row["VentilFam_PourCA"] = dr["VentilFam_PourCA"];

                            dt.Rows.Add(row);
                        }
                    }
                } 
                return dt.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Filtre la ventilation par taux de TVA pour la caisse donnée
        /// </summary>
        /// <param name="societeId">Id de la société</param>
        /// <param name="siteId">Id du site</param>
        /// <param name="dtCloture">Date de cloture de la caisse</param>
        /// <returns>DataTable</returns>
        private DataTable AlimentationDataTableTempVENTILATIONTVA(Guid societeId, Guid siteId, DateTime dtCloture)
        {
            // TVA breakdown: same copy and filter, keyed and sorted on rate then rate label.
            using (DataTable dt = new DataTable())
            {
                dt.Locale = System.Globalization.CultureInfo.InvariantCulture;
                // Constitution du DataTable résultat
                foreach (DataColumn dc in dtVentilTVA.Columns)
                {
                    using (DataColumn nouvelleColonne = new DataColumn())
                    {
                        nouvelleColonne.ColumnName = dc.ColumnName;
                        nouvelleColonne.Unique = dc.Unique;
                        nouvelleColonne.DataType = dc.DataType;
                        dt.Columns.Add(nouvelleColonne);
                    }
                }
                // The key is the pair rate and rate label, and the view sorts by rate first, then
                // label. The order follows the copied DataType: a numeric rate column sorts by
                // value, a text one sorts as text.
                DataColumn[] pk = new DataColumn[2];
                pk[0] = dt.Columns["VentilTVA_Taux"];
                pk[1] = dt.Columns["VentilTVA_LibTaux"];
                dt.PrimaryKey = pk;
                dt.DefaultView.Sort = "VentilTVA_Taux, VentilTVA_LibTaux";
                dt.DefaultView.ApplyDefaultSort = true;

                // Alimentation du résultat
                foreach (DataRow dr in dtVentilTVA.Rows)
                {
                    // The usual date rule applies, then the société and site of the current
                    // ZCAISSE row must both match.
                    if (dtCloture.CompareTo((DateTime)dr["VentilTVA_DateCloture"]) == 0 || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolideMensuel || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolidePeriode)
                    {
                        if (GuidHelper.IsEqual(societeId, new Guid(dr["VentilTVA_SocieteId"].ToString())) && GuidHelper.IsEqual(siteId, new Guid(dr["VentilTVA_SiteId"].ToString())))
                        {
                            DataRow row = dt.NewRow();

                            // Only rate, label and three amount columns are copied; any other
                            // column of the source stays empty.
                            row["VentilTVA_Taux"] = dr["VentilTVA_Taux"];
                            row["VentilTVA_LibTaux"] = dr["VentilTVA_LibTaux"];
                            row["VentilTVA_MontantNetHT"] = dr["VentilTVA_MontantNetHT"];
                            row["VentilTVA_MontantTVA"] = dr["VentilTVA_MontantTVA"];
                            row["VentilTVA_MontantTTC"] = dr["VentilTVA_MontantTTC"];

                            dt.Rows.Add(row);
                        }
                    }
                } 
                return dt.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Filtre la ventilation par article pour la caisse donnée
        /// </summary>
        /// <param name="societeId">Id de la société</param>
        /// <param name="siteId">Id du site</param>
        /// <param name="dtCloture">Date de cloture de la caisse</param>
        /// <returns>DataTable</returns>
        private DataTable AlimentationDataTableTempVENTILATIONARTICLE(Guid societeId, Guid siteId, DateTime dtCloture)
        {
            // Article breakdown: same copy and filter as the others, keyed on label and quantity.
            using (DataTable dt = new DataTable())
            {
                // Unlike the other breakdowns, this table uses the current UI culture, so sorting
                // of article labels follows the user's regional rules for text.
                dt.Locale = System.Globalization.CultureInfo.CurrentUICulture;
                // Constitution du DataTable résultat
                foreach (DataColumn dc in dtVentilArticle.Columns)
                {
                    using (DataColumn nouvelleColonne = new DataColumn())
                    {
                        nouvelleColonne.ColumnName = dc.ColumnName;
                        nouvelleColonne.Unique = dc.Unique;
                        nouvelleColonne.DataType = dc.DataType;
                        dt.Columns.Add(nouvelleColonne);
                    }
                }
                // Label and quantity form the key, so one article can appear on several lines when
                // the quantities differ; two lines with the same label and quantity for one caisse
                // row would be rejected by Rows.Add.
                DataColumn[] pk = new DataColumn[2];
                pk[0] = dt.Columns["VentilArt_LibArticle"];
                pk[1] = dt.Columns["VentilArt_Qte"];
                dt.PrimaryKey = pk;
                dt.DefaultView.Sort = "VentilArt_LibArticle";
                dt.DefaultView.ApplyDefaultSort = true;

                // Alimentation du résultat
                foreach (DataRow dr in dtVentilArticle.Rows)
                {
                    // Same date and identifier filter as the other breakdowns; in consolidated
                    // modes the article table has already been replaced by its consolidation.
                    if (dtCloture.CompareTo((DateTime)dr["VentilArt_DateCloture"]) == 0 || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolideMensuel || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolidePeriode)
                    {
                        if (GuidHelper.IsEqual(societeId, new Guid(dr["VentilArt_SocieteId"].ToString())) && GuidHelper.IsEqual(siteId, new Guid(dr["VentilArt_SiteId"].ToString())))
                        {
                            DataRow row = dt.NewRow();

                            // The label, quantity and six figure columns are copied unchanged.
                            row["VentilArt_LibArticle"] = dr["VentilArt_LibArticle"];
                            row["VentilArt_Qte"] = dr["VentilArt_Qte"];
                            row["VentilArt_RemiseHT"] = dr["VentilArt_RemiseHT"];
                            row["VentilArt_MontantHT"] = dr["VentilArt_MontantHT"];
                            row["VentilArt_MontantNetHT"] = dr["VentilArt_MontantNetHT"];
                            row["VentilArt_MontantTVA"] = dr["VentilArt_MontantTVA"];
                            row["VentilArt_MontantTTC"] = dr["VentilArt_MontantTTC"];
                            row["VentilArt_PourCA"] = dr["VentilArt_PourCA"];

                            dt.Rows.Add(row);
                        }
                    }
                } 
                return dt.DefaultView.ToTable();
            }
        }
        #endregion

        #region Constructeur & Cartouches

        /// <summary>
        /// Constructeur
        /// </summary>
        public ImpressionTPVZCaisseModule()
            : base(UIModuleBaseOptions.NotNotifyEditing, UIModuleBaseOptions.ReadOnly)
        {
            // The constructor attaches instance handlers to the static property descriptors so
            // they can use this: SetDefaultValues prepares the new entity, and Initialized then
            // computes the last closed month and the monthly-edition right.
            ImpressionTPVZCaisseUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule>>(this.ImpressionTPVZCaisseUIViewInstance_SetDefaultValues);
            ImpressionTPVZCaisseUIViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule>>(ImpressionTPVZCaisseUIViewInstance_Initialized);

            // Each change of edition type switches the visibility of the month picker and of the
            // date range.
            TypeEditionZCaisseProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, TPVCst.TypeEditionZCaisseEnum>>(this.TypeEditionZCaisseProperty_Changed);

            // Both lookups name ImpressionTPVZCaisseModule_Initialize; overload resolution on the
            // filter type picks the MoisAnneeFilter version for the month lookup and the
            // SiteCaisseOuvertureClotureFiltre version for the site lookup.
            MoisAnneeLookupModule.LookupEvents[MoisAnneeProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<MoisAnneeFilter>>(this.ImpressionTPVZCaisseModule_Initialize);
            // Adding or removing a site in the filter list recomputes the last closed month and
            // re-derives whether a monthly edition is allowed.
            ImpressionTPVZCaisse.ImpressionTPVCritereFiltreView.ListeSiteProperty.ItemsChanged += new EventHandler<PrimitiveItemsChangedEventArgs<Guid>>(this.ListeSiteProperty_ItemsChanged);
            SiteCaisseTPVLookupModule.LookupEvents[SiteIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SiteCaisseOuvertureClotureFiltre>>(this.ImpressionTPVZCaisseModule_Initialize);
            // The société lookup receives the current SiteId, so its list depends on the site
            // chosen before it is opened.
            CaisseSocieteLookupModule.LookupEvents[ImpressionTPVZCaisse.ImpressionTPVCritereFiltreView.ListeSocieteProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<CaisseSocieteFiltre>>(CaisseSocieteLookup_Initialize);
        }

        /// <summary>
        /// Constructeur statique
        /// </summary>
        static ImpressionTPVZCaisseModule()
        {
            // Attached once, in the static constructor, with a static handler that reaches the
            // module through e.EntityView instead of this.
            SiteIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, Guid>>(SiteIdProperty_Changed);
        }

        /// <summary>
        /// Initializes the specified instance.
        /// </summary>
        public override void OnInitialized()
        {
            // Base initialization runs first, then the reference-data caches are reloaded; the
            // result of that load goes to CheckBusinessResult.
            base.OnInitialized();
            CheckBusinessResult(this.InitialiserCaches());
        }

        /// <summary>
        /// Initialisation des caches
        /// </summary>
        private BusinessResult InitialiserCaches()
        {
            // Both data providers are obtained through InstanceFor with their default
            // descriptions; the general provider's request list is emptied, the four TPV UI
            // services register their reference data on it, then ChargerDonneesRef loads them in
            // one call and its result is returned.
            GestionComDataProvider dpGestCom = this.InstanceFor<GestionComDataProvider>(DataProviderGCBase<GestionComDataProvider, GestionComRequetesCache>.DefaultDescription);
            TPVDataProvider dpTpv = this.InstanceFor<TPVDataProvider>(DataProviderGCBase<TPVDataProvider, TPVRequetesCache>.DefaultDescription);
            dpGestCom.ViderRequetesCacheListe();
            dpTpv.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(dpGestCom);
            dpTpv.JourneeCaisseUIService.AjouterDonneesRefACharger(dpGestCom);
            dpTpv.ParamGenCaisseUIService.AjouterDonneesRefACharger(dpGestCom);
            dpTpv.SiteUIService.AjouterDonneesRefACharger(dpGestCom);
            BusinessResult result;
            dpGestCom.ChargerDonneesRef(out result);
            return result;
        }

        /// <summary>
        /// Etablissement de la clause Where pour les Sociétés de Caisse
        /// </summary>
        /// <param name="sender">senderObject.</param>
        /// <param name="e">EntityLookupInitializingEventArgs.</param>
        private void CaisseSocieteLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CaisseSocieteFiltre> e)
        {
            // Renseigner l'id du site choisit avant ce lookup
            e.Params.SiteId = this.SiteId;
        }

        /// <summary>
        /// Restreint le lookup des sites aux sites en caisse ouverte.
        /// </summary>
        /// <param name="sender">senderObjec.</param>
        /// <param name="e">EntityLookupInitializingEventArgs.</param>
        private void ImpressionTPVZCaisseModule_Initialize(object sender, InitializeLookupModuleEventArgs<SiteCaisseOuvertureClotureFiltre> e)
        {
            // Seul les sites en caisse ouverte sont affichés.
            e.Params.EstCaisseOuverte = true;
        }

        /// <summary>
        /// Gère le changement de la valeur de la propriété SiteId.
        /// </summary>
        /// <param name="sender">Object émettant l'évènement.</param>
        /// <param name="e">UpdatablePropertyChangedEventArgs.</param>
        private static void SiteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, Guid> e)
        {
            // An empty or null site leaves the module unchanged; none of the steps below run.
            if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                BusinessResult br;
                // ExisteCaisse records whether the chosen site has a caisse; the return of
                // CheckBusinessResult is not used to stop the steps that follow.
                e.EntityView.ExisteCaisse = ServiceProviderHelper<ICaisseService>.Instance.ExisterParSiteId(e.CurrentValue, out br);
                e.EntityView.CheckBusinessResult(br);
                // InitialiserEditionCaisse clears and refills the filter's site and société lists,
                // and the last closed month computed next reads that site list, so this order
                // matters.
                e.EntityView.InitialiserEditionCaisse();
                BusinessResult<DateTime> resultDernierMoisCloturePourSitesSelectionnes = e.EntityView.DonnerDernierMoisCloturePourSitesSelectionnes();
                if (e.EntityView.CheckBusinessResult(resultDernierMoisCloturePourSitesSelectionnes))
                {
                    // MoisAnnee changes only when the month lookup succeeded; otherwise it keeps
                    // its previous value.
                    e.EntityView.MoisAnnee = resultDernierMoisCloturePourSitesSelectionnes.Value;
                }
            }
        }

        /// <summary>
        /// Permet de déterminer si le site séléctionné a la possibilité d'éditer une caisse mensuelle.
        /// Le site n'a la possibilité d'éditer une caisse mensuelle que si la date du dernier mois de caisse clôturée est différente de DateTime.MinValue
        /// </summary>
        /// <param name="sender">Object émettant l'évènement.</param>
        /// <param name="e">PrimitiveItemsChanged.</param>
        private void ListeSiteProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
        {
            // Reloads the last closed month for the new site list; the call also refreshes the
            // cached upper bound used by the month lookup.
            BusinessResult<DateTime> resultDernierMoisCloturePourSitesSelectionnes = this.DonnerDernierMoisCloturePourSitesSelectionnes();
            if (this.CheckBusinessResult(resultDernierMoisCloturePourSitesSelectionnes))
            {
                this.MoisAnnee = resultDernierMoisCloturePourSitesSelectionnes.Value;
            }
            // DateTime.MinValue means none of the selected sites has a closed month: the monthly
            // choice becomes read-only and the edition type falls back to Periode. If the load
            // above failed, the decision is made on the previous MoisAnnee.
            if (DateHelper.IsEqualTo(DateTime.MinValue, this.MoisAnnee, DateComparisonType.DiffYearMonthDay))
            {                
                ZcaisseMensuelRightType = RightType.ReadEnable;

                TypeEditionZCaisse = TPVCst.TypeEditionZCaisseEnum.Periode;
            }
            else
            {
                // Any real closed month re-enables the monthly choice without changing the current
                // edition type.
                ZcaisseMensuelRightType = RightType.ReadWriteEnable;
            }
        }

        /// <summary>
        /// Permet de restreindre l'affichage de mois dans le lookup Mois/Annee en fonction du site choisit.
        /// L'affichage du mois se sera donc uniquement à partir du premier mois de clôture jusqu'au dernier mois de clôture.
        /// </summary>
        /// <param name="sender">Object émettant l'évènement.</param>
        /// <param name="e">InitializeLookupModuleEventArgs<MoisAnneeFilter>.</param>
        private void ImpressionTPVZCaisseModule_Initialize(object sender, InitializeLookupModuleEventArgs<MoisAnneeFilter> e)
        {
            // The month lookup starts at the first closed month of the selected sites; when that
            // load fails, DateDebut keeps whatever the lookup set.
            BusinessResult<DateTime> resultPremierMoisCloturePourSitesSelectionnes = this.DonnerPremierMoisCloturePourSitesSelectionnes();
            if (this.CheckBusinessResult(resultPremierMoisCloturePourSitesSelectionnes))
            {
                e.Params.DateDebut = resultPremierMoisCloturePourSitesSelectionnes.Value;
            }
            // The upper bound is the cached last month, not a new service call, so it reflects the
            // last successful DonnerDernierMoisCloturePourSitesSelectionnes and is
            // DateTime.MinValue if none has succeeded yet.
            e.Params.DateFin = _dernierMoisCloturePourSitesSelectionnes;
        }

        /// <summary>
        /// Last closed month kept from the most recent successful
        /// DonnerDernierMoisCloturePourSitesSelectionnes, read by the month lookup initialization
        /// as its upper bound.
        /// </summary>
        private DateTime _dernierMoisCloturePourSitesSelectionnes;

        /// <summary>
        /// Permet de donner le dernier mois de clôture d'un site à partir d'une liste de site
        /// </summary>
        /// <returns>
        /// La date du mois de dernière clôture d'un site.
        /// </returns>
        private BusinessResult<DateTime> DonnerDernierMoisCloturePourSitesSelectionnes()
        {
            // The result starts at DateTime.MinValue, which callers treat as no closed month.
            BusinessResult<DateTime> result = new BusinessResult<DateTime>();
            result.Value = DateTime.MinValue;
            List<Guid> listeDesSitesId = new List<Guid>();
            // With no site chosen, every caisse site from SiteCaisseUIService is queried, so an
            // empty selection behaves as all sites.
            if (this.ImpressionTPVCritereFiltre.ListeSite.IsNullOrEmpty())
            {
                BusinessResult<IEnumerable<Site>> resultTousLesSites = this.SiteCaisseUIService.DonnerListe();
                result.Merge(resultTousLesSites);
                if (result.IsSuccess && !resultTousLesSites.Value.IsNullOrEmpty())
                {
                    // Only identifiers are needed; an empty site list adds nothing.
                    listeDesSitesId.AddRange(resultTousLesSites.Value.Select(site => site.Id));
                }
            }
            else
            {
                listeDesSitesId.AddRange(ImpressionTPVCritereFiltre.ListeSite);
            }
            // The caisse service returns the last closing month over the whole list; its errors
            // are merged into the result.
            BusinessResult<DateTime?> resultMois = ServiceProviderHelper<ICaisseService>.Instance.ChargerMoisDerniereCloturePourListeSiteId(listeDesSitesId);
            result.Merge(resultMois);
            if (result.IsSuccess)
            {
                // A null month, no closing at all, leaves the value at DateTime.MinValue.
                if (resultMois.Value != null)
                {
                    result.Value = resultMois.Value.Value;
                }

                // The cache is refreshed on every success, including when the value stays
                // DateTime.MinValue, so the month lookup's upper bound follows the current sites.
                _dernierMoisCloturePourSitesSelectionnes = result.Value;
            }
            return result;
        }

        /// <summary>
        /// Permet de donner le premier mois de clôture d'un site à partir d'une liste de site
        /// </summary>
        /// <returns>
        /// La date du mois de première clôture d'un site.
        /// </returns>
        private BusinessResult<DateTime> DonnerPremierMoisCloturePourSitesSelectionnes()
        {
            // Mirrors the last-month lookup with the same site rule but asks for the first closing
            // month and caches nothing.
            BusinessResult<DateTime> result = new BusinessResult<DateTime>();
            result.Value = DateTime.MinValue;
            List<Guid> listeDesSitesId = new List<Guid>();
            if (this.ImpressionTPVCritereFiltre.ListeSite.IsNullOrEmpty())
            {
                BusinessResult<IEnumerable<Site>> resultTousLesSites = this.SiteCaisseUIService.DonnerListe();
                result.Merge(resultTousLesSites);
                if (result.IsSuccess && !resultTousLesSites.Value.IsNullOrEmpty())
                {
                    listeDesSitesId.AddRange(resultTousLesSites.Value.Select(site => site.Id));
                }
            }
            else
            {
                listeDesSitesId.AddRange(ImpressionTPVCritereFiltre.ListeSite);
            }
            // The first closing month over the list; null leaves DateTime.MinValue in the result.
            BusinessResult<DateTime?> resultMois = ServiceProviderHelper<ICaisseService>.Instance.ChargerMoisPremiereCloturePourListeSiteId(listeDesSitesId);
            result.Merge(resultMois);
            if (result.IsSuccess)
            {
                if (resultMois.Value != null)
                {
                    result.Value = resultMois.Value.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Initialise les critères d'édition à partir de la dernière date de caisse ouverte,
        /// ainsi que les sites et sociétés proposés par défaut.
        /// </summary>
        public void InitialiserEditionCaisse()
        {
            // Opens edit sessions on the module and on the filter when they are not already open,
            // so the list and date changes below are made inside them.
            if (!this.IsEditing)
            {
                this.BeginEdit();
            }
            if (!this.ImpressionTPVCritereFiltre.IsEditing)
            {
                this.ImpressionTPVCritereFiltre.BeginEdit();
            }
            // Both lists are cleared before new defaults are chosen; when a failure is raised at
            // the end, they are left empty or partly filled.
            this.ImpressionTPVCritereFiltre.ListeSociete.Clear();
            this.ImpressionTPVCritereFiltre.ListeSite.Clear();

            // Only an X caisse restricts the search for the last open date to the current site; a
            // Z caisse passes false and null.
            bool estXCaisse = false;
            Guid? siteIdXCaisse = null;
            if (this.TypeEdition == TPVCst.TypeEditionEnum.XCaisse)
            {
                estXCaisse = true;
                siteIdXCaisse = this.SiteId;
            }

            BusinessResult br;
            DateTime derniereDateCaisseOuverte = ServiceProviderHelper<ICaisseService>.Instance.ChargerDerniereDateCaisseOuverte(estXCaisse, siteIdXCaisse, out br);
            // When the date lookup fails nothing else is set and the error is raised by
            // ThrowBusinessResult at the end.
            if (br.IsSuccess)
            {
                // Start and end are both set to the last open day, so the default selection covers
                // that single day.
                this.ImpressionTPVCritereFiltre.DateDebut = derniereDateCaisseOuverte;
                this.ImpressionTPVCritereFiltre.DateFin = derniereDateCaisseOuverte;

                // Sur un site central, le site n'est proposé que s'il est le seul site de caisse
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && this.TypeEdition == TPVCst.TypeEditionEnum.ZCaisse)
                {
                    // On a central site, for a Z caisse, the site is pre-selected only when there
                    // is exactly one caisse site; with several the list stays empty and
                    // VerifierDonneesAvantImpression fills it with all of them at print time.
                    BusinessResult brSite;
                    List<Site> listeSites = this.SiteCaisseUIService.DonnerListe(out brSite).ToList();
                    br.Merge(brSite);
                    if (listeSites.Count == 1 && br.IsSuccess)
                    {
                        this.ImpressionTPVCritereFiltre.ListeSite.Add(listeSites[0].Id);
                    }
                }
                else
                {
                    // Otherwise, for an X caisse or off a central site, the current SiteId is the
                    // only proposed site.
                    this.ImpressionTPVCritereFiltre.ListeSite.Add(this.SiteId);
                }

                if (br.IsSuccess)
                {
                    // Z caisse: a société is pre-selected only when exactly one entreprise
                    // facturante exists.
                    if (this.TypeEdition == TPVCst.TypeEditionEnum.ZCaisse)
                    {
                        BusinessResult brSociete;
                        List<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> listeSocietes = this.EntrepriseFacturanteUIService.DonnerListe(out brSociete).ToList();
                        br.Merge(brSociete);
                        if (listeSocietes.Count == 1)
                        {
                            this.ImpressionTPVCritereFiltre.ListeSociete.Add(listeSocietes[0].Id);
                        }
                    }
                    else
                    {
                        // En X caisse, la société est proposée si la journée ouverte n'en concerne qu'une
                        BusinessResult<TPVJourneeCaisse> resultJournee = this.JourneeCaisseUIService.DonnerElementParSiteId(this.SiteId);
                        // X caisse: the société comes from the journée of the current site, and
                        // only when that journée is open and covers exactly one société.
                        br.Merge(resultJournee);
                        if (br.IsSuccess && resultJournee.Value != null && resultJournee.Value.EstOuverte && resultJournee.Value.ListeJourneeCaisseSociete.Count == 1)
                        {
                            this.ImpressionTPVCritereFiltre.ListeSociete.Add(resultJournee.Value.ListeJourneeCaisseSociete[0].SocieteId);
                        }
                    }
                }
            }
            // Errors gathered from the date, site, société and journée loads are raised together.
            this.ThrowBusinessResult(br);
        }

        /// <summary>
        /// Permet de trier les types d'édition de caisses mensuelles en fonction de si certains types sont permises pour certains sites, mois et année.
        /// </summary>
        /// <param name="sender">Utilisé pour la notification du changement du type d'édition de caisse.</param>
        /// <param name="e">UpdatablePropertyChangedEventArgs<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, ImpressionTPV.TypeEditionZCaisseEnum><..../></param>
        private void TypeEditionZCaisseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, TPVCst.TypeEditionZCaisseEnum> e)
        {
            // Only ConsolideMensuel shows the month picker; Periode and ConsolidePeriode show the
            // date range instead. The property defaults, period hidden and date visible, match the
            // non-monthly case.
            if (TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolideMensuel)
            {
                VisibilitePeriode = Visibility.Visible;
                VisibiliteDate = Visibility.Collapsed;
            }
            else
            {
                VisibilitePeriode = Visibility.Collapsed;
                VisibiliteDate = Visibility.Visible;
            }
        }


        /// <summary>
        /// Permet de créer une nouvelle entité dans le but d'initialiser une session d'édition.
        /// </summary>
        /// <param name="sender">Object émettant l'évènement.</param>
        /// <param name="e">EntityInstancePropertySetDefaultValuesEventArgs<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule><..../></param>
        private void ImpressionTPVZCaisseUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule> e)
        {
            // Before the new entity is filled, ExisteCaisse is refreshed when a site is already
            // set; its service result goes to CheckBusinessResult.
            e.IsRecordable = true;
            if (!GuidHelper.IsNullOrEmpty(this.SiteId))
            {
                BusinessResult br;
                ExisteCaisse = ServiceProviderHelper<ICaisseService>.Instance.ExisterParSiteId(this.SiteId, out br);
                this.CheckBusinessResult(br);
            }
            // Paysage is the default format; NeedReport uses it to choose a report code when no
            // form was chosen in the dialog.
            e.NewEntity.FormatEditionTPV = TPVCst.FormatEditionTPVEnum.Paysage;
            // A new filter starts with empty lists and unset dates until InitialiserEditionCaisse
            // fills them.
            e.NewEntity.ImpressionTPVCritereFiltre = new ImpressionTPVCritereFiltre();
        }

        /// <summary>
        /// Permet de déterminer quels droits on a pour la caisse mensuelle.
        /// Au chargement du formulaire, si aucun mois n'a été clôturé (DateTime.MinValue), on interdit l'édition de caisse mensuelle
        /// et on revient au type d'édition par période.
        /// </summary>
        /// <param name="sender">Object émettant l'évènement.</param>
        /// <param name="e">EntityInstancePropertyInitializedEventArgs<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule><..../></param>
        void ImpressionTPVZCaisseUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule> e)
        {
            // Periode is set first, so the edition type is defined even when the month lookup
            // below fails.
            TypeEditionZCaisse = TPVCst.TypeEditionZCaisseEnum.Periode;
            BusinessResult<DateTime> resultDernierMoisCloturePourSitesSelectionnes = this.DonnerDernierMoisCloturePourSitesSelectionnes();
            if (this.CheckBusinessResult(resultDernierMoisCloturePourSitesSelectionnes))
            {
                this.MoisAnnee = resultDernierMoisCloturePourSitesSelectionnes.Value;
            }
            // Same rule as ListeSiteProperty_ItemsChanged: no closed month makes the monthly
            // choice read-only and keeps Periode; any real month enables it.
            if (DateHelper.IsEqualTo(DateTime.MinValue, this.MoisAnnee, DateComparisonType.DiffYearMonthDay))
            {
                ZcaisseMensuelRightType = RightType.ReadEnable;
                TypeEditionZCaisse = TPVCst.TypeEditionZCaisseEnum.Periode;
            }
            else
            {
                ZcaisseMensuelRightType = RightType.ReadWriteEnable;
            }
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Gets les critères de filtre de l'impression.
        /// </summary>
        public ImpressionTPVZCaisse.ImpressionTPVCritereFiltreView ImpressionTPVCritereFiltre
        {
            get
            {
                return this.GetValue(ImpressionTPVCritereFiltreProperty);
            }
        }

        /// <summary>
        /// Gets or sets le format d'edition du ticket TPV.
        /// </summary>
        public TPVCst.FormatEditionTPVEnum FormatEditionTPV
        {
            get
            {
                return this.GetValue(FormatEditionTPVProperty);
            }
            set
            {
                this.SetValue(FormatEditionTPVProperty, value);
            }
        }

        /// <summary>
        /// Gets or set le type d'Edition d'une caisse.
        /// </summary>
        public TPVCst.TypeEditionZCaisseEnum TypeEditionZCaisse
        {
            get
            {
                return this.GetValue(TypeEditionZCaisseProperty);
            }
            set
            {
                this.SetValue(TypeEditionZCaisseProperty, value);
            }
        }

        /// <summary>
        /// Gets ou set le type d'édition (X caisse ou Z caisse).
        /// </summary>
        public TPVCst.TypeEditionEnum TypeEdition
        {
            get
            {
                return this.GetValue(TypeEditionProperty);
            }
            set
            {
                this.SetValue(TypeEditionProperty, value);
            }
        }

        /// <summary>
        /// Gets ou set un Id pour le site.
        /// </summary>
        public Guid SiteId
        {
            get
            {
                return this.GetValue(SiteIdProperty);
            }
            set
            {
                this.SetValue(SiteIdProperty, value);
            }
        }

        /// <summary>
        /// Gets ou set une valeur booléenne pour :
        /// true : si l'Id du site saisi ou sélectionné possède déjà une caisse.
        /// false : l'Id du site saisi ou sélectionné ne possède aucune caisse, le formulaire n'est utilisable que pour la gestion de ses caisses,
        ///         le reste du formulaire sera verrouillé.
        /// </summary>
        public Boolean ExisteCaisse
        {
            get
            {
                return this.GetValue(ExisteCaisseProperty);
            }
            set
            {
                this.SetValue(ExisteCaisseProperty, value);
            }
        }

        #endregion

        #region Commandes

        /// <summary>
        /// ImprimerCommand
        /// </summary>
        public ViewCommand ImprimerCommand
        {
            get
            {
                return this.GetValue(ImprimerCommandProperty);
            }
        }

        /// <summary>
        /// Envoyer les informations vers ReportG pour l'impression.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs{T}"/> instance containing the event data.</param>
        private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ImpressionTPVZCaisseModule> e)
        {
            // Runs the whole print: criteria checks, loading the editions, choosing the form,
            // loading the XML results, consolidating when asked, rendering, and saving the chosen
            // form as default. Errors gather in br and are raised once at the end.
            BusinessResult br = new BusinessResult();
            // Vérification des critères sur la période ou la date choisie
            ImpressionTPVRules.ControlerZCaisse(e.EntityView.UpdatingEntity.ImpressionTPVCritereFiltre, e.EntityView.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolidePeriode, br);

            // The criteria check above runs before the month dates are written;
            // TraiterZCaisseMensuelle then replaces the dates with the first and last day of
            // MoisAnnee, and VerifierDonneesAvantImpression fills empty lists with all sociétés
            // and sites.
            e.EntityView.TraiterZCaisseMensuelle();
            e.EntityView.VerifierDonneesAvantImpression(br);

            if (br.IsSuccess)
            {
                // Chargement du tableau d'éditions
                BusinessResult brAppel;
                // Loads the editions matching the criteria and edition type; the result list is
                // used below only to detect an empty selection.
                List<ImpressionTPVJourneeCaisse> listeEditions = ServiceProviderHelper<IImpressionTPVService>.Instance.ChargerListe(e.EntityView.UpdatingEntity.ImpressionTPVCritereFiltre, e.EntityView.TypeEdition, out brAppel);
                br.Merge(brAppel);
                // An open-caisse violation is removed and added back at Warning level, keeping its
                // message but changing its level.
                if (br.HasViolations(BusinessErrorKindsGestionCom.ImpressionZCaisse.CaisseOuverte))
                {
                    br.Clear(BusinessErrorKindsGestionCom.ImpressionZCaisse.CaisseOuverte);
                    br.Violations.Add(BusinessErrorKindsGestionCom.ImpressionZCaisse.CaisseOuverte, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.ImpressionZCaisse.CaisseOuverte);
                }
                // When the load went well but found nothing, a warning that there is no Z caisse
                // to print is added.
                if (br.IsSuccess && listeEditions.Count == 0)
                {
                    br.Violations.Add(BusinessErrorKindsGestionCom.ImpressionZCaisse.AucunZCaisseAEditer, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.ImpressionZCaisse.AucunZCaisseAEditer);
                }

                if (br.IsSuccess)
                {
                    //Choix du type de ficher ReportG

                    using (DocumentRender render = new DocumentRender())
                    {
                        // Mise au point des documents
                        DataSourceRequestBehavior rsrb = new DataSourceRequestBehavior();
                        // The three request handlers are instance methods of the module, reached
                        // through e.EntityView because this handler is static; they read the
                        // fields that are loaded further down.
                        rsrb.NeedReport += new EventHandler<NeedReportEventArgs>(e.EntityView.RequestBehavior_NeedReport);
                        rsrb.NeedUniqueFieldsData += new EventHandler<NeedUniqueFieldsDataEventArgs>(e.EntityView.RequestBehavior_NeedUniqueFieldsData);
                        rsrb.NeedIterationData += new EventHandler<NeedIterationDataEventArgs>(e.EntityView.RequestBehavior_NeedIterationData);
                        render.RequestBehaviors.Add(rsrb);

                        ReportGChoixImpression formReportGChoixImpression = new ReportGChoixImpression();

                        // Récupération de l'entité site pour le Code
                        BusinessResult br2;
                        // The site entity is taken from the dossier context's SiteId, not from the
                        // module's SiteId; its code keys the stored default form.
                        Tiers.Tiers site = e.EntityView.InstanceFor<Tiers.TiersUIService>(Tiers.TiersUIService.DefaultDescription).DonnerElement(InfosDossierUIContext.DefaultContext.SiteId, out br2);
                        br.Merge(br2);

                        if (br.IsSuccess && site != null)
                        {
                            // Récupération du param IFM par défaut (s'il existe)
                            ParamIFMTPVEntite paramIfm = new ParamIFMTPVEntite();
                            paramIfm.CodeSite = site.Code;
                            paramIfm.TypeEdition = CommonCst.TPVTypeEdition.Edition_ZCaisse;
                            // Loads the stored default form code for this site and Z caisse
                            // editions; the result may be empty.
                            formReportGChoixImpression.CodeForme = ImpressionTPVInteropServiceProxy.Instance.ChargerIFMTPVDefaut(paramIfm, out br2);
                            br.Merge(br2);
                        }

                        // Si pas de form par défaut on met celui en dur dans le code
                        if (br.IsSuccess && String.IsNullOrEmpty(formReportGChoixImpression.CodeForme))
                        {
                            // With no stored default, the built-in A4 Z caisse form code is used.
                            formReportGChoixImpression.CodeForme = CommonCst.CodeForm.CodeForm_TPVZCaisseA4;
                        }
                        // The form type restricts the dialog to Z caisse forms, and the code stays
                        // editable so the user can pick another one.
                        formReportGChoixImpression.TypeForme = CommonCst.TypForm.TypForm_TPVZCaisse;
                        // On autorise le changement de form dans la boite de dialogue
                        formReportGChoixImpression.EstCodeFormeDesactive = false;

                        // Ouvrir la form d'impression
                        e.EntityView.infoRetour = ReportGInteropServiceProxy.Instance.OuvrirChoixImpression(formReportGChoixImpression, out br2);
                        // The dialog's answer is kept in infoRetour: NeedReport reads its CodeForm
                        // during rendering, and Abandon, set when the user cancels, stops the
                        // print here.
                        br.Merge(br2);

                        // =========================== IMPRESSION DES INFORMATIONS ======================//
                        if (br.IsSuccess && !e.EntityView.infoRetour.Abandon)
                        {
                            // Print parameters: date bounds copied only when set, invoices and
                            // tickets both included, the chosen société and site lists, the X
                            // caisse flag and the form code picked in the dialog.
                            ImpressionTPVParam impressionParam = new ImpressionTPVParam();

                            // Remplissage des données pour l'impression
                            if (e.EntityView.UpdatingEntity.ImpressionTPVCritereFiltre.DateDebut != null)
                            {
                                impressionParam.DateDebut = (DateTime)e.EntityView.ImpressionTPVCritereFiltre.DateDebut;
                            }
                            if (e.EntityView.UpdatingEntity.ImpressionTPVCritereFiltre.DateFin != null)
                            {
                                impressionParam.DateFin = (DateTime)e.EntityView.ImpressionTPVCritereFiltre.DateFin;
                            }

                            impressionParam.Factures = true;
                            impressionParam.Tickets = true;

                            // Ajout des sociétés et des sites sélectionnés
                            impressionParam.Societes = new GuidCollectionContainer();
                            impressionParam.Sites = new GuidCollectionContainer();

                            // The X caisse flag follows TypeEdition, independent of the Z caisse
                            // sub-type.
                            impressionParam.ImpressionTypeXCaisse = e.EntityView.TypeEdition == TPVCst.TypeEditionEnum.XCaisse;

                            foreach (Guid soc in e.EntityView.UpdatingEntity.ImpressionTPVCritereFiltre.ListeSociete)
                            {
                                impressionParam.Societes.Items.Add(new GuidContainer { GuidId = soc });
                            }

                            foreach (Guid sit in e.EntityView.UpdatingEntity.ImpressionTPVCritereFiltre.ListeSite)
                            {
                                impressionParam.Sites.Items.Add(new GuidContainer { GuidId = sit });
                            }

                            // The code chosen in the dialog, not the stored default, is sent with
                            // the request.
                            impressionParam.CodeForme = e.EntityView.infoRetour.CodeForm;

                            // Récupération des données en retour
                            e.EntityView.impressionTPVInfoRetour = ImpressionTPVInteropServiceProxy.Instance.ChargerZCaisse(impressionParam, out brAppel);
                            br.Merge(brAppel);

                            if (br.IsSuccess && e.EntityView.impressionTPVInfoRetour != null)
                            {
                                // Each table is imported from its own file in CheminFichierXML,
                                // built as folder plus backslash plus file name, into the matching
                                // field through the ref parameter.
                                DataTableHelper.ImportXmlDataReaderFile(ref e.EntityView.dtZCaisse, e.EntityView.impressionTPVInfoRetour.CheminFichierXML + @"\ZCaisse.XML", true);
                                // The nested try blocks release tables in their finally clauses
                                // after rendering, including when a later import or the print
                                // throws.
                                try
                                {
                                    DataTableHelper.ImportXmlDataReaderFile(ref e.EntityView.dtVentilTVA, e.EntityView.impressionTPVInfoRetour.CheminFichierXML + @"\ZCaisseTVA.XML", true);
                                    try
                                    {
                                        DataTableHelper.ImportXmlDataReaderFile(ref e.EntityView.dtVentilFamArt, e.EntityView.impressionTPVInfoRetour.CheminFichierXML + @"\ZCaisseFAMART.XML", true);
                                        try
                                        {
                                            DataTableHelper.ImportXmlDataReaderFile(ref e.EntityView.dtVentilArticle, e.EntityView.impressionTPVInfoRetour.CheminFichierXML + @"\ZCaisseARTICLE.XML", true);
                                            try
                                            {
                                                DataTableHelper.ImportXmlDataReaderFile(ref e.EntityView.dtVentilTypeVente, e.EntityView.impressionTPVInfoRetour.CheminFichierXML + @"\ZCaisseTYPEVENTE.XML", true);
                                                try
                                                {
                                                    DataTableHelper.ImportXmlDataReaderFile(ref e.EntityView.dtVentilVendeur, e.EntityView.impressionTPVInfoRetour.CheminFichierXML + @"\ZCaisseVENDEUR.XML", true);
                                                    try
                                                    {
                                                        DataTableHelper.ImportXmlDataReaderFile(ref e.EntityView.dtVentilModeRglt, e.EntityView.impressionTPVInfoRetour.CheminFichierXML + @"\ZCaisseMODERGLT.XML", true);
                                                        try
                                                        {
                                                            // Création du titre du mail (Accompagne le report générer)
                                                            if (e.EntityView.TypeEdition == TPVCst.TypeEditionEnum.XCaisse)
                                                            {
                                                                e.EntityView.infoRetour.TitreEMail = ApplicationResources.Instance.GetString(ImpressionTPVZCaisseModule.IMPRESSIONTPVCAISSE_RESX + ".ImpressionTitreXCaisse");
                                                            }
                                                            else
                                                            {
                                                                e.EntityView.infoRetour.TitreEMail = ApplicationResources.Instance.GetString(ImpressionTPVZCaisseModule.IMPRESSIONTPVCAISSE_RESX + ".ImpressionTitreZCaisse");
                                                            }

                                                            // In the two consolidated modes every table is
                                                            // replaced by its ImpressionTPVRules consolidation
                                                            // before rendering, so the breakdown filters, which
                                                            // then skip the date test, read consolidated rows.
                                                            if (e.EntityView.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolidePeriode || e.EntityView.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolideMensuel)
                                                            {
                                                                e.EntityView.dtVentilTVA = ImpressionTPVRules.ConsoliderTVA(e.EntityView.dtVentilTVA);
                                                                e.EntityView.dtVentilFamArt = ImpressionTPVRules.ConsoliderFamArt(e.EntityView.dtVentilFamArt);
                                                                e.EntityView.dtVentilArticle = ImpressionTPVRules.ConsoliderArticle(e.EntityView.dtVentilArticle);
                                                                e.EntityView.dtVentilTypeVente = ImpressionTPVRules.ConsoliderTypeVente(e.EntityView.dtVentilTypeVente);
                                                                e.EntityView.dtVentilVendeur = ImpressionTPVRules.ConsoliderVendeur(e.EntityView.dtVentilVendeur);
                                                                e.EntityView.dtVentilModeRglt = ImpressionTPVRules.ConsoliderModeRglt(e.EntityView.dtVentilModeRglt);
                                                                e.EntityView.dtZCaisse = ImpressionTPVRules.ConsoliderStatistiques(e.EntityView.dtZCaisse); // On consolide les chiffres d'affaires
                                            }
                                            // Chargemement du rapport
                                            e.EntityView.formeImpressionIncorrecte = false;
                                            // The flag is cleared just before rendering;
                                            // NeedIterationData sets it when the form's root
                                            // iteration is not ZCAISSE. The render object carries
                                            // the request handlers, so the tables must stay loaded
                                            // until this call returns.
                                            ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(render, e.EntityView.infoRetour, out brAppel);
                                            br.Merge(brAppel);
                                                        }
                                                        finally
                                                        {
                                                            // Released after rendering, whether or not it
                                                            // succeeded.
                                                            e.EntityView.dtVentilModeRglt.Dispose();
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        e.EntityView.dtVentilVendeur.Dispose();
                                                    }
                                                }
                                                finally
                                                {
                                                    e.EntityView.dtVentilTypeVente.Dispose();
                                                }
                                            }
                                            finally
                                            {
                                                e.EntityView.dtVentilTypeVente.Dispose();
                                            }
                                        }
                                        finally
                                        {
                                            e.EntityView.dtVentilTypeVente.Dispose();
                                        }
                                    }
                                    finally
                                    {
                                        e.EntityView.dtVentilTVA.Dispose();
                                    }
                                }
                                finally
                                {
                                    // The result table is released after all the inner finally
                                    // blocks have run.
                                    e.EntityView.dtZCaisse.Dispose();
                                }

                                // Remplacer le CodeForme par défaut stocké dans la base par celui qui a été choisi
                                if (e.EntityView.formeImpressionIncorrecte == false && !String.IsNullOrEmpty(e.EntityView.infoRetour.CodeForm) &&
                                    StringHelperGc.CompareNullable(formReportGChoixImpression.CodeForme, e.EntityView.infoRetour.CodeForm) != 0)
                                {
                                    // The dialog's form replaces the stored default only when
                                    // rendering raised no form warning, a code was chosen and it
                                    // differs from the loaded default. Example: default A, user
                                    // picks B, print renders without the warning: B is saved for
                                    // this site.
                                    ParamIFMTPVEntite paramIfm = new ParamIFMTPVEntite();
                                    paramIfm.CodeSite = site.Code;
                                    paramIfm.CodeIFM = e.EntityView.infoRetour.CodeForm;
                                    paramIfm.TypeEdition = CommonCst.TPVTypeEdition.Edition_ZCaisse;

                                    ImpressionTPVInteropServiceProxy.Instance.SauverIFMTPVDefaut(paramIfm, out br2);
                                    br.Merge(br2);
                                }
                            }
                        }
                    }
                }
            }
            // Everything gathered, warnings included, is raised once at the end.
            e.EntityView.ThrowBusinessResult(br);
        }

        /// <summary>
        /// Permet de savoir si un type d'edition de caisse mensuelle a été choisit.
        /// Si oui, le traitement de caisse mensuelle a été choisit on controle les dates debuts et fin des mois choisit
        /// On met les dates debuts et fin pour tout les sites sélectionnés.
        /// on traite alors l'édition de caisse mensuelle comme un edition de caisse entre deux dates.
        /// </summary>
        private void TraiterZCaisseMensuelle()
        {
            // Only in ConsolideMensuel: start and end dates become the first and last day of
            // MoisAnnee, overwriting the dates entered, so the monthly print runs as a date-range
            // print.
            if (this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolideMensuel)
            {
                this.ImpressionTPVCritereFiltre.DateDebut = DateTimeHelper.DonnerDateDebutMois(this.MoisAnnee);
                this.ImpressionTPVCritereFiltre.DateFin = DateTimeHelper.DonnerDateFinMois(this.MoisAnnee);
            }
        }

        /// <summary>
        /// Permet de vérifier si il n'ya pas de violation.
        /// </summary>
        /// <param name="br">Résultat métier complété par les contrôles.</param>
        private void VerifierDonneesAvantImpression(BusinessResult br)
        {
            // Ajout des sociétés en caisse ouverte si aucune n'a été sélectionnée
            if (this.ImpressionTPVCritereFiltre.ListeSociete.Count == 0 && br.IsSuccess)
            {
                // With no société chosen and no earlier error, every entreprise facturante is
                // added, so an empty selection prints all sociétés.
                BusinessResult brSite;
                foreach (var societe in this.EntrepriseFacturanteUIService.DonnerListe(out brSite).ToList())
                {
                    this.ImpressionTPVCritereFiltre.ListeSociete.Add(societe.Id);
                }
                br.Merge(brSite);
            }

            // Ajout des sites en centrale si aucun n'a été sélectionné
            if (this.ImpressionTPVCritereFiltre.ListeSite.Count == 0 && this.TypeEdition == TPVCst.TypeEditionEnum.ZCaisse && br.IsSuccess)
            {
                // For a Z caisse only, an empty site list is filled with every caisse site; an X
                // caisse keeps its own site from InitialiserEditionCaisse.
                BusinessResult brSite;
                foreach (var site in this.SiteCaisseUIService.DonnerListe(out brSite).ToList())
                {
                    this.ImpressionTPVCritereFiltre.ListeSite.Add(site.Id);
                }
                br.Merge(brSite);
            }

            // Control du nombre de site pour un edition consolidé de caisse mensuelle.
            if (this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolideMensuel && this.ImpressionTPVCritereFiltre.ListeSite.Count > 1)
            {
                // ConsolideMensuel accepts one site only. Example: no site chosen on a central
                // site with three caisse sites: the step above adds all three and this error is
                // raised.
                br.AddError(() => this.ImpressionTPVCritereFiltre.ListeSite, BusinessErrorKindsGestionCom.ImpressionZCaisse.MulticaisseInterdit,
                           BusinessErrorResGestionCom.ImpressionZCaisse.MulticaisseInterdit);
            }
        }

        #endregion

        #region Alimentation des tables d'impression
        /// <summary>
        /// Récupération du type de sous rapport souhaité
        /// </summary>
        /// <param name="sender">Non utilisé</param>
        /// <param name="e">Evènement envoyé</param>
        private void RequestBehavior_NeedReport(object sender, NeedReportEventArgs e)
        {
            // Récupération de la form et du flux référencé
            Stream MyReport;

            // Uses the form chosen in the dialog; without one, the report code depends on
            // FormatEditionTPV: Paysage picks the first literal code, any other format the second.
            string codeForm = (!string.IsNullOrEmpty(infoRetour.CodeForm) ? infoRetour.CodeForm : (FormatEditionTPV == TPVCst.FormatEditionTPVEnum.Paysage ? "ZCAA4" : "ZCATK"));

            BusinessResult br;
            // Loads the form definition with its stream; on failure the error is thrown from
            // inside the rendering callback.
            MyReport = FormImpressionInteropServiceProxy.Instance.ChargerFormImpressionAvecFlux(CommonCst.TypForm.TypForm_TPVZCaisse, codeForm, out br);
            
            if (br.IsSuccess)
            {
                // Stream and name are set only on success; the name is the code that was actually
                // loaded.
                e.ReportStream = MyReport;
                e.ReportName = codeForm;
            }
            else
            {
                this.ThrowBusinessResult(br);
            }
        }

        /// <summary>
        /// Permet de récupérer des informations de la vue et de les stocker dans des variables.
        /// </summary>
        /// <param name="sender">Utilisé pour la notification du changement du type d'édition de caisse.</param>
        /// <param name="e">NeedUniqueFieldsDataEventArgs<..../></param>
        private void RequestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            // Fills the report's single-value fields by name; fields not listed keep their values.
            foreach (FieldData fieldData in e.FieldsData)
            {
                switch (fieldData.Field.Name)
                {
                    case "ZZTITREFORME":
                        // The title resource depends on TypeEdition: one caption for an X caisse,
                        // another for every Z caisse type.
                        if (this.TypeEdition == TPVCst.TypeEditionEnum.XCaisse)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString(ImpressionTPVZCaisseModule.IMPRESSIONTPVCAISSE_RESX + ".ImpressionTitreXCaisse");
                        }
                        else
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString(ImpressionTPVZCaisseModule.IMPRESSIONTPVCAISSE_RESX + ".ImpressionTitreZCaisse");
                        }
                        break;
                    case "ZZDATEOUPERIODE":
                        // Four cases for the period caption: both dates, start only, end only,
                        // none. Equal start and end, compared including time, use the one-day
                        // caption, otherwise the range caption; both receive the two dates
                        // formatted with ToShortDateString in the current culture.
                        if (this.ImpressionTPVCritereFiltre.DateDebut != null)
                        {
                            if (this.ImpressionTPVCritereFiltre.DateFin != null)
                            {
                                if (this.ImpressionTPVCritereFiltre.DateDebut.Value.CompareTo(this.ImpressionTPVCritereFiltre.DateFin.Value) == 0)
                                {
                                    fieldData.Value = ApplicationResources.Instance.GetString(ImpressionTPVZCaisseModule.IMPRESSIONTPVCAISSE_RESX + ".TitrePeriodeImpressionDu", this.ImpressionTPVCritereFiltre.DateDebut.Value.Date.ToShortDateString(), this.ImpressionTPVCritereFiltre.DateFin.Value.Date.ToShortDateString());
                                }
                                else
                                {
                                    fieldData.Value = ApplicationResources.Instance.GetString(ImpressionTPVZCaisseModule.IMPRESSIONTPVCAISSE_RESX + ".TitrePeriodeImpression", this.ImpressionTPVCritereFiltre.DateDebut.Value.Date.ToShortDateString(), this.ImpressionTPVCritereFiltre.DateFin.Value.Date.ToShortDateString());
                                }

                            }
                            else
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString(ImpressionTPVZCaisseModule.IMPRESSIONTPVCAISSE_RESX + ".TitrePeriodeImpressionAPartirDu", this.ImpressionTPVCritereFiltre.DateDebut.Value.Date.ToShortDateString());
                            }
                        }
                        else
                        {
                            if (this.ImpressionTPVCritereFiltre.DateFin != null)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString(ImpressionTPVZCaisseModule.IMPRESSIONTPVCAISSE_RESX + ".TitrePeriodeImpressionJusquAu", this.ImpressionTPVCritereFiltre.DateFin.Value.Date.ToShortDateString());
                            }
                            else
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString(ImpressionTPVZCaisseModule.IMPRESSIONTPVCAISSE_RESX + ".TitrePeriodeImpressionAucune");
                            }
                        }
                        break;
                    case "ZZTYPEEDITIONCAISSE":
                        // X caisse is sent as "1", every other edition as "2".
                        if (this.TypeEdition == TPVCst.TypeEditionEnum.XCaisse)
                        {
                            fieldData.Value = "1";
                        }
                        else
                        {
                            fieldData.Value = "2";
                        }
                        break;
                    case "ZZTYPEEDITIONMENSUELLE":
                        // The form receives the yes code only in ConsolideMensuel.
                        if (this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolideMensuel)
                        {
                            fieldData.Value = CommonCst.CODE_OUI;
                        }
                        else
                        {
                            fieldData.Value = CommonCst.CODE_NON;
                        }
                        break;
                    case "ZZCAISSE_MOISCLOTURE":
                        // On a monthly print this is the filter start date, which
                        // TraiterZCaisseMensuelle set to the first day of MoisAnnee.
                        fieldData.Value = this.ImpressionTPVCritereFiltre.DateDebut;
                        break;
                    case "ZZPRESENCETAXE":
                        // Yes only when the service answer exists and reported a tax without TVA;
                        // no otherwise, including when no answer came back.
                        fieldData.Value = ((this.impressionTPVInfoRetour != null && this.impressionTPVInfoRetour.PresenceTaxeSansTva) ? CommonCst.CODE_OUI : CommonCst.CODE_NON);
                        break;
                    case "ZZEDITIONCONSOLIDEE":
                        // "1" only for ConsolidePeriode; ConsolideMensuel and Periode both give
                        // "2".
                        fieldData.Value = (this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolidePeriode) ? "1" : "2";
                        break;
                }
            }
        }

        /// <summary>
        /// Permet de passer les informations d'une requête à une itération du modèle.
        /// </summary>
        /// <param name="sender">Utilisé pour la notification du changement du type d'édition de caisse.</param>
        /// <param name="e">NeedUniqueFieldsDataEventArgs<..../></param>
        private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
        {
            // A root iteration not named ZCAISSE means the chosen form does not match: the warning
            // is shown once per print, then the flag suppresses it and also prevents this form
            // from being saved as the default.
            if (e.Iteration.IsRoot && e.Iteration.Name != "ZCAISSE")
            {
                if (this.formeImpressionIncorrecte == false)
                {
                    // Affichage une message au cas où il un problème avec le formulaire d'édition
                    Lanlavik.Windows.DialogBox.Warning(ApplicationResources.Instance.GetString(ImpressionTPVZCaisseModule.IMPRESSIONTPVCAISSE_RESX + ".formeImpressionIncorrecte"));
                    this.formeImpressionIncorrecte = true;
                }
            }
            else if (e.Iteration.Name == "ZCAISSE")
            {
                // The root iteration reads dtZCaisse directly; child iterations then read the
                // current row of this reader.
                e.DataSource = new DataTableReader(dtZCaisse);
                return;
            }
            else
            {
                // Breakdowns are served only under ZCAISSE; any other iteration gets no data
                // source.
                if (e.Iteration.ParentIteration != null && e.Iteration.ParentIteration.Name == "ZCAISSE")
                {
                    // Société, site and closing date of the current ZCAISSE row select the
                    // matching breakdown rows; the identifier columns are read as strings and
                    // parsed into Guid values.
                    Guid societeId = new Guid(e.Iteration.ParentIteration.DataSource.GetString(e.Iteration.ParentIteration.DataSource.GetOrdinal("ZCaisse_SocieteId")));
                    Guid siteId = new Guid(e.Iteration.ParentIteration.DataSource.GetString(e.Iteration.ParentIteration.DataSource.GetOrdinal("ZCaisse_SiteId")));
                    DateTime dtCloture = e.Iteration.ParentIteration.DataSource.GetDateTime(e.Iteration.ParentIteration.DataSource.GetOrdinal("ZCaisse_DateCloture"));

                    // Each breakdown name maps to its filtering method, and the returned table is
                    // wrapped in a DataTableReader for the report.
                    if (e.Iteration.Name == "VENTILATIONTVA")
                    {
                        e.DataSource = new DataTableReader(this.AlimentationDataTableTempVENTILATIONTVA(societeId, siteId, dtCloture));
                        return;
                    }
                    else if (e.Iteration.Name == "VENTILATIONFAMILLE")
                    {
                        e.DataSource = new DataTableReader(this.AlimentationDataTableTempVENTILATIONFAMILLE(societeId, siteId, dtCloture));
                        return;
                    }
                    else if (e.Iteration.Name == "VENTILATIONTYPEVENTE")
                    {
                        e.DataSource = new DataTableReader(this.AlimentationDataTableTempVENTILATIONTYPEVENTE(societeId, siteId, dtCloture));
                        return;
                    }
                    else if (e.Iteration.Name == "VENTILATIONVENDEUR")
                    {
                        e.DataSource = new DataTableReader(this.AlimentationDataTableTempVENTILATIONVENDEUR(societeId, siteId, dtCloture));
                        return;
                    }
                    else if (e.Iteration.Name == "VENTILATIONMODERGLT")
                    {
                        e.DataSource = new DataTableReader(this.AlimentationDataTableTempVENTILATIONMODERGLT(societeId, siteId, dtCloture));
                        return;
                    }
                    else if (e.Iteration.Name == "VENTILATIONARTICLE")
                    {
                        e.DataSource = new DataTableReader(this.AlimentationDataTableTempVENTILATIONARTICLE(societeId, siteId, dtCloture));
                        return;
                    }
                    else if (e.Iteration.Name == "VENTILATIONMODERGLTREMBOURSEMENT")
                    {
                        // Refunds and cash movements get a start date only in the consolidated
                        // modes, so a consolidated print covers the period up to the closing date;
                        // in Periode mode dateDeb stays null.
                        DateTime? dateDeb = null;
                        // Pour une édition consolidée, on prend les remboursements depuis le début de la période
                        if (this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolideMensuel || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolidePeriode)
                        {
                            if (this.ImpressionTPVCritereFiltre.DateDebut.HasValue)
                            {
                                dateDeb = this.ImpressionTPVCritereFiltre.DateDebut.Value;
                            }
                        }

                        // Once the data source is set, the iteration's fields are bound to the
                        // service's column names.
                        e.DataSource = new DataTableReader(this.AlimentationDataTableTempVENTILATIONMODERGLTREMBOURSEMENT(societeId, siteId, dateDeb, dtCloture));

                        // Alimentation des champs spécifiques
                        AlimenterInformationsVentilationRemboursement(e.Iteration);
                        return;
                    }
                    else if (e.Iteration.Name == "VENTILATIONMVTESPECE")
                    {
                        DateTime? dateDeb = null;
                        // Pour une édition consolidée, on prend les mouvements espèces depuis le début de la période
                        if (this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolideMensuel || this.TypeEditionZCaisse == TPVCst.TypeEditionZCaisseEnum.ConsolidePeriode)
                        {
                            if (this.ImpressionTPVCritereFiltre.DateDebut.HasValue)
                            {
                                dateDeb = this.ImpressionTPVCritereFiltre.DateDebut.Value;
                            }
                        }

                        // Same start-date rule as refunds, then the cash-movement fields are bound
                        // to their columns.
                        e.DataSource = new DataTableReader(this.AlimentationDataTableTempVENTILATIONMVTESPECE(societeId, siteId, dateDeb, dtCloture));

                        // Alimentation des champs spécifiques
                        AlimenterInformationsVentilationMvtEspece(e.Iteration);
                        return;
                    }
                    else if (e.Iteration.Name == "EDITIONMENSUELLE")
                    {
                        // The monthly edition uses the last day of MoisAnnee, not the row's
                        // closing date, and is fetched from the service for each ZCAISSE row; when
                        // the check fails or no table comes back, the iteration has no data
                        // source.
                        var resultEditionMensuelle = ServiceProviderHelper<IImpressionTPVService>.Instance.ChargerEditionMensuelle(societeId, siteId, DateTimeHelper.DonnerDateFinMois(MoisAnnee));
                        if (this.CheckBusinessResult(resultEditionMensuelle) && resultEditionMensuelle.Value != null)
                        {
                            e.DataSource = new DataTableReader(resultEditionMensuelle.Value.DefaultView.ToTable());
                            AlimentationDataTableEditionMensuelle(e.Iteration);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds report fields of the monthly edition to the columns of the service table: a field
        /// matching one of five known names, ignoring case, gets the matching column name, and
        /// other fields keep theirs.
        /// </summary>
        private static void AlimentationDataTableEditionMensuelle(Iteration iteration)
        {
            //Alimentation des libellés pour le Grid
            foreach (Field field in iteration.Fields)
            {
                if (string.Equals(field.Name, ImpressionTPVRG.EditionMensuelle.DateCloture, StringComparison.OrdinalIgnoreCase))
                {
                    field.DataColumnName = ImpressionTPVLibelleColonne.EditionMensuelle.DateCloture;
                }
                else if (string.Equals(field.Name, ImpressionTPVRG.EditionMensuelle.NomComplet, StringComparison.OrdinalIgnoreCase))
                {
                    field.DataColumnName = ImpressionTPVLibelleColonne.EditionMensuelle.NomComplet;
                }
                else if (string.Equals(field.Name, ImpressionTPVRG.EditionMensuelle.TotalMensuel, StringComparison.OrdinalIgnoreCase))
                {
                    field.DataColumnName = ImpressionTPVLibelleColonne.EditionMensuelle.TotalMensuel;
                }
                else if (string.Equals(field.Name, ImpressionTPVRG.EditionMensuelle.TotalPerpetuel, StringComparison.OrdinalIgnoreCase))
                {
                    field.DataColumnName = ImpressionTPVLibelleColonne.EditionMensuelle.TotalPerpetuel;
                }
                else if (string.Equals(field.Name, ImpressionTPVRG.EditionMensuelle.TotalPeriodique, StringComparison.OrdinalIgnoreCase))
                {
                    field.DataColumnName = ImpressionTPVLibelleColonne.EditionMensuelle.TotalPeriodique;
                }
            }
        }

        /// <summary>
        /// Binds the three cash-movement fields, label, amount and direction, to the service's
        /// column names by case-insensitive match; other fields are left as they are.
        /// </summary>
        private static void AlimenterInformationsVentilationMvtEspece(Iteration iteration)
        {
            //Alimentation des libellés pour le Grid
            foreach (Field field in iteration.Fields)
            {
                if (string.Equals(field.Name, ImpressionTPVRG.MvtEspece.Libelle, StringComparison.OrdinalIgnoreCase))
                {
                    field.DataColumnName = ImpressionTPVLibelleColonne.MvtEspece.Libelle;
                }
                else if (string.Equals(field.Name, ImpressionTPVRG.MvtEspece.Montant, StringComparison.OrdinalIgnoreCase))
                {
                    field.DataColumnName = ImpressionTPVLibelleColonne.MvtEspece.Montant;
                }
                else if (string.Equals(field.Name, ImpressionTPVRG.MvtEspece.Sens, StringComparison.OrdinalIgnoreCase))
                {
                    field.DataColumnName = ImpressionTPVLibelleColonne.MvtEspece.Sens;
                }
            }
        }

        /// <summary>
        /// Permet de récupérer les informations des mouvements espèces stockées dans une vue matérialisées.
        /// </summary>
        /// <param name="societeId">identifiant Guid de la société à chercher dans la vue matérialisée.</param>
        /// <param name="siteId">identifiant Guid du site à chercher dans la vue matérialisée.</param>
        /// <param name="dateDeb">Date de début de période éventuelle.</param>
        /// <param name="dtCloture">DateTime de la caisse de Clôture à chercher dans la vue mat'erialisée.</param>
        /// <returns>DataTable retournant les informations des mouvements espèces sous forme de table dataTable.</returns>
        private DataTable AlimentationDataTableTempVENTILATIONMVTESPECE(System.Guid societeId, System.Guid siteId, Nullable<DateTime> dateDeb, DateTime dtCloture)
        {
            // Cash movements between dateDeb, when given, and the closing date, sorted on the Sens
            // column; on failure or when no table comes back, an empty table with no columns is
            // returned so the iteration still gets a reader.
            BusinessResult<DataTable> data = ServiceProviderHelper<IImpressionTPVService>.Instance.ChargerVentilationMvtEspece(societeId, siteId, dateDeb, dtCloture);
            if (this.CheckBusinessResult(data) && data.Value != null)
            {
                data.Value.DefaultView.Sort = ImpressionTPVLibelleColonne.MvtEspece.Sens;
                data.Value.DefaultView.ApplyDefaultSort = true;
                return data.Value.DefaultView.ToTable();
            }
            else
            {
                DataTable table = new DataTable();
                try
                {
                    // The empty fallback table has no columns and no rows, so the report shows
                    // nothing for this iteration.
                    table.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    return table; 
                }
                catch
                {
                    if (table != null)
                    {
                        table.Dispose();
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Permet de définir les colonnes de l'iteration représentant le détail des remboursements de ventilation modèle globale retour
        /// sur la vue matérialisée.
        /// </summary>
        /// <param name="iteration">Iteration du rapport.</param>
        private static void AlimenterInformationsVentilationRemboursement(Iteration iteration)
        {
            //Alimentation des libellés pour le Grid
            foreach (Field field in iteration.Fields)
            {
                // Only the label and amount fields are rebound; matching ignores case.
                if (string.Equals(field.Name, ImpressionTPVRG.ReglementRemboursementRG.LibelleReglement, StringComparison.OrdinalIgnoreCase))
                {
                    field.DataColumnName = ImpressionTPVLibelleColonne.ReglementRemboursement.LibelleReglement;
                }
                else if (string.Equals(field.Name, ImpressionTPVRG.ReglementRemboursementRG.MontantReglement, StringComparison.OrdinalIgnoreCase))
                {
                    field.DataColumnName = ImpressionTPVLibelleColonne.ReglementRemboursement.MontantReglement;
                }
            }
        }

        /// <summary>
        /// Récupération des informations des  remboursements en espèces sur la vue matérialisée
        /// </summary>
        /// <param name="societeId">Id de la société</param>
        /// <param name="siteId">Id du site</param>
        /// <param name="dateDeb">Date de début de période éventuelle</param>
        /// <param name="dtCloture">Date de cloture de la caisse</param>
        /// <returns>DataTable</returns>
        private DataTable AlimentationDataTableTempVENTILATIONMODERGLTREMBOURSEMENT(Guid societeId, Guid siteId, Nullable<DateTime> dateDeb, DateTime dtCloture)
        {
            // Loads refund payments, then replaces each payment-mode identifier held in the label
            // column with its libellé before sorting, so the order follows the displayed text.
            BusinessResult<DataTable> data = ServiceProviderHelper<IImpressionTPVService>.Instance.ChargerVentilationReglementRemboursement(societeId, siteId, dateDeb, dtCloture);
            if (this.CheckBusinessResult(data) && data.Value != null)
            {
                BusinessResult resultMod;
                // Remplacement des identifiants par le libellé
                foreach (DataRow row in data.Value.Rows)
                {
                    // Récupération du libellé à partir de l'identifiant
                    Reglements.ModeReglement mod = this.InstanceFor<Reglements.ModeReglementUIService>(Reglements.ModeReglementUIService.DefaultDescription).DonnerElement((string)row[ImpressionTPVLibelleColonne.ReglementRemboursement.LibelleReglement],out resultMod);
                    // A row whose mode cannot be found keeps its identifier; the value is cast to
                    // string, so the column must hold text.
                    if (CheckBusinessResult(resultMod) && mod != null)
                    {
                        // BeginEdit and EndEdit wrap the single change so the row is updated in
                        // one step.
                        row.BeginEdit();
                        row[ImpressionTPVLibelleColonne.ReglementRemboursement.LibelleReglement] = mod.Libelle;
                        row.EndEdit();
                    }                    
                }

                // Sorting on the replaced labels, then ToTable, gives the final order to the
                // report.
                data.Value.DefaultView.Sort = ImpressionTPVLibelleColonne.ReglementRemboursement.LibelleReglement;
                data.Value.DefaultView.ApplyDefaultSort = true;
                return data.Value.DefaultView.ToTable();
            }
            else
            {
                // Same empty fallback as for cash movements when the load fails or returns no
                // table.
                DataTable table = new DataTable();
                try
                {
                    table.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    return table; 
                }
                catch
                {
                    if (table != null)
                    {
                        table.Dispose();
                    }
                    throw;
                }
            }
        }
        #endregion

        #region Propriétés pour l'IHM

        /// <summary>
        /// Get or set Le mois cloture d'une caisse en Format date.
        /// </summary>
        public DateTime MoisAnnee
        {
            get
            {
                return this.GetValue(MoisAnneeProperty);
            }
            set
            {
                this.SetValue(MoisAnneeProperty, value);
            }
        }

        /// <summary>
        /// Permet de déterminer si il peut accéder au type d'edition caisse mensuelle ou pas.
        /// </summary>
        public RightType ZcaisseMensuelRightType
        {
            get
            {
                return this.GetValue(ZcaisseMensuelRightTypeProperty);
            }
            set
            {
                this.SetValue(ZcaisseMensuelRightTypeProperty, value);
            }
        }

        /// <summary>
        /// Permet de déterminer si le droit de sélectionner une société
        /// </summary>
        public Lanlavik.Rights.RightType SocieteRight
        {
            get
            {
                BusinessResult br;
                // Evaluated on each read: the entreprises facturantes are loaded every time, more
                // than one makes the société selector visible, otherwise it is collapsed; a failed
                // load is thrown.
                List<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> listeActif = this.EntrepriseFacturanteUIService.DonnerListe(out br).ToList();
                ThrowBusinessResult(br);
                if (listeActif.Count > 1)
                    return RightTypeHelper.VisibilityToRightType(Visibility.Visible);
                else
                    return RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
            }
        }

        /// <summary>
        /// Permet de déterminer si le lookup multiSélection doit être affiché en fonction du droit de l'utilisateur sur un type de lookup
        /// </summary>
        public Visibility LookupSiteMultiSelectRight
        {
            get
            {
                // Multi-selection of sites is never shown for an X caisse, and for a Z caisse only
                // on a central site with more than one caisse site.
                if ((this.TypeEdition == TPVCst.TypeEditionEnum.XCaisse))
                {
                    return Visibility.Collapsed;
                }

                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    BusinessResult br;
                    // The site list is loaded on each read; a failed load is thrown before the
                    // count is used.
                    int nb = this.SiteCaisseUIService.DonnerListe(out br).Count();
                    ThrowBusinessResult(br);
                    if (nb > 1)
                        return Visibility.Visible;
                    else
                        return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Permet de déterminer si le lookup monoSélection doit être affiché en fonction du droit de l'utilisateur sur un type de lookup
        /// </summary>
        public Visibility LookupSiteMonoSelectVisibilite
        {
            get
            {
                return this.GetValue(LookupSiteMonoSelectVisibiliteProperty);
            }
            set
            {
                this.SetValue(LookupSiteMonoSelectVisibiliteProperty, value);
            }
        }

        /// <summary>
        /// Permet de déterminer si le lookup de site doit être affiché en fonction du droit de l'utilisateur sur un type de lookup
        /// </summary>
        [DependOn("LookupSiteMultiSelectRight")]
        public Visibility LookupSiteVisibilite
        {
            get
            {
                // Visible when either the multi-select or the mono-select lookup is visible;
                // DependOn lists only LookupSiteMultiSelectRight.
                if ((LookupSiteMultiSelectRight == Visibility.Visible)
                    || (LookupSiteMonoSelectVisibilite == Visibility.Visible))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Permet de déterminer si le droit des sociétés de caisse doit être gérable de cette manière :
        /// - Monosélection
        /// - Multisélection
        /// - Caché
        /// </summary>
        [DependOn("SiteId")]
        public RightType SocieteXCaisseRight
        {
            get
            {
                // Only for an X caisse, and only when the journée of SiteId covers more than one
                // société; DependOn(SiteId) makes it re-evaluate when the site changes.
                if (this.TypeEdition == TPVCst.TypeEditionEnum.XCaisse)
                {
                    // Dans le cas d'un x caisse, le select est visible uniquement si la journée concerne plusieurs sociétés
                    // Sinon on le cache pour ne pas gêner
                    BusinessResult<TPVJourneeCaisse> br = this.InstanceFor<JourneeCaisseUIService>(JourneeCaisseUIService.DefaultDescription).DonnerElementParSiteId(this.SiteId);

                    if (this.CheckBusinessResult(br) && br.Value != null && br.Value.ListeJourneeCaisseSociete.Count > 1)
                    {
                        return RightTypeHelper.VisibilityToRightType(Visibility.Visible);
                    }
                }
                return RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
            }
        }

        /// <summary>
        /// Permet de savoir si on doit activer la saisie de période
        /// </summary>
        [DependOn("ImpressionTPVCritereFiltre.DateDebut")]
        [DependOn("ImpressionTPVCritereFiltre.DateFin")]
        public RightType EditionConsolideeDroit
        {
            get
            {
                // The consolidated choice is editable when either date is missing or the range
                // spans at least a whole day. Example: start at midnight, end 23 hours later gives
                // Days 0, so the getter also resets TypeEditionZCaisse to Periode and returns
                // ReadEnable; 24 hours later gives Days 1 and ReadWriteEnable.
                if (this.ImpressionTPVCritereFiltre.DateDebut.HasValue)
                {
                    if (this.ImpressionTPVCritereFiltre.DateFin.HasValue)
                    {
                        var date = TimeSpan.FromTicks(this.ImpressionTPVCritereFiltre.DateFin.Value.Ticks - this.ImpressionTPVCritereFiltre.DateDebut.Value.Ticks);
                        if (date.Days > 0)
                        {
                            return RightType.ReadWriteEnable;
                        }
                        else
                        {
                            TypeEditionZCaisse = TPVCst.TypeEditionZCaisseEnum.Periode;
                            return RightType.ReadEnable;
                        }
                    }
                }
                return RightType.ReadWriteEnable;
            }
        }

        /// <summary>
        /// Permet de savoir si on doit afficher le bouton impression
        /// </summary>
        public Visibility ImprimerVisibility
        {
            get
            {
                // The print button is hidden for an X caisse and shown for every Z caisse type.
                if (TypeEdition == TPVCst.TypeEditionEnum.XCaisse)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Permet de savoir si on doit afficher l'ensemble des filtres Périodes
        /// </summary>
        public Visibility FiltreVisibility
        {
            get
            {
                // The period filters follow the same rule: hidden for an X caisse only.
                if (TypeEdition == TPVCst.TypeEditionEnum.XCaisse)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }
        /// <summary>
        /// Gets la visibilité de l'avertissement affiché lorsque l'on n'est pas sur un site central.
        /// </summary>
        public Visibility VisibiliteAvertissementSD
        {
            get
            {
                // The warning shows when the dossier is not on a central site.
                return BoolToVisibility(!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral);
            }
        }

        /// <summary>
        /// Gets ou set Visibility pour la période lookup.
        /// </summary>
        public Visibility VisibilitePeriode
        {
            get
            {
                return this.GetValue(VisibilitePeriodeProperty);
            }
            set
            {
                this.SetValue(VisibilitePeriodeProperty, value);
            }
        }

        /// <summary>
        /// Gets ou set Visibility pour la date lookup.
        /// </summary>
        public Visibility VisibiliteDate
        {
            get
            {
                return this.GetValue(VisibiliteDateProperty);
            }
            set
            {
                this.SetValue(VisibiliteDateProperty, value);
            }
        }

        /// <summary>
        /// Gets the SiteCaisseUIService.
        /// </summary>
        public Lanlavik.GC.GestionCom.TPV.SiteCaisseUIService SiteCaisseUIService
        {
            get
            {
                // Each read obtains the service through InstanceFor with its default description.
                return this.InstanceFor<SiteCaisseUIService>(SiteCaisseUIService.DefaultDescription);
            }
        }

        /// <summary>
        /// Gets the EntrepriseFacturanteUIService.
        /// </summary>
        public Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService EntrepriseFacturanteUIService
        {
            get
            {
                return this.InstanceFor<Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService>(Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService.DefaultDescription);
            }
        }

        /// <summary>
        /// Gets the JourneeCaisseUIService.
        /// </summary>
        public Lanlavik.GC.GestionCom.TPV.JourneeCaisseUIService JourneeCaisseUIService
        {
            get
            {
                return this.InstanceFor<JourneeCaisseUIService>(JourneeCaisseUIService.DefaultDescription);
            }
        }

        #endregion

        #region Properties and events

        /// <summary>
        /// Static descriptors shared by all instances: the property accessors above read and write
        /// through them, and the constructors attach the event handlers to them.
        /// </summary>
        public static readonly EntityInstanceProperty<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule> ImpressionTPVZCaisseUIViewInstance =
                    new EntityInstanceProperty<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule>();

        public static readonly EntityReferenceProperty<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, ImpressionTPVCritereFiltre, ImpressionTPVZCaisse.ImpressionTPVCritereFiltreView>
            ImpressionTPVCritereFiltreProperty = new EntityReferenceProperty<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, ImpressionTPVCritereFiltre, ImpressionTPVZCaisse.ImpressionTPVCritereFiltreView>("ImpressionTPVCritereFiltre");

        public static readonly EntityValueProperty<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, TPVCst.FormatEditionTPVEnum> FormatEditionTPVProperty =
                    new EntityValueProperty<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, TPVCst.FormatEditionTPVEnum>("FormatEditionTPV");

        public static readonly ViewValueProperty<ImpressionTPVZCaisseModule, TPVCst.TypeEditionZCaisseEnum> TypeEditionZCaisseProperty =
                    new ViewValueProperty<ImpressionTPVZCaisseModule, TPVCst.TypeEditionZCaisseEnum>("TypeEditionZCaisse");

        public static readonly EntityValueProperty<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, TPVCst.TypeEditionEnum> TypeEditionProperty =
                    new EntityValueProperty<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, TPVCst.TypeEditionEnum>("TypeEdition");

        public static readonly ViewValueProperty<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, Guid> SiteIdProperty =
                    new ViewValueProperty<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, Guid>("SiteId");

        public static readonly ViewValueProperty<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, Boolean> ExisteCaisseProperty =
                    new ViewValueProperty<ImpressionTPVZCaisseUI, ImpressionTPVZCaisseModule, Boolean>("ExisteCaisse");

        /// <summary>
        /// Binds ImprimerCommand to the static ImprimerCommandProperty_Execute.
        /// </summary>
        public static readonly ViewCommandProperty<ImpressionTPVZCaisseModule> ImprimerCommandProperty
            = new ViewCommandProperty<ImpressionTPVZCaisseModule>("ImprimerCommand", ImprimerCommandProperty_Execute);
        public static readonly ViewValueProperty<ImpressionTPVZCaisseModule,
                DateTime> MoisAnneeProperty =
                    new ViewValueProperty<ImpressionTPVZCaisseModule, DateTime>("MoisAnnee");

        public static readonly ViewValueProperty<ImpressionTPVZCaisseModule,
                RightType> ZcaisseMensuelRightTypeProperty =
                    new ViewValueProperty<ImpressionTPVZCaisseModule, RightType>("ZcaisseMensuelRightType");

        /// <summary>
        /// The mono-select site lookup starts hidden unless set otherwise.
        /// </summary>
        public static readonly ViewValueProperty<ImpressionTPVZCaisseModule,
                Visibility> LookupSiteMonoSelectVisibiliteProperty =
                    new ViewValueProperty<ImpressionTPVZCaisseModule, Visibility>("LookupSiteMonoSelectVisibilite", Visibility.Collapsed);

        /// <summary>
        /// Period picker hidden and date range visible by default, matching the Periode type set at
        /// initialization.
        /// </summary>
        public static readonly ViewValueProperty<ImpressionTPVZCaisseModule,
                Visibility> VisibilitePeriodeProperty =
                    new ViewValueProperty<ImpressionTPVZCaisseModule, Visibility>("VisibilitePeriode", Visibility.Collapsed);

        public static readonly ViewValueProperty<ImpressionTPVZCaisseModule,
                Visibility> VisibiliteDateProperty =
                    new ViewValueProperty<ImpressionTPVZCaisseModule, Visibility>("VisibiliteDate", Visibility.Visible);

        #endregion Properties and events
    }
}
