/*
 * Adds SQL fragments for one requested stock-report field at a time to builders owned by the
 * caller: a join, a selected column, a GROUP BY term and usually an ORDER BY term. Each of the
 * five methods handles a fixed set of NomChampAvanceEnum values and returns false for any other
 * value. The methods share per-field Select, GroupBy and OrderBy flags held in
 * StockResultatChampRequete, so each clause gets a field at most once across calls. They also
 * share two ref separator strings that switch to a comma after the first GROUP BY or ORDER BY
 * term. The client block also adds SQL parameters to the command it is given.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class ImpressionStockDAL
    {
        /// <summary>
        /// Construit le bloc sur les sociétés/dépôts pour la requête remplissant la table intermédiaire
        /// </summary>
        private static bool ConstruireReqResultatStockBloc0(NomChampAvanceEnum champAvance,
                                                                StockResultatJointure stockResultatJointure,
                                                                StockResultatChampRequete stockResultatChampRequete,
                                                                StringBuilder requeteSelect,
                                                                StringBuilder reqJointure,
                                                                StringBuilder requeteGroupBy,
                                                                ref string virguleGroupBy,
                                                                StringBuilder requeteOrderBy,
                                                                ref string virguleOrderBy)
        {
            // Each case follows the same sequence: append the join, then add the select column,
            // GROUP BY term and ORDER BY term, each only if that field's flag is still false. The
            // flag is then set so later calls skip it. Requesting SocieteCode twice therefore
            // re-appends only the join on the second call. The select, group and order builders
            // stay unchanged.
            switch (champAvance)
            {
                // Company code: the SOC alias comes from the society join appended just below.
                case NomChampAvanceEnum.SocieteCode:
                    // The join text comes from StockResultatJointure and depends on the shared
                    // stockResultatJointure object. This method appends whatever it returns on
                    // every call, with no flag check of its own.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureSociete(stockResultatJointure));
                    // The Select flag is stored on the shared StockResultatChampRequete, so the
                    // column appears once even if another call requested this field earlier.
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.SocieteCode).Select)
                    {
                        // Every select column starts with a comma, so requeteSelect must already
                        // hold at least one column before any block adds to it.
                        requeteSelect.AppendLine(", SOC.Code As SocieteCode ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.SocieteCode).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.SocieteCode).GroupBy) 
                    {
                        // The separator is written before the term and only then set to a comma.
                        // If the caller starts with no separator, the first term comes out as
                        // "SOC.Code " and a following one as ",DP.Code ", which gives a valid
                        // list.
                        requeteGroupBy.AppendLine(virguleGroupBy + "SOC.Code ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.SocieteCode).GroupBy = true;
                    }
                    // The ORDER BY list uses its own separator and flag, independent of GROUP BY,
                    // because a field can be sorted on without being the first grouped term.
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.SocieteCode).OrderBy) 
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "SOC.Code ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.SocieteCode).OrderBy = true;
                    }
                    // True tells the caller the field belonged to this block and its fragments
                    // were appended.
                    return true;
                case NomChampAvanceEnum.SocieteLib:
                    // Company name uses the same society join as company code. Requesting both
                    // appends that join text twice, and any deduplication is up to
                    // StockResultatJointure.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureSociete(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.SocieteLib).Select) 
                    {
                        requeteSelect.AppendLine(", SOC.RaisonSociale As SocieteLib ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.SocieteLib).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.SocieteLib).GroupBy)
                    {
                        // The grouped expression matches the selected one exactly, because a
                        // non-aggregated column in the SELECT of a grouped query must appear in
                        // GROUP BY.
                        requeteGroupBy.AppendLine(virguleGroupBy + "SOC.RaisonSociale ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.SocieteLib).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.SocieteLib).OrderBy) 
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "SOC.RaisonSociale ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.SocieteLib).OrderBy = true;
                    }
                    return true;
                // Depot fields read from the DP alias, which comes from the depot join rather than
                // the society join.
                case NomChampAvanceEnum.DepotCode:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureDepot(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotCode).Select) 
                    {
                        requeteSelect.AppendLine(", DP.Code As DepotCode ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotCode).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotCode).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "DP.Code ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotCode).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotCode).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "DP.Code ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotCode).OrderBy = true;
                    }
                    return true;
                case NomChampAvanceEnum.DepotLib:
                    // Depot name uses the same depot join as depot code, with the column DP.Nom.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureDepot(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotLib).Select)
                    {
                        requeteSelect.AppendLine(", DP.Nom As DepotLib ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotLib).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotLib).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "DP.Nom ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotLib).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotLib).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "DP.Nom ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotLib).OrderBy = true;
                    }
                    return true;
                // Any field outside this block returns false with all builders and flags left
                // unchanged.
                default:
                    return false;
            }

        }
        
        /// <summary>
        /// Construit le bloc sur les conditionnements/millésimes pour la requête remplissant la table intermédiaire
        /// </summary>
        private static bool ConstruireReqResultatStockBloc1(NomChampAvanceEnum champAvance,
                                                                StockResultatJointure stockResultatJointure,
                                                                StockResultatChampRequete stockResultatChampRequete,
                                                                StringBuilder requeteSelect,
                                                                StringBuilder reqJointure,
                                                                StringBuilder requeteGroupBy,
                                                                ref string virguleGroupBy,
                                                                StringBuilder requeteOrderBy,
                                                                ref string virguleOrderBy)
        {
            // Packaging and vintage fields use the same flag-guarded sequence as the company/depot
            // block, but not every case here adds an ORDER BY term.
            switch (champAvance)
            {
                case NomChampAvanceEnum.CondiCode:
                    // The CONDI alias comes from the packaging-product join appended here.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureCondiProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiCode).Select)
                    {
                        requeteSelect.AppendLine(", CONDI.Code As CondiCode ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiCode).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiCode).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "CONDI.Code  ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiCode).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiCode).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "CONDI.Code  ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiCode).OrderBy = true;
                    }
                    return true;
                case NomChampAvanceEnum.CondiLib:
                    // The packaging label is the short label column, selected, grouped and sorted
                    // under the alias CondiLib.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureCondiProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiLib).Select)
                    {
                        requeteSelect.AppendLine(", CONDI.LibelleCourt As CondiLib ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiLib).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiLib).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "CONDI.LibelleCourt  ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiLib).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiLib).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "CONDI.LibelleCourt  ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiLib).OrderBy = true;
                    }
                    return true;
                // The vintage identifier is selected and grouped but never added to ORDER BY. Its
                // OrderBy flag is neither read nor set here.
                case NomChampAvanceEnum.MillesimeId:
                    // The vintage join is appended even though the column itself is read from
                    // STCTE rather than from the MI alias.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureMillesime(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.MillesimeId).Select)
                    {
                        // No alias is given, so the result column keeps the source name
                        // MillesimeId.
                        requeteSelect.AppendLine(", STCTE.MillesimeId "); 
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.MillesimeId).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.MillesimeId).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "STCTE.MillesimeId ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.MillesimeId).GroupBy = true;
                    }
                    return true;
                case NomChampAvanceEnum.MillesimeCode:
                    // The vintage code reads MI.Code, which needs the same vintage join as the
                    // identifier case.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureMillesime(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.MillesimeCode).Select)
                    {
                        requeteSelect.AppendLine(", MI.Code  As MillesimeCode ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.MillesimeCode).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.MillesimeCode).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "MI.Code ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.MillesimeCode).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.MillesimeCode).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "MI.Code ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.MillesimeCode).OrderBy = true;
                    }
                    return true;
                // Returns false for fields outside this block, with nothing appended.
                default:
                    return false;
            }
        }

       
        /// <summary>
        /// Construit le bloc sur les états fiscaux/détentions de droit/natures de mouvement pour la requête remplissant la table intermédiaire
        /// </summary>
        private static bool ConstruireReqResultatStockBloc2(ParametreRequeteChampStockAvance parametreRequeteChampStockAvance,
                                                                StockResultatJointure stockResultatJointure,
                                                                StockResultatChampRequete stockResultatChampRequete,
                                                                StringBuilder requeteSelect,
                                                                StringBuilder reqJointure,
                                                                StringBuilder requeteGroupBy,
                                                                ref string virguleGroupBy,
                                                                StringBuilder requeteOrderBy,
                                                                ref string virguleOrderBy)
        {
            // This block switches on the field held inside ParametreRequeteChampStockAvance,
            // because the fiscal-state join also needs the print options carried by that object.
            switch (parametreRequeteChampStockAvance.ChampAvance)
            {
                case NomChampAvanceEnum.EtatFiscLib:
                    // GererEtatFiscalReel is passed to the join builder, so the join text can
                    // differ by option. The column expressions below always use the FISC alias
                    // either way.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureEtatFiscalLoge(stockResultatJointure, parametreRequeteChampStockAvance.OptionsImpression.GererEtatFiscalReel));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscLib).Select)
                    {
                        // The label is computed by the SQL function Commun.RenvoyerLibelle from a
                        // resource id plus @PAYSID and @LANGUEID. Those parameters are not added
                        // by this method, so the command must already carry them.
                        requeteSelect.AppendLine(", Commun.RenvoyerLibelle(FISC.ResourceId, @PAYSID, @LANGUEID) as EtatFiscLib ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscLib).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscLib).GroupBy)
                    {
                        // The GROUP BY repeats the full function call rather than the alias, since
                        // the select alias cannot be referenced in GROUP BY.
                        requeteGroupBy.AppendLine(virguleGroupBy + "Commun.RenvoyerLibelle(FISC.ResourceId, @PAYSID, @LANGUEID) ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscLib).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscLib).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "Commun.RenvoyerLibelle(FISC.ResourceId, @PAYSID, @LANGUEID) ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscLib).OrderBy = true;
                    }
                    return true;
                // Fiscal state id: the select alias is EtatFiscId, not the enum name. Like the
                // vintage id, it is grouped but never sorted on.
                case NomChampAvanceEnum.EtatFiscIdMvt:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureEtatFiscalLoge(stockResultatJointure, parametreRequeteChampStockAvance.OptionsImpression.GererEtatFiscalReel));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscIdMvt).Select)
                    {
                        requeteSelect.AppendLine(", FISC.Id as EtatFiscId ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscIdMvt).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscIdMvt).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "FISC.Id ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscIdMvt).GroupBy = true;
                    }
                    return true;
                // Right-holding label: same function-call pattern, using the DET alias from the
                // detention-right join.
                case NomChampAvanceEnum.DetDroitLib:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureDetentionDroit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DetDroitLib).Select)
                    {
                        requeteSelect.AppendLine(", Commun.RenvoyerLibelle(DET.ResourceId, @PAYSID, @LANGUEID) as DetDroitLib ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DetDroitLib).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DetDroitLib).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "Commun.RenvoyerLibelle(DET.ResourceId, @PAYSID, @LANGUEID) ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DetDroitLib).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DetDroitLib).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "Commun.RenvoyerLibelle(DET.ResourceId, @PAYSID, @LANGUEID) ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DetDroitLib).OrderBy = true;
                    }
                    return true;
                // Movement-nature label: same pattern, using the NAT alias from the
                // movement-nature join.
                case NomChampAvanceEnum.NatureMvtLibMvt:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureNatureMvt(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureMvtLibMvt).Select)
                    {
                        requeteSelect.AppendLine(", Commun.RenvoyerLibelle(NAT.ResourceId, @PAYSID, @LANGUEID) as NatureMvtLibMvt ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureMvtLibMvt).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureMvtLibMvt).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "Commun.RenvoyerLibelle(NAT.ResourceId, @PAYSID, @LANGUEID) ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureMvtLibMvt).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureMvtLibMvt).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "Commun.RenvoyerLibelle(NAT.ResourceId, @PAYSID, @LANGUEID) ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureMvtLibMvt).OrderBy = true;
                    }
                    return true;
                // Returns false for fields outside this block, with nothing appended.
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Construit le bloc sur les clients pour la requête remplissant la table intermédiaire
        /// </summary>
        private static bool ConstruireReqResultatStockBloc3(ParametreRequeteChampStockAvance parametreRequeteChampStockAvance,
                                                                StockResultatJointure stockResultatJointure,
                                                                StockResultatChampRequete stockResultatChampRequete,
                                                                StringBuilder requeteSelect,
                                                                StringBuilder reqJointure,
                                                                StringBuilder requeteGroupBy,
                                                                ref string virguleGroupBy,
                                                                StringBuilder requeteOrderBy,
                                                                ref string virguleOrderBy)
        {
            // Client fields are read only for movements whose nature equals the sales-document
            // code. This block adds that code as a SQL parameter on the command before building a
            // CASE expression around it.
            switch (parametreRequeteChampStockAvance.ChampAvance)
            {
                case NomChampAvanceEnum.ClientCode:
                    // The TIERS alias used in the CASE below comes from this third-party join.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureTiers(stockResultatJointure));
                    // The parameter name is the movement-nature parameter name, an underscore and
                    // the sales-document code. The same name is used in both client cases.
                    string qp = ParametresSQLStock.MvtStockNatures.MvtStockNatureId.ParameterName + "_" + StockCst.MvtStockNatureCode.DocVente;
                    // The parameter is added on every call, before and independently of the flag
                    // checks. What happens when the command already holds that name is decided by
                    // SQLParameterHelper.
                    SQLParameterHelper.SqlParameterAjouter(qp, StockCst.MvtStockNatureCode.DocVente, parametreRequeteChampStockAvance.SqlCommand);
                    // For rows of any other movement nature, the CASE has no ELSE and yields NULL.
                    // Those rows then group together under a NULL client code.
                    string req = " CASE WHEN D.MvtStockNatureId = " + qp + " THEN TIERS.Code END ";
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientCode).Select)
                    {
                        // The whole CASE expression is selected under the alias ClientCode.
                        requeteSelect.AppendLine(", " + req + " AS ClientCode ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientCode).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientCode).GroupBy)
                    {
                        // The CASE expression is repeated verbatim in GROUP BY, as the grouping
                        // rule requires for a computed select column.
                        requeteGroupBy.AppendLine(virguleGroupBy + req);
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientCode).GroupBy = true;
                    }
                    // The client code is sorted on only if the supplier code is not already in
                    // ORDER BY. If FournisseurCode was sorted first, ClientCode is selected and
                    // grouped but not sorted, and its OrderBy flag stays false.
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientCode).OrderBy && !stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurCode).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + req);
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientCode).OrderBy = true;
                    }
                    return true;
                case NomChampAvanceEnum.ClientNom:
                    // The name needs the third-party description join, which supplies the PP, PPD
                    // and ETD aliases used below, rather than the plain third-party join.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureTiersDescription(stockResultatJointure));
                    // The same movement-nature parameter name and value as the client-code case
                    // are built and added again here.
                    string qpClientNom = ParametresSQLStock.MvtStockNatures.MvtStockNatureId.ParameterName + "_" + StockCst.MvtStockNatureCode.DocVente;
                    SQLParameterHelper.SqlParameterAjouter(qpClientNom, StockCst.MvtStockNatureCode.DocVente, parametreRequeteChampStockAvance.SqlCommand);

                    // A second parameter carries the literal company-type value compared against
                    // ETD.TypeEntreprise. Using a parameter keeps that value out of the SQL text.
                    string qpTypeEntreprise = "@TypeEntrepriseId_SO";
                    SQLParameterHelper.SqlParameterAjouter(qpTypeEntreprise, "SO", parametreRequeteChampStockAvance.SqlCommand);

                    // Outside sales-document rows the result is NULL. Inside them, the name is
                    // chosen in order: PPD.NomUsage when a PP row exists, then ETD.Denomination
                    // when the company type matches the parameter, otherwise ETD.Nom.
                    string reqClientNom = " CASE WHEN D.MvtStockNatureId = " + qpClientNom + " THEN " +
                            " CASE " +
                                " WHEN PP.TiersId IS NOT NULL THEN PPD.NomUsage " +
                                " WHEN ETD.TypeEntreprise = " + qpTypeEntreprise + " THEN ETD.Denomination " +
                                " ELSE ETD.Nom " +
                             " END " +
                          " END ";
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientNom).Select)
                    {
                        // The nested CASE is selected under the alias ClientNom.
                        requeteSelect.AppendLine(", " + reqClientNom + " AS ClientNom ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientNom).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientNom).GroupBy)
                    {
                        // The nested CASE is repeated verbatim in GROUP BY, as for the client
                        // code.
                        requeteGroupBy.AppendLine(virguleGroupBy + reqClientNom);
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientNom).GroupBy = true;
                    }
                    // As with the client code, sorting on the client name is skipped once the
                    // supplier name is already in ORDER BY.
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientNom).OrderBy && !stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurNom).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + reqClientNom);
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientNom).OrderBy = true;
                    }
                    return true;

                // Returns false for fields outside this block. No parameters are added in that
                // case.
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Construit le bloc sur les caractères produits pour la requête remplissant la table intermédiaire
        /// </summary>
        private static bool ConstruireReqResultatStockBloc4(NomChampAvanceEnum champAvance,
                                                                StockResultatJointure stockResultatJointure,
                                                                StockResultatChampRequete stockResultatChampRequete,
                                                                StringBuilder requeteSelect,
                                                                StringBuilder reqJointure,
                                                                StringBuilder requeteGroupBy,
                                                                ref string virguleGroupBy,
                                                                StringBuilder requeteOrderBy,
                                                                ref string virguleOrderBy)
        {
            // The three product characteristic fields differ only in the column read from the P
            // alias: Car1, Car2 or Car3.
            switch (champAvance)
            {

                case NomChampAvanceEnum.Car1Code:
                    // Each characteristic case appends the product join, so requesting several
                    // characteristics appends that join text once per call.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car1Code).Select)
                    {
                        // The column is selected under an alias ending in Code, for example P.Car1
                        // As Car1Code.
                        requeteSelect.AppendLine(", P.Car1 As Car1Code ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car1Code).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car1Code).GroupBy)
                    {
                        // GROUP BY and ORDER BY use the raw column, so the shared separators
                        // advance exactly as in the other blocks.
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.Car1 ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car1Code).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car1Code).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "P.Car1 ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car1Code).OrderBy = true;
                    }
                    return true;
                // Second characteristic: same sequence with P.Car2 and its own three flags.
                case NomChampAvanceEnum.Car2Code:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car2Code).Select)
                    {
                        requeteSelect.AppendLine(", P.Car2 As Car2Code ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car2Code).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car2Code).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.Car2 ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car2Code).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car2Code).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "P.Car2 ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car2Code).OrderBy = true;
                    }
                    return true;
                // Third characteristic: same sequence with P.Car3 and its own three flags.
                case NomChampAvanceEnum.Car3Code:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car3Code).Select)
                    {
                        requeteSelect.AppendLine(", P.Car3 As Car3Code ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car3Code).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car3Code).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.Car3 ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car3Code).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car3Code).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "P.Car3 ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car3Code).OrderBy = true;
                    }
                    return true;
                // Returns false for fields outside this block, with all builders, separators and
                // flags unchanged.
                default:
                    return false;
            }
        }

    }

    
}
