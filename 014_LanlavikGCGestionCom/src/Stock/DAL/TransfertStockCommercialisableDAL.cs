/*
 * Selects lots of non-commercialisable wine and alcohol stock that have become commercialisable by
 * a reference date, then stores, reads and purges the history of the transfers made from them.
 * PreparerRequeteStockCommercialisable fills a table variable of the chosen VinAlc families and
 * appends the aggregated stock query from PreparerRequeteVuProduitStock. That shared query serves
 * both an existence check (first row only) and a full load split by conditioning, vintage, duty
 * and tax state. The reservation method runs a similar selection as an UPDATE that writes no new
 * value and returns the raw stock rows. The history methods write a transfer header and then its
 * details, read headers after a date together with their details, and delete or count headers up
 * to a cutoff date. Each opened session is completed only while its BusinessResult is still
 * successful.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Progiciel.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Holds no state; the domain is read from GCService.RenvoyerDomaine() on each call rather than
    /// cached, so every query is scoped to whatever domain is current at that moment.
    /// </summary>
    internal static class TransfertStockCommercialisableDAL
    {

        /// <summary>
        /// Preparer la requete du stock commercialisable
        /// </summary>
        /// <param name="command">commande</param>
        /// <param name="listeVinAlc">liste des vin alc</param>
        /// <param name="dtReference">date de reference</param>
        /// <param name="estVerificationExistence">si c'est une verification, il faut renvoyer le premier enregistrement</param>
        /// <param name="estChargementInfosSupplementaires">si la requete pour charger les infos supplementaires: Identifiant des produits, lots, millésimes, detention droit, etat fiscal du stock suraplura</param>
        private static void PreparerRequeteStockCommercialisable(DataAccessCommand command, List<VinAlc> listeVinAlc, DateTime dtReference, bool estVerificationExistence, bool estChargementInfosSupplementaires)
        {
            // The command text is one batch of two statements: the first fills @VinAlcTemp, the
            // second reads the stock and joins that table, so the order of the two parts must stay
            // as built here.
            var builder = new StringBuilder();

            //Creation de la liste de vinAlc
            var param = new DataAccessTableParameterDomainGuid("LISTEVINALCID");
            // Each VinAlc becomes a (domain, id) row of the LISTEVINALCID table parameter; the
            // list is expected to hold each VinAlc once, because a repeated id repeats its
            // @VinAlcTemp rows and multiplies the summed quantities.
            foreach (var vinAlc in listeVinAlc)
            {
                param.AddLine(GCService.RenvoyerDomaine(), vinAlc.Id);
            }

            builder.AppendLine("/* liste vinalc */");
            // @VinAlcTemp holds one row per pair of selected VinAlc and product family linked to
            // it, carrying the VinAlc's month delay so the stock query can read it per family; a
            // VinAlc with no FamPdt adds no row, so none of its stock can be selected.
            builder.AppendLine("DECLARE @VinAlcTemp TABLE(DomaineId int, VinAlcId uniqueidentifier, NbMoisCommercialisation int, famPdtId uniqueIdentifier) ;");
            builder.AppendLine("INSERT INTO @VinAlcTemp(DomaineId, VinAlcId, NbMoisCommercialisation, famPdtId)");
            builder.AppendLine("SELECT VinAlc.DomaineId,  VinAlc.Id, VinAlc.NbMoisAvantCommercialisation, FamPdt.Id");
            builder.AppendLine("FROM GCComptaMat.VinAlc");
            builder.AppendLine("INNER JOIN @LISTEVINALCID ListeVinAlcId ON ListeVinAlcId.DomainId = VinAlc.DomaineId AND ListeVinAlcId.[Value] = VinAlc.Id");
            builder.AppendLine("INNER JOIN GCGestCom.FamPdt ON FamPdt.DomaineId = VinAlc.DomaineId AND FamPdt.VinAlcId = VinAlc.Id");
            builder.AppendLine("WHERE VinAlc.DomaineId = @DOMAINEID;");

            builder.AppendLine("/* Cumul du stock */");
            // TOP 1 has no ORDER BY, so the row returned is arbitrary; only whether a row exists
            // matters to the existence check.
            if (estVerificationExistence)
            {
                builder.Append("select TOP 1 ");
            }
            else
            {
                builder.Append("select ");
            }
            // The appended text begins at the column list, so it needs this "select " or "select
            // TOP 1 " prefix in front of it.
            builder.Append(PreparerRequeteVuProduitStock(estChargementInfosSupplementaires));

            command.CommandText = builder.ToString();
            // All five parameters named in the batch are bound here: the domain, the VinAlc table,
            // the reference date compared with each lot's availability date, the
            // non-commercialisable type code and the compta matière month delay read from the
            // cellar register parameters.
            command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam(param);
            command.SetParam("@DtJour", dtReference);
            command.SetParam("@TypeCommercialisation_NonCom", EnumHelper.GetNumericValue(TypeCommercialisationEnum.NonCommercialisable));
            command.SetParam("@Delai15MoisComptaMat", ParametreCst.ParametreRegistreCave.Delai15MoisInscriptionCommercialisableComptaMat);
        }

        /// <summary>
        /// preparation de la requete pour le stock commercialisable
        /// </summary>
        /// <param name="estChargementInfosSupplementaires">si la requete pour charger les infos supplementaires: Identifiant des produits, lots, millésimes, detention droit, etat fiscal du stock suraplura</param>
        /// <returns>requete</returns>
        private static string PreparerRequeteVuProduitStock(bool estChargementInfosSupplementaires)
        {
            // Returns the query text from the column list onward, without the SELECT keyword; it
            // joins @VinAlcTemp, so the caller must declare and fill that table earlier in the
            // same batch.
            var build = new StringBuilder();

            //Cumul du stock
            build.AppendLine("P.Id As ProduitId, Lot.Id As LotId, SUM(S.QuantitePhysique) As QuantitePhysique");
            // With the extra columns, rows are further split by conditioning, vintage, duty
            // detention and tax state, so one product and lot pair may give several rows whose
            // quantities add up to the plain per-lot sum.
            if (estChargementInfosSupplementaires)
            {
                build.AppendLine(", S.CondiProduitId AS CondiProduitId, S.MillesimeId as MillesimeId, S.DetentionDroitId AS DetentionDroitId, S.EtatFiscalLogeId AS EtatFiscalLogeId ");
            }
            // The stock is read from the VueProduitStock view, not the Stock table, so the
            // selection reflects whatever the view exposes as physical quantity.
            build.AppendLine("FROM GCGestCom.VueProduitStock S");
            build.AppendLine("INNER JOIN GCGestCom.Produit P on P.DomaineId = S.DomaineId AND P.Id = S.ProduitId");
            build.AppendLine("INNER JOIN GCGestCom.FamPdt F on F.DomaineId = P.DomaineId AND F.Id = P.FamPdtId");
            build.AppendLine("INNER JOIN @VinAlcTemp VinAlcTemp ON VinAlcTemp.DomaineId = F.DomaineId AND VinAlcTemp.famPdtId = F.Id");
            build.AppendLine("INNER JOIN GCGestCom.Lot ON Lot.DomaineId = S.DomaineId AND Lot.Id = S.LotId");
            // This inner join drops stock rows whose CondiProduitId matches no product, null
            // included, so unconditioned stock is never counted.
            build.AppendLine("INNER JOIN GCGestCom.Produit CONDI on CONDI.DomaineId = S.DomaineId AND CONDI.Id = S.CondiProduitId");

            //Condition
            build.AppendLine("WHERE S.DomaineId = @DOMAINEID AND S.QuantitePhysique <> 0");

            //Vin non commercialisable
            build.AppendLine("AND Lot.TypeCommercialisationId = @TypeCommercialisation_NonCom");
            // The brackets keep the OR inside the filter: without them, any lot passing the second
            // date test would be selected whatever its domain or commercialisation type.
            build.AppendLine("AND (");

            //Dates de tirage qui sont considérées commercialisables pour la compta matière
            build.AppendLine("(DATEADD(DAY, 1, DATEADD(MONTH, @Delai15MoisComptaMat, Lot.DtTirage)) <= @DtJour AND Lot.EstInscritComptaMatCommercialisation = 0)");

            // The first branch also requires that the lot is not yet registered as
            // commercialisable in compta matière; the second, driven by the family's own month
            // delay, applies whatever that flag holds.
            build.AppendLine("OR");

            // Dates de tirage qui sont considérées commercialisables pour la gestion commerciale : délai commercialisation + 1 jour
            build.AppendLine("(DATEADD(DAY, 1, DATEADD(MONTH, VinAlcTemp.NbMoisCommercialisation, Lot.DtTirage)) <= @DtJour)");
            // Both branches add months to the bottling date and then one day: a lot bottled on the
            // 10th with a 6-month delay qualifies once the reference date reaches the 11th six
            // months later; DATEADD clamps to month end, so a 31st plus one month into a 30-day
            // month gives the 30th, then the 1st. A null bottling date makes both tests unknown,
            // so that lot is never selected.
            build.AppendLine(")");

            //group by
            build.AppendLine("GROUP BY P.Id, Lot.Id");

            //Group by des informations supplementaires
            if (estChargementInfosSupplementaires)
            {
                // These extra grouping columns must match the extra select columns added above,
                // since SQL Server rejects non-aggregated columns missing from GROUP BY.
                build.AppendLine(", S.CondiProduitId, S.MillesimeId, S.DetentionDroitId, S.EtatFiscalLogeId ");
            }

            return build.ToString();
        }
        
        /// <summary>
        /// Permet de savoir s'il existe une ligne stock non commercialisable a transferer a la base de donnee
        /// </summary>
        /// <param name="listeVinAlc">liste des vin alc</param>
        /// <param name="dtReference">Date de reference</param>
        /// <returns>Oui s'il existe du stock</returns>
        public static BusinessResult<bool> ExisteStockNonCommercialisableATransferer(List<VinAlc> listeVinAlc, DateTime dtReference)
        {
            // Value starts false, so an empty list reports no stock without opening a session or
            // touching the database.
            var res = new BusinessResult<bool>();
            res.Value = false;

            //on continue seulement s'il y a des vinAlc
            if (listeVinAlc.Count > 0)
            {
                using (var session = new GCDataAccessSession(res, typeof(MvtStockDAL)))
                {
                    using (var command = session.CreateSqlCommand(String.Empty))
                    {
                        // true, false asks for the first row only and no extra columns, which is
                        // all an existence check needs.
                        PreparerRequeteStockCommercialisable(command, listeVinAlc, dtReference, true, false);

                        using (var dr = command.ExecuteReader())
                        {
                            // Read returns true as soon as the query produced a row, and that is
                            // the answer; the row's values are never read.
                            res.Value = dr.Read();
                        }
                    }

                    // Complete is reached only while res records no failure; otherwise the session
                    // is disposed without it.
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Permet de recuperer les informaitons necessaires au transfert des stks commercialisable d'un stock non commercialisable
        /// </summary>
        public static BusinessResult<BasculementStockCommercialisable> DonnerStockNonCommercialisableATransferer(List<VinAlc> listeVinAlc, DateTime dtReference)
        {
            // Both collections are created up front, so callers get empty, non-null collections
            // when the list is empty or no lot qualifies.
            var res = new BusinessResult<BasculementStockCommercialisable>();
            res.Value = new BasculementStockCommercialisable()
            {
                ListeTransfertStockCommercialisableDetail = new List<TransfertStockCommercialisableDetail>(),
                ListeTransfertStockCommercDetailInfosSupplementaires = new Dictionary<System.Guid, TransfertStockCommercDetailInfosSupplementaires>()
        };

            //on continue seulement s'il y a des vinAlc
            if (listeVinAlc.Count > 0)
            {
                using (var session = new GCDataAccessSession(res, typeof(MvtStockDAL)))
                {
                    using (var command = session.CreateSqlCommand(String.Empty))
                    {
                        // false, true returns every qualifying row, split by the extra
                        // identification columns read below.
                        PreparerRequeteStockCommercialisable(command, listeVinAlc, dtReference, false, true);


                        //Construction de la liste du stock commercialisable
                        using (var dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                var lineDetail = new TransfertStockCommercialisableDetail();
                                // The rules object initialises the detail before the reader values
                                // overwrite product, origin lot, destination and quantity;
                                // whatever Id the detail carries after initialisation becomes the
                                // dictionary key below.
                                TransfertStockCommercialisableRules.InitialiserTransfertStockCommercialisableDetail(lineDetail);

                                lineDetail.ProduitId = dr.GetGuidValue("ProduitId");
                                lineDetail.LotTirageOrigineId = dr.GetGuidValue("LotId");
                                // No destination lot exists yet when the stock is listed;
                                // Guid.Empty marks it as unassigned and is saved as NULL by
                                // RenseignerParametresTransfertStockCommercialisableDetail.
                                lineDetail.LotCommercialisableDestinationId = System.Guid.Empty;
                                // The summed quantity, defaulting to 0 when null, is rounded with
                                // the Floor kind to zero decimals, so a sum of 12.7 is expected to
                                // give 12 and any fractional part stays in the
                                // non-commercialisable lot.
                                lineDetail.Quantite = Math.Round(Math.RoundKind.Floor, dr.GetValue<double>("QuantitePhysique", 0d), 0);

                                res.Value.ListeTransfertStockCommercialisableDetail.Add(lineDetail);

                                //Chargement des informations supplementaires pour une identification complete du stock
                                var lineDetailsInfos = new TransfertStockCommercDetailInfosSupplementaires()
                                {
                                    ConditionnementId = dr.GetGuidValue("CondiProduitId"),
                                    MillesimeId = dr.GetGuidValue("MillesimeId"),
                                    DetentionDroitId = dr.GetStringValue("DetentionDroitId"),
                                    EtatFiscalLogeId = dr.GetStringValue("EtatFiscalLogeId")
                                };

                                // The extra identification is kept in a dictionary keyed by the
                                // detail's Id; Dictionary.Add throws on a repeated key, so each
                                // detail needs a distinct Id by this point.
                                res.Value.ListeTransfertStockCommercDetailInfosSupplementaires.Add(lineDetail.Id, lineDetailsInfos);
                            }
                        }
                    }

                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Permet de reserver le stock non commercialisable stocke en base de donnees
        /// </summary>
        /// <param name="listeVinAlcId">Liste des identifiants de vin alc</param>
        /// <param name="dtReference">Date de reference pour le rechargement</param>
        /// <param name="estReenrestReenregistrementTransfertSuiteInventaireegistrement">Oui s'il s'agit d'une phase REENREGISTREMENT</param>
        public static BusinessResult<List<Stock>> ReservertockNonCommercialisableATransferer(List<VinAlc> listeVinAlcId, DateTime dtReference, bool estReenrestReenregistrementTransfertSuiteInventaireegistrement)
        {
            // There is no empty-list shortcut here: with no VinAlc, @VinAlcTemp stays empty, the
            // UPDATE matches nothing and an empty list is returned.
            var res = new BusinessResult<List<Stock>>();
            res.Value = new List<Stock>();

            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(StockDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(String.Empty))
                {

                    DataAccessTableParameterDomainGuid param = new DataAccessTableParameterDomainGuid("LISTEVINALCID");
                    foreach (VinAlc vinAlc in listeVinAlcId)
                    {
                        param.AddLine(GCService.RenvoyerDomaine(), vinAlc.Id);
                    }

                    var builder = new StringBuilder();

                    builder.AppendLine("/* récupèration des informations nécessaires et suffisantes des familles de vin et alcool qui nous intéresse*/");
                    // Same table variable as in PreparerRequeteStockCommercialisable, one row per
                    // pair of VinAlc and linked product family, carrying the month delay used by
                    // the date test below.
                    builder.AppendLine("DECLARE @VinAlcTemp TABLE(DomaineId int, VinAlcId uniqueidentifier, NbMoisCommercialisation int, famPdtId uniqueIdentifier)");
                    builder.AppendLine("INSERT INTO @VinAlcTemp(DomaineId, VinAlcId, NbMoisCommercialisation, famPdtId)");
                    builder.AppendLine("SELECT VinAlc.DomaineId,  VinAlc.Id, VinAlc.NbMoisAvantCommercialisation, FamPdt.Id ");
                    builder.AppendLine("FROM GCComptaMat.VinAlc");
                    builder.AppendLine("INNER JOIN @LISTEVINALCID ListeVinAlcId ON ListeVinAlcId.DomainId = VinAlc.DomaineId AND ListeVinAlcId.[Value] = VinAlc.Id");
                    builder.AppendLine("INNER JOIN GCGestCom.FamPdt ON FamPdt.DomaineId = VinAlc.DomaineId AND FamPdt.VinAlcId = VinAlc.Id");
                    builder.AppendLine("WHERE VinAlc.DomaineId = @DOMAINEID;");

                    // WHERE 1=2 copies no rows, only the column layout of GCGestCom.Stock, so
                    // OUTPUT INSERTED.* has a temp table with exactly matching columns to write
                    // into.
                    builder.AppendLine("SELECT * INTO #LigneMaj from GCGestCom.Stock  where 1=2;");

                    // Setting a column to itself changes no value, but the UPDATE still takes
                    // write locks on every matching stock row and, through OUTPUT, copies each of
                    // those rows in full into #LigneMaj.
                    builder.AppendLine("Update GCGestCom.Stock");
                    builder.AppendLine("Set QuantiteBRVente = QuantiteBRVente");
                    builder.AppendLine("OUTPUT INSERTED.* Into #LigneMaj ");
                    builder.AppendLine("FROM GCGestCom.Stock S");
                    builder.AppendLine("INNER JOIN GCGestCom.Produit P on P.DomaineId = S.DomaineId AND P.Id = S.ProduitId");
                    builder.AppendLine("INNER JOIN GCGestCom.FamPdt F on F.DomaineId = P.DomaineId AND F.Id = P.FamPdtId");
                    builder.AppendLine("INNER JOIN @VinAlcTemp VinAlcTemp ON VinAlcTemp.DomaineId = F.DomaineId AND VinAlcTemp.FamPdtId = F.Id");
                    builder.AppendLine("INNER JOIN GCGestCom.Lot ON Lot.DomaineId = S.DomaineId AND Lot.Id = S.LotId");
                    // Here the conditioning join goes through the product's CondiProduitId rather
                    // than the stock row's, so stock of products with no matching conditioning
                    // product is left out.
                    builder.AppendLine("INNER JOIN GCGestCom.Produit CONDI on CONDI.DomaineId = P.DomaineId AND CONDI.Id = P.CondiProduitId");

                    //Condition
                    builder.AppendLine("WHERE S.DomaineId = @DOMAINEID AND S.QuantitePhysique <> 0 ");

                    //Vin non commercialisable
                    builder.AppendLine("AND Lot.TypeCommercialisationId = @TYPECOMMERCIALISATION_NONCOM");
                    builder.AppendLine("AND(");

                    builder.AppendLine("/* Dates de tirage qui sont considérées commercialisables pour la compta matière */");
                    // In a re-registration phase the compta matière branch selects lots already
                    // registered as commercialisable (flag 1) instead of those not yet registered
                    // (flag 0); the commercial-delay branch below is the same in both phases.
                    if (!estReenrestReenregistrementTransfertSuiteInventaireegistrement)
                    {
                        builder.AppendLine("(DATEADD(DAY, 1, DATEADD(MONTH, @Delai15MoisComptaMat, Lot.DtTirage)) <= @DTREFERENCE AND Lot.EstInscritComptaMatCommercialisation = 0)");
                    }
                    else
                    {
                        builder.AppendLine("(DATEADD(DAY, 1, DATEADD(MONTH, @Delai15MoisComptaMat, Lot.DtTirage)) <= @DTREFERENCE AND Lot.EstInscritComptaMatCommercialisation = 1)");
                    }
                    builder.AppendLine("OR");

                    builder.AppendLine("/* Dates de tirage qui sont considérées commercialisables pour la gestion commerciale : délai commercialisation + 1 jour*/");
                    // Same month-plus-one-day rule as in PreparerRequeteVuProduitStock, compared
                    // here with @DTREFERENCE.
                    builder.AppendLine("(DATEADD(DAY, 1, DATEADD(MONTH, VinAlcTemp.NbMoisCommercialisation, Lot.DtTirage)) <= @DTREFERENCE)");
                    builder.AppendLine(")");

                    // Returns the rows captured by OUTPUT, one per updated stock line, which the
                    // reader below maps to Stock objects.
                    builder.AppendLine("SELECT * FROM #LigneMaj");

                    command.CommandText = builder.ToString();
                    command.SetParam(param);
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    // The non-commercialisable code comes from StockCst.TypeCommercialisation
                    // here, while the query builder above takes it from TypeCommercialisationEnum.
                    command.SetParam("@TYPECOMMERCIALISATION_NONCOM", EnumHelper.GetNumericValue(StockCst.TypeCommercialisation.NonCommercialisable));
                    command.SetParam("@Delai15MoisComptaMat", ParametreCst.ParametreRegistreCave.Delai15MoisInscriptionCommercialisableComptaMat);
                    command.SetParam("@DTREFERENCE", dtReference);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            var stock = new Stock();
                            stock.Id = dataReader.GetGuidValue("Id");
                            stock.SocieteId = dataReader.GetGuidValue("SocieteId");
                            stock.DepotId = dataReader.GetGuidValue("DepotId");
                            stock.ProduitId = dataReader.GetGuidValue("ProduitId");
                            stock.DetentionDroitId = dataReader.GetStringValue("DetentionDroitId");
                            stock.EtatFiscalLogeId = dataReader.GetStringValue("EtatFiscalLogeId");
                            stock.UniteStockId = dataReader.GetStringValue("UniteStockId");
                            stock.LotId = dataReader.GetGuidValue("LotId");
                            // Conditioning, vintage, cuvée and location are read as nullable
                            // Guids, so stock lines without them keep null rather than an empty
                            // Guid.
                            stock.CondiProduitId = dataReader.GetNullableValue<System.Guid>("CondiProduitId");
                            stock.MillesimeId = dataReader.GetNullableValue<System.Guid>("MillesimeId");
                            stock.CuveeId = dataReader.GetNullableValue<System.Guid>("CuveeId");
                            stock.EmplacementId = dataReader.GetNullableValue<System.Guid>("EmplacementId");
                            stock.QtPhysique = dataReader.GetValue<double>("QuantitePhysique");

                            res.Value.Add(stock);
                        }
                    }
                }

                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }

        /// <summary>
        /// Permet de sauver un transfert a la base de donnee
        /// </summary>
        /// <param name="transfert">Le transfert</param>
        /// <returns>Resultat de l'operation</returns>
        public static BusinessResult SauverTransfertStockCommercialisable(TransfertStockCommercialisable transfert)
        {
            // Writes the header row first, then one row per detail, each detail carrying the
            // header's Id as its TransfertStockCommercialisableId.
            var res = new BusinessResult();
            var query = "INSERT INTO GCGestCom.TransfertStockCommercialisable " +
                "(DomaineId, Id, MvtStockId, MvtComptaMatId, NrPiece, Dt, DtSysteme) " +
                "VALUES " +
                "(@DOMAINEID, @ID, @MVTSTOCKID, @MVTCOMPTAMATID, @NRPIECE, @DT, @DTSYSTEME) ";
            using (var session = new GCDataAccessSession(res, typeof(TransfertStockCommercialisableDAL)))
            {
                using (var cmd = session.CreateSqlCommand(query))
                {
                    RenseignerParametresTransfertStockCommercialisable(transfert, cmd);
                    cmd.ExecuteNonQuery();
                }

                // If the header insert failed, the method returns at once without calling Complete
                // and without inserting any detail.
                if (!res.IsSuccess)
                {
                    return res;
                }

                // Each detail is inserted through AjouterTransfertStockCommercialisableDetail,
                // which opens its own session, and its result is merged into res.
                foreach (var detail in transfert.ListeTransfertStockCommercialisableDetail)
                {
                    // The check runs before each insert, so after the first failed detail is
                    // merged the loop stops and later details are not attempted.
                    if (!res.IsSuccess)
                    {
                        break;
                    }

                    res.Merge(AjouterTransfertStockCommercialisableDetail(detail, transfert.Id));
                }

                // Complete is called only when the header and every attempted detail succeeded.
                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }

            return res;
        }

        /// <summary>
        /// Permet de recuperer la liste des transfert stock comercialisablé postérieur à la date renseignée (>>date)
        /// </summary>
        /// <param name="date">la date</param>
        /// <returns>Resultat de l'operation</returns>
        public static BusinessResult<IEnumerable<TransfertStockCommercialisable>> ChargerListeTransfertStockCommercialiablePostDate(DateTime date)
        {
            // Headers are collected in a dictionary keyed by Id so details read by the second
            // query can be attached to their header in a single pass.
            var res = new BusinessResult<IEnumerable<TransfertStockCommercialisable>>();
            var dicoTransfert = new Dictionary<Guid, TransfertStockCommercialisable>();

            int domaine = GCService.RenvoyerDomaine();
            // The table parameter is filled while the headers are read, one (domain, id) row per
            // header, and then feeds the detail query.
            var param = new DataAccessTableParameterDomainGuid("@TableDomaineEtEnteteId");

            var query = "SELECT Id, MvtStockId, MvtComptaMatId, NrPiece, Dt, DtSysteme " +
                "FROM GCGestCom.TransfertStockCommercialisable " +
                "WHERE DomaineId = @DOMAINID AND Dt > @DT";
            using (var session = new GCDataAccessSession(res, typeof(TransfertStockCommercialisableDAL)))
            {
                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("DOMAINID", domaine);
                    cmd.SetParam("DT", date);

                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var entete = ChargerTransfertStockCommercialisableDepuisDataReader(dr);
                            param.AddLine(domaine, entete.Id);

                            dicoTransfert.Add(entete.Id, entete);
                        }
                    }
                }

                // The detail query runs only if the header read succeeded; with no header, the
                // table parameter is empty and no detail is returned.
                if (res.IsSuccess)
                {
                    query = "SELECT TSD.TransfertStockCommercialisableId, TSD.Id, TSD.LotTirageOrigineId, TSD.ProduitId, TSD.LotCommercialisableDestinationId, TSD.Quantite " +
                                "FROM GCGestCom.TransfertStockCommercialisableDetail as TSD " +
                                "INNER JOIN @TableDomaineEtEnteteId AS TableDomaineEtEnteteId ON TSD.DomaineId = TableDomaineEtEnteteId.DomainId " +
                                "AND TSD.TransfertStockCommercialisableId = TableDomaineEtEnteteId.Value " +
                                "WHERE TSD.DomaineId = TableDomaineEtEnteteId.DomainId";
                    using (var cmd = session.CreateSqlCommand(query))
                    {
                        cmd.SetParam(param);
                        using (var dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                //Recuperation du stock commercialisable detail
                                var transfertId = dr.GetGuidValue("TransfertStockCommercialisableId");
                                var detail = ChargerTransfertStockCommercialisableDetailDepuisDataReader(dr);
                                
                                // Every detail row belongs to a header in the dictionary, since
                                // the join limits it to the loaded ids; the Add relies on the
                                // header's detail list already existing, which the reader loader
                                // does not set.
                                dicoTransfert[transfertId].ListeTransfertStockCommercialisableDetail.Add(detail);
                            }
                        }
                    }
                }

                if (res.IsSuccess)
                {
                    // Value is assigned only on success, so after a failure it keeps the default
                    // of BusinessResult.
                    res.Value = dicoTransfert.Values;
                    session.Complete();
                }
            }

            return res;
        }

        /// <summary>
        /// Permet de supprimer tout historique de transfert stock comercialisable
        /// </summary>
        /// <param name="listeTransfertId">la liste de transfert</param>
        public static BusinessResult SupprimerListeTransfertStockCommercialisable(List<Guid> listeTransfertId)
        {
            // Each id becomes a (domain, id) row of the table parameter; an empty list deletes
            // nothing.
            var param = new DataAccessTableParameterDomainGuid("@TableTransfertId");
            int domaine = GCService.RenvoyerDomaine();

            foreach (Guid id in listeTransfertId)
            {
                param.AddLine(domaine, id);
            }

            var res = new BusinessResult();

            // One batch deletes the details first, found through their header id, then the headers
            // themselves.
            var query = "DELETE GCGestCom.TransfertStockCommercialisableDetail FROM GCGestCom.TransfertStockCommercialisableDetail AS TSD " +
                        "INNER JOIN @TableTransfertId AS TableTransfertId ON TSD.DomaineId = TableTransfertId.DomainId " +
                        "AND TSD.TransfertStockCommercialisableId = TableTransfertId.Value " +
                        "WHERE TSD.DomaineId = TableTransfertId.DomainId ; " +
                        "DELETE GCGestCom.TransfertStockCommercialisable FROM GCGestCom.TransfertStockCommercialisable AS TS " +
                        "INNER JOIN @TableTransfertId AS TableTransfertId ON TS.DomaineId = TableTransfertId.DomainId " +
                        "AND TS.Id = TableTransfertId.Value " +
                        "WHERE TS.DomaineId = TableTransfertId.DomainId";
            using (var session = new GCDataAccessSession(res, typeof(TransfertStockCommercialisableDAL)))
            {
                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam(param);
                    cmd.ExecuteNonQuery();
                }

                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }

            return res;
        }

        /// <summary>
        /// Permet de renseigner les parametres SQL d'un transfert stock commercialisable
        /// </summary>
        /// <param name="transfert">Le transfert stock commercialisable</param>
        /// <param name="command">la commande SQL</param>
        private static void RenseignerParametresTransfertStockCommercialisable(TransfertStockCommercialisable transfert, DataAccessCommand command)
        {
            command.SetParam("@ID", transfert.Id);
            command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            // An empty or null movement id is bound as NULL instead of an empty Guid; the same
            // applies to the compta matière movement id on the next line.
            command.SetParam("@MVTSTOCKID", transfert.MvtStockId.IsNullOrEmpty() ? null : transfert.MvtStockId);
            command.SetParam("@MVTCOMPTAMATID", transfert.MvtComptaMatId.IsNullOrEmpty() ? null : transfert.MvtComptaMatId);
            command.SetParam("@NRPIECE", transfert.NrPiece);
            // Both dates are stored without their time part, so the strict and inclusive date
            // comparisons of the loading and purge queries act on whole days.
            command.SetParam("@DT", transfert.Dt.Date);
            command.SetParam("@DTSYSTEME", transfert.DtSysteme.Date);
        }

        /// <summary>
        /// Permet de sauver tout ligne de  transfert stock comercialisale detail
        /// </summary>
        /// <param name="detail">Le detail</param>
        /// <param name="transfertStockCommercialisableId">l'identifiant du transfert</param>
        private static BusinessResult AjouterTransfertStockCommercialisableDetail(TransfertStockCommercialisableDetail detail, Guid transfertStockCommercialisableId)
        {
            // Opens a separate session for each detail; SauverTransfertStockCommercialisable calls
            // it once per detail and stops after the first failure.
            var res = new BusinessResult();

            var query = "INSERT INTO GCGestCom.TransfertStockCommercialisableDetail(Id, DomaineId, LotTirageOrigineId, ProduitId, LotCommercialisableDestinationId, Quantite, TransfertStockCommercialisableId)  " +
                "VALUES(@ID, @DOMAINEID, @LOTTIRAGEORIGINEID, @PRODUITID, @LOTCOMMERCIALISABLEDESTINATIONID, @QUANTITE, @TRANSFERTSTOCKCOMMERCIALISABLEID) ";
            using (var session = new GCDataAccessSession(res, typeof(TransfertStockCommercialisableDAL)))
            {
                using (var cmd = session.CreateSqlCommand(query))
                {
                    RenseignerParametresTransfertStockCommercialisableDetail(detail, transfertStockCommercialisableId, cmd);
                    cmd.ExecuteNonQuery();
                }

                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }

            return res;
        }

        /// <summary>
        /// Permet de renseigner les parametres SQL de transfert stock commercialisable detail
        /// </summary>
        /// <param name="detail">le detail </param>
        /// <param name="transfertStockCommercialisableId">l'identifiant du transfert</param>
        /// <param name="command">la commande SQL</param>
        private static void RenseignerParametresTransfertStockCommercialisableDetail(TransfertStockCommercialisableDetail detail, Guid transfertStockCommercialisableId, DataAccessCommand command)
        {
            command.SetParam("ID", detail.Id);
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("TRANSFERTSTOCKCOMMERCIALISABLEID", transfertStockCommercialisableId);
            command.SetParam("LOTTIRAGEORIGINEID", detail.LotTirageOrigineId);
            command.SetParam("PRODUITID", detail.ProduitId);
            // An empty destination lot id, as set by DonnerStockNonCommercialisableATransferer, is
            // bound as NULL.
            command.SetParam("LOTCOMMERCIALISABLEDESTINATIONID", detail.LotCommercialisableDestinationId.IsNullOrEmpty() ? null : detail.LotCommercialisableDestinationId);
            command.SetParam("QUANTITE", detail.Quantite);
        }


        /// <summary>
        /// Permet de recuperer un transfert stock commercialisable d'un dataReader
        /// </summary>
        private static TransfertStockCommercialisable ChargerTransfertStockCommercialisableDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Maps one row of the header query; the detail list is not filled here,
            // ChargerListeTransfertStockCommercialiablePostDate adds the details afterwards.
            return new TransfertStockCommercialisable()
            {
                Id = dataReader.GetGuidValue("Id"),
                MvtStockId = dataReader.GetGuidValue("MvtStockId"),
                MvtComptaMatId = dataReader.GetGuidValue("MvtComptaMatId"),
                NrPiece = dataReader.GetValue<int>("NrPiece"),
                Dt = dataReader.GetValue<DateTime>("Dt"),
                DtSysteme = dataReader.GetValue<DateTime>("DtSysteme")
            };
        }

        /// <summary>
        /// Permet de recuperer un transfert stock commercialisable detail d'un datareader
        /// </summary>
        private static TransfertStockCommercialisableDetail ChargerTransfertStockCommercialisableDetailDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Maps one row of the detail query; the parent header id is read separately by the
            // caller to pick the header.
            return new TransfertStockCommercialisableDetail()
            {
                Id = dataReader.GetGuidValue("Id"),
                LotTirageOrigineId = dataReader.GetGuidValue("LotTirageOrigineId"),
                ProduitId = dataReader.GetGuidValue("ProduitId"),
                LotCommercialisableDestinationId = dataReader.GetGuidValue("LotCommercialisableDestinationId"),
                Quantite = dataReader.GetValue<double>("Quantite")
            };
        }

        /// <summary>
        /// Permet de purger l'historqiue des tranferts stock commercialisable détails pour une période donnée
        /// </summary>
        public static BusinessResult PurgerHistoriqueTransfertStockCommercialisableDetail(DateTime dtSuppression)
        {
            // Deletes details whose header has Dt up to and including dtSuppression; it finds them
            // through the header's date, so it must run before
            // PurgerHistoriqueTransfertStockCommercialisable for the same date, or the join no
            // longer matches and the details stay.
            BusinessResult result = new BusinessResult();

            using (var session = new GCDataAccessSession(result, typeof(TransfertStockCommercialisableDAL)))
            {
                var query = "DELETE tscd FROM GCGestCom.TransfertStockCommercialisableDetail tscd " +
                                    "INNER JOIN GCGestCom.TransfertStockCommercialisable tsc ON tsc.DomaineId = tscd.DomaineId AND tsc.Id = tscd.TransfertStockCommercialisableId " +
                                    "WHERE tscd.DomaineId = @DOMAINEID AND tsc.Dt <= @DTSUP";
                using (var command = session.CreateSqlCommand(query))
                {
                    RenseignerParametrePurge(dtSuppression, command);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de purger l'historqiue des tranferts stock commercialisable pour une période donnée
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueTransfertStockCommercialisable(DateTime dtSuppression)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            using (var session = new GCDataAccessSession(result, typeof(TransfertStockCommercialisableDAL)))
            {
                // Deletes headers with Dt up to and including dtSuppression, the same set counted
                // by CompterNombreEnregistrement.
                string query = "DELETE FROM GCGestCom.TransfertStockCommercialisable WHERE DomaineId = @DOMAINEID AND Dt <= @DTSUP";
                using (var command = session.CreateSqlCommand(query))
                {
                    RenseignerParametrePurge(dtSuppression, command);

                    // The number of deleted header rows is returned in Value.
                    result.Value = command.ExecuteNonQuery().CommandResult;
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de compter le nbr de transfert stock commercialisable
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            // Uses the same filter as the header purge, so the count tells how many headers a
            // purge with this date would delete.
            string query = "SELECT COUNT(1) FROM GCGestCom.TransfertStockCommercialisable WHERE DomaineId = @DOMAINEID AND Dt <= @DTSUP";
            using (var session = new GCDataAccessSession(result, typeof(TransfertStockCommercialisableDAL)))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    RenseignerParametrePurge(dtSuppression, command);
                    // GetValueOrDefault gives 0 when the scalar comes back without a value.
                    result.Value = command.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Binds the domain and the cutoff date shared by the two purges and the count, so all
        /// three act on the same rows for a given date.
        /// </summary>
        private static void RenseignerParametrePurge(DateTime dtSuppression, DataAccessCommand commande)
        {
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
        }
    }
}
