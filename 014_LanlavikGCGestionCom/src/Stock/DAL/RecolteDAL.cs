/*
 * Reads and writes harvest records, made of a header row in GCGestCom.Recolte and its detail lines
 * in GCGestCom.RecolteDetail. Every statement is filtered by the domain returned from
 * GCService.RenvoyerDomaine. Each method opens a GCDataAccessSession bound to a BusinessResult and
 * calls Complete only while that result reports success. Private helpers open their own sessions
 * the same way. Saving inserts the header, then each line. Modifying updates the header, inserts
 * or updates each line, then deletes stored lines that are no longer listed. Other methods test
 * existence, flag repeated VCI entries per product within a campaign, return linked ids, and count
 * or purge old history by company and date.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using CFGIP.General.Entities;
    using CFGIP.General.Services;
    using Common.DAL;
    using GC.Common;
    using GC.Common.DAL;
    using GC.ComptaMat.Declarations;
    using GC.ComptaMat.Entities.Enum;
    using GC.ComptaMat.Parametre.DAL;
    using GC.ComptaMat.Rules;
    using GC.Cuverie.Entities;
    using GC.GestionCom.Produits.DAL;
    using GC.GestionCom.Services;
    using GC.GestionCom.Stock.Declarations;
    using GC.GestionCom.Stock.Entities;
    using Entities = Lanlavik.GC.GestionCom.Stock;
    using GC.Parametre.DAL;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;


    /// <summary>
    /// Static class with no fields. Calls share no state other than the domain, read again for
    /// every command, and the BusinessResult each method receives or creates.
    /// </summary>
    public static class RecolteDAL
    {

        #region Méthodes Publiques

        /// <summary>
        /// Returns true as soon as one header row with this Id exists in the current domain. The
        /// selected Id is never read back, because reaching a row is enough. The result stays false
        /// when the reader returns nothing.
        /// </summary>
        public static bool ExisterRecolte(Guid IdAVerifier, BusinessResult businessResult)
        {
            bool ResultatOk = false;

            // The session records its problems in businessResult, so the caller learns of a
            // failure through that object rather than through the boolean.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RecolteDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"SELECT Id FROM GCGestCom.Recolte WHERE DomaineId = @DOMAINEID AND Id = @RECOLTEID"))
                {
                    command.SetParam(ParametresSQLStock.Recoltes.RecoltesId.ParameterName, IdAVerifier);
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        //Si on trouve la recolte correspondante
                        if (reader.Read())
                        {
                            ResultatOk = true;
                        }
                    }
                }
                // Complete is reached only while businessResult is still successful. Every method
                // of this class ends with this same check on its own result object.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return ResultatOk;
        }

        /// <summary>
        /// Tells whether the current domain holds any harvest inside the vintage period that
        /// contains dtRecolte. The period bounds come from RecolteRules, and TOP 1 stops at the
        /// first match because only existence matters.
        /// </summary>
        public static bool ExisteRecolteMillesime(DateTime dtRecolte, BusinessResult erreurRecolte)
        {

            bool retour = false;

            using (GCDataAccessSession session = new GCDataAccessSession(erreurRecolte, typeof(RecolteDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"SELECT TOP 1 Id FROM GCGestCom.Recolte WHERE DomaineId = @DOMAINEID AND Dt BETWEEN @DtDebut AND @DtFin "))
                {
                    DateTime dtDebut;
                    DateTime dtFin;
                    // The bounds are derived from the given date, so two dates in the same vintage
                    // period give the same answer. BETWEEN includes both bounds, so a harvest
                    // dated exactly on dtDebut or dtFin counts.
                    RecolteRules.DonnerDtDebutFinMillesimeRecolte(dtRecolte, out dtDebut, out dtFin);
                    command.SetParam("@DtDebut", dtDebut);
                    command.SetParam("@DtFin", dtFin);
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            retour = true;
                        }
                    }
                }
                if (erreurRecolte.IsSuccess)
                {
                    session.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Méthode permettant de charger une récolte
        /// </summary>
        /// <param name="IdACharger">Id de la récolte à charger</param>
        /// <param name="businessResult">Objet gérant les erreurs</param>
        /// <returns>La recolte chargée</returns>
        public static Entities.Recolte ChargerParId(Guid IdACharger, BusinessResult businessResult)
        {
            //Déclaration de l'entité de résultat
            Entities.Recolte Resultat = null;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RecolteDAL)))
            {
                // Reads the header by its Id within the current domain. At most one row is
                // expected, and only the first one is read.
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT Id, Dt, DtSysteme, Commentaire, UniteVolId, TotalLies, DepotId, SocieteId, MvtStockId, MillesimeId, NrPiece, MvtComptaMatId, VolumeRebeches  FROM GCGestCom.Recolte  WHERE DomaineId = @DOMAINEID AND Id = @ID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam("@ID", IdACharger);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        //Si on trouve une récolte
                        if (reader.Read())
                        {
                            // A header was found. Each column falls back to a default when the
                            // reader gives no value: a missing Dt or DtSysteme becomes
                            // DateTime.Now, a missing UniteVolId becomes Litres, missing ids
                            // become Guid.Empty, and numbers become 0.
                            Resultat = new Recolte();
                            // Id is copied from the argument rather than read from the column. The
                            // two are equal because the query matched on it.
                            Resultat.Id = IdACharger;
                            Resultat.Dt = reader.LitDataReader<DateTime>("Dt", DateTime.Now);
                            Resultat.DtSysteme = reader.LitDataReader<DateTime>("DtSysteme", DateTime.Now);
                            // The empty-string default lets Trim run even when no comment is
                            // stored. The loaded Commentaire therefore has no leading or trailing
                            // blanks.
                            Resultat.Commentaire = reader.LitDataReader<string>("Commentaire", "").Trim();
                            Resultat.UniteVol = reader.LitDataReaderEnum<StockCst.UnitesVolEnum>("UniteVolId", StockCst.UnitesVolEnum.Litres);
                            Resultat.TotalLies = reader.LitDataReader<decimal>("TotalLies", 0);
                            Resultat.DepotId = reader.LitDataReader<Guid>("DepotId", Guid.Empty);
                            Resultat.SocieteId = reader.LitDataReader<Guid>("SocieteId", Guid.Empty);
                            Resultat.MouvementStockId = reader.LitDataReader<Guid>("MvtStockId", Guid.Empty);
                            // An unset vintage comes back as Guid.Empty. On save,
                            // RemplirRecolteParametreSql turns that same Guid.Empty back into
                            // NULL.
                            Resultat.MillesimeId = reader.LitDataReader<Guid>("MillesimeId", Guid.Empty);
                            Resultat.NrPiece = reader.LitDataReader<int>("NrPiece", 0);
                            Resultat.MvtComptaMatId = reader.LitDataReader<Guid>("MvtComptaMatId", Guid.Empty);
                            Resultat.VolumeRebeches = reader.LitDataReader<decimal>("VolumeRebeches", 0);
                        }
                    }
                }

                //Si on a une solution, on charge les informations de recolte detail
                if (Resultat != null)
                {
                    // Lines are loaded only when the header was found, so an unknown Id returns
                    // null rather than a header without lines.
                    using (DataAccessCommand command = session.CreateSqlCommand("SELECT Id, RecolteId, VolumeRecolte, VolumeReserve, VolVendMoutVendu, VolumeLies, VolumeEnCave, VolumeVsi, VolumeVci, VolumeDplc, ProduitId, LotId, RevendVinBloqueId, ReserveVinBloqueId, PrixUnitaire,  VCIARepartirLotId, VolVCIARepartir, VolVCIComplementRecolte, VolVCIRemplacement, VolVCISubstitutionQual, VolVCIDestruction, EstRegularisationVCI, DRAProduitId  FROM GCGestCom.RecolteDetail  WHERE DomaineId = @DOMAINEID AND RecolteId = @ID"))
                    {
                        command.SetParam("@ID", IdACharger);
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            // Every line of the harvest is appended in the order the database
                            // returns, since no ORDER BY is given. Nullable references such as
                            // LotId or DRAProduitId stay null when the column holds no value.
                            while (reader.Read())
                            {
                                //Initialisation de l'entité detail à ajouter
                                var Detail = new RecolteDetail
                                {
                                    VolRecolte = reader.LitDataReader<decimal>("VolumeRecolte", 0),
                                    VolReserve = reader.LitDataReader<decimal>("VolumeReserve", 0),
                                    VolVendMoutVendu = reader.LitDataReader<decimal>("VolVendMoutVendu", 0),
                                    VolLies = reader.LitDataReader<decimal>("VolumeLies", 0),
                                    VolEnCave = reader.LitDataReader<decimal>("VolumeEnCave", 0),
                                    VolVSI = reader.LitDataReader<decimal>("VolumeVsi", 0),
                                    VolVCI = reader.LitDataReader<decimal>("VolumeVCI", 0),
                                    VolDPLC = reader.LitDataReader<decimal>("VolumeDplc", 0),
                                    ProduitId = reader.LitDataReader<Guid>("ProduitId", Guid.Empty),
                                    Id = reader.LitDataReader<Guid>("Id", Guid.Empty),
                                    LotId = reader.LitDataReader<Guid?>("LotId", null),
                                    ReserveVinBloqueId = reader.LitDataReader<Guid?>("ReserveVinBloqueId", null),
                                    RevendVinBloqueId = reader.LitDataReader<Guid?>("RevendVinBloqueId", null),
                                    PrixUnitaire = reader.LitDataReader<double>("PrixUnitaire", 0),
                                    LotVCIARepartir = reader.LitDataReader<Guid?>("VCIARepartirLotId", null),
                                    VolVCIARepartir = reader.LitDataReader<decimal>("VolVCIARepartir", 0),
                                    VolVCIComplementRecolte = reader.LitDataReader<decimal>("VolVCIComplementRecolte", 0),
                                    VolVCIRemplacement = reader.LitDataReader<decimal>("VolVCIRemplacement", 0),
                                    VolVCISubstitutionQual = reader.LitDataReader<decimal>("VolVCISubstitutionQual", 0),
                                    VolVCIDestruction = reader.LitDataReader<decimal>("VolVCIDestruction", 0),
                                    EstRegularisationVCI = reader.LitDataReader<bool>("EstRegularisationVCI", false),
                                    DRAProduitId = reader.LitDataReader<Guid?>("DRAProduitId", null),
                                };

                                //On ajoute le detail
                                Resultat.Details.Add(Detail);
                            }
                        }
                    }
                }

                // Both reads share this one session, and it is completed once after the lines are
                // loaded.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }


            //On retourne le résultat
            return Resultat;
        }

        /// <summary>
        /// Returns the volume unit stored on the harvest with the highest NrPiece in the domain.
        /// When the domain has no harvest, or that row has no unit, the result is Litres.
        /// </summary>
        public static StockCst.UnitesVolEnum DerniereRecolteUniteVol(BusinessResult businessResult)
        {
            StockCst.UnitesVolEnum uniteVol = StockCst.UnitesVolEnum.Litres;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RecolteDAL)))
            {
                // Ordering by NrPiece DESC with TOP 1 selects a single row. Dt plays no part in
                // the choice, so the highest piece number wins even if an older date is stored on
                // it.
                using (DataAccessCommand command = session.CreateSqlCommand(@"SELECT TOP 1 UniteVolId FROM GCGestCom.Recolte WHERE DomaineId = @DOMAINEID ORDER BY NrPiece DESC"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            uniteVol = reader.LitDataReaderEnum<StockCst.UnitesVolEnum>("UniteVolId", StockCst.UnitesVolEnum.Litres);
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return uniteVol;
        }

        /// <summary>
        /// Methode permetant de supprimer une récolte par son Id
        /// </summary>
        /// <param name="IdRecolte">Id de la récolte à supprimer</param>
        /// <param name="businessResult">Objet gérant les erreurs</param>
        public static void SupprimerParId(Guid IdRecolte, BusinessResult businessResult)
        {
            // Runs three statements in one session: an update on the header, deletion of its
            // lines, then deletion of the header. Nothing checks that the Id exists; an unknown Id
            // affects no rows and raises no error here.
            Requires.NotNull(businessResult, "businessResult");

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RecolteDAL)))
            {
                // Assigns Commentaire to itself, so no stored value changes. It only touches the
                // matching header row before the deletes run in the same session.
                using (DataAccessCommand command = session.CreateSqlCommand(@"UPDATE GCGestCom.Recolte SET Commentaire = Commentaire WHERE DomaineId = @DOMAINEID AND Id = @RECOLTEID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.Recoltes.RecoltesId.ParameterName, IdRecolte);
                    command.ExecuteNonQuery();
                }

                //On supprime d'abord le détail de la recolte
                using (DataAccessCommand command = session.CreateSqlCommand(@"DELETE FROM GCGestCom.RecolteDetail WHERE DomaineId = @DOMAINEID AND RecolteId = @RECOLTEID"))
                {
                    command.SetParam(ParametresSQLStock.Recoltes.RecoltesId.ParameterName, IdRecolte);
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.ExecuteNonQuery();
                }

                //On supprime ensuite la recolte
                using (DataAccessCommand command = session.CreateSqlCommand(@"DELETE FROM GCGestCom.Recolte WHERE DomaineId = @DOMAINEID AND Id = @RECOLTEID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.Recoltes.RecoltesId.ParameterName, IdRecolte);
                    command.ExecuteNonQuery();
                }
                // The session is completed only while businessResult is successful. Any error
                // recorded before this point leaves the three statements without Complete.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

        }

        /// <summary>
        /// Méthode permettant d'ajouter
        /// </summary>
        /// <param name="RecolteASauver">Récolte à sauver</param>
        /// <param name="businessResult">Objet gérant les erreurs</param>
        public static void SauverRecolte(Entities.Recolte RecolteASauver, BusinessResult businessResult)
        {
            // RecolteASauver.Id must already be set. AjouterRecolte writes it as given, and each
            // line is inserted with it as RecolteId. No Id is generated for the header anywhere in
            // this path.
            Requires.NotNull(businessResult, "businessResult");
            Requires.NotNull(RecolteASauver, "RecolteASauver");
            //Pas d'entité déjà existante, on commence un traitement d'ajout
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RecolteDAL)))
            {
                //On ajoute la recolte
                if (businessResult.IsSuccess)
                {
                    // The header is inserted first, so the lines inserted next can refer to its
                    // Id.
                    AjouterRecolte(RecolteASauver, businessResult);
                }

                //On ajoute les détails de la recolte
                if (businessResult.IsSuccess)
                {
                    foreach (var DetailRecolte in RecolteASauver.Details)
                    {
                        // Each line insert returns its own BusinessResult, which is merged here so
                        // its errors reach the caller. A line with an empty Id receives a new Guid
                        // directly on the entity.
                        businessResult.Merge(AjouterRecolteDetail(RecolteASauver.Id, DetailRecolte));
                        if (!businessResult.IsSuccess)
                        {
                            // The first failed line stops the loop. Later lines are not attempted,
                            // and the check below then skips Complete.
                            break;
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

        }
        /// <summary>
        /// Contrôler si une seule VCI est constituée par dépot, produit, société, campagne
        /// </summary>
        public static BusinessResult ControlerUniciteVCI(int nrPiece, Guid depotId, Guid societeId, DateTime dtDebutCampagne, DateTime dtFinCampagne)
        {
            // For one company and depot between dtDebutCampagne and dtFinCampagne, looks for any
            // product whose VCI is constituted, used or regularised on more than one detail line
            // across all harvests of that period. Returns a new BusinessResult with one error per
            // offending product; a result with no error means the check passed.
            BusinessResult res = new BusinessResult();
            if (res.IsSuccess)
            {
                using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(RecolteDAL)))
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(""))
                    {
                        StringBuilder sb = new StringBuilder();
                        // The CTE groups detail lines by product and depot. For each group it
                        // counts three kinds of line: those with a non-zero VolumeVCI, those whose
                        // complement, destruction, replacement and quality-substitution volumes
                        // sum to non-zero, and those flagged EstRegularisationVCI.
                        sb.AppendLine("WITH CTE_Doublon(DomaineId, ProduitId, DepotId, NrPiece, DoublonVCIConstitue, DoublonVCIUtilise, DoublonVCIRegularise) AS ");
                        sb.AppendLine("(");
                        sb.Append("SELECT RecolteDetail.DomaineId, RecolteDetail.ProduitId, Recolte.DepotId ");
                        // The group's NrPiece is the highest piece number among the other
                        // harvests, with the piece being checked counted as 0. Example: pieces 12
                        // (checked) and 7 give 7, while piece 12 alone gives 0.
                        sb.Append(@", MAX(CASE WHEN Recolte.NrPiece = @NRPIECE THEN 0 ELSE Recolte.NrPiece END) ");
                        sb.Append(", SUM(CASE WHEN RecolteDetail.VolumeVCI <> 0 THEN 1 ELSE 0 END)  ");
                        // The four usage volumes are added before the comparison. A line with +5
                        // and -5 in two of them sums to 0 and is not counted as used.
                        sb.AppendLine(", SUM(CASE WHEN RecolteDetail.VolVCIComplementRecolte +RecolteDetail.VolVCIDestruction + RecolteDetail.VolVCIRemplacement + RecolteDetail.VolVCISubstitutionQual <> 0 THEN 1 ELSE 0 END)  ");
                        sb.AppendLine(", SUM(CASE WHEN RecolteDetail.EstRegularisationVCI = 1 THEN 1 ELSE 0 END)  ");
                        sb.AppendLine("FROM GCGestCom.Recolte");
                        sb.AppendLine("INNER JOIN GCGestCom.RecolteDetail ON RecolteDetail.DomaineId=Recolte.DomaineId AND RecolteDetail.RecolteId=Recolte.Id");
                        sb.Append("WHERE Recolte.DomaineId = @DOMAINEID AND ");
                        sb.Append("Recolte.SocieteId  = @SOCIETEID AND ");
                        sb.Append("Recolte.DepotId  = @DEPOTID AND ");
                        // Both campaign bounds are included, and every harvest of the company and
                        // depot in that range enters the counts, including the piece being
                        // checked.
                        sb.AppendLine("Recolte.Dt BETWEEN @DTDEBUT AND @DTFIN ");
                        sb.AppendLine("GROUP BY RecolteDetail.DomaineId, RecolteDetail.ProduitId, Recolte.DepotId ");
                        sb.AppendLine(")");
                        sb.AppendLine("SELECT Depot.Code, CTE_Doublon.ProduitId, Produit.LibelleCourt, DoublonVCIRegularise, DoublonVCIConstitue, DoublonVCIUtilise, NrPiece ");
                        sb.AppendLine("FROM CTE_Doublon ");
                        // The joins on Produit and Depot supply the short product label and depot
                        // code used in the error messages. A group whose product or depot row is
                        // missing yields no row and no error.
                        sb.AppendLine("INNER JOIN GcGestCom.Produit ON  Produit.DomaineId=CTE_Doublon.DomaineId AND Produit.Id=CTE_Doublon.ProduitId");
                        sb.AppendLine("INNER JOIN GcGestCom.Depot ON  Depot.DomaineId=CTE_Doublon.DomaineId AND Depot.Id=CTE_Doublon.DepotId");
                        sb.AppendLine("WHERE CTE_Doublon.DomaineId=@DOMAINEID");
                        command.CommandText = sb.ToString();
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("DEPOTID", depotId);
                        command.SetParam("SOCIETEID", societeId);
                        command.SetParam("DTDEBUT", dtDebutCampagne);
                        command.SetParam("DTFIN", dtFinCampagne);
                        command.SetParam("NRPIECE", nrPiece);

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string code = reader.GetStringValue("Code");
                                string libelle = reader.GetStringValue("LibelleCourt");
                                // A count above 1 means the same kind of VCI entry appears on at
                                // least two lines; a single line is allowed. Example: two lines
                                // with VolumeVCI 5 and 3 give DoublonVCIConstitue = 2, which
                                // raises an error.
                                bool isVCIRegularise = reader.GetValue<int>("DoublonVCIRegularise") > 1;
                                bool isVCIConstitue = reader.GetValue<int>("DoublonVCIConstitue") > 1;
                                bool isVCIUtilise = reader.GetValue<int>("DoublonVCIUtilise") > 1;
                                int nr = reader.GetValue<int>("NrPiece");
                                // A value of 0 means no other piece shares the group, so the
                                // message names the piece being checked. Example: nrPiece 12 alone
                                // in its group gives 0, and 12 is reported.
                                if (nr == 0)
                                    nr = nrPiece;
                                // A regularisation duplicate takes precedence. When it is
                                // reported, constituted or used duplicates for the same product
                                // are not reported as well.
                                if (isVCIRegularise)
                                {
                                    res.AddError(BusinessErrorKindsGestionCom.Recolte.VciRegulMultiSaisie, BusinessErrorResGestionCom.Recolte.VciRegulMultiSaisieFmt, libelle, code, nr);
                                }
                                else if (isVCIConstitue || isVCIUtilise)
                                {
                                    res.AddError(BusinessErrorKindsGestionCom.Recolte.VciMultiSaisie, BusinessErrorResGestionCom.Recolte.VciMultiSaisieFmt, libelle, code, nr);
                                }
                            }
                        }
                    }
                    // Each added error makes res unsuccessful, so a check that finds duplicates
                    // ends without Complete on this read-only session.
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Fonction permettant de modifier une récolte
        /// </summary>
        /// <param name="RecolteAModifier">Récolte à modifier</param>
        /// <param name="businessResult">Objet gérant les erreurs</param>
        public static void ModifierRecolte(Entities.Recolte RecolteAModifier, BusinessResult businessResult)
        {
            // Updates the header, then matches the stored lines to RecolteAModifier.Details. Lines
            // without an Id are inserted, lines whose Id is not in the table are inserted under
            // that Id, and the rest are updated. Stored lines of this harvest that are missing
            // from the list are then deleted.
            Requires.NotNull(businessResult, "businessResult");
            Requires.NotNull(RecolteAModifier, "RecolteAModifier");

            //Une entité existe, on commence un traitement de modification
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RecolteDAL)))
            {
                //On update d'abord le premier enregistrement
                if (businessResult.IsSuccess)
                {
                    // Writes every header column from the entity, including NrPiece and the linked
                    // movement ids, and sets DtSysteme to the server's current time.
                    ModifierEnregistrementRecolte(RecolteAModifier, businessResult);

                    //Récupération de l'Id de la recolte
                    Guid IdRecolte = RecolteAModifier.Id;

                    //Initialisation de la liste de detail à garder
                    List<Guid> ListeIdDetail = new List<Guid>();

                    int NbEnregistrementDetail;

                    //Si des enregistrements existent
                    if (RecolteAModifier.Details.Count > 0)
                    {
                        //Update des enregistrements qui existent ou Insert si le detail n'a pas d'ID existant
                        foreach (var Detail in RecolteAModifier.Details)
                        {
                            //Si pas d'Id de détail
                            if (GuidHelper.IsNullOrEmpty(Detail.Id))
                            {
                                // Before inserting, AjouterRecolteDetail already puts a new Guid
                                // on Detail.Id, and the Id returned by OUTPUT INSERTED is that
                                // same value. Copying it keeps Detail.Id equal to the stored row
                                // either way.
                                var result = AjouterRecolteDetail(IdRecolte, Detail);
                                businessResult.Merge(result);
                                // Value stays null when the insert returned no row. In that case
                                // Detail.Id keeps the Guid assigned inside AjouterRecolteDetail.
                                if (result.Value.HasValue)
                                {
                                    Detail.Id = result.Value.Value;
                                }
                            }
                            else
                            {
                                //On vérifie que l'Id existe
                                using (DataAccessCommand cmdDetailExiste = session.CreateSqlCommand("SELECT count(Id) FROM GCGestCom.RecolteDetail  WHERE DomaineId = @DOMAINEID AND Id = @DETAILRECOLTEID"))
                                {
                                    cmdDetailExiste.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                                    cmdDetailExiste.SetParam(ParametresSQLStock.RecoltesDetails.RecoltesDetailsId.ParameterName, Detail.Id);
                                    // The line is matched on domain and Id only, and Value is read
                                    // directly, so the scalar is expected to be present. A count
                                    // of 0 sends the line to insert; any other count sends it to
                                    // update.
                                    NbEnregistrementDetail = cmdDetailExiste.ExecuteScalar().CommandResultAsInt.Value;
                                }
                                //Si le detail n'existe pas en base, on l'ajoute
                                if (NbEnregistrementDetail == 0)
                                {
                                    //On ajoute le detail
                                    var result = AjouterRecolteDetail(IdRecolte, Detail);
                                    // A failed insert is merged into businessResult, but the loop
                                    // continues with the next line. The session then stays
                                    // uncompleted at the end.
                                    businessResult.Merge(result);
                                    if (result.Value.HasValue)
                                    {
                                        Detail.Id = result.Value.Value;
                                    }
                                }
                                //Sinon on met à jour
                                else
                                {
                                    //On update tous les autres enregistrements enregistrements
                                    businessResult.Merge(ModifierEnregistrementRecolteDetail(IdRecolte, Detail));

                                }
                            }

                            //On ajoute l'enregistrement traité à la liste
                            ListeIdDetail.Add(Detail.Id);
                        }
                    }
                    else
                    {
                        //On supprime tous les détails
                        using (DataAccessCommand cmdDelDetail = session.CreateSqlCommand(@"DELETE FROM GCGestCom.RecolteDetail  WHERE DomaineId = @DOMAINEID AND RecolteId = @RECOLTEID"))
                        {
                            // An empty Details list means the harvest keeps no lines, so every
                            // stored line of it is deleted here.
                            cmdDelDetail.SetParam(ParametresSQLStock.Recoltes.RecoltesId.ParameterName, IdRecolte);
                            cmdDelDetail.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                            cmdDelDetail.ExecuteNonQuery();
                        }

                    }

                    // Deletes this harvest's stored lines whose Id is not among the Ids just
                    // processed. The list is sent as a table-valued parameter and LEFT JOINed;
                    // rows without a match are removed. Example: stored A, B, C and processed A,
                    // C, D delete only B. The list can be empty only in the branch above, which
                    // has already deleted everything.
                    if (!ListeIdDetail.IsNullOrEmpty())
                    {
                        //Suppression des enregistrements qui ne sont pas dans la liste des détails traités
                        using (DataAccessCommand command = session.CreateSqlCommand("DELETE GCGestCom.RecolteDetail FROM GCGestCom.RecolteDetail  LEFT JOIN @DETAILSIDS DETAILSIDS ON DETAILSIDS.Id = GCGestCom.RecolteDetail.Id WHERE DomaineId = @DOMAINEID AND RecolteId = @RECOLTEID AND DETAILSIDS.Id IS NULL"))
                        {
                            //Paramétrage request
                            SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(ListeIdDetail, command, "@DETAILSIDS", false);
                            // RecolteId limits the delete to this harvest's lines, so lines of
                            // other harvests are never removed even though they are absent from
                            // the list.
                            command.SetParam(ParametresSQLStock.Recoltes.RecoltesId.ParameterName, IdRecolte);
                            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                            //Exécution
                            command.ExecuteNonQuery();
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Méthode récupérant l'ID du mouvement de comptabilité matière correspondant à une recolte
        /// </summary>
        /// <param name="recolteId">Id de la recolte</param>
        /// <param name="gestionErreur">Objet gérant les erreurs</param>
        /// <returns>Id du mouvement de comptabilité matière : Null si pas trouvé</returns>
        public static Guid? RenvoyerIdMvtComptaMat(Guid recolteId, BusinessResult gestionErreur)
        {
            // The query aliases the column as Result and leaves @DOMAINEID and @ID to
            // AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete, which receives recolteId for
            // @ID.
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete("SELECT MvtComptaMatId as Result FROM GCGestCom.Recolte  WHERE DomaineId = @DOMAINEID AND Id = @ID", recolteId, gestionErreur);
        }

        #endregion

        #region Méthodes Privées

        /// <summary>
        /// Fonction permettant de modifier le premier enregistrement d'une récolte
        /// </summary>
        /// <param name="RecolteAModifier">Récolte à modifier</param>
        /// <param name="businessResult">Objet gérant les erreurs</param>
        private static void ModifierEnregistrementRecolte(Entities.Recolte RecolteAModifier, BusinessResult businessResult)
        {
            // Updates every header column by Id and domain. An Id with no stored row updates
            // nothing and records no error here.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RecolteDAL)))
            {
                //on met à jour la recolte
                using (DataAccessCommand command = session.CreateSqlCommand("UPDATE GCGestCom.Recolte SET Dt = @DATE,  Commentaire = @COMMENTAIRE,  UniteVolId = @UNITVOLID,  TotalLies = @TOTLIES,  DepotId = @DEPOTID,  SocieteId = @SOCIETEID,  MvtStockId = @MVTSTOCKID,  MillesimeId = @MILLESIMEID,  NrPiece = @NRPIECE,  DtSysteme = CURRENT_TIMESTAMP,  MvtComptaMatId = @MVTCOMPTAMATID,  VolumeRebeches = @VOLREBECHES WHERE DomaineId = @DOMAINEID AND Id = @RECOLTEID"))
                {
                    // The same filler serves the INSERT in AjouterRecolte, so both statements must
                    // use the parameter names it sets. It sends NULL for an empty MillesimeId or
                    // MvtComptaMatId, while MouvementStockId is sent as it is.
                    RemplirRecolteParametreSql(RecolteAModifier, command);

                    //Exécution
                    command.ExecuteNonQuery();

                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Fonction permettant de traiter les paramètres sql pour la récolte
        /// </summary>
        /// <param name="command">Commande sql</param>
        /// <param name="RecolteSource">Récolte source</param>
        private static void RemplirRecolteParametreSql(Entities.Recolte RecolteSource, DataAccessCommand command)
        {
            //On paramètre le millesime
            command.SetParam(Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL.Millesime.MillesimeId.ParameterName, !GuidHelper.IsNullOrEmpty(RecolteSource.MillesimeId) ? RecolteSource.MillesimeId : null);

            //On paramètre la date
            command.SetParam(ParametresSQLCommun.Commun.Date.ParameterName, RecolteSource.Dt);

            //On paramètre le commentaire
            command.SetParam(ParametresSQLCommun.Commun.Commentaire.ParameterName, RecolteSource.Commentaire);

            //On paramètre l'unité volumique
            command.SetParam(ParametresSQLStock.UnitesVol.UnitesVolId.ParameterName, EnumHelper.GetDataValue(RecolteSource.UniteVol));

            //On paramètre le total
            command.SetParam(ParametresSQLStock.Recoltes.TotalLies.ParameterName, RecolteSource.TotalLies);

            //On paramètre le dépot Id
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, RecolteSource.DepotId);

            //On paramètre la société Id
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, RecolteSource.SocieteId);

            //On paramètre le nrPiece
            command.SetParam(ParametresSQLStock.ParamStock.NrPiece.ParameterName, RecolteSource.NrPiece);

            //On paramètre le domaine Id
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

            //On paramètre le mouvement stock
            command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, RecolteSource.MouvementStockId);

            //On paramètre le mouvement Compta Mat
            command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, !GuidHelper.IsNullOrEmpty(RecolteSource.MvtComptaMatId) ? (Guid?)RecolteSource.MvtComptaMatId : null);

            //On paramètre l'Id de la récolte
            command.SetParam(ParametresSQLStock.Recoltes.RecoltesId.ParameterName, RecolteSource.Id);

            // This parameter is set by its literal name, unlike the others, which come from the
            // shared parameter definitions. Both the INSERT and the UPDATE of the header reference
            // it.
            command.SetParam("@VOLREBECHES", RecolteSource.VolumeRebeches);
        }

        /// <summary>
        /// Methode permetant de mettre à jour un détail de récolte
        /// </summary>
        /// <param name="RecolteDetail">Entité de détail de récolte à sauver</param>
        /// <param name="idRecolte">Id de la récolte</param>
        private static BusinessResult ModifierEnregistrementRecolteDetail(Guid idRecolte,
            RecolteDetail RecolteDetail)
        {
            // The line update reports through its own BusinessResult. A failure here reaches the
            // caller's businessResult only when ModifierRecolte merges the returned value.
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(RecolteDAL)))
            {
                //Traitement d'update d'un enregistrement du recoltedetail
                using (DataAccessCommand command = session.CreateSqlCommand("UPDATE GCGestCom.RecolteDetail SET VolumeRecolte = @VOLRECOLTE,  VolumeReserve = @VOLRESERVE,  VolVendMoutVendu = @VOLVENDMOUTVEND,  VolumeLies = @VOLLIES,  VolumeEnCave = @VOLENCAVE,  VolumeVsi = @VOLVSI,  VolumeVci = @VOLVCI,  VolumeDplc = @VOLDPLC,  ProduitId = @PRODUITID,  LotId = @LOTID,  RevendVinBloqueId = @REVENDBLOCAGEID,  ReserveVinBloqueId = @RESERVEBLOCAGEID,  PrixUnitaire = @PRIXUNITAIRE,  VCIARepartirLotId = @VCIAREPARTIRLOTID,  VolVCIARepartir = @VOLVCIAREPARTIR,  VolVCIComplementRecolte = @VOLVCICOMPLEMENTRECOLTE,  VolVCIRemplacement = @VOLVCIREMPLACEMENT,  VolVCISubstitutionQual = @VolVCISubstitutionQual,  VolVCIDestruction = @VolVCIDestruction,  EstRegularisationVCI = @ESTREGULARISATIONVCI,  DRAProduitId = @DRAPRODUITID  WHERE DomaineId = @DOMAINEID AND Id = @DETAILRECOLTEID"))
                {
                    try
                    {
                        // The filler also sets @RECOLTEID, which this UPDATE does not use. The
                        // stored line's RecolteId is never changed; only its volumes, references,
                        // price and flags are rewritten.
                        RemplirRecolteDetailParametreSql(idRecolte, RecolteDetail, command);
                        command.ExecuteNonQuery();
                    }
                    catch
                    {
                        throw;
                    }
                }
                // Complete depends on this method's own result, not on the caller's, so a line can
                // be written even if the caller has already recorded an error.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Fonction permettant de traiter les paramètres sql pour la récolte détail
        /// </summary>
        /// <param name="command">Commande sql</param>
        /// <param name="idRecolte">Id de la récolte parent du détail</param>
        /// <param name="recolteDetail">Zone de récolte detail à paramétrer</param>
        private static void RemplirRecolteDetailParametreSql(Guid idRecolte, RecolteDetail recolteDetail,
            DataAccessCommand command)
        {
            //On paramètre le domaine Id
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

            //On paramètre l'Id de la recolte
            command.SetParam(ParametresSQLStock.Recoltes.RecoltesId.ParameterName, idRecolte);

            //On paramètre le volume de la récolte
            command.SetParam(ParametresSQLStock.RecoltesDetails.VolRecolte.ParameterName, recolteDetail.VolRecolte);

            //On paramètre le volume de la reserve
            command.SetParam(ParametresSQLStock.RecoltesDetails.VolReserve.ParameterName, recolteDetail.VolReserve);

            //On paramètre le volume de la vendange ou du moût vendu
            command.SetParam(ParametresSQLStock.RecoltesDetails.VolVendMoutVendu.ParameterName, recolteDetail.VolVendMoutVendu);

            //On paramètre le volume lié
            command.SetParam(ParametresSQLStock.RecoltesDetails.VolLies.ParameterName, recolteDetail.VolLies);

            //On paramètre le volume en cave
            command.SetParam(ParametresSQLStock.RecoltesDetails.VolEnCave.ParameterName, recolteDetail.VolEnCave);

            //On paramètre le volume VSI
            command.SetParam(ParametresSQLStock.RecoltesDetails.VolVSI.ParameterName, recolteDetail.VolVSI);

            //On paramètre le volume VCI
            command.SetParam(ParametresSQLStock.RecoltesDetails.VolVCI.ParameterName, recolteDetail.VolVCI);

            //On paramètre le volume DPLC
            command.SetParam(ParametresSQLStock.RecoltesDetails.VolDPLC.ParameterName, recolteDetail.VolDPLC);

            //On paramètre l'id du produit
            command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, recolteDetail.ProduitId);

            //On paramètre l'Id du lot
            command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, !GuidHelper.IsNullOrEmpty(recolteDetail.LotId) ? recolteDetail.LotId : null);

            //On paramètre l'Id de la réservation
            command.SetParam(ParametresSQLStock.RecoltesDetails.ReserveBlocageId.ParameterName, !GuidHelper.IsNullOrEmpty(recolteDetail.ReserveVinBloqueId) ? recolteDetail.ReserveVinBloqueId : null);

            //On paramètre l'Id de la revendication
            command.SetParam(ParametresSQLStock.RecoltesDetails.RevendBlocageId.ParameterName, !GuidHelper.IsNullOrEmpty(recolteDetail.RevendVinBloqueId) ? recolteDetail.RevendVinBloqueId : null);

            //On paramètre le prix unitaire
            command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, recolteDetail.PrixUnitaire);

            //On paramètre l'Id du detail
            command.SetParam(ParametresSQLStock.RecoltesDetails.RecoltesDetailsId.ParameterName, recolteDetail.Id);

            // On paramètre le lot VCIAR
            command.SetParam(ParametresSQLStock.RecoltesDetails.VCIARepartirLotId.ParameterName, !GuidHelper.IsNullOrEmpty(recolteDetail.LotVCIARepartir) ? recolteDetail.LotVCIARepartir : null);

            // On paramètre le Volume du lot VCIAR
            command.SetParam(ParametresSQLStock.RecoltesDetails.VolVCIARepartir.ParameterName, recolteDetail.VolVCIARepartir);

            // On paramètre le Volume de complément de récolte
            command.SetParam(ParametresSQLStock.RecoltesDetails.VolVCIComplementRecolte.ParameterName, recolteDetail.VolVCIComplementRecolte);

            // On paramètre le Volume substitution pour qualité
            command.SetParam(ParametresSQLStock.RecoltesDetails.VolVCISubstitutionQual.ParameterName, recolteDetail.VolVCISubstitutionQual);

            // On paramètre le Volume de remplacement
            command.SetParam(ParametresSQLStock.RecoltesDetails.VolVCIRemplacement.ParameterName, recolteDetail.VolVCIRemplacement);

            // On paramètre le Volume de destruction
            command.SetParam(ParametresSQLStock.RecoltesDetails.VolVCIDestruction.ParameterName, recolteDetail.VolVCIDestruction);

            // On paramètre si c'est une régularisation de VCI
            command.SetParam(ParametresSQLStock.RecoltesDetails.EstRegularisationVCI.ParameterName, recolteDetail.EstRegularisationVCI);
            // DRAProduitId is sent as NULL when it is null or Guid.Empty, like the other optional
            // references of the line, so no empty Guid is stored in these columns. The same filler
            // serves both the line INSERT and the line UPDATE.
            command.SetParam(ParametresSQLStock.RecoltesDetails.DRAProduitId.ParameterName, !GuidHelper.IsNullOrEmpty(recolteDetail.DRAProduitId) ? recolteDetail.DRAProduitId : null);
        }

        /// <summary>
        /// Méthode permettant d'ajouter un enregistrement dans la table gcgestcom.recolte avec un nouvel id
        /// </summary>
        /// <param name="RecolteASauver">Récolte à sauver</param>
        /// <param name="businessResult">Objet gérant les erreurs</param>
        private static void AjouterRecolte(Entities.Recolte RecolteASauver, BusinessResult businessResult)
        {

            // Inserts the header with the entity's own Id; no Id is created here. DtSysteme is
            // taken from the server's CURRENT_TIMESTAMP, not from the entity.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RecolteDAL)))
            {

                //Insert du premier enregistrement
                using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO GCGestCom.Recolte(Id, Dt, Commentaire, UniteVolId, TotalLies, DepotId, SocieteId, MvtStockId, MillesimeId, DomaineId, NrPiece, DtSysteme, MvtComptaMatId, VolumeRebeches) VALUES (@RECOLTEID, @DATE, @COMMENTAIRE, @UNITVOLID, @TOTLIES, @DEPOTID, @SOCIETEID, @MVTSTOCKID, @MILLESIMEID, @DOMAINEID, @NRPIECE, CURRENT_TIMESTAMP, @MVTCOMPTAMATID, @VOLREBECHES)"))
                {
                    // The shared filler also sets the domain, so the new header belongs to the
                    // current domain.
                    RemplirRecolteParametreSql(RecolteASauver, command);

                    command.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Methode permettant d'ajouter un enregistreement dans le recoltedetail
        /// </summary>
        /// <param name="RecolteDetail">Entité de détail de récolte à sauver</param>
        /// <param name="idRecolte">Id de la récolte</param>
        private static BusinessResult<Guid?> AjouterRecolteDetail(Guid idRecolte,
            RecolteDetail RecolteDetail)
        {
            // Returns the stored Id of the new line in Value. Value stays null when no row is read
            // back.
            BusinessResult<Guid?> result = new BusinessResult<Guid?>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(RecolteDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO GCGestCom.RecolteDetail (Id, RecolteId, VolumeRecolte, VolumeReserve, VolVendMoutVendu, VolumeLies, VolumeEnCave, VolumeVsi, VolumeVci, VolumeDplc, ProduitId, LotId, DomaineId, RevendVinBloqueId, ReserveVinBloqueId, PrixUnitaire,  VCIARepartirLotId, VolVCIARepartir, VolVCIComplementRecolte, VolVCIRemplacement, VolVCISubstitutionQual, VolVCIDestruction, EstRegularisationVCI, DRAProduitId)  OUTPUT INSERTED.Id VALUES (@DETAILRECOLTEID, @RECOLTEID, @VOLRECOLTE, @VOLRESERVE, @VOLVENDMOUTVEND, @VOLLIES, @VOLENCAVE, @VOLVSI, @VOLVCI, @VOLDPLC, @PRODUITID, @LOTID, @DOMAINEID, @REVENDBLOCAGEID, @RESERVEBLOCAGEID, @PRIXUNITAIRE, @VCIAREPARTIRLOTID, @VOLVCIAREPARTIR, @VOLVCICOMPLEMENTRECOLTE, @VOLVCIREMPLACEMENT, @VOLVCISUBSTITUTIONQUAL, @VOLVCIDESTRUCTION, @ESTREGULARISATIONVCI, @DRAProduitId) "))
                {
                    // An empty Id is replaced on the caller's entity itself, so the caller sees
                    // the new Id without reading the result. A non-empty Id is inserted as given,
                    // which ModifierRecolte relies on for lines not yet stored.
                    if (GuidHelper.IsNullOrEmpty(RecolteDetail.Id))
                    {
                        RecolteDetail.Id = Guid.NewGuid();
                    }
                    RemplirRecolteDetailParametreSql(idRecolte, RecolteDetail, command);

                    // OUTPUT INSERTED.Id makes the INSERT return the stored Id as a one-row
                    // result, read here like a query result.
                    using (DataAccessReaderResult res = command.ExecuteReader())
                    {
                        if (res.Read())
                        {
                            result.Value = (Guid)res["Id"];
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            // On retourne le Result
            return result;
        }

        /// <summary>
        /// Méthode récupérant l'ID du mouvement stock correspondant à une recolte
        /// </summary>
        /// <param name="recolteId">Id de la recolte</param>
        /// <param name="gestionErreur">Objet gérant les erreurs</param>
        /// <returns>Id du mouvement stock : Null si pas trouvé</returns>
        public static Guid? RenvoyerIdMvtStock(Guid recolteId, BusinessResult gestionErreur)
        {
            // Same helper as RenvoyerIdMvtComptaMat, reading MvtStockId of the harvest header
            // instead.
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete("SELECT MvtStockId as Result FROM GCGestCom.Recolte  WHERE DomaineId = @DOMAINEID AND Id = @ID", recolteId, gestionErreur);
        }

        public static Guid? RenvoyerIdRevendication(Guid detailRecolteId, BusinessResult gestionErreur)
        {
            // The Id passed here is that of a detail line, not a harvest. The helper returns that
            // line's RevendVinBloqueId.
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete("SELECT RevendVinBloqueId as Result FROM GCGestCom.RecolteDetail  WHERE DomaineId = @DOMAINEID AND Id = @ID", detailRecolteId, gestionErreur);
        }

        public static Guid? RenvoyerIdReserve(Guid detailRecolteId, BusinessResult gestionErreur)
        {
            // The Id passed here is that of a detail line. The helper returns that line's
            // ReserveVinBloqueId.
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete("SELECT ReserveVinBloqueId as Result FROM GCGestCom.RecolteDetail  WHERE DomaineId = @DOMAINEID AND Id = @ID", detailRecolteId, gestionErreur);
        }

        /// <summary>
        /// Deletes detail lines whose harvest belongs to the company and is dated on or before
        /// dtSuppression, with the date bound included. Lines are found through the join on their
        /// header, so this must run before PurgerHistoriqueRecolte; once the headers are gone,
        /// their lines no longer match.
        /// </summary>
        public static BusinessResult PurgerHistoriqueRecolteDetail(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult res = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(RecolteDAL)))
            {
                // The alias rd after DELETE means only RecolteDetail rows are removed; the joined
                // Recolte headers are kept.
                string sql = @"DELETE rd FROM GCGestCom.RecolteDetail rd INNER JOIN GCGestCom.Recolte r ON r.DomaineId = rd.DomaineId AND r.Id = rd.RecolteId WHERE rd.DomaineId = @DOMAINEID AND r.SocieteId = @SOCIETEID AND r.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }
                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }

        /// <summary>
        /// Deletes the headers selected by the same company and date rule as the line purge, and
        /// returns the command result of the delete in Value.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueRecolte(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> res = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(RecolteDAL)))
            {
                string sql = "DELETE FROM GCGestCom.Recolte WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    res.Value = command.ExecuteNonQuery().CommandResult;
                }
                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }
        /// <summary>
        /// Counts the headers that PurgerHistoriqueRecolte would delete for the same arguments. A
        /// missing scalar becomes 0 through GetValueOrDefault.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> res = new BusinessResult<int>();
            string sql = "SELECT COUNT(1) FROM GCGestCom.Recolte WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(RecolteDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    res.Value = command.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }
                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }

        /// <summary>
        /// Fills the three parameters shared by the count and the two purge statements. The same
        /// dtSuppression and societeId must be passed to all three for them to target the same
        /// harvests.
        /// </summary>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            // The domain always comes from GCService, so a purge never reaches harvests of another
            // domain.
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }

        #endregion

    }
}
