/*
 * Persists commercial documents: a header in GCGestCom.Document and lines in GCGestCom.DocDetail,
 * where deposit lines share the table under their own TypeLigne, plus payment schedules and links
 * to stock and compta-matière movements. It also moves movements, shipping links and packaging
 * from origin documents onto a new one, keeps pending till documents, loads light lists for
 * import, searches by SSCC, and stores operation history and deleted-document records. Each
 * database method opens its own GCDataAccessSession on the caller's BusinessResult, filters by
 * GCService.RenvoyerDomaine(), and calls Complete only on success. Sauver calls Charger first to
 * choose update or insert and to diff line ids.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Expeditions.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.GestionCom.Documents.DAL
{
    /// <summary>
    /// La couche d'accès aux données pour les document
    /// </summary>
    public static class DocumentDAL
    {

        #region Méthodes publics

        /// <summary>
        /// Charger le document selon la clé unique
        /// </summary>
        /// <param name="documentId">le guid du document</param>
        /// <param name="businessResult">Business Result</param>
        /// <returns>Renvoyer le document</returns>
        public static Document Charger(Guid documentId, BusinessResult businessResult)
        {
            // Only the result object is checked. The Guid is used as is, so Guid.Empty simply
            // matches no row and the method returns null.
            Requires.NotNull(businessResult, nameof(businessResult));

            // The document stays null when no header row matches. Sauver reads that null as
            // "insert a new document", and ChargerParNrTypDocSocie passes it straight back to its
            // caller. The detail loading below is skipped in that case.
            Document document = null;
            // Création d'une session Data Access
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                //Charger le document selon la clé
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                    @"SELECT Id, TypeDocument, SocieteId, SocieteDestinationId, NrDocument, Dt, LieuTaxation, DtSysteme, MvtStockId, MvtComptaMatId, GestionStock 
                            , PaysTaxationId, MontantHT, MontantTTC, EstExportTVAUE 
                            FROM GCGestCom.Document WHERE DomaineId=@DOMAINEID AND Id=@DOCUMENTID "))
                {
                    // The domain from the service is part of every WHERE clause in this class, so
                    // a matching Id in another domain is never returned.
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLDocument.Document.DocumentId.ParameterName, documentId);

                    using (DataAccessReaderResult drResult = cmd.ExecuteReader())
                    {
                        // Only the first row is read. The query filters on the key Id, so at most
                        // one header is expected.
                        if (drResult.Read())
                        {
                            document = new Document();
                            // Each LitDataReader call takes the fallback used when the column is
                            // NULL. For example, a NULL MvtStockId gives Guid.Empty, which the
                            // rest of the class treats like null through GuidHelper.IsNullOrEmpty.
                            document.Id = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "Id", Guid.Empty);
                            // A NULL TypeDocument falls back to TYPE_DOCUMENT_VENTE here, while
                            // the bulk loader RenvoyerDocumentBaseAPartirDataReader falls back to
                            // TYPE_DOCUMENT_FACTURE_MATIERE.
                            document.TypeDocument = LectureEtConversionDonnees.LitDataReaderEnum<DocumentCst.TypeDocumentEnum>(drResult, "TypeDocument", DocumentCst.TypeDocumentEnum.TYPE_DOCUMENT_VENTE);
                            document.SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "SocieteId", Guid.Empty);
                            document.SocieteDestinationId = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "SocieteDestinationId", Guid.Empty);
                            // A NULL number gives an empty string, not null, so callers can
                            // compare it without a null check.
                            document.NrDocument = LectureEtConversionDonnees.LitDataReaderString(drResult, "NrDocument", string.Empty);
                            document.Dt = LectureEtConversionDonnees.LitDataReader<DateTime>(drResult, "Dt", DateTime.MinValue);
                            // A NULL LieuTaxation is replaced by the literal "N".
                            document.LieuTaxation = LectureEtConversionDonnees.LitDataReaderString(drResult, "LieuTaxation", "N");
                            // DtSysteme is the server timestamp written by Sauver with
                            // CURRENT_TIMESTAMP. ChargerParNrTypDocSocie sorts on this column to
                            // pick the latest document.
                            document.DtSysteme = LectureEtConversionDonnees.LitDataReader<DateTime>(drResult, "DtSysteme", DateTime.MinValue);
                            document.MvtStockId = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "MvtStockId", Guid.Empty);
                            document.MvtComptaMatId = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "MvtComptaMatId", Guid.Empty);
                            document.GestionStock = LectureEtConversionDonnees.LitDataReader<bool>(drResult, "GestionStock", false);
                            // The PaysTaxationId column is kept in the PaysTaxation property as a
                            // plain string. It comes back empty, not null, when the column is
                            // NULL.
                            document.PaysTaxation = LectureEtConversionDonnees.LitDataReader<string>(drResult, "PaysTaxationId", string.Empty);
                            // The MontantHT column is read into MontantHT.
                            // RenseignerParametresDocument writes the same column from
                            // MontantBrutHT when the document is saved.
                            document.MontantHT = LectureEtConversionDonnees.LitDataReader<decimal>(drResult, "MontantHT", 0.0M);
                            document.MontantTTC = LectureEtConversionDonnees.LitDataReader<decimal>(drResult, "MontantTTC", 0.0M);
                            document.EstExportTVAUE = LectureEtConversionDonnees.LitDataReader<bool>(drResult, "EstExportTVAUE", false);
                        }
                    }
                }

                // Chargage de listes de documentsDetail dans le document avec la clé de documentId
                // Documents normals
                if (document != null)
                {
                    // The lines are read in a second query with the same domain and document keys.
                    // It has no ORDER BY, so list order follows the server's order; NrLigne holds
                    // the line number.
                    using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                            @"SELECT Id, NrLigne, TypeLigne, MvtComptaMatDetailId, MvtComptaMatDetailDestId, DepotOrigineId, DepotDestinationId, MontantDroits FROM GCGestCom.DocDetail WHERE DomaineId=@DOMAINEID AND DocumentId=@DOCUMENTID "))
                    {
                        cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        cmd.SetParam(ParametresSQLDocument.Document.DocumentId.ParameterName, documentId);

                        using (DataAccessReaderResult drResult = cmd.ExecuteReader())
                        {
                            while (drResult.Read())
                            {
                                // TypeLigne decides where each row goes. A value equal to
                                // TYPE_LIGNE_CONSIGNE, ignoring case, becomes a DocDetailConsigne.
                                // Any other value, including an empty or NULL column, becomes an
                                // ordinary DocDetail.
                                string typeLigne = LectureEtConversionDonnees.LitDataReader<string>(drResult, "TypeLigne", string.Empty);
                                // Consigne
                                if (string.Equals(typeLigne, (DocumentCst.TypeLigne.TYPE_LIGNE_CONSIGNE), StringComparison.OrdinalIgnoreCase))
                                {
                                    // Deposit lines keep only id, number and the two depots. The
                                    // movement ids and MontantDroits columns of these rows are not
                                    // read.
                                    DocDetailConsigne ligneConsigne = new DocDetailConsigne();
                                    ligneConsigne.Id = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "Id", Guid.Empty);
                                    ligneConsigne.NrLigne = LectureEtConversionDonnees.LitDataReader<int>(drResult, "NrLigne", 0);
                                    ligneConsigne.DepotId = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "DepotOrigineId", Guid.Empty);
                                    ligneConsigne.DepotDestinationId = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "DepotDestinationId", Guid.Empty);
                                    document.Consignes.Add(ligneConsigne);
                                }
                                else
                                {
                                    // Ordinary lines also get both compta-matière detail links and
                                    // MontantDroits. These are the fields that
                                    // DecablerDocumentMvtStockComptaMat and
                                    // DecablerDocDetailMvtComptaMatDetail later reset to NULL.
                                    DocDetail documentDetail = new DocDetail();
                                    documentDetail.Id = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "Id", Guid.Empty);
                                    documentDetail.NrLigne = LectureEtConversionDonnees.LitDataReader<int>(drResult, "NrLigne", 0);
                                    documentDetail.MvtComptaMatDetailId = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "MvtComptaMatDetailId", Guid.Empty);
                                    documentDetail.MvtComptaMatDetailDestId = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "MvtComptaMatDetailDestId", Guid.Empty);
                                    // The DepotOrigineId column feeds the DepotId property,
                                    // matching the @DEPOTORIGINEID parameter filled from DepotId
                                    // on save.
                                    documentDetail.DepotId = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "DepotOrigineId", Guid.Empty);
                                    documentDetail.DepotDestinationId = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "DepotDestinationId", Guid.Empty);
                                    documentDetail.MontantDroits = LectureEtConversionDonnees.LitDataReader<decimal>(drResult, "MontantDroits", 0.0M);
                                    document.Details.Add(documentDetail);
                                }
                            }
                        }
                    }

                    //chargement de la liste des contenant sur les détails
                    if (document.Details.Count > 0)
                    {
                        // Containers are attached only to ordinary lines, not to deposit lines.
                        // There is one extra StockDAL query per line, so a document with n lines
                        // costs n more round trips.
                        foreach (var documentDetail in document.Details)
                        {
                            // The DocDetail id is the lookup key for the stock-métier detail.
                            // Sauver relies on the same id equality when it deletes
                            // MvtStockMetierDetail rows for removed lines. The call shares
                            // businessResult, so a failure in it also stops the Complete below.
                            List<MvtStockMetierDetailContenant> listeContenant = StockDAL.ChargerMvtStockMetierDetail(documentDetail.Id, businessResult);
                            if (listeContenant.Count > 0)
                            {
                                foreach (var contenant in listeContenant)
                                {
                                    // Container ids are appended to the list on the line's
                                    // Produit, so each entry returned by StockDAL adds one id.
                                    documentDetail.Produit.ListeContenantId.Add(contenant.ContenantId);
                                }
                            }
                        }
                    }
                }
                // Complete runs only while businessResult is still successful. A failure recorded
                // by any query above leaves the session disposed without it.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }

            }

            // The result is null when no header matched. Otherwise it is a header with both line
            // lists filled.
            return document;

        }

        /// <summary>
        /// Charger le document selon le numero du document, le type de document et la société de vente
        /// Si plusieurs documents correspondent, charger le document le plus recent
        /// </summary>
        /// <param name="nr"> le numero du document</param>
        /// <param name="typDoc"> le type du document</param>
        /// <param name="socie"> le code de la société</param>
        /// <param name="businessResult"> Business Result</param>
        /// <returns>Renvoyer le Document retrouvé</returns>
        public static Document ChargerParNrTypDocSocie(string nr, string typDoc, string socie, BusinessResult businessResult)
        {
            Requires.NotNull(businessResult, nameof(businessResult));
            // Both locals start null: document is returned as is when no key is found, and
            // documentId stays null when the query returns no row.
            Document document = null;
            Guid? documentId = null;

            // Création d'une session Data Access
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                //Charger le document selon la clé
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                    @"SELECT Document.Id 
                  FROM GCGestCom.Document 
                  INNER JOIN CFGIP.VueDossier D ON Document.DomaineId =D.DomaineId AND D.EntrepriseTiersId=Document.SocieteId
                  WHERE Document.DomaineId=@DOMAINEID 
                  AND Document.NrDocument=@NRDOCUMENT 
                  AND Document.TypeDocument=@TYPEDOCUMENT 
                  AND D.Code=@SOCIETECODE
                  ORDER BY DtSysteme DESC"))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLDocument.Document.NrDocument.ParameterName, nr);
                    cmd.SetParam(ParametresSQLDocument.Document.TypeDocument.ParameterName, typDoc);
                    // The company is matched by its Code through CFGIP.VueDossier, where
                    // EntrepriseTiersId equals Document.SocieteId. GetDocumentId instead joins
                    // Commun.Societe on its Id.
                    cmd.SetParam(ParametresSQLCommun.Societe.Code.ParameterName, socie);

                    using (DataAccessReaderResult drResult = cmd.ExecuteReader())
                    {
                        // The query sorts by DtSysteme DESC, so reading only the first row picks
                        // the most recently saved match. With two documents of the same number,
                        // type and company, the one saved later is loaded.
                        if (drResult.Read())
                        {
                            // A NULL Id gives Guid.Empty, which the IsNullOrEmpty test below
                            // treats the same as no row.
                            documentId = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "Id", Guid.Empty);
                        }
                    }
                }

                // The lookup session is completed and disposed before the full load starts, so
                // Charger runs in its own separate session.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }

            }

            // Only a non-empty key triggers the full load. Otherwise the method returns null
            // without a second query.
            if (!GuidHelper.IsNullOrEmpty(documentId))
            {
                // Charger shares businessResult, so a failure during the full load is reported to
                // this caller as well.
                document = Charger(documentId.Value, businessResult);
            }

            return document;
        }

        /// <summary>
        /// Décabler le(s) mvts de stock et/ou mvt compta mat de la pièce du document (GCGestCom.Document)
        /// </summary>
        /// <param name="documentId">le guid du document dont on veut décabler les mouvements de stock et/ou mouvements de compta mat</param>
        /// <param name="gestionErreur">Business Result</param>
        public static void DecablerDocumentMvtStockComptaMat(Guid documentId, BusinessResult gestionErreur)
        {
            // Both updates below use the same session, so the header and its lines are reset
            // together or the session is left uncompleted.
            Requires.NotNull(gestionErreur, nameof(gestionErreur));

            // Création d'une session Data Access
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(DocumentDAL)))
            {

                // Décabler le(s) mouvement de stock et le(s) mouvement de comptaMat de la pièce de document
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                    @"UPDATE GCGestCom.Document SET MvtStockId=NULL, MvtComptaMatId=NULL WHERE DomaineId=@DOMAINEID AND Id=@DOCUMENTID "))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLDocument.Document.DocumentId.ParameterName, documentId);

                    // The number of affected rows is not checked, so an unknown document id passes
                    // silently.
                    cmd.ExecuteNonQuery();
                }

                // Décabler le(s) mouvement de stock et le(s) mouvement de comptaMat des lignes de détail du document
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                    @"UPDATE GCGestCom.DocDetail SET MvtComptaMatDetailId=NULL, MvtComptaMatDetailDestId=NULL WHERE DomaineId=@DOMAINEID AND DocumentId=@DOCUMENTID "))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLDocument.Document.DocumentId.ParameterName, documentId);

                    cmd.ExecuteNonQuery();
                }

                // Completion depends on gestionErreur, the same object given to the session, so
                // any failed update prevents it.
                if (gestionErreur.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Câbler le(s) mvts de stock et/ou mvt compta mat de la pièce du document
        /// </summary>
        /// <param name="documentId">le guid du document dont on veut câbler les mouvements de stock et/ou mouvements de compta mat</param>
        /// <param name="mvtStockId">le guid du mouvement de stock qu'on veut câbler avec la pièce de document (peut être null) </param>
        /// <param name="mvtComptaMatId">le guid du mouvement de comptaMat qu'on veut câbler avec la pièce de document (peut être null) </param>
        /// <param name="gestionErreur">Business Result</param>
        public static void CablerDocumentMvtStockComptaMat(Guid documentId, Guid? mvtStockId, Guid? mvtComptaMatId, BusinessResult gestionErreur)
        {
            // Either movement id may be null. Passing both as null gives the same result as
            // DecablerDocumentMvtStockComptaMat on the header only.
            Requires.NotNull(gestionErreur, nameof(gestionErreur));

            // Création d'une session Data Access
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(DocumentDAL)))
            {
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                    @"UPDATE GCGestCom.Document SET MvtStockId=@MVTSTOCKID, MvtComptaMatId=@MVTCOMPTAMATID WHERE DomaineId=@DOMAINEID AND Id=@DOCUMENTID "))
                {
                    // Null and Guid.Empty are both written as SQL NULL. For example, mvtStockId =
                    // Guid.Empty with a valid mvtComptaMatId stores MvtStockId NULL and
                    // MvtComptaMatId set.
                    if (!GuidHelper.IsNullOrEmpty(mvtStockId))
                    {
                        cmd.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, mvtStockId.Value);
                    }
                    else
                    {
                        cmd.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, (Guid?)null);
                    }
                    if (!GuidHelper.IsNullOrEmpty(mvtComptaMatId))
                    {
                        cmd.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, mvtComptaMatId.Value);
                    }
                    else
                    {
                        cmd.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, (Guid?)null);
                    }
                    // Parameters are bound by name, so the order in which they are set does not
                    // need to follow the SQL text.
                    cmd.SetParam(ParametresSQLDocument.Document.DocumentId.ParameterName, documentId);
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    // Only the header row is changed. DocDetail lines keep whatever compta-matière
                    // detail links they had.
                    cmd.ExecuteNonQuery();
                }

                if (gestionErreur.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Mettre à jour le NrDocument stocké aillant le mvtComptaMat est présent dans TitreMvt
        /// </summary>
        /// <param name="typeDocument">le type de document</param>
        /// <param name="nrDocument">le nr du document sans le type</param>
        /// <param name="mvtComptaMatId">le guid du mouvement de comptaMat qu'on veut trouver dans le titreMvt</param>
        /// <param name="businessResult">Business Result</param>
        public static void MettreAJourReferenceTitreMvt(string typeDocument, string nrDocument, Guid mvtComptaMatId, BusinessResult businessResult)
        {
            // mvtComptaMatId is not checked, so Guid.Empty simply matches no title and the update
            // changes nothing.
            Requires.NotNull(businessResult, nameof(businessResult));

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                // The subquery goes TitreMvt → TitreMvtDetail → MvtComptaMatDetail → MvtComptaMat
                // to find every title whose details feed the given movement. All those titles
                // receive the same NrDocument.
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                    @" UPDATE GCComptaMat.TitreMvt SET TitreMvt.NrDocument=@NRDOCUMENT
                    WHERE DomaineId=@DOMAINEID 
                    AND TitreMvt.Id IN 
                    (SELECT TitreMvt.Id 
                        FROM GCComptaMat.TitreMvt 
                        INNER JOIN GCComptaMat.TitreMvtDetail ON TitreMvtDetail.DomaineId=TitreMvt.DomaineId AND TitreMvtDetail.TitreMvtId=TitreMvt.Id 
                        INNER JOIN GCComptaMat.MvtComptaMatDetail ON MvtComptaMatDetail.DomaineId=TitreMvt.DomaineId AND MvtComptaMatDetail.TitreMvtDetailId=TitreMvtDetail.Id 
                        INNER JOIN GCComptaMat.MvtComptaMat ON MvtComptaMat.DomaineId=TitreMvt.DomaineId AND MvtComptaMat.Id=MvtComptaMatDetail.MvtComptaMatId 
                        WHERE TitreMvt.DomaineId=@DOMAINEID AND MvtComptaMat.Id=@MVTCOMPTAMATID)
                    "))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // The movement id is used only inside the subquery. The outer UPDATE filters
                    // TitreMvt by domain and by the ids that subquery returns.
                    cmd.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, mvtComptaMatId);
                    // The stored reference is the plain concatenation of type and number with no
                    // separator. For example, a type "X" and a number "123" store "X123".
                    cmd.SetParam(ParametresSQLDocument.TitreMouvement.NrDocument.ParameterName, typeDocument + nrDocument);

                    cmd.ExecuteNonQuery();
                }

                // Without Complete the title references keep their previous values.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        #endregion

        #region Méthodes protégés
        /// <summary>
        /// Renseigner les paramètres de l'entête d'un document
        /// </summary>
        /// <param name="parameters">les paramètres SQL de la requête</param>
        /// <param name="document">le document que l'on sauvegarde</param>
        private static void RenseignerParametresDocument(IDataParameterCollection parameters, Document document)
        {
            // This helper adds fresh SqlParameter objects instead of setting existing ones, so it
            // expects an empty collection. It serves both the header INSERT and the header UPDATE
            // in Sauver, so its names must cover both SQL texts.
            parameters.Add(new SqlParameter(ParametresSQLDocument.Document.DocumentId.ParameterName, document.Id));
            // TiersId is written on save even though Charger does not read it back, so a document
            // loaded by Charger and saved again writes whatever TiersId the object holds.
            parameters.Add(new SqlParameter(ParametresSQLTiers.Tiers.TiersId.ParameterName, document.TiersId));
            parameters.Add(new SqlParameter(ParametresSQLCommun.Societe.SocieteId.ParameterName, document.SocieteId));
            // Comme la sociétéDestinationId peut être null et qu'on peut pas mettre un paramètre null, on met DBNull.Value
            if (!GuidHelper.IsNullOrEmpty(document.SocieteDestinationId))
            {
                parameters.Add(new SqlParameter(ParametresSQLDocument.Document.SocieteDestinationId.ParameterName, document.SocieteDestinationId));
            }
            else
            {
                parameters.Add(new SqlParameter(ParametresSQLDocument.Document.SocieteDestinationId.ParameterName, DBNull.Value));
            }
            // The domain comes from the service, never from the document, so a document is always
            // saved in the current domain.
            parameters.Add(new SqlParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
            // The enum is stored as the value EnumHelper.GetDataValue gives for it. Charger parses
            // that value back with LitDataReaderEnum.
            parameters.Add(new SqlParameter(ParametresSQLDocument.Document.TypeDocument.ParameterName, EnumHelper.GetDataValue(document.TypeDocument)));
            parameters.Add(new SqlParameter(ParametresSQLDocument.Document.NrDocument.ParameterName, document.NrDocument));
            // The business date Dt goes to the shared date parameter. DtSysteme is not a parameter
            // because the SQL sets it with CURRENT_TIMESTAMP.
            parameters.Add(new SqlParameter(ParametresSQLCommun.Commun.Date.ParameterName, document.Dt));
            parameters.Add(new SqlParameter(ParametresSQLDocument.Document.LieuTaxation.ParameterName, document.LieuTaxation));
            // Comme le stockId peut être null et qu'on peut pas mettre un paramètre null, on met DBNull.Value
            if (!GuidHelper.IsNullOrEmpty(document.MvtStockId))
            {
                // MvtStockId is nullable, hence .Value once the IsNullOrEmpty test has ruled out
                // null and Guid.Empty.
                parameters.Add(new SqlParameter(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, document.MvtStockId.Value));
            }
            else
            {
                parameters.Add(new SqlParameter(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, DBNull.Value));
            }
            // Comme la stockComptaMatId peut être null et qu'on peut pas mettre un paramètre null, on met DBNull.Value
            if (!GuidHelper.IsNullOrEmpty(document.MvtComptaMatId))
            {
                parameters.Add(new SqlParameter(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, document.MvtComptaMatId.Value));
            }
            else
            {
                parameters.Add(new SqlParameter(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, DBNull.Value));
            }
            // The remaining values are passed as they are. A null string here would make SqlClient
            // send no value instead of NULL, so these properties are expected to be set.
            parameters.Add(new SqlParameter(ParametresSQLDocument.Document.GestionStock.ParameterName, document.GestionStock));
            parameters.Add(new SqlParameter(ParametresSQLDocument.Document.PaysTaxationId.ParameterName, document.PaysTaxation));
            // The MontantHT column receives MontantBrutHT, not the MontantHT property that Charger
            // fills from that same column.
            parameters.Add(new SqlParameter(ParametresSQLDocument.Document.MontantHT.ParameterName, document.MontantBrutHT));
            parameters.Add(new SqlParameter(ParametresSQLDocument.Document.MontantTTC.ParameterName, document.MontantTTC));
            parameters.Add(new SqlParameter(ParametresSQLDocument.Document.EstExportTVAUE.ParameterName, document.EstExportTVAUE));
        }

        /// <summary>
        /// Renseigner les paramètres du détail d'un document
        /// </summary>
        /// <param name="parameters">les paramètres SQL de la requête</param>
        /// <param name="document">le document que l'on sauvegarde</param>
        /// <param name="detail">le détail du document que l'on sauvegarde ligne par ligne</param>
        private static void RenseignerParametresDocDetail(IDataParameterCollection parameters, Document document, DocDetail detail)
        {
            (parameters["@DOCDETAILID"] as SqlParameter).Value = detail.Id;
            (parameters["@DOCUMENTID"] as SqlParameter).Value = document.Id;
            (parameters["@DOMAINEID"] as SqlParameter).Value = GCService.RenvoyerDomaine();
            (parameters["@NRLIGNE"] as SqlParameter).Value = detail.NrLigne;
            (parameters["@TYPELIGNE"] as SqlParameter).Value = detail.TypeLigne;
            // Comme on peut pas mettre un paramètre à null, on met DBNull.Value
            if (!GuidHelper.IsNullOrEmpty(detail.MvtComptaMatDetailId))
            {
                (parameters["@MVTCOMPTAMATDETAILID"] as SqlParameter).Value = detail.MvtComptaMatDetailId;
            }
            else
            {
                (parameters["@MVTCOMPTAMATDETAILID"] as SqlParameter).Value = DBNull.Value;
            }
            // Comme on peut pas mettre un paramètre à null, on met DBNull.Value
            if (!GuidHelper.IsNullOrEmpty(detail.MvtComptaMatDetailDestId))
            {
                (parameters["@MVTCOMPTAMATDETAILDESTID"] as SqlParameter).Value = detail.MvtComptaMatDetailDestId;
            }
            else
            {
                (parameters["@MVTCOMPTAMATDETAILDESTID"] as SqlParameter).Value = DBNull.Value;
            }
            // Comme on peut pas mettre un paramètre à null, on met DBNull.Value
            if (!GuidHelper.IsNullOrEmpty(detail.DepotId))
            {
                (parameters["@DEPOTORIGINEID"] as SqlParameter).Value = detail.DepotId;
            }
            else
            {
                (parameters["@DEPOTORIGINEID"] as SqlParameter).Value = DBNull.Value;
            }
            // Comme on peut pas mettre un paramètre à null, on met DBNull.Value
            if (!GuidHelper.IsNullOrEmpty(detail.DepotDestinationId))
            {
                (parameters["@DEPOTDESTINATIONID"] as SqlParameter).Value = detail.DepotDestinationId;
            }
            else
            {
                (parameters["@DEPOTDESTINATIONID"] as SqlParameter).Value = DBNull.Value;
            }
            (parameters["@MONTANTDROITS"] as SqlParameter).Value = detail.MontantDroits;

            // GratuiteId follows the same rule as the other optional ids: null or Guid.Empty
            // becomes DBNull.Value. This helper only overwrites Value on parameters found by name,
            // so the command must already hold all eleven names it looks up. The detail UPDATE and
            // INSERT in Sauver add eleven shared parameters for that purpose, and the same command
            // is then reused for every line.
            if (!GuidHelper.IsNullOrEmpty(detail.GratuiteId))
            {
                (parameters["@GRATUITEID"] as SqlParameter).Value = detail.GratuiteId;
            }
            else
            {
                (parameters["@GRATUITEID"] as SqlParameter).Value = DBNull.Value;
            }
 
        }

        /// <summary>
        /// Renseigner les paramètres du détail des consignes d'un document
        /// </summary>
        /// <param name="parameters">les paramètres SQL de la requête</param>
        /// <param name="document">le document que l'on sauvegarde</param>
        /// <param name="detailConsigne">le détail des consignesdu document que l'on sauvegarde ligne par ligne</param>
        private static void RenseignerParametresDocDetailConsigne(IDataParameterCollection parameters, Document document, DocDetailConsigne detailConsigne)
        {
            (parameters["@DOCDETAILID"] as SqlParameter).Value = detailConsigne.Id;
            (parameters["@DOCUMENTID"] as SqlParameter).Value = document.Id;
            (parameters["@DOMAINEID"] as SqlParameter).Value = GCService.RenvoyerDomaine();
            (parameters["@NRLIGNE"] as SqlParameter).Value = detailConsigne.NrLigne;
            (parameters["@TYPELIGNE"] as SqlParameter).Value = DocumentCst.TypeLigne.TYPE_LIGNE_CONSIGNE;
            // Comme on peut pas mettre un paramètre à null, on met DBNull.Value
            if (!GuidHelper.IsNullOrEmpty(detailConsigne.DepotId))
            {
                (parameters["@DEPOTORIGINEID"] as SqlParameter).Value = detailConsigne.DepotId;
            }
            else
            {
                (parameters["@DEPOTORIGINEID"] as SqlParameter).Value = DBNull.Value;
            }
            // Comme on peut pas mettre un paramètre à null, on met DBNull.Value
            if (!GuidHelper.IsNullOrEmpty(detailConsigne.DepotDestinationId))
            {
                (parameters["@DEPOTDESTINATIONID"] as SqlParameter).Value = detailConsigne.DepotDestinationId;
            }
            else
            {
                (parameters["@DEPOTDESTINATIONID"] as SqlParameter).Value = DBNull.Value;
            }
        }

        /// <summary>
        /// Renseigner les paramètres de l'échéancier de pièce
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="document"></param>
        /// <param name="documentEcheance"></param>
        private static void RenseignerParametresEcheancePiece(IDataParameterCollection parameters, Document document, DocumentEcheance documentEcheance)
        {
            (parameters["@ID"] as SqlParameter).Value = documentEcheance.Id;
            (parameters["@DOMAINEID"] as SqlParameter).Value = GCService.RenvoyerDomaine();
            (parameters["@TIERSID"] as SqlParameter).Value = documentEcheance.TiersId;
            (parameters["@TYPEREGLEMENTID"] as SqlParameter).Value = documentEcheance.CodeTypeReglementCFGIP;
            (parameters["@DATE"] as SqlParameter).Value = documentEcheance.Date;
            (parameters["@MONTANT"] as SqlParameter).Value = documentEcheance.Montant;
            (parameters["@ORDRE"] as SqlParameter).Value = documentEcheance.Ordre;
            (parameters["@NOPIECE"] as SqlParameter).Value = document.NrDocument;
        }

        /// <summary>
        /// Renseigner les paramètres du document pour l'échéancier
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="document"></param>
        /// <param name="documentEcheance"></param>
        private static void RenseignerParametresDocumentEcheance(IDataParameterCollection parameters, Document document, DocumentEcheance documentEcheance)
        {
            (parameters["@DOMAINEID"] as SqlParameter).Value = GCService.RenvoyerDomaine();
            (parameters["@DOCUMENTECHEANCEID"] as SqlParameter).Value = documentEcheance.Id;
            (parameters["@DOCUMENTID"] as SqlParameter).Value = document.Id;
        }

        #endregion

        #region Méthodes publics avec un document en paramètre

        /// <summary>
        /// Sauver les échéances dans la base de données
        /// </summary>
        /// <param name="unDocument">document contenant les échéances</param>
        /// <param name="businessResult"></param>
        public static void SauverEcheances(Document unDocument, BusinessResult businessResult)
        {
            // Both arguments are checked because the document's Id, NrDocument and Echeances list
            // are all read below.
            Requires.NotNull(unDocument, nameof(unDocument));
            Requires.NotNull(businessResult, nameof(businessResult));

            // The delete and the two inserts share one session, so the old schedule is replaced by
            // the new one as a single unit of work.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                // Supprimer les échéances existantes pour ce numéro de document
                using (DataAccessCommand cmd = dataAccessSession.CreateStoredProcCommand("GCGestCom.SupprimerDocumentEcheances"))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLDocument.Document.DocumentId.ParameterName, unDocument.Id);
                    // The stored procedure always runs first. A document whose Echeances list is
                    // empty therefore ends up with no schedule at all.
                    cmd.ExecuteNonQuery();
                }

                // Ajouter les échéances dans la base de données
                if (unDocument.Echeances.Count > 0)
                {
                    // Each échéance becomes one CFGIP.EcheancePiece row. The tiers and payment
                    // type come from the échéance, and NoPiece comes from the document number.
                    using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                        @"INSERT INTO CFGIP.EcheancePiece (Id, DomaineId, TiersId, TypeReglementId, Date, Montant, Ordre, NoPiece) 
                          VALUES (@ID, @DOMAINEID, @TIERSID, @TYPEREGLEMENTID, @DATE, @MONTANT, @ORDRE, @NOPIECE) "))
                    {
                        //preparer les paramètres d'avance pour optimiser les performances
                        cmd.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier));
                        // The parameters are created once with fixed SQL types and no values.
                        // RenseignerParametresEcheancePiece then sets only Value, looking each one
                        // up by name, before each execution.
                        cmd.Parameters.Add(new SqlParameter("@DOMAINEID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@TIERSID", SqlDbType.UniqueIdentifier));
                        cmd.Parameters.Add(new SqlParameter("@TYPEREGLEMENTID", SqlDbType.SmallInt));
                        cmd.Parameters.Add(new SqlParameter("@DATE", SqlDbType.Date));
                        cmd.Parameters.Add(new SqlParameter("@MONTANT", SqlDbType.Decimal));
                        cmd.Parameters.Add(new SqlParameter("@ORDRE", SqlDbType.Int));
                        // The date goes out as SqlDbType.Date, so any time part of
                        // DocumentEcheance.Date is dropped when stored.
                        cmd.Parameters.Add(new SqlParameter("@NOPIECE", SqlDbType.VarChar));

                        // The same command runs once per échéance, in list order. The Ordre column
                        // comes from the échéance itself, not from its position in the list.
                        foreach (DocumentEcheance documentEcheance in unDocument.Echeances)
                        {
                            RenseignerParametresEcheancePiece(cmd.Parameters, unDocument, documentEcheance);
                            // A failing insert is recorded in businessResult but does not stop the
                            // loop. The remaining échéances are still attempted, and the final
                            // Complete is skipped.
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Faire le lien entre un document et l'échéancier sauvegardé
                    using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                        @"INSERT INTO GCGestCom.DocumentEcheance (DomaineId, Id, DocumentId) 
                          VALUES (@DOMAINEID, @DOCUMENTECHEANCEID, @DOCUMENTID) "))
                    {
                        // The link command reuses shared parameter objects from the ParametresSQL
                        // classes. Their names must match @DOMAINEID, @DOCUMENTECHEANCEID and
                        // @DOCUMENTID, which RenseignerParametresDocumentEcheance looks up.
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId);
                        cmd.Parameters.Add(ParametresSQLDocument.DocumentEcheance.DocumentEcheanceId);
                        cmd.Parameters.Add(ParametresSQLDocument.Document.DocumentId);

                        // Each link row reuses the échéance Id as DocumentEcheance.Id, the same Id
                        // as the EcheancePiece row just inserted, which ties the schedule line to
                        // the document. The pieces are inserted before their links.
                        foreach (DocumentEcheance documentEcheance in unDocument.Echeances)
                        {
                            RenseignerParametresDocumentEcheance(cmd.Parameters, unDocument, documentEcheance);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Sauver le document dans la base de données (INSERT ou UPDATE)
        /// </summary>
        /// <param name="unDocument">le document à sauvegarder</param>
        /// <param name="businessResult">Business Result</param>
        public static void Sauver(Document unDocument, BusinessResult businessResult)
        {
            // unDocument is not checked here; its Id is read on the next line.
            Requires.NotNull(businessResult, nameof(businessResult));

            // Charger runs in its own session before this one opens, and it reports failures into
            // the same businessResult. A non-null result means the header exists: it selects the
            // UPDATE branch and supplies the stored line ids for the diff.
            Document documentExistant = Charger(unDocument.Id, businessResult);

            // Every write below, header and lines alike, shares this one session and its single
            // Complete.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                // Null means "no existing document". The insert branch leaves both lists null, and
                // the insert steps below read null as "insert every line".
                IEnumerable<Guid> listIdDetailAInserer = null;
                IEnumerable<Guid> listIdDetailConsigneAInserer = null;

                // Sauvegarder le document : Insert ou Update
                if (documentExistant != null)
                {
                    // Entête du document
                    using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                        @"UPDATE GCGestCom.Document SET TiersId=@TIERSID, SocieteId=@SOCIETEID, SocieteDestinationId=@SOCIETEDESTINATIONID, TypeDocument=@TYPEDOCUMENT, NrDocument=@NRDOCUMENT, Dt=@DATE, LieuTaxation=@LIEUTAXATION, DtSysteme=CURRENT_TIMESTAMP, MvtStockId=@MVTSTOCKID, MvtComptaMatId=@MVTCOMPTAMATID, GestionStock=@GESTIONSTOCK, PaysTaxationId = " + ParametresSQLDocument.Document.PaysTaxationId.ParameterName + ", MontantHT = " + ParametresSQLDocument.Document.MontantHT.ParameterName + ", MontantTTC = " + ParametresSQLDocument.Document.MontantTTC.ParameterName + ", EstExportTVAUE = " + ParametresSQLDocument.Document.EstExportTVAUE.ParameterName + " WHERE DomaineId=@DOMAINEID AND Id=@DOCUMENTID "))
                    {
                        // The UPDATE rewrites every header column, and DtSysteme is reset to
                        // CURRENT_TIMESTAMP on the server, so each save moves the document to the
                        // front of ChargerParNrTypDocSocie's ordering.
                        RenseignerParametresDocument(cmd.Parameters, unDocument);
                        cmd.ExecuteNonQuery();
                    }

                    // Supprimer des détails du document qu'on souhaite plus et des mouvements correspondants
                    IEnumerable<Guid> listIdDetailExistant = documentExistant.Details.Select(unDetailExistant => unDetailExistant.Id);
                    IEnumerable<Guid> listIdDetailConsigneExistant = documentExistant.Consignes.Select(unDetailConsigneExistant => unDetailConsigneExistant.Id);
                    // Example: stored lines {A, B, C} and new lines {B, C, D} give A to delete, B
                    // and C to update, and D to insert.
                    IEnumerable<Guid> listIdDetailNouveau = unDocument.Details.Select(unDetailNouveau => unDetailNouveau.Id);
                    IEnumerable<Guid> listIdDetailConsigneNouveau = unDocument.Consignes.Select(unDetailConsigneNouveau => unDetailConsigneNouveau.Id);

                    // Except and Intersect are deferred LINQ queries over the in-memory lists.
                    // They are evaluated again on each Any or Contains call, which gives the same
                    // sets as long as neither document's lists change during the save.
                    IEnumerable<Guid> listIdDetailASupprimerDansDocument = listIdDetailExistant.Except(listIdDetailNouveau);
                    IEnumerable<Guid> listIdDetailConsigneASupprimerDansDocument = listIdDetailConsigneExistant.Except(listIdDetailConsigneNouveau);

                    //Supprimer des détails plus présents dans le nouveau document
                    if (listIdDetailASupprimerDansDocument.Any())
                    {
                        // Each removed line is deleted through one prepared command. Only the
                        // Value of the single id parameter changes between executions.
                        using (DataAccessCommand cmdDocDetailInsert = dataAccessSession.CreateSqlCommand(
                            @"DELETE FROM GCGestCom.DocDetail WHERE DomaineId=@DOMAINEID AND Id=@DOCDETAILID "))
                        {
                            //preparer les paramètres d'avance pour optimiser les performances
                            cmdDocDetailInsert.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            SqlParameter paramId = new SqlParameter(ParametresSQLDocument.DocDetail.DocDetailId.ParameterName, SqlDbType.UniqueIdentifier);
                            cmdDocDetailInsert.Parameters.Add(paramId);

                            foreach (Guid id in listIdDetailASupprimerDansDocument)
                            {
                                paramId.Value = id;

                                cmdDocDetailInsert.ExecuteNonQuery();
                            }
                        }

                        // For the same removed ids, the stock-métier container rows keyed by
                        // MvtStockMetierDetailId are deleted first. The MvtStockMetierDetail rows
                        // with that Id are deleted next, so the containers are gone before the row
                        // they are keyed on.
                        using (DataAccessCommand cmdStockMetierDocDetailContenant = dataAccessSession.CreateSqlCommand(
                            @"DELETE FROM GCGestCom.MvtStockMetierDetailContenant  WHERE DomaineId = @DOMAINEID AND MvtStockMetierDetailId=@MvtStockMetierDetailId"))
                        {
                            //preparer les paramètres d'avance pour optimiser les performances
                            cmdStockMetierDocDetailContenant.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            SqlParameter paramId = new SqlParameter(ParametresSQLStock.MvtStockMetierDetailContenant.MvtStockMetierDetailId.ParameterName, SqlDbType.UniqueIdentifier);
                            cmdStockMetierDocDetailContenant.Parameters.Add(paramId);

                            foreach (Guid id in listIdDetailASupprimerDansDocument)
                            {
                                paramId.Value = id;

                                cmdStockMetierDocDetailContenant.ExecuteNonQuery();
                            }
                        }

                        // MvtStockMetierDetail rows share their Id with the DocDetail line, so the
                        // removed line ids are used directly as keys here.
                        using (DataAccessCommand cmdStockMetierDocDetail = dataAccessSession.CreateSqlCommand(
                            @"DELETE FROM GCGestCom.MvtStockMetierDetail  WHERE DomaineId = @DOMAINEID AND Id=@DOCDETAILID"))
                        {
                            //preparer les paramètres d'avance pour optimiser les performances
                            cmdStockMetierDocDetail.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            SqlParameter paramId = new SqlParameter(ParametresSQLDocument.DocDetail.DocDetailId.ParameterName, SqlDbType.UniqueIdentifier);
                            cmdStockMetierDocDetail.Parameters.Add(paramId);

                            foreach (Guid id in listIdDetailASupprimerDansDocument)
                            {
                                paramId.Value = id;

                                cmdStockMetierDocDetail.ExecuteNonQuery();
                            }
                        }
                    }

                    //Supprimer des consignes plus présents dans le nouveau document
                    if (listIdDetailConsigneASupprimerDansDocument.Any())
                    {
                        // Removed deposit lines are deleted only from DocDetail. No stock-métier
                        // rows are deleted for them.
                        using (DataAccessCommand cmdDocDetailInsert = dataAccessSession.CreateSqlCommand(
                            @"DELETE FROM GCGestCom.DocDetail WHERE DomaineId=@DOMAINEID AND Id=@DOCDETAILID "))
                        {
                            //preparer les paramètres d'avance pour optimiser les performances
                            cmdDocDetailInsert.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            SqlParameter paramId = new SqlParameter(ParametresSQLDocument.DocDetail.DocDetailId.ParameterName, SqlDbType.UniqueIdentifier);
                            cmdDocDetailInsert.Parameters.Add(paramId);

                            foreach (Guid id in listIdDetailConsigneASupprimerDansDocument)
                            {
                                paramId.Value = id;

                                cmdDocDetailInsert.ExecuteNonQuery();
                            }
                        }
                    }

                    // Modifier les détails présents à la fois dans le document existant et dans le nouveau document
                    IEnumerable<Guid> listIdDetailAModifier = listIdDetailExistant.Intersect(listIdDetailNouveau);
                    IEnumerable<Guid> listIdDetailConsigneAModifier = listIdDetailConsigneExistant.Intersect(listIdDetailConsigneNouveau);

                    if (listIdDetailAModifier.Any())
                    {
                        // The UPDATE rewrites every column, including DocumentId and TypeLigne, so
                        // a line id moved to another document or changed in kind is overwritten
                        // without a check.
                        using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                            @"UPDATE GCGestCom.DocDetail SET NrLigne=@NRLIGNE, DocumentId=@DOCUMENTID, MvtComptaMatDetailId=@MVTCOMPTAMATDETAILID, MvtComptaMatDetailDestId=@MVTCOMPTAMATDETAILDESTID, DepotOrigineId=@DEPOTORIGINEID, DepotDestinationId=@DEPOTDESTINATIONID, MontantDroits=@MONTANTDROITS, GratuiteId=@GRATUITEID, TypeLigne=@TYPELIGNE WHERE DomaineId=@DOMAINEID AND Id=@DOCDETAILID"))
                        {
                            //preparer les paramètres d'avance pour optimiser les performances
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.DocDetailId);
                            // Shared parameter objects are added once;
                            // RenseignerParametresDocDetail then overwrites their values per line
                            // by name. All eleven names it looks up must be present or that lookup
                            // fails.
                            cmd.Parameters.Add(ParametresSQLDocument.Document.DocumentId);
                            cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.NrLigne);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.TypeLigne);
                            cmd.Parameters.Add(ParametresSQLDeclarations.MvtComptaMatDetail.MvtComptaMatDetailId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.MvtComptaMatDetailDestId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.DepotOrigineId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.DepotDestinationId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.MontantDroits);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.GratuiteId);

                            // The new document's lines are scanned and those outside the
                            // intersection are skipped. New lines are inserted later, and removed
                            // lines are no longer in this list.
                            foreach (DocDetail documentDetail in unDocument.Details)
                            {//Modifier les détails du document déjà existant
                                if (listIdDetailAModifier.Contains(documentDetail.Id))
                                {
                                    RenseignerParametresDocDetail(cmd.Parameters, unDocument, documentDetail);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    // Modifier les consignes dans le DocDetail
                    if (listIdDetailConsigneAModifier.Any())
                    {
                        // Deposit lines only update the number, the owning document, the line
                        // type and the depot columns filled by
                        // RenseignerParametresDocDetailConsigne.
                        using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                            @"UPDATE GCGestCom.DocDetail SET NrLigne=@NRLIGNE, DocumentId=@DOCUMENTID, DepotOrigineId=@DEPOTORIGINEID, DepotDestinationId=@DEPOTDESTINATIONID, TypeLigne=@TYPELIGNE WHERE DomaineId=@DOMAINEID AND Id=@DOCDETAILID"))
                        {
                            //preparer les paramètres d'avance pour optimiser les performances
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.DocDetailId);
                            // The deposit UPDATE uses only these seven parameters.
                            // RenseignerParametresDocDetailConsigne writes exactly these names and
                            // always forces TypeLigne to TYPE_LIGNE_CONSIGNE.
                            cmd.Parameters.Add(ParametresSQLDocument.Document.DocumentId);
                            cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.NrLigne);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.TypeLigne);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.DepotOrigineId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.DepotDestinationId);

                            foreach (DocDetailConsigne documentDetailConsigne in unDocument.Consignes)
                            {//Modifier les détails de conssignes du document déjà existant
                                // Contains is evaluated against the deferred intersection for each
                                // deposit line, so the update set is recomputed from the two id
                                // lists every time.
                                if (listIdDetailConsigneAModifier.Contains(documentDetailConsigne.Id))
                                {
                                    RenseignerParametresDocDetailConsigne(cmd.Parameters, unDocument, documentDetailConsigne);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    // Les détails nouveaux restent à insérer
                    listIdDetailAInserer = listIdDetailNouveau.Except(listIdDetailExistant);
                    // Only ids absent from the stored document remain to insert, for example D in
                    // the example above. An empty result here skips the insert commands entirely.
                    listIdDetailConsigneAInserer = listIdDetailConsigneNouveau.Except(listIdDetailConsigneExistant);
                }
                else
                {
                    // Insérer le document dans le GCGestCom.Document
                    using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                        @"INSERT INTO GCGestCom.Document (Id, TiersId, SocieteId, SocieteDestinationId, DomaineId, TypeDocument, NrDocument, Dt, LieuTaxation, DtSysteme, MvtStockId, MvtComptaMatId, GestionStock, PaysTaxationId, MontantHT, MontantTTC, EstExportTVAUE) 
                          VALUES (@DOCUMENTID, @TIERSID, @SOCIETEID, @SOCIETEDESTINATIONID, @DOMAINEID, @TYPEDOCUMENT, @NRDOCUMENT, @DATE, @LIEUTAXATION, CURRENT_TIMESTAMP, @MVTSTOCKID, @MVTCOMPTAMATID, @GESTIONSTOCK, " + ParametresSQLDocument.Document.PaysTaxationId.ParameterName + ", " + ParametresSQLDocument.Document.MontantHT.ParameterName + ", " + ParametresSQLDocument.Document.MontantTTC.ParameterName + ", " + ParametresSQLDocument.Document.EstExportTVAUE.ParameterName + ") "))
                    {
                        // New documents get their header first, so the line inserts below refer to
                        // a header that already exists in the same session.
                        RenseignerParametresDocument(cmd.Parameters, unDocument);
                        cmd.ExecuteNonQuery();
                    }
                }

                // Insérer les détails d'un document
                if (unDocument.Details.Count > 0)
                {
                    // The command is created either for a new document (null list) or when the
                    // diff found at least one new id. An update with no new line skips it.
                    if (listIdDetailAInserer == null || listIdDetailAInserer.Any())
                    {
                        // The INSERT lists the same eleven columns that
                        // RenseignerParametresDocDetail fills, so one helper serves both UPDATE
                        // and INSERT.
                        using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                            @"INSERT INTO GCGestCom.DocDetail (Id, DocumentId, DomaineId, NrLigne, MvtComptaMatDetailId, MvtComptaMatDetailDestId, DepotOrigineId, DepotDestinationId, MontantDroits, GratuiteId, TypeLigne) 
                              VALUES (@DOCDETAILID, @DOCUMENTID, @DOMAINEID, @NRLIGNE, @MVTCOMPTAMATDETAILID, @MVTCOMPTAMATDETAILDESTID, @DEPOTORIGINEID, @DEPOTDESTINATIONID, @MONTANTDROITS, @GRATUITEID, @TYPELIGNE) "))
                        {
                            //preparer les paramètres d'avance pour optimiser les performances
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.DocDetailId);
                            cmd.Parameters.Add(ParametresSQLDocument.Document.DocumentId);
                            cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.NrLigne);
                            cmd.Parameters.Add(ParametresSQLDeclarations.MvtComptaMatDetail.MvtComptaMatDetailId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.MvtComptaMatDetailDestId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.DepotOrigineId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.DepotDestinationId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.MontantDroits);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.GratuiteId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.TypeLigne);

                            foreach (DocDetail documentDetail in unDocument.Details)
                            {
                                // Null inserts every line of a new document. Otherwise only ids
                                // missing from the stored version are written, so existing lines
                                // are never inserted twice.
                                if (listIdDetailAInserer == null || listIdDetailAInserer.Contains(documentDetail.Id))
                                {
                                    RenseignerParametresDocDetail(cmd.Parameters, unDocument, documentDetail);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }

                // Insérer les consignes d'un document dans les détails du document
                if (unDocument.Consignes.Count > 0)
                {
                    // Deposit lines are written into the same DocDetail table with TypeLigne set
                    // to the deposit value. That is how Charger later routes them back into
                    // Consignes.
                    if (listIdDetailConsigneAInserer == null || listIdDetailConsigneAInserer.Any())
                    {
                        // Movement links, MontantDroits and GratuiteId are not in this INSERT, so
                        // deposit rows leave those columns to their database defaults.
                        using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                            @"INSERT INTO GCGestCom.DocDetail (Id, DocumentId, DomaineId, NrLigne, DepotOrigineId, DepotDestinationId, TypeLigne) 
                              VALUES (@DOCDETAILID, @DOCUMENTID, @DOMAINEID, @NRLIGNE, @DEPOTORIGINEID, @DEPOTDESTINATIONID, @TYPELIGNE) "))
                        {
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.DocDetailId);
                            cmd.Parameters.Add(ParametresSQLDocument.Document.DocumentId);
                            cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.NrLigne);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.DepotOrigineId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.DepotDestinationId);
                            cmd.Parameters.Add(ParametresSQLDocument.DocDetail.TypeLigne);

                            foreach (DocDetailConsigne documentDetailConsigne in unDocument.Consignes)
                            {
                                // Same rule as for ordinary lines: null inserts every deposit
                                // line, otherwise only new ids are inserted.
                                if (listIdDetailConsigneAInserer == null || listIdDetailConsigneAInserer.Contains(documentDetailConsigne.Id))
                                {
                                    RenseignerParametresDocDetailConsigne(cmd.Parameters, unDocument, documentDetailConsigne);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
                // One Complete covers the header, the deletions, the updates and the inserts
                // together.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Supprimer la pièce du document en supprimant les échéances et le(s) détail(s) du document en question et en supprimant la pièce de document
        /// </summary>
        /// <param name="documentId">le guid du document qu'on veut supprimer</param>
        /// <param name="businessResult">Business Result</param>
        public static void Supprimer(Guid documentId, BusinessResult businessResult)
        {
            Requires.NotNull(businessResult, nameof(businessResult));

            // The three deletes share this session, so the échéances, the lines and the header go
            // together.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                // Supprimer les échéances du document
                using (DataAccessCommand cmd = dataAccessSession.CreateStoredProcCommand("GCGestCom.SupprimerDocumentEcheances"))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLDocument.Document.DocumentId.ParameterName, documentId);
                    // The échéances go first through the same stored procedure SauverEcheances
                    // uses, then the lines keyed by DocumentId, and the header last.
                    cmd.ExecuteNonQuery();
                }

                // Supprimer les détails du document
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                    @"DELETE FROM GCGestCom.DocDetail WHERE DomaineId=@DOMAINEID AND DocumentId=@DOCUMENTID "))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLDocument.Document.DocumentId.ParameterName, documentId);
                    // This removes both ordinary and deposit lines, since both kinds share
                    // DocDetail. No stock-métier or container rows are deleted here, unlike when
                    // Sauver removes individual lines.
                    cmd.ExecuteNonQuery();
                }

                // Supprimer le document
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                    @"DELETE FROM GCGestCom.Document WHERE DomaineId=@DOMAINEID AND Id=@DOCUMENTID "))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLDocument.Document.DocumentId.ParameterName, documentId);
                    // The header is deleted after every row keyed by its DocumentId, so no line is
                    // left pointing at a missing document within this session.
                    cmd.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Donner le guid du mvtComptaMatDetailId suivant le NrLigne du docDetail de la pièce du document
        /// </summary>
        /// <param name="documentId">le guid du document</param>
        /// <param name="nrLigne">le nr de ligne de document</param>
        /// <param name="businessResult">Business Result</param>
        /// <returns>Renvoyer le guid du mouvement comptaMatDetail</returns>
        public static Guid DonnerMvtComptaMatDetailIdSuivantDocDetailId(Guid documentId, int nrLigne, BusinessResult businessResult)
        {
            // The result starts as Guid.Empty and stays so when no line matches or its link column
            // is NULL.
            Requires.NotNull(businessResult, nameof(businessResult));

            Guid mvtComptaMatDetailId = Guid.Empty;
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                    @"SELECT MvtComptaMatDetailId FROM GCGestCom.DocDetail WHERE DomaineId=@DOMAINEID AND DocumentId=@DOCUMENTID AND NrLigne=@NRLIGNE "))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLDocument.Document.DocumentId.ParameterName, documentId);
                    // The line is looked up by its NrLigne within the document, not by its
                    // DocDetail id.
                    cmd.SetParam(ParametresSQLDocument.DocDetail.NrLigne.ParameterName, nrLigne);

                    using (DataAccessReaderResult drResult = cmd.ExecuteReader())
                    {
                        // Only the first row is read. If two lines of the same document share an
                        // NrLigne, which one is returned is left to the server.
                        if (drResult.Read())
                        {
                            mvtComptaMatDetailId = LectureEtConversionDonnees.LitDataReader<Guid>(drResult, "MvtComptaMatDetailId", Guid.Empty);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }

            }

            // Guid.Empty means either no such line or a line with no compta-matière detail link;
            // the caller cannot tell the two apart.
            return mvtComptaMatDetailId;
        }

        /// <summary>
        /// Transférer les mouvements compta matières des documents référencés dans la liste listeDocumentsOrigine
        /// </summary>
        /// <param name="listeDocumentsOrigine">la liste de documents d'origine</param>
        /// <param name="documentASauver">le document à sauvegarder avec son guid de mouvement  de comptaMat</param>
        /// <param name="businessResult">Business Result</param>
        public static void TransfererMvtComptaMat(List<Document> listeDocumentsOrigine, Document documentASauver, BusinessResult businessResult)
        {
            Requires.NotNull(businessResult, nameof(businessResult));
            Requires.NotNull(documentASauver, nameof(documentASauver));
            // listeDocumentsOrigine is checked even though nothing runs when the target document
            // has no movement id.
            Requires.NotNull(listeDocumentsOrigine, nameof(listeDocumentsOrigine));

            // Without a movement id on the target document, there is nothing to move the details
            // onto, and the method returns without opening a session.
            if (!GuidHelper.IsNullOrEmpty(documentASauver.MvtComptaMatId))
            {
                using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
                {
                    // Passer les mouvements CompteMat du document origine vers le nouveau document
                    using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                        @" UPDATE GCComptaMat.MvtComptaMatDetail SET MvtComptaMatId=@MVTCOMPTAMATID, " +
                        @" RegistreId= (CASE WHEN (RegistreId = 'ES' OR RegistreId = 'ESPRE') THEN @REGISTREID " +
                        @" WHEN (RegistreId = 'CVPF' OR RegistreId = 'CVPFP') THEN @REGDOUANEPF " +
                        @" WHEN (RegistreId = 'AGRES' OR RegistreId = 'AGESP') THEN @REGAGRES " +
                        @" WHEN (RegistreId = 'AGRMB' OR RegistreId = 'AGMBP') THEN @REGAGRMISEBT " +
                        @" WHEN (RegistreId = 'AGRPO' OR RegistreId = 'AGPOP') THEN @REGAGRPRATOENO ELSE (RegistreId) END) " +
                        @" WHERE DomaineId=@DOMAINEID AND MvtComptaMatId=@OLDMVTCOMPTAMATID"))
                    {
                        // All parameters are created once and their values are set per origin
                        // document inside the loop.
                        cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        // The target movement id goes into the shared MvtComptaMatId parameter
                        // name, and the origin movement id goes into @OLDMVTCOMPTAMATID.
                        SqlParameter paramMvtComptaMatId = new SqlParameter(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, SqlDbType.UniqueIdentifier);
                        cmd.Parameters.Add(paramMvtComptaMatId);

                        SqlParameter paramCodeMouvementDestinationId = new SqlParameter(ParametresSQL.Registre.RegistreId.ParameterName, SqlDbType.NVarChar);
                        cmd.Parameters.Add(paramCodeMouvementDestinationId);

                        // Three registry parameters use literal names that must match the
                        // placeholders in the CASE text above.
                        SqlParameter paramRegAgres = new SqlParameter("@REGAGRES", SqlDbType.NVarChar);
                        cmd.Parameters.Add(paramRegAgres);

                        SqlParameter paramRegAgrMiseBt = new SqlParameter("@REGAGRMISEBT", SqlDbType.NVarChar);
                        cmd.Parameters.Add(paramRegAgrMiseBt);

                        SqlParameter paramRegAgrPratOeNo = new SqlParameter("@REGAGRPRATOENO", SqlDbType.NVarChar);
                        cmd.Parameters.Add(paramRegAgrPratOeNo);

                        SqlParameter paramRegDouane = new SqlParameter("@REGDOUANEPF", SqlDbType.NVarChar);
                        cmd.Parameters.Add(paramRegDouane);

                        SqlParameter paramId = new SqlParameter("@OLDMVTCOMPTAMATID", SqlDbType.UniqueIdentifier);
                        cmd.Parameters.Add(paramId);

                        // Each origin document runs its own UPDATE. Origin documents without a
                        // movement id are skipped, so their details are never touched.
                        foreach (Document documentOrigine in listeDocumentsOrigine)
                        {
                            if (!GuidHelper.IsNullOrEmpty(documentOrigine.MvtComptaMatId))
                            {
                                // The target id is the same on every iteration. Reassigning it
                                // each time has no effect beyond the first pass.
                                paramMvtComptaMatId.Value = documentASauver.MvtComptaMatId.Value;
                                paramId.Value = documentOrigine.MvtComptaMatId.Value;

                                // The document type picks the registry set. Types for which
                                // DocumentRules reports stock movements get the Previsionnel
                                // registries, and all others get the plain ones.
                                if (DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(documentASauver.TypeDocument))
                                {
                                    // Example: in this branch, a detail whose RegistreId is one of
                                    // the first pair in the CASE receives the value of
                                    // EntreeSortiePrevisionnel.
                                    paramCodeMouvementDestinationId.Value = EnumHelper.GetDataValue(ParametreCst.Registre.EntreeSortiePrevisionnel);
                                    paramRegAgres.Value = EnumHelper.GetDataValue(ParametreCst.Registre.AgricoleESPrevisionnel);
                                    paramRegAgrMiseBt.Value = EnumHelper.GetDataValue(ParametreCst.Registre.AgricoleMiseBtPrevisionnel);
                                    paramRegAgrPratOeNo.Value = EnumHelper.GetDataValue(ParametreCst.Registre.AgricolePratiqueOenoPrevisionnel);
                                    paramRegDouane.Value = EnumHelper.GetDataValue(ParametreCst.Registre.ProduitFiniPrevisionnel);
                                }
                                else
                                {
                                    // Same five parameters, plain registries. The same origin code
                                    // maps to a different registry depending only on the target
                                    // document's type.
                                    paramCodeMouvementDestinationId.Value = EnumHelper.GetDataValue(ParametreCst.Registre.EntreeSortie);
                                    paramRegAgres.Value = EnumHelper.GetDataValue(ParametreCst.Registre.AgricoleES);
                                    paramRegAgrMiseBt.Value = EnumHelper.GetDataValue(ParametreCst.Registre.AgricoleMiseBt);
                                    paramRegAgrPratOeNo.Value = EnumHelper.GetDataValue(ParametreCst.Registre.AgricolePratiqueOeno);
                                    paramRegDouane.Value = EnumHelper.GetDataValue(ParametreCst.Registre.ProduitFini);
                                }

                                // All rows of the origin movement are moved in one statement. The
                                // origin MvtComptaMat header row itself is left in place.
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    // The moves for all origin documents share this single Complete.
                    if (businessResult.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// Transférer un mouvement compta matière vers un nouveau MvtComptaMat
        /// </summary>
        /// <param name="mvtComptaMatDetailId">le guid du mvtComptaMatDetail</param>
        /// <param name="documentASauver">le document que l'on sauvegarde</param>
        /// <param name="campagneId">le guid de la campagne</param>
        /// <param name="businessResult">Business Result</param>
        public static void TransfererMvtComptaMatDetail(Guid mvtComptaMatDetailId, Document documentASauver, Guid? campagneId, BusinessResult businessResult)
        {
            // campagneId may be null, and mvtComptaMatDetailId is used as given.
            Requires.NotNull(documentASauver, nameof(documentASauver));
            Requires.NotNull(businessResult, nameof(businessResult));

            // As in TransfererMvtComptaMat, nothing happens unless the target document already has
            // a movement id.
            if (!GuidHelper.IsNullOrEmpty(documentASauver.MvtComptaMatId))
            {
                using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
                {
                    // Passer les mouvements CompteMat du document origine vers le nouveau document
                    using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                        @" UPDATE GCComptaMat.MvtComptaMatDetail SET MvtComptaMatId=@MVTCOMPTAMATID, Dt=@DT, CampagneId=@CAMPAGNEID, " +
                        @" RegistreId= (CASE WHEN (RegistreId = 'ES' OR RegistreId = 'ESPRE') THEN @REGISTREID " +
                        @" WHEN (RegistreId = 'CVPF' OR RegistreId = 'CVPFP') THEN @REGDOUANEPF " +
                        @" WHEN (RegistreId = 'AGRES' OR RegistreId = 'AGESP') THEN @REGAGRES " +
                        @" WHEN (RegistreId = 'AGRMB' OR RegistreId = 'AGMBP') THEN @REGAGRMISEBT " +
                        @" WHEN (RegistreId = 'AGRPO' OR RegistreId = 'AGPOP') THEN @REGAGRPRATOENO ELSE (RegistreId) END) " +
                        @" WHERE DomaineId=@DOMAINEID AND Id=@MVTCOMPTAMATDETAILID"))
                    {

                        cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        cmd.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, documentASauver.MvtComptaMatId.Value);

                        // The registry set is chosen with the same DocumentRules test as in
                        // TransfererMvtComptaMat, so a single detail and a whole movement get the
                        // same mapping for the same document type.
                        if (DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(documentASauver.TypeDocument))
                        {
                            cmd.SetParam(ParametresSQL.Registre.RegistreId.ParameterName, EnumHelper.GetDataValue(ParametreCst.Registre.EntreeSortiePrevisionnel));
                            cmd.SetParam("@REGAGRES", EnumHelper.GetDataValue(ParametreCst.Registre.AgricoleESPrevisionnel));
                            cmd.SetParam("@REGAGRMISEBT", EnumHelper.GetDataValue(ParametreCst.Registre.AgricoleMiseBtPrevisionnel));
                            cmd.SetParam("@REGAGRPRATOENO", EnumHelper.GetDataValue(ParametreCst.Registre.AgricolePratiqueOenoPrevisionnel));
                            cmd.SetParam("@REGDOUANEPF", EnumHelper.GetDataValue(ParametreCst.Registre.ProduitFiniPrevisionnel));
                        }
                        else
                        {
                            cmd.SetParam(ParametresSQL.Registre.RegistreId.ParameterName, EnumHelper.GetDataValue(ParametreCst.Registre.EntreeSortie));
                            cmd.SetParam("@REGAGRES", EnumHelper.GetDataValue(ParametreCst.Registre.AgricoleES));
                            cmd.SetParam("@REGAGRMISEBT", EnumHelper.GetDataValue(ParametreCst.Registre.AgricoleMiseBt));
                            cmd.SetParam("@REGAGRPRATOENO", EnumHelper.GetDataValue(ParametreCst.Registre.AgricolePratiqueOeno));
                            cmd.SetParam("@REGDOUANEPF", EnumHelper.GetDataValue(ParametreCst.Registre.ProduitFini));
                        }

                        // The detail date becomes the document's delivery date, not its business
                        // date Dt.
                        cmd.SetParam(ParametresSQLDeclarations.MvtComptaMatDetail.Dt.ParameterName, documentASauver.DtLivraison);
                        // Null and Guid.Empty both store a NULL campaign. For example, passing
                        // Guid.Empty clears any campaign the detail had.
                        cmd.SetParam(ParametresSQLDeclarations.Campagne.CampagneId.ParameterName, (GuidHelper.IsNullOrEmpty(campagneId)) ? (Guid?)null : campagneId.Value);
                        cmd.SetParam(ParametresSQLDeclarations.MvtComptaMatDetail.MvtComptaMatDetailId.ParameterName, mvtComptaMatDetailId);
                        // The number of affected rows is not checked, so an unknown detail id
                        // changes nothing without any error.
                        cmd.ExecuteNonQuery();

                    }

                    if (businessResult.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// Transférer les mouvements de stock des documents référencés dans la liste listeDocumentsOrigine
        /// </summary>
        /// <param name="listeDocumentsOrigine"></param>
        /// <param name="documentASauver"></param>
        /// <param name="transfertMvtStock"> si le document est déjà valider alors on ne souhaite pas recalculer on prend les mvtStock comme il faut</param>
        /// <param name="businessResult"></param>
        public static void TransfererMvtStock(List<Document> listeDocumentsOrigine, Document documentASauver, bool transfertMvtStock, BusinessResult businessResult)
        {
            // All three arguments are required even though the first step is skipped when
            // transfertMvtStock is false.
            Requires.NotNull(listeDocumentsOrigine, nameof(listeDocumentsOrigine));
            Requires.NotNull(documentASauver, nameof(documentASauver));
            Requires.NotNull(businessResult, nameof(businessResult));

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                // Passer les mouvements stocks du document origine vers le nouveau document
                if (transfertMvtStock && !GuidHelper.IsNullOrEmpty(documentASauver.MvtStockId))
                {
                    using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                        @" UPDATE GCGestCom.MvtStockDetail SET MvtStockId=@MVTSTOCKID WHERE DomaineId=@DOMAINEID AND MvtStockId=@OLDMVTSTOCKID"))
                    {
                        cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        SqlParameter paramMvtStockId = new SqlParameter(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, SqlDbType.UniqueIdentifier);
                        cmd.Parameters.Add(paramMvtStockId);
                        SqlParameter paramOldMvtStockId = new SqlParameter("@OLDMVTSTOCKID", SqlDbType.UniqueIdentifier);
                        cmd.Parameters.Add(paramOldMvtStockId);

                        foreach (Document documentOrigine in listeDocumentsOrigine)
                        {
                            // Origin documents without a stock movement are skipped.
                            if (!GuidHelper.IsNullOrEmpty(documentOrigine.MvtStockId))
                            {
                                paramMvtStockId.Value = documentASauver.MvtStockId.Value;
                                paramOldMvtStockId.Value = documentOrigine.MvtStockId.Value;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }

                // This first session completes before the rebinding starts, so the moved details
                // are already saved when the second session begins.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            // Rebinder les mouvement stocks avec les nouveaux DocDetail
            if (!GuidHelper.IsNullOrEmpty(documentASauver.MvtStockId))
            {
                // MvtStockDAL loads the movement with its details. A failure or a null result
                // skips the rebinding entirely.
                MvtStock mvtStock = MvtStockDAL.ChargerMvtStock(documentASauver.MvtStockId.Value, businessResult);
                if (businessResult.IsSuccess && mvtStock != null)
                {
                    // One session covers all rebinding updates for this movement.
                    using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
                    {
                        foreach (MvtStockDetail mvt in mvtStock.MvtStockDetail)
                        {
                            // Details with no DocDetailId have no origin line to match and are
                            // left as they are.
                            if (!GuidHelper.IsNullOrEmpty(mvt.DocDetailId))
                            {
                                string typeDocument = "";
                                string nrDocument = "";
                                // The empty strings and -1 act as "not found" markers: the match
                                // below needs both strings non-empty and a line number of zero or
                                // more.
                                int nrLigne = -1;

                                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                                        @" SELECT Document.TypeDocument, Document.NrDocument, DocDetail.NrLigne
                                            FROM GCGestCom.Document 
                                            INNER JOIN GCGestCom.DocDetail ON DocDetail.DomaineId=Document.DomaineId AND DocDetail.DocumentId=Document.Id
                                            INNER JOIN GCGestCom.MvtStockDetail ON MvtStockDetail.DomaineId=DocDetail.DomaineId AND MvtStockDetail.DocDetailId=DocDetail.Id
                                            WHERE MvtStockDetail.DomaineId=@DOMAINEID AND MvtStockDetail.Id=@MVTSTOCKDETAILID"))
                                {
                                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                                    cmd.SetParam(ParametresSQLStock.MvtStockDetail.MvtStockDetailId.ParameterName, mvt.Id);

                                    using (DataAccessReaderResult drResult = cmd.ExecuteReader())
                                    {
                                        if (drResult.Read())
                                        {
                                            typeDocument = LectureEtConversionDonnees.LitDataReaderString(drResult, "TypeDocument", "");
                                            nrDocument = LectureEtConversionDonnees.LitDataReaderString(drResult, "NrDocument", "");
                                            nrLigne = LectureEtConversionDonnees.LitDataReader<int>(drResult, "NrLigne", -1);
                                        }
                                    }
                                }
                                // A stock detail whose line was not found, or has a NULL type,
                                // number or line, is skipped.
                                if (!string.IsNullOrEmpty(typeDocument) && !string.IsNullOrEmpty(nrDocument) && nrLigne > -1)
                                {
                                    Guid? nouvelDocDetailId = null;
                                    DocDetail nouveauDetail = documentASauver.Details.Find(p => string.Equals(p.OriTypDoc, typeDocument, StringComparison.OrdinalIgnoreCase) && string.Equals(p.OriNrDoc, nrDocument, StringComparison.OrdinalIgnoreCase) && p.OriNrLigne == nrLigne);
                                    if (nouveauDetail != null)
                                    {
                                        nouvelDocDetailId = nouveauDetail.Id;
                                    }
                                    else
                                    {
                                        // Deposit lines are searched only when no ordinary line
                                        // matched, so an ordinary line wins if both carry the same
                                        // origin reference.
                                        DocDetailConsigne nouveauDetailConsigne = documentASauver.Consignes.Find(p => string.Equals(p.OriTypDoc, typeDocument, StringComparison.OrdinalIgnoreCase) && string.Equals(p.OriNrDoc, nrDocument, StringComparison.OrdinalIgnoreCase) && p.OriNrLigne == nrLigne);
                                        if (nouveauDetailConsigne != null)
                                        {
                                            nouvelDocDetailId = nouveauDetailConsigne.Id;
                                        }
                                    }

                                    // When neither list holds a matching line, the stock detail
                                    // keeps pointing at the origin line.
                                    if (!GuidHelper.IsNullOrEmpty(nouvelDocDetailId))
                                    {
                                        // The update sets only DocDetailId. The movement id was
                                        // already moved in the first step, or was already on the
                                        // target movement.
                                        using (DataAccessCommand cmdBindMvt = dataAccessSession.CreateSqlCommand(
                                            @" UPDATE GCGestCom.MvtStockDetail SET DocDetailId=@DOCDETAILID WHERE DomaineId=@DOMAINEID AND Id=@MVTSTOCKDETAILID"))
                                        {
                                            cmdBindMvt.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                                            cmdBindMvt.SetParam(ParametresSQLDocument.DocDetail.DocDetailId.ParameterName, nouvelDocDetailId.Value);
                                            cmdBindMvt.SetParam(ParametresSQLStock.MvtStockDetail.MvtStockDetailId.ParameterName, mvt.Id);

                                            cmdBindMvt.ExecuteNonQuery();
                                        }
                                    }
                                }
                            }
                        }

                        // A failure on any detail prevents Complete for the whole rebinding.
                        if (businessResult.IsSuccess)
                        {
                            dataAccessSession.Complete();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Décabler le docDetailId avec le mvtComptaMatDetailId de la pièce du document
        /// </summary>
        /// <param name="docDetailId">le guid du docDetail de la pièce du document</param>
        /// <param name="gestionErreur">Business Result</param>
        public static void DecablerDocDetailMvtComptaMatDetail(Guid docDetailId, BusinessResult gestionErreur)
        {
            // Only the given line changes; other lines of the document and the header keep their
            // links.
            Requires.NotNull(gestionErreur, nameof(gestionErreur));

            // Création d'une session Data Access
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(DocumentDAL)))
            {

                // Décabler le(s) mouvement de comptaMat de la ligne de détail du document
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
                    @"UPDATE GCGestCom.DocDetail SET MvtComptaMatDetailId=NULL, MvtComptaMatDetailDestId=NULL WHERE DomaineId=@DOMAINEID AND Id=@DOCDETAILID "))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLDocument.DocDetail.DocDetailId.ParameterName, docDetailId);
                    // An unknown line id updates nothing and reports no error.
                    cmd.ExecuteNonQuery();
                }

                if (gestionErreur.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Obtenir la guid du document qui a ce nr document et ce type de document et le code de société passé en paramètre
        /// </summary>
        /// <param name="nr">le numero du document</param>
        /// <param name="typDoc">le type du document</param>
        /// <param name="societeCode">le code de la société</param>
        /// <param name="br">Business Result</param>
        /// <returns>Renvoyer la guid du document recherché</returns>
        public static Guid GetDocumentId(string nr, string typDoc, string societeCode, BusinessResult br)
        {
            // The number, type and company code are passed as given and may be null.
            Requires.NotNull(br, nameof(br));

            Guid id = Guid.Empty;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DocumentDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"SELECT d.Id FROM GCGestCom.Document d
                    INNER JOIN Commun.Societe s ON d.DomaineId=s.DomaineId AND d.SocieteId=s.Id
                    WHERE d.DomaineId=@DOMAINEID AND d.NrDocument=@NRDOCUMENT AND d.TypeDocument=@TYPEDOCUMENT AND s.Code=@SOCIETECODE"))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLDocument.Document.NrDocument.ParameterName, nr);
                    cmd.SetParam(ParametresSQLDocument.Document.TypeDocument.ParameterName, typDoc);
                    cmd.SetParam(ParametresSQLCommun.Societe.Code.ParameterName, societeCode);

                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        // There is no ORDER BY, so when several documents match, which Id is
                        // returned is left to the server.
                        if (dr.Read())
                        {
                            // A direct cast is used here instead of the defaulting readers used
                            // elsewhere in the class.
                            id = (Guid)dr["Id"];
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Guid.Empty means no document matched.
            return id;
        }

        #endregion

        #region Méthodes Atoll V Attente

        #region Méthodes Insertion DocumentAttente

        /// <summary>
        /// Méthode SauverDocumentAttente
        /// </summary>
        /// <param name="document"></param>
        /// <param name="caisseId"></param>
        /// <param name="br"></param>
        public static void SauverDocumentAttente(Document document, Guid caisseId, BusinessResult br)
        {
            Requires.NotNull(document, nameof(document));
            Requires.NotNull(br, nameof(br));
            // The header and all its lines are inserted in one session.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DocumentDAL)))
            {
                // The pending document stores the client in ClientId, taken from TiersId, and the
                // till in CaisseId, which the purge, count and list methods filter on.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"INSERT INTO GCGestCom.DocumentAttente (Id, ClientId, VendeurId, TypeDocument, SocieteId, Dt, CategTarifaire, RemiseQt, PourcentageRemise, MontantRemise, MontantHT, MontantTTC, CaisseId, DomaineId, EstLienBalanceUtilise) 
                                                            VALUES (@Id, @ClientId, @VendeurId, @TypeDocument, @SocieteId, @Dt, @CategTarifaire, @RemiseQt, @PourcentageRemise, @MontantRemise, @MontantHT, @MontantTTC, @CaisseId, @DomaineId, @EstLienBalanceUtilise)"))

                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("Id", document.Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("ClientId", document.TiersId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("VendeurId", document.VendeurId));
                    // The type is stored as the EnumHelper data value. ChargerDocumentAttente
                    // parses it back with GetValueOfEnum.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("TypeDocument", EnumHelper.GetDataValue(document.TypeDocument)));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("SocieteId", document.SocieteId));
                    // The Dt column stores DtSysteme, not the business date Dt, and
                    // ChargerDocumentAttente reads it back into DtSysteme.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("Dt", document.DtSysteme));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("CategTarifaire", document.CategorieTarifaire));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("RemiseQt", document.EstRemiseQuantitative));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("PourcentageRemise", document.PourcentageRemise));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("MontantRemise", document.MontantRemise));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("MontantHT", document.MontantHT));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("MontantTTC", document.MontantTTC));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("CaisseId", caisseId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("DomaineId", GCService.RenvoyerDomaine()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("EstLienBalanceUtilise", document.EstLienBalanceUtilise));

                    // The header row is inserted before any line so the lines refer to an existing
                    // pending document.
                    cmd.ExecuteNonQuery();
                }

                // A new command is built for each line, and lines are inserted in list order.
                foreach (var detail in document.Details)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                                  INSERT INTO GCGestCom.DocumentDetailAttente (Id, DocumentId, ProduitId, LotId, EmballageId, GratuiteId, QuantiteUnitaire, PrixUnitaireTTC, PourcentageRemise, MontantHT, MontantTTC, DomaineId, TypePeseeId)
                                  VALUES (@Id, @DocumentId, @ProduitId, @LotId, @EmballageId, @GratuiteId, @QuantiteUnitaire, @PrixUnitaireTTC, @PourcentageRemise, @MontantHT, @MontantTTC, @DomaineId, @TypePeseeId)"))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("Id", detail.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("DocumentId", document.Id));
                        // The product and lot ids come from the line's Produit object, so every
                        // line must carry one.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("ProduitId", detail.Produit.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("LotId", detail.Produit.LotId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("EmballageId", detail.EmballageId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("GratuiteId", detail.GratuiteId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("QuantiteUnitaire", detail.QuantiteUnitaire));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("PrixUnitaireTTC", detail.PrixUnitaireTTC));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("PourcentageRemise", detail.PourcentageRemise));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("MontantHT", detail.MontantHT));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("MontantTTC", detail.MontantTTC));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("DomaineId", GCService.RenvoyerDomaine()));
                        // The weighing mode is stored as the EnumHelper data value, and
                        // ChargerListeDocDetailAttente reads it back with GetEnumValue.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("TypePeseeId", EnumHelper.GetDataValue(detail.TypePeseeId)));

                        cmd.ExecuteNonQuery();
                    }
                }

                // A failure on the header or on any line leaves the whole pending document
                // uncompleted.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion

        #region Méthode Purger DocumentAttente

        /// <summary>
        /// Méthode PurgerDocumentAttente
        /// </summary>
        /// <param name="caisseId"></param>
        /// <param name="br"></param>
        public static void PurgerDocumentAttente(Guid caisseId, BusinessResult br)
        {
            Requires.NotNull(br, nameof(br));
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DocumentDAL)))
            {
                // The lines are deleted first, found by joining on their pending header for this
                // till. If the headers were deleted first, that join would no longer find the
                // lines.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    DELETE D 
                    FROM GCGestCom.DocumentDetailAttente D
                    INNER JOIN 
                        GCGestCom.DocumentAttente DA 
                        ON D.DomaineId=DA.DomaineId AND DA.Id = D.DocumentId
                    WHERE D.DomaineId = @DomaineId AND DA.CaisseId = @CaisseId; 
                    DELETE FROM GCGestCom.DocumentAttente WHERE DomaineId = @DomaineId AND CaisseId = @CaisseId"))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("DomaineId", GCService.RenvoyerDomaine()));
                    // One parameter pair serves both statements of the batch.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("CaisseId", caisseId));

                    // Both DELETE statements run as a single batch in one call.
                    cmd.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion

        #region Méthode Supprimer DocumentAttente

        /// <summary>
        /// Méthode SupprimerDocumentAttente
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="br"></param>
        public static void SupprimerDocumentAttente(Guid docId, BusinessResult br)
        {
            Requires.NotNull(br, nameof(br));
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DocumentDAL)))
            {
                // Lines go before the header, mirroring the purge, and both statements run in one
                // batch.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"DELETE FROM GCGestCom.DocumentDetailAttente WHERE DocumentId=@DocumentId AND DomaineId = @DomaineId; 
                                                                             DELETE FROM GCGestCom.DocumentAttente WHERE Id=@DocumentId AND DomaineId = @DomaineId"))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("DocumentId", docId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("DomaineId", GCService.RenvoyerDomaine()));

                    cmd.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion

        #region Méthode Charger les Listes DocumentAttente

        /// <summary>
        /// Méthode ChargerListeDocumentAttente
        /// </summary>
        /// <param name="filtre">Filtre pour renvoyer les documents en fonction des sociétés et de la caisse</param>
        /// <returns></returns>
        public static BusinessResult<List<DocumentListe>> ChargerListeDocumentAttente(DocumentListeFiltre filtre)
        {
            // The filter is required, but its till and company list are both optional.
            Requires.NotNull(filtre, nameof(filtre));

            // This method builds and returns its own result object instead of taking a
            // BusinessResult from the caller.
            BusinessResult<List<DocumentListe>> result = new BusinessResult<List<DocumentListe>>();
            result.Value = new List<DocumentListe>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(DocumentDAL)))
            {
                // The command starts empty and gets its text only after the parameters have been
                // decided from the filter.
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("SELECT DA.Id, S.Code as CodeSite, DA.ClientId, DA.VendeurId, DA.Dt, DA.MontantTTC, DA.EstLienBalanceUtilise ");
                    sb.Append("FROM GCGestCom.DocumentAttente DA ");
                    sb.Append("INNER JOIN GCGestCom.TPVCaisse C ON C.DomaineId = DA.DomaineId AND C.Id = DA.CaisseId ");
                    sb.Append("INNER JOIN GCGestCom.Site S ON S.DomaineId = C.DomaineId AND C.SiteId = S.Id ");
                    // An empty company list adds no join, so pending documents of every company
                    // are listed.
                    if (filtre.ListeSocieteId.Any())
                    {
                        // The company ids are sent as a table-valued parameter, and the inner join
                        // keeps only documents whose SocieteId is in that table.
                        cmd.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(filtre.ListeSocieteId, "@TABLESOCIETEID"));
                        sb.Append("INNER JOIN @TABLESOCIETEID ts ON ts.DomainId = DA.DomaineId AND ts.Value = DA.SocieteId ");
                    }
                    // The till condition is appended right after a join, so it extends that join's
                    // ON clause. For an inner join this filters rows exactly like a WHERE
                    // condition. It must stay before the WHERE appended next.
                    if (!GuidHelper.IsNullOrEmpty(filtre.CaisseId))
                    {
                        cmd.SetParam("CaisseId", filtre.CaisseId);
                        sb.Append("AND DA.CaisseId = @CaisseId ");
                    }
                    // The WHERE is always appended last, after every optional join and condition.
                    sb.Append("WHERE DA.DomaineId = @DomaineId ");

                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    // The text is assigned only after all parameters are set, which is all the
                    // command needs before it executes.
                    cmd.CommandText = sb.ToString();
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Each row becomes a light list entry with the site code from the
                            // till's site. The lines are not loaded here.
                            result.Value.Add(new DocumentListe
                            {
                                Id = dr.GetGuidValue("Id"),
                                TiersId = dr.GetGuidValue("ClientId"),
                                SiteCode = dr.GetStringValue("CodeSite"),
                                Dt = dr.GetValue<DateTime>("Dt"),
                                MontantTTC = dr.GetValue<decimal>("MontantTTC"),
                                VendeurId = dr.GetGuidValue("VendeurId"),
                                EstLienBalanceUtilise = dr.GetValue<bool>("EstLienBalanceUtilise")
                            });
                        }
                    }
                }
                // The returned result carries any read failure along with the list built so far.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode ChargerListeDocumentDetailListeAttente
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static List<DocumentDetailListe> ChargerListeDocumentDetailListeAttente(Guid docId, BusinessResult br)
        {
            // The lines are returned in the light DocumentDetailListe shape, without the weighing
            // mode that ChargerListeDocDetailAttente reads.
            Requires.NotNull(br, nameof(br));

            List<DocumentDetailListe> result = new List<DocumentDetailListe>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DocumentDAL)))
            {

                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT Id, DocumentId, ProduitId, LotId, EmballageId, GratuiteId, QuantiteUnitaire, PrixUnitaireTTC, PourcentageRemise, MontantHT, MontantTTC
                    FROM GCGestCom.DocumentDetailAttente
                    WHERE DocumentId = @DocumentId
                    AND DomaineId = @DomaineId"))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    // The document id parameter takes its name from
                    // DocumentDetailAttente.DocumentId, which must resolve to @DocumentId for the
                    // WHERE to bind.
                    cmd.SetParam(DocumentDetailAttente.DocumentId.ParameterName, docId);

                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        // There is no ORDER BY, so the lines come in whatever order the server
                        // returns them.
                        while (dr.Read())
                        {
                            result.Add(new DocumentDetailListe
                            {
                                Id = dr.GetGuidValue("Id"),
                                ProduitId = dr.GetGuidValue("ProduitId"),
                                LotId = dr.GetGuidValue("LotId"),
                                EmballageId = dr.GetGuidValue("EmballageId"),
                                GratuiteId = dr.GetGuidValue("GratuiteId"),
                                QuantiteUnitaire = dr.GetValue<double>("QuantiteUnitaire"),
                                PrixUnitaireTTC = dr.GetValue<decimal>("PrixUnitaireTTC"),
                                PourcentageRemise = dr.GetValue<double>("PourcentageRemise"),
                                MontantHT = dr.GetValue<decimal>("MontantHT"),
                                MontantTTC = dr.GetValue<decimal>("MontantTTC")
                            });
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // An empty list means the pending document has no lines or does not exist.
            return result;
        }

        /// <summary>
        /// Methode ChargerListeDocDetailAttente
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        private static List<DocDetail> ChargerListeDocDetailAttente(Guid docId, BusinessResult br)
        {
            // The caller's BusinessResult is not checked here; ChargerDocumentAttente, the only
            // caller shown, has already checked it.
            List<DocDetail> result = new List<DocDetail>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DocumentDAL)))
            {

                // Unlike ChargerListeDocumentDetailListeAttente, this also selects TypePeseeId so
                // that full DocDetail objects can be rebuilt.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
            SELECT Id, DocumentId, ProduitId, LotId, EmballageId, GratuiteId, QuantiteUnitaire, PrixUnitaireTTC, PourcentageRemise, MontantHT, MontantTTC, TypePeseeId
            FROM GCGestCom.DocumentDetailAttente
            WHERE DocumentId = @DocumentId
            AND DomaineId = @DomaineId"))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    cmd.SetParam(DocumentDetailAttente.DocumentId.ParameterName, docId);

                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Each row becomes a full DocDetail with a new StockProduit holding
                            // only the product and lot ids.
                            result.Add(new DocDetail
                            {
                                Id = dr.GetGuidValue("Id"),
                                Produit = new StockProduit()
                                {
                                    Id = dr.GetGuidValue("ProduitId"),
                                    LotId = dr.GetGuidValue("LotId")
                                },
                                EmballageId = dr.GetGuidValue("EmballageId"),
                                GratuiteId = dr.GetGuidValue("GratuiteId"),
                                QuantiteUnitaire = dr.GetValue<double>("QuantiteUnitaire"),
                                PrixUnitaireTTC = dr.GetValue<decimal>("PrixUnitaireTTC"),
                                PourcentageRemise = dr.GetValue<double>("PourcentageRemise"),
                                MontantHT = dr.GetValue<decimal>("MontantHT"),
                                MontantTTC = dr.GetValue<decimal>("MontantTTC"),
                                TypePeseeId = dr.GetEnumValue<ModeFonctionnementBalanceEnum>("TypePeseeId"),
                            });
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode ChargerDocumentAttente
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static Document ChargerDocumentAttente(Guid docId, BusinessResult br)
        {
            Requires.NotNull(br, nameof(br));

            // The result stays null when no pending header matches, and then no lines are loaded.
            Document document = null;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DocumentDAL)))
            {

                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    SELECT Id, ClientId, VendeurId, TypeDocument, SocieteId, Dt, CategTarifaire, RemiseQt, PourcentageRemise, MontantRemise, MontantHT, MontantTTC, EstLienBalanceUtilise
                    FROM GCGestCom.DocumentAttente
                    WHERE Id = @Id
                    AND DomaineId = @DomaineId"))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    // The id parameter takes its name from DocumentAttente.Id, which must resolve
                    // to @Id for the WHERE to bind.
                    cmd.SetParam(DocumentAttente.Id.ParameterName, docId);

                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // The Dt column goes back into DtSysteme, matching how
                            // SauverDocumentAttente stored it.
                            document = new Document
                            {
                                Id = dr.GetGuidValue("Id"),
                                TiersId = dr.GetGuidValue("ClientId"),
                                VendeurId = dr.GetGuidValue("VendeurId"),
                                TypeDocument = EnumHelper.GetValueOfEnum<DocumentCst.TypeDocumentEnum>(dr.GetStringValue("TypeDocument")),
                                SocieteId = dr.GetGuidValue("SocieteId"),
                                DtSysteme = dr.GetValue<DateTime>("Dt"),
                                CategorieTarifaire = dr.GetStringValue("CategTarifaire"),
                                EstRemiseQuantitative = dr.GetValue<bool>("RemiseQt"),
                                PourcentageRemise = dr.GetValue<double>("PourcentageRemise"),
                                MontantRemise = dr.GetValue<decimal>("MontantRemise"),
                                MontantHT = dr.GetValue<decimal>("MontantHT"),
                                MontantTTC = dr.GetValue<decimal>("MontantTTC"),
                                EstLienBalanceUtilise = dr.GetValue<bool>("EstLienBalanceUtilise")
                            };
                        }
                    }
                }
                // Lines are loaded only for a found header, and the Details list is replaced
                // rather than appended to.
                if (document != null)
                {
                    // The line loader opens a second session while this one is still open, sharing
                    // br, so a failure there also prevents this Complete.
                    document.Details = ChargerListeDocDetailAttente(document.Id, br);
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return document;
        }

        #endregion

        #region Méthode nombre de document en attente

        /// <summary>
        /// Méthode DonnerNombreDocumentAttente
        /// </summary>
        /// <param name="caisseId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static int DonnerNombreDocumentAttente(Guid caisseId, BusinessResult br)
        {
            Requires.NotNull(br, nameof(br));

            // The count starts at zero, and COUNT always returns one row, so a till with no
            // pending documents gives 0.
            int nbMax = 0;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DocumentDAL)))
            {

                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    SELECT COUNT(Id) AS NbDoc
                    FROM GCGestCom.DocumentAttente
                    WHERE CaisseId = @CaisseId
                    AND DomaineId = @DomaineId"))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("CaisseId", caisseId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("DomaineId", GCService.RenvoyerDomaine()));

                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // COUNT(Id) counts rows with a non-null Id for this till and domain.
                            nbMax = dr.GetValue<int>("NbDoc");
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return nbMax;
        }
        #endregion

        #endregion

        #region documentExpedition

        /// <summary>
        /// Méthode ConsoliderDocumentsExpedition
        /// </summary>
        /// <param name="document"></param>
        /// <param name="listeDocExpedOrig"></param>
        /// <returns></returns>
        private static List<DocumentExpedition> ConsoliderDocumentsExpedition(Document document, List<DocumentExpedition> listeDocExpedOrig)
        {
            // One entry is kept per ExpeditionId, in the order each expedition first appears in
            // the origin list.
            List<DocumentExpedition> listeDocExpedFinal = new List<DocumentExpedition>();

            foreach (DocumentExpedition unDocExped in listeDocExpedOrig)
            {
                // GuidHelper.IsEqual compares the expedition ids, so links to the same expedition
                // from several origin documents merge into one.
                DocumentExpedition docExpedEnCours = listeDocExpedFinal.Find(docexp => GuidHelper.IsEqual(docexp.ExpeditionId, unDocExped.ExpeditionId));

                if (docExpedEnCours == null)
                {
                    // The first link seen for an expedition supplies the print flags and NrOrdre.
                    // The new document supplies DocumentId, delivery date and carrier.
                    docExpedEnCours = new DocumentExpedition();
                    docExpedEnCours.ExpeditionId = unDocExped.ExpeditionId;
                    docExpedEnCours.DocumentId = document.Id;
                    docExpedEnCours.EstEtiquetteColisEditee = unDocExped.EstEtiquetteColisEditee;
                    docExpedEnCours.EstPreparationProduitsEditee = unDocExped.EstPreparationProduitsEditee;
                    docExpedEnCours.EstBordereauExpeditionEditee = unDocExped.EstBordereauExpeditionEditee;
                    docExpedEnCours.EstPropositionColisageEditee = unDocExped.EstPropositionColisageEditee;
                    docExpedEnCours.EstEtiquettePaletteEditee = unDocExped.EstEtiquettePaletteEditee;
                    docExpedEnCours.EstPackingListEditee = unDocExped.EstPackingListEditee;
                    docExpedEnCours.EstAvisExpeditionEditee = unDocExped.EstAvisExpeditionEditee;
                    docExpedEnCours.EstDAADSAEditee = unDocExped.EstDAADSAEditee;
                    docExpedEnCours.EstExpedie = unDocExped.EstExpedie;
                    // NrOrdre is taken from the first origin link only; later links to the same
                    // expedition do not change it.
                    docExpedEnCours.NrOrdre = unDocExped.NrOrdre;
                    docExpedEnCours.DtLivraison = document.DtLivraison;
                    docExpedEnCours.TransporteurId = document.TransporteurId;

                    listeDocExpedFinal.Add(docExpedEnCours);
                }
                else
                {
                    // Later links can only switch flags off, so a merged flag stays true only when
                    // every origin link had it true.
                    IndiquerDocExpedPasEdite(unDocExped, docExpedEnCours);
                }

            }

            return listeDocExpedFinal;
        }

        /// <summary>
        /// Méthode IndiquerDocExpedPasEdite
        /// </summary>
        /// <param name="unDocExped"></param>
        /// <param name="docExpedEnCours"></param>
        private static void IndiquerDocExpedPasEdite(DocumentExpedition unDocExped, DocumentExpedition docExpedEnCours)
        {
            // Each flag is lowered when the incoming link has it false and never raised. Example:
            // EstExpedie true on the first link and false on the second gives false.
            if (!unDocExped.EstEtiquetteColisEditee)
            {
                docExpedEnCours.EstEtiquetteColisEditee = false;
            }
            if (!unDocExped.EstPreparationProduitsEditee)
            {
                docExpedEnCours.EstPreparationProduitsEditee = false;
            }
            if (!unDocExped.EstBordereauExpeditionEditee)
            {
                docExpedEnCours.EstBordereauExpeditionEditee = false;
            }
            if (!unDocExped.EstPropositionColisageEditee)
            {
                docExpedEnCours.EstPropositionColisageEditee = false;
            }
            if (!unDocExped.EstEtiquettePaletteEditee)
            {
                docExpedEnCours.EstEtiquettePaletteEditee = false;
            }
            if (!unDocExped.EstPackingListEditee)
            {
                docExpedEnCours.EstPackingListEditee = false;
            }
            if (!unDocExped.EstAvisExpeditionEditee)
            {
                docExpedEnCours.EstAvisExpeditionEditee = false;
            }
            if (!unDocExped.EstDAADSAEditee)
            {
                docExpedEnCours.EstDAADSAEditee = false;
            }
            if (!unDocExped.EstExpedie)
            {
                // The delivery date, carrier, DocumentId and NrOrdre are not touched here; they
                // stay as the first link set them.
                docExpedEnCours.EstExpedie = false;
            }
        }

        #endregion

        #region documentColisage

        /// <summary>
        /// Méthode TransfererColisage
        /// </summary>
        /// <param name="document"></param>
        /// <param name="listeDocumentsOrigine"></param>
        /// <param name="listeInfosLieesDocDetail"></param>
        /// <param name="br"></param>
        public static void TransfererColisage(Document document, List<Document> listeDocumentsOrigine, List<InfosLieesDocDetail> listeInfosLieesDocDetail, BusinessResult br)
        {
            Requires.NotNull(br, nameof(br));
            // document is checked later, just before the packaging rewiring, and
            // listeInfosLieesDocDetail just before the line rewiring.
            Requires.NotNull(listeDocumentsOrigine, nameof(listeDocumentsOrigine));

            // Link rebuilding and packaging rewiring share one session and one Complete.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DocumentDAL)))
            {

                //charge les documents expeditions
                List<Guid> listeDocumentId = new List<Guid>();
                // Only the origin ids are collected, to load every shipping link of those
                // documents in one call.
                foreach (Document docOrig in listeDocumentsOrigine)
                {
                    listeDocumentId.Add(docOrig.Id);
                }

                // ExpeditionDAL receives the same br, so a load failure is visible in the test
                // just below.
                List<DocumentExpedition> listeDocExpedOrig = ExpeditionDAL.ChargerListeDocumentExpeditionSelonListeDocument(listeDocumentId, br);

                // With no links, or a failed load, the links are left untouched, but the packaging
                // rewiring further down still runs.
                if (br.IsSuccess && listeDocExpedOrig.Count > 0)
                {
                    //consolidation et creation des nouveaux docexped
                    List<DocumentExpedition> listeDocExpedFinal = ConsoliderDocumentsExpedition(document, listeDocExpedOrig);

                    #region supprimer les docExped existants

                    // The old links of each origin document are removed before the merged links
                    // are inserted for the new document.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                                DELETE FROM GCGestCom.EXPDocumentExpedition
                                WHERE DomaineId = @DomaineId
                                AND DocumentId = @DocumentId"))
                    {
                        SqlParameter paramDomId = new SqlParameter("DomaineId", SqlDbType.Int);
                        cmd.Parameters.Add(paramDomId);

                        SqlParameter paramDocId = new SqlParameter("@DocumentId", SqlDbType.UniqueIdentifier);
                        cmd.Parameters.Add(paramDocId);

                        // One execution per origin document, reusing the same two parameters.
                        foreach (Document unDocOrig in listeDocumentsOrigine)
                        {
                            paramDomId.Value = GCService.RenvoyerDomaine();
                            paramDocId.Value = unDocOrig.Id;
                            cmd.ExecuteNonQuery();
                        }
                    }

                    #endregion

                    #region Inserer les docExped finaux

                    // Each merged link becomes one row attached to the new document.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                                INSERT INTO GCGestCom.EXPDocumentExpedition
                                (EXPExpeditionId, DocumentId, DomaineId, EstEtiquColisEditee, EstPrepProduitsEditee, EstBordExpEditee, EstPropColisEditee,
                                 EstEtiquPaletteEditee, EstPackingListEditee, EstAvisExpeditionEditee, EstDAADSAEditee, EstExpedie, DtLivraison, TransporteurId, NrOrdre)
                                VALUES (@EXPEDITIONID, @DOCUMENTID, @DOMAINEID, @ESTETIQUETTECOLISEDITEE, @ESTPREPARATIONPRODUITSEDITEE, @ESTBORDEREAUEXPEDITIONEDITEE,
                                        @ESTPROPOSITIONCOLISAGEEDITEE, @ESTETIQUETTEPALETTEEDITEE, @ESTPACKINGLISTEDITEE, @ESTAVISEXPEDITIONEDITEE, @ESTDAADSAEDITEE, @ESTEXPEDIE, @DTLIVRAISON, @TRANSPORTEURID, @NRORDRE)"))
                    {
                        // All insert parameters are created once with fixed SQL types and then
                        // refilled for each merged link.
                        SqlParameter paramExpeditionId = new SqlParameter(ParametresSQLExpeditions.Expedition.ExpeditionId.ParameterName, SqlDbType.UniqueIdentifier);
                        cmd.Parameters.Add(paramExpeditionId);

                        SqlParameter paramDocumentId = new SqlParameter(ParametresSQLDocument.Document.DocumentId.ParameterName, SqlDbType.UniqueIdentifier);
                        cmd.Parameters.Add(paramDocumentId);

                        SqlParameter paramDomaineId = new SqlParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, SqlDbType.Int);
                        cmd.Parameters.Add(paramDomaineId);

                        SqlParameter paramEstEtiquetteColisEditee = new SqlParameter(ParametresSQLExpeditions.DocumentExpedition.EstEtiquetteColisEditee.ParameterName, SqlDbType.Bit);
                        cmd.Parameters.Add(paramEstEtiquetteColisEditee);

                        SqlParameter paramEstPreparationProduitsEditee = new SqlParameter(ParametresSQLExpeditions.DocumentExpedition.EstPreparationProduitsEditee.ParameterName, SqlDbType.Bit);
                        cmd.Parameters.Add(paramEstPreparationProduitsEditee);

                        SqlParameter paramEstBordereauExpeditionEditee = new SqlParameter(ParametresSQLExpeditions.DocumentExpedition.EstBordereauExpeditionEditee.ParameterName, SqlDbType.Bit);
                        cmd.Parameters.Add(paramEstBordereauExpeditionEditee);

                        SqlParameter paramEstPropositionColisageEditee = new SqlParameter(ParametresSQLExpeditions.DocumentExpedition.EstPropositionColisageEditee.ParameterName, SqlDbType.Bit);
                        cmd.Parameters.Add(paramEstPropositionColisageEditee);

                        SqlParameter paramEstEtiquettePaletteEditee = new SqlParameter(ParametresSQLExpeditions.DocumentExpedition.EstEtiquettePaletteEditee.ParameterName, SqlDbType.Bit);
                        cmd.Parameters.Add(paramEstEtiquettePaletteEditee);

                        SqlParameter paramEstPackingListEditee = new SqlParameter(ParametresSQLExpeditions.DocumentExpedition.EstPackingListEditee.ParameterName, SqlDbType.Bit);
                        cmd.Parameters.Add(paramEstPackingListEditee);

                        SqlParameter paramEstAvisExpeditionEditee = new SqlParameter(ParametresSQLExpeditions.DocumentExpedition.EstAvisExpeditionEditee.ParameterName, SqlDbType.Bit);
                        cmd.Parameters.Add(paramEstAvisExpeditionEditee);

                        SqlParameter paramEstDAADSAEditee = new SqlParameter(ParametresSQLExpeditions.DocumentExpedition.EstDAADSAEditee.ParameterName, SqlDbType.Bit);
                        cmd.Parameters.Add(paramEstDAADSAEditee);

                        SqlParameter paramEstExpedie = new SqlParameter(ParametresSQLExpeditions.DocumentExpedition.EstExpedie.ParameterName, SqlDbType.Bit);
                        cmd.Parameters.Add(paramEstExpedie);

                        // DateTime2 keeps the full precision of the new document's delivery date.
                        SqlParameter paramDtLivraison = new SqlParameter(ParametresSQLExpeditions.DocumentExpedition.DtLivraison.ParameterName, SqlDbType.DateTime2);
                        cmd.Parameters.Add(paramDtLivraison);

                        SqlParameter paramTransporteurId = new SqlParameter(ParametresSQLExpeditions.DocumentExpedition.TransporteurId.ParameterName, SqlDbType.UniqueIdentifier);
                        cmd.Parameters.Add(paramTransporteurId);

                        SqlParameter paramNrOrdre = new SqlParameter(ParametresSQLExpeditions.DocumentExpedition.NrOrdre.ParameterName, SqlDbType.Int);
                        cmd.Parameters.Add(paramNrOrdre);

                        foreach (DocumentExpedition docExped in listeDocExpedFinal)
                        {
                            paramExpeditionId.Value = docExped.ExpeditionId;
                            paramDocumentId.Value = docExped.DocumentId;
                            paramDomaineId.Value = GCService.RenvoyerDomaine();
                            paramEstEtiquetteColisEditee.Value = docExped.EstEtiquetteColisEditee;
                            paramEstPreparationProduitsEditee.Value = docExped.EstPreparationProduitsEditee;
                            paramEstBordereauExpeditionEditee.Value = docExped.EstBordereauExpeditionEditee;
                            paramEstPropositionColisageEditee.Value = docExped.EstPropositionColisageEditee;
                            paramEstEtiquettePaletteEditee.Value = docExped.EstEtiquettePaletteEditee;
                            paramEstPackingListEditee.Value = docExped.EstPackingListEditee;
                            paramEstAvisExpeditionEditee.Value = docExped.EstAvisExpeditionEditee;
                            paramEstDAADSAEditee.Value = docExped.EstDAADSAEditee;
                            paramEstExpedie.Value = docExped.EstExpedie;
                            paramDtLivraison.Value = docExped.DtLivraison;

                            // A null or empty carrier is written as DBNull.Value instead of
                            // Guid.Empty.
                            if (!GuidHelper.IsNullOrEmpty(docExped.TransporteurId))
                            {
                                paramTransporteurId.Value = docExped.TransporteurId;
                            }
                            else
                            {
                                paramTransporteurId.Value = DBNull.Value;
                            }

                            paramNrOrdre.Value = docExped.NrOrdre;

                            // One insert per expedition, so the new document ends up with at most
                            // one link per expedition.
                            cmd.ExecuteNonQuery();
                        }
                    }

                    #endregion
                }

                #region décabler les docColisage

                // Décabler le documentId dans le colisage
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                                UPDATE GCGestCom.EXPColisage
                                SET DocumentId=@NewDocumentId
                                WHERE DomaineId = @DomaineId
                                AND DocumentId = @OldDocumentId"))
                {
                    // Packaging headers owned by any origin document are moved to the new
                    // document, one UPDATE per origin document.
                    SqlParameter paramDomId = new SqlParameter("DomaineId", SqlDbType.Int);
                    cmd.Parameters.Add(paramDomId);

                    SqlParameter paramNewDocId = new SqlParameter("@NewDocumentId", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add(paramNewDocId);

                    SqlParameter paramOldDocId = new SqlParameter("@OldDocumentId", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add(paramOldDocId);

                    // The document is checked here, right before its Id is first written into a
                    // parameter in this block.
                    Requires.NotNull(document, nameof(document));
                    foreach (Document unDocOrig in listeDocumentsOrigine)
                    {
                        paramDomId.Value = GCService.RenvoyerDomaine();
                        // Every origin's packaging points to the same new document id.
                        paramNewDocId.Value = document.Id;
                        paramOldDocId.Value = unDocOrig.Id;
                        cmd.ExecuteNonQuery();
                    }
                }

                // Décabler le docDetailId dans le colisage en fonction des docDetailsId d'origine
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                                UPDATE GCGestCom.EXPColisageDetail
                                SET DocDetailId=@NewDocDetailId
                                WHERE DomaineId = @DomaineId
                                AND DocDetailId = @OldDocDetailId"))
                {
                    // Packaging lines are moved from each old DocDetail id to its new one, using
                    // the pairs from listeInfosLieesDocDetail.
                    SqlParameter paramDomId = new SqlParameter("DomaineId", SqlDbType.Int);
                    cmd.Parameters.Add(paramDomId);

                    SqlParameter paramNewDocDetId = new SqlParameter("@NewDocDetailId", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add(paramNewDocDetId);

                    SqlParameter paramOldDocDetId = new SqlParameter("@OldDocDetailId", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add(paramOldDocDetId);

                    // The pair list is checked only here, so a null list fails after the packaging
                    // headers have already been updated in this session.
                    Requires.NotNull(listeInfosLieesDocDetail, nameof(listeInfosLieesDocDetail));
                    foreach (InfosLieesDocDetail infoDetailLie in listeInfosLieesDocDetail)
                    {
                        paramDomId.Value = GCService.RenvoyerDomaine();
                        // Each pair maps DocDetailId (origin line) to DocDetailIdDestination (new
                        // line). Lines without a pair keep their old reference.
                        paramNewDocDetId.Value = infoDetailLie.DocDetailIdDestination;
                        paramOldDocDetId.Value = infoDetailLie.DocDetailId;
                        cmd.ExecuteNonQuery();
                    }
                }

                #endregion

                // Complete covers the deleted links, the inserted links and both packaging
                // updates.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion

        #region import

        /// <summary>
        /// Charger la liste des documentBase dans lesquels y a la liste des détails du document (documentDetailBase) à partir de la liste des DocumentId
        /// </summary>
        /// <param name="listeDocumentId">Liste des DocumentId à charger</param>
        /// <param name="documentChargement">Préciser le type de chargement de la requête de sélection des documents</param>
        /// <param name="documentDetailChargement">Préciser le type de chargement de la requête de sélection des documentsDetail</param>
        /// <param name="br">Business result</param>
        /// <returns>Renvoyer la liste des documentsBase au complet avec les documentsDetailBase, Tout dépend du documentChargement et du documentDetailChargement passé en paramètre</returns>
        public static List<DocumentBase> ChargerListeDocumentBaseParId(List<Guid> listeDocumentId, DocumentChargementEnum documentChargement, DocumentDetailChargementEnum documentDetailChargement, BusinessResult br)
        {
            Requires.NotNull(listeDocumentId, nameof(listeDocumentId));
            Requires.NotNull(br, nameof(br));
            // The result list starts empty and is returned as is when nothing matches.
            List<DocumentBase> listeDocument = new List<DocumentBase>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DocumentDAL)))
            {
                #region Charger les documents

                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // The header SELECT text depends on the flags in documentChargement; see
                    // DonnerRequeteSelectionEntete.
                    string sqlSelect = DonnerRequeteSelectionEntete(documentChargement);
                    // The id table is joined only when ids were given. An empty listeDocumentId
                    // adds no join, so every document of the domain is loaded.
                    if (listeDocumentId.Count > 0)
                    {
                        // The ids are passed as a table-valued parameter of domain and Guid pairs,
                        // joined on both DomainId and Value.
                        SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeDocumentId, "@ListeDocumentId", cmd);
                        sqlSelect += " INNER JOIN @ListeDocumentId ListeDocumentId ON ListeDocumentId.DomainId = D.DomaineId AND ListeDocumentId.[Value] = D.Id ";
                    }

                    sqlSelect += " WHERE D.DomaineId = @DOMAINEID";

                    cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

                    cmd.CommandText = sqlSelect;
                    using (DataAccessReaderResult drResult = cmd.ExecuteReader())
                    {
                        while (drResult.Read())
                        {
                            // The reader row is turned into a DocumentBase; the stock and
                            // compta-matière part is added only when the flag asked for its
                            // columns.
                            DocumentBase unDocument = RenvoyerDocumentBaseAPartirDataReader(drResult, documentChargement);
                            if (unDocument != null)
                            {
                                listeDocument.Add(unDocument);
                            }
                        }
                    }
                }

                #endregion

                #region Charger les documents détails

                // Chargage de listes de documentsDetail dans le document avec la clé de documentId
                if (listeDocument.Count > 0 && documentDetailChargement != DocumentDetailChargementEnum.None)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                    {
                        string sqlSelect = DonnerRequeteSelectionDetails(documentDetailChargement);
                        // The same id table is joined on DocumentId, so lines follow the same rule
                        // as headers: an empty id list loads the lines of every document in the
                        // domain.
                        if (listeDocumentId.Count > 0)
                        {
                            SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeDocumentId, "@ListeDocumentId", cmd);
                            sqlSelect += " INNER JOIN @ListeDocumentId ListeDocumentId ON ListeDocumentId.DomainId = D.DomaineId AND ListeDocumentId.[Value] = D.DocumentId ";
                        }

                        sqlSelect += " WHERE D.DomaineId = @DOMAINEID";

                        cmd.CommandText = sqlSelect;
                        cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult drResult = cmd.ExecuteReader())
                        {
                            while (drResult.Read())
                            {
                                // Each line row is attached to its document in memory, so rows
                                // whose document was not loaded are dropped.
                                AffecterLigneDetailADocument(listeDocument, drResult);
                            }
                        }
                    }
                }

                #endregion

                // Both queries share this single Complete.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeDocument;
        }

        /// <summary>
        /// Donner la requête de selection de l'entete de document dans le DataAccessCommand en fonction du type de chargement
        /// </summary>
        /// <param name="documentChargement">Type de chargement de la requête</param>
        /// <returns></returns>
        private static string DonnerRequeteSelectionEntete(DocumentChargementEnum documentChargement)
        {
            // The base SELECT always returns Id, number, type, company and date, which
            // RenvoyerDocumentBaseAPartirDataReader always reads.
            string sqlSelect = "SELECT D.Id,D.NrDocument,D.TypeDocument,D.SocieteId,D.Dt";

            // The flags are tested bitwise, so DocumentStockComptaMat combined with other flags
            // still adds these columns.
            if ((documentChargement & DocumentChargementEnum.DocumentStockComptaMat) == DocumentChargementEnum.DocumentStockComptaMat) // StockComptaMat
            {
                sqlSelect += ",D.MvtStockId,D.MvtComptaMatId ";
            }

            if ((documentChargement & DocumentChargementEnum.DocumentStockComptaMat) == DocumentChargementEnum.DocumentStockComptaMat) // StockComptaMat
            {
                // PresenceTitreId is the first TitreMvtDetailId of a movement detail with a title
                // type, and PresenceTitreCloture is the first DrmId of a detail that has both a
                // title detail and a DrmId. Each is NULL when no such detail exists.
                sqlSelect += ", (Select TOP 1 TitreMvtDetailId From GCComptaMat.MvtComptaMatDetail where MvtComptaMatDetail.MvtComptaMatId = D.MvtComptaMatId and MvtComptaMatDetail.TypeTitreMvtId is not null) AS PresenceTitreId ";
                sqlSelect += ", (SELECT TOP 1 DrmId FROM GCComptaMat.MvtComptaMatDetail WHERE MvtComptaMatDetail.MvtComptaMatId = D.MvtComptaMatId AND MvtComptaMatDetail.TitreMvtDetailId IS NOT NULL AND MvtComptaMatDetail.DrmId IS NOT NULL ) AS PresenceTitreCloture ";
            }

            // The FROM clause is appended last, so callers can append the id join and the WHERE
            // after it.
            sqlSelect += " FROM GCGestCom.Document D ";

            return sqlSelect;
        }

        /// <summary>
        /// Donner la requête de selection de lignes de details de document dans le DataAccessCommand en fonction du type de chargement
        /// </summary>
        /// <param name="documentDetailChargement"></param>
        /// <returns></returns>
        private static string DonnerRequeteSelectionDetails(DocumentDetailChargementEnum documentDetailChargement)
        {
            // Only the four columns that RenvoyerDocumentDetailBaseAPartirDataReader reads are
            // selected, aliased D so the caller's join and WHERE can use D.DocumentId and
            // D.DomaineId.
            string sqlSelect = "SELECT D.Id,D.DocumentId,D.NrLigne,D.TypeLigne";

            sqlSelect += " FROM GCGestCom.DocDetail D ";

            return sqlSelect;
        }

        /// <summary>
        /// Renvoyer un new documentBase à partir de la ligne du dataReader
        /// </summary>
        /// <param name="dataReader">la ligne du dataReader</param>
        /// <param name="documentChargement">Préciser le type de chargement de la requête de sélection des documents</param>
        /// <returns></returns>
        private static DocumentBase RenvoyerDocumentBaseAPartirDataReader(DataAccessReaderResult dataReader, DocumentChargementEnum documentChargement)
        {
            // The base fields are always read; the type falls back to
            // TYPE_DOCUMENT_FACTURE_MATIERE and a NULL date to the current local time.
            DocumentBase unDocument = new DocumentBase();
            unDocument.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
            unDocument.NrDocument = LectureEtConversionDonnees.LitDataReaderString(dataReader, "NrDocument", string.Empty);
            unDocument.TypeDocument = LectureEtConversionDonnees.LitDataReaderEnum<DocumentCst.TypeDocumentEnum>(dataReader, "TypeDocument", DocumentCst.TypeDocumentEnum.TYPE_DOCUMENT_FACTURE_MATIERE);
            unDocument.SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "SocieteId", Guid.Empty);
            unDocument.Dt = LectureEtConversionDonnees.LitDataReader<DateTime>(dataReader, "Dt", DateTime.Now);

            // The stock part is read only under the same flag that added its columns to the
            // SELECT; reading it otherwise would refer to absent columns.
            if ((documentChargement & DocumentChargementEnum.DocumentStockComptaMat) == DocumentChargementEnum.DocumentStockComptaMat) // Stock compta Mat
            {
                unDocument.DocumentStockComptaMat = RenvoyerDocumentStockComptaMatAPartirDataReader(dataReader);
            }

            return unDocument;
        }

        /// <summary>
        /// Renvoyer un nouveau DocumentStockComptaMat à partir de la ligne du dataReader
        /// </summary>
        /// <param name="dataReader">la ligne du dataReader</param>
        /// <returns></returns>
        private static DocumentStockComptaMat RenvoyerDocumentStockComptaMatAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // The two booleans come from the subquery columns: a non-empty Guid means such a
            // detail exists. For example, a NULL PresenceTitreCloture gives EstTitreMvtCloture
            // false.
            return new DocumentStockComptaMat()
            {
                DocumentId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty),
                MvtComptaMatId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "MvtComptaMatId", Guid.Empty),
                MvtStockId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "MvtStockId", Guid.Empty),
                PossedeTitreMvt = !GuidHelper.IsNullOrEmpty(LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "PresenceTitreId", Guid.Empty)),
                EstTitreMvtCloture = !GuidHelper.IsNullOrEmpty(LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "PresenceTitreCloture", Guid.Empty))
            };
        }
        /// <summary>
        /// Renvoyer un nouveau DocumentDetailBase à partir de la ligne du dataReader
        /// </summary>
        /// <param name="dataReader">la ligne du dataReader</param>
        /// <returns></returns>
        private static DocumentDetailBase RenvoyerDocumentDetailBaseAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // A NULL TypeLigne falls back to Ligne, so such rows join the Lignes list.
            return new DocumentDetailBase()
            {
                Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty),
                DocumentId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "DocumentId", Guid.Empty),
                NrLigne = LectureEtConversionDonnees.LitDataReader<int>(dataReader, "NrLigne", 0),
                TypeLigne = LectureEtConversionDonnees.LitDataReaderEnum<DocumentCst.TypeDocumentDetailEnum>(dataReader, "TypeLigne", DocumentCst.TypeDocumentDetailEnum.Ligne)
            };
        }

        /// <summary>
        /// Affecter dans le bon DocumentBase la ligne de détail en fonction de son type
        /// </summary>
        /// <param name="listeDocument">La liste des documentBase qui existent</param>
        /// <param name="dataReader">la ligne du dataReader contenant le détail</param>
        private static void AffecterLigneDetailADocument(List<DocumentBase> listeDocument, DataAccessReaderResult dataReader)
        {
            // A new object is always built, so the null test that follows never skips a row.
            DocumentDetailBase documentDetail = RenvoyerDocumentDetailBaseAPartirDataReader(dataReader);
            if (documentDetail != null)
            {
                DocumentBase documentBaseTrouve = null;
                // The line type chooses among four lists. Any other enum value is not handled by
                // the switch, and the row is dropped.
                switch (documentDetail.TypeLigne)
                {
                    case DocumentCst.TypeDocumentDetailEnum.Ligne:
                        // The owner is found by a linear search for each row, so loading n lines
                        // into m documents costs up to n × m comparisons.
                        documentBaseTrouve = listeDocument.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, documentDetail.DocumentId));
                        if (documentBaseTrouve != null)
                        {
                            documentBaseTrouve.Lignes.Add(documentDetail);
                        }
                        break;
                    case DocumentCst.TypeDocumentDetailEnum.Port:
                        documentBaseTrouve = listeDocument.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, documentDetail.DocumentId));
                        if (documentBaseTrouve != null)
                        {
                            documentBaseTrouve.Ports.Add(documentDetail);
                        }
                        break;
                    case DocumentCst.TypeDocumentDetailEnum.Ristourne:
                        documentBaseTrouve = listeDocument.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, documentDetail.DocumentId));
                        if (documentBaseTrouve != null)
                        {
                            documentBaseTrouve.Ristournes.Add(documentDetail);
                        }
                        break;
                    case DocumentCst.TypeDocumentDetailEnum.Consigne:
                        documentBaseTrouve = listeDocument.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, documentDetail.DocumentId));
                        if (documentBaseTrouve != null)
                        {
                            documentBaseTrouve.Consignes.Add(documentDetail);
                        }
                        break;
                }
            }
        }

        #endregion

        #region PDA

        /// <summary>
        /// Obtient l'id du docDetail où le sscc passé en entrée a été généré.
        /// </summary>
        /// <param name="sscc">Sscc à utiliser dans la recherche.</param>
        /// <returns>Dictionary avec documentId en clé et l'id du docDetail en valeur.</returns>
        internal static Dictionary<Guid, Guid> ObtenirDocumentParSSCC(string sscc, BusinessResult br)
        {
            // The map holds at most one DocDetail id per document id.
            Dictionary<Guid, Guid> list = new Dictionary<Guid, Guid>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DocumentDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @" IF EXISTS (SELECT SSCC FROM GCGestCom.EXPColisIdentite WHERE SSCC LIKE @SSCC AND DomaineId = @DOMAINEID) 
                        SELECT C.DocumentId, CD.DocDetailId 
                        FROM GCGestCom.EXPColisage C 
                        INNER JOIN GCGestCom.EXPColisageDetail CD 
                        ON C.DomaineId=CD.DomaineId AND C.Id = CD.EXPColisageId 
                        INNER JOIN GCGestCom.EXPColisIdentite CI 
                        ON C.DomaineId=CI.DomaineId AND CI.EXPColisageId = CD.EXPColisageId 
                        WHERE CI.DomaineId = @DOMAINEID 
                        AND CI.Sscc LIKE @SSCC 
                        ELSE 
                        IF EXISTS (SELECT SSCC FROM GCGestCom.EXPPaletteIdentite WHERE SSCC LIKE @SSCC AND DomaineId=@DOMAINEID) 
                        SELECT C.DocumentId, CD.DocDetailId 
                        FROM GCGestCom.EXPColisage C 
                        INNER JOIN GCGestCom.EXPPalettisationDetail PD 
                        ON PD.EXPColisageId = C.Id AND C.DomaineId=PD.DomaineId 
                        INNER JOIN GCGestCom.EXPColisageDetail CD 
                        ON PD.DomaineId=CD.DomaineId AND PD.EXPColisageId = CD.EXPColisageId 
                        INNER JOIN GCGestCom.EXPPaletteIdentite PALIDENT 
                        ON PALIDENT.DomaineId=PD.DomaineId AND PALIDENT.EXPPalettisationId = PD.EXPPalettisationId 
                        WHERE PALIDENT.DomaineId = @DOMAINEID 
                        AND PALIDENT.Sscc LIKE @SSCC "))
                {
                    // The leading % makes this a suffix match. For example, passing "123" matches
                    // every SSCC ending in "123".
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@SSCC", "%" + sscc));
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult drResult = cmd.ExecuteReader())
                    {
                        while (drResult.Read())
                        {
                            // Several rows can share a document when the box holds several lines.
                            Guid idDocument = drResult.GetValue<Guid>("DocumentId");

                            Guid result;
                            // TryGetValue leaves result as Guid.Empty when the document is not yet
                            // in the map.
                            list.TryGetValue(idDocument, out result);
                            // Only the first line returned for each document is kept; later rows
                            // for the same document are ignored.
                            if (GuidHelper.IsNullOrEmpty(result))//Prendre le premier resultat 
                            {
                                list.Add(idDocument, drResult.GetValue<Guid>("DocDetailId"));
                            }
                        }
                    }

                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            // An empty map means no box or pallet identity matched the SSCC suffix.
            return list;
        }

        #endregion

        #region méthodes privées

        /// <summary>
        /// Each operation writes its state snapshot before the operation row that refers to it. The
        /// method creates and returns its own result object instead of taking one from the caller.
        /// </summary>
        internal static BusinessResult SauverHistoriqueOperationMetaDocument(List<HistoriqueOperationMetaDocument> operationsDocuments, CommonCst.EtatSynchro etatSynchroId)
        {
            // Both INSERT texts are built once and reused for each operation.
            StringBuilder sbOperationDocInserts = new StringBuilder();
            sbOperationDocInserts.Append(@"insert into GCGestCom.HistoriqueOperationMetaDocument");
            sbOperationDocInserts.Append(@" (DomaineId, TypeHistoriqueOperationId , Date, CodeUtilisateur, HistoriqueEtatDocumentId)");
            sbOperationDocInserts.Append(@" Values");
            sbOperationDocInserts.Append(@" (@DomaineId, @TypeHistoriqueOperationId , @Date, @CodeUtilisateur, @HistoriqueEtatDocumentId)");

            StringBuilder sbEtatDocInserts = new StringBuilder();
            sbEtatDocInserts.Append(@"insert into GCGestCom.HistoriqueEtatDocument");
            sbEtatDocInserts.Append(@" (DomaineId, Id, EtatSynchroId, TypeDocument, NrDocument, CodeClient, CodeSiteFact, TauxRemise, DocumentId, CodeSociete)");
            sbEtatDocInserts.Append(@" Values");
            sbEtatDocInserts.Append(@" (@DomaineId, @Id, @EtatSynchroId, @TypeDocument, @NrDocument, @CodeClient, @CodeSiteFact, @TauxRemise, @DocumentId, @CodeSociete)");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(DocumentDAL)))
            {
                // Operations are written in list order, and every one gets the same etatSynchroId
                // passed in.
                foreach (HistoriqueOperationMetaDocument unHistorique in operationsDocuments)
                {
                    HistoriqueEtatDocument unEtatDoc = unHistorique.HistoriqueDocument;
                    // The HistoriqueEtatDocument row goes first, because the operation row stores
                    // its Id in HistoriqueEtatDocumentId.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sbEtatDocInserts.ToString()))
                    {
                        cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        cmd.SetParam("@Id", unEtatDoc.Id);
                        cmd.SetParam("@EtatSynchroId", EnumHelper.GetDataValue(etatSynchroId));
                        cmd.SetParam("@TypeDocument", EnumHelper.GetDataValue(unEtatDoc.TypeDocument));
                        cmd.SetParam("@NrDocument", unEtatDoc.DocumentNr);
                        cmd.SetParam("@CodeClient", unEtatDoc.CodeClient);
                        cmd.SetParam("@CodeSiteFact", unEtatDoc.CodeSiteFact);
                        cmd.SetParam("@TauxRemise", unEtatDoc.TauxRemise);
                        cmd.SetParam("@DocumentId", unEtatDoc.DocumentId);
                        // The company column stores CodeEntrepriseFacturante from the snapshot.
                        cmd.SetParam("@CodeSociete", unEtatDoc.CodeEntrepriseFacturante);
                        cmd.ExecuteNonQuery();
                    }

                    // The loop stops at the first failure, and the session is then left
                    // uncompleted, so nothing from this call is saved.
                    if (result.IsSuccess == false)
                    {
                        break;
                    }

                    using (DataAccessCommand cmd = session.CreateSqlCommand(sbOperationDocInserts.ToString()))
                    {
                        cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        cmd.SetParam("@TypeHistoriqueOperationId", EnumHelper.GetDataValue(unHistorique.TypeOperation));
                        cmd.SetParam("@Date", unHistorique.DateHeure);
                        cmd.SetParam("@CodeUtilisateur", unHistorique.CodeUtilisateur);
                        // The operation refers to the snapshot just inserted through the
                        // snapshot's own Id.
                        cmd.SetParam("@HistoriqueEtatDocumentId", unEtatDoc.Id);
                        cmd.ExecuteNonQuery();
                    }

                    if (result.IsSuccess == false)
                    {
                        break;
                    }

                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Every line snapshot written here is attached to the single document snapshot
        /// etatDocumentId, so one call records lines of one document state.
        /// </summary>
        internal static BusinessResult SauverHistoriqueOperationMetaDocDetail(List<HistoriqueOperationMetaDocDetail> operationsDocDetail, Guid etatDocumentId)
        {
            StringBuilder sbOperationDocDetailInserts = new StringBuilder();
            sbOperationDocDetailInserts.Append(@"insert into GCGestCom.HistoriqueOperationMetaDocDetail");
            sbOperationDocDetailInserts.Append(@" (DomaineId, TypeHistoriqueOperationId , Date, CodeUtilisateur, HistoriqueEtatDocDetailId)");
            sbOperationDocDetailInserts.Append(@" Values");
            sbOperationDocDetailInserts.Append(@" (@DomaineId, @TypeHistoriqueOperationId , @Date, @CodeUtilisateur, @HistoriqueEtatDocDetailId)");

            StringBuilder sbEtatDocDetailInserts = new StringBuilder();
            sbEtatDocDetailInserts.Append(@"insert into GCGestCom.HistoriqueEtatDocDetail");
            sbEtatDocDetailInserts.Append(@" (DomaineId, Id, HistoriqueEtatDocumentId, NrLigne, CodeArticle, QuantiteUnitaire, PrixUnitaire, MontantTTC, MontantHT, LibelleArticle, MontantTVA, DocDetailId, TauxRemise)");
            sbEtatDocDetailInserts.Append(@" Values");
            sbEtatDocDetailInserts.Append(@" (@DomaineId, @Id, @HistoriqueEtatDocumentId, @NrLigne, @CodeArticle, @QuantiteUnitaire, @PrixUnitaire, @MontantTTC, @MontantHT, @LibelleArticle, @MontantTVA, @DocDetailId, @TauxRemise)");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(DocumentDAL)))
            {
                foreach (HistoriqueOperationMetaDocDetail unHistorique in operationsDocDetail)
                {
                    HistoriqueEtatDocDetail unEtatDocDetail = unHistorique.HistoriqueDocDetail;
                    // The line snapshot is inserted before its operation row, which refers to it
                    // through HistoriqueEtatDocDetailId.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sbEtatDocDetailInserts.ToString()))
                    {
                        cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        cmd.SetParam("@Id", unEtatDocDetail.Id);
                        cmd.SetParam("@HistoriqueEtatDocumentId", etatDocumentId);
                        cmd.SetParam("@NrLigne", unEtatDocDetail.NrLigne);
                        cmd.SetParam("@CodeArticle", unEtatDocDetail.CodeArticle);
                        cmd.SetParam("@QuantiteUnitaire", unEtatDocDetail.QuantiteUnitaire);
                        cmd.SetParam("@PrixUnitaire", unEtatDocDetail.PrixUnitaire);
                        cmd.SetParam("@MontantTTC", unEtatDocDetail.MontantTTC);
                        cmd.SetParam("@MontantHT", unEtatDocDetail.MontantHT);
                        cmd.SetParam("@LibelleArticle", unEtatDocDetail.LibelleArticle);
                        cmd.SetParam("@MontantTVA", unEtatDocDetail.MontantTVA);
                        cmd.SetParam("@DocDetailId", unEtatDocDetail.DocDetailId);
                        cmd.SetParam("@TauxRemise", unEtatDocDetail.TauxRemise);
                        cmd.ExecuteNonQuery();
                    }

                    // As for documents, the first failure stops the loop and blocks Complete.
                    if (result.IsSuccess == false)
                    {
                        break;
                    }

                    using (DataAccessCommand cmd = session.CreateSqlCommand(sbOperationDocDetailInserts.ToString()))
                    {
                        cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        cmd.SetParam("@TypeHistoriqueOperationId", EnumHelper.GetDataValue(unHistorique.TypeOperation));
                        cmd.SetParam("@Date", unHistorique.DateHeure);
                        cmd.SetParam("@CodeUtilisateur", unHistorique.CodeUtilisateur);
                        cmd.SetParam("@HistoriqueEtatDocDetailId", unEtatDocDetail.Id);
                        cmd.ExecuteNonQuery();
                    }

                    if (result.IsSuccess == false)
                    {
                        break;
                    }

                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        internal static BusinessResult SauverHistoriqueOperationSurProprieteDocDetail(List<HistoriqueOperationSurProprieteDocDetail> proprietesDocDetail)
        {
            // Each property change is one row tied to a line snapshot through
            // HistoriqueEtatDocDetailId.
            string sbOperationProprieteDocumentDetail = @"insert into GCGestCom.HistoriqueOperationSurProprieteDocDetail 
 (DomaineId, Id, TypeHistoriqueOperationId, HistoriqueEtatDocDetailId, Date, CodeUtilisateur, ProprieteDocDetailId, Valeur) 
 values 
 (@DomaineId, @Id, @TypeHistoriqueOperationId, @HistoriqueEtatDocDetailId, @Date, @CodeUtilisateur, @ProprieteDocDetailId, @Valeur) ";

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(DocumentDAL)))
            {
                foreach (HistoriqueOperationSurProprieteDocDetail unHistorique in proprietesDocDetail)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sbOperationProprieteDocumentDetail))
                    {
                        cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        cmd.SetParam("@TypeHistoriqueOperationId", EnumHelper.GetDataValue(unHistorique.TypeOperation));
                        // EtatId must be the Id of an existing line snapshot, such as one written
                        // by SauverHistoriqueOperationMetaDocDetail.
                        cmd.SetParam("@HistoriqueEtatDocDetailId", unHistorique.EtatId);
                        cmd.SetParam("@Id", unHistorique.Id);
                        cmd.SetParam("@Date", unHistorique.DateHeure);
                        cmd.SetParam("@CodeUtilisateur", unHistorique.CodeUtilisateur);
                        // The property and the operation type are both stored as EnumHelper data
                        // values, and the value itself as text.
                        cmd.SetParam("@ProprieteDocDetailId", EnumHelper.GetDataValue(unHistorique.Propriete));
                        cmd.SetParam("@Valeur", unHistorique.Valeur);
                        cmd.ExecuteNonQuery();
                    }

                    // The loop stops at the first failure, and Complete is then skipped.
                    if (result.IsSuccess == false)
                    {
                        break;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        internal static BusinessResult SauverHistoriqueOperationSurProprieteDocument(List<HistoriqueOperationSurProprieteDocument> proprietesDocument)
        {
            // The table's Id column is filled from the @HistoriqueOperationId parameter, which
            // holds the operation's own Id.
            string sbOperationProprieteDocument = @"insert into GCGestCom.HistoriqueOperationSurProprieteDocument 
 (DomaineId, TypeHistoriqueOperationId, HistoriqueEtatDocumentId, Id, Date, CodeUtilisateur, ProprieteDocumentId, Valeur ) values 
 (@DomaineId, @TypeHistoriqueOperationId, @HistoriqueEtatDocumentId, @HistoriqueOperationId, @Date, @CodeUtilisateur, @ProprieteDocumentId, @Valeur )";

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(DocumentDAL)))
            {
                // This loop has no early exit, so every row is attempted even after a failure; the
                // result still prevents Complete.
                foreach (HistoriqueOperationSurProprieteDocument unHistorique in proprietesDocument)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sbOperationProprieteDocument))
                    {
                        cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        cmd.SetParam("@TypeHistoriqueOperationId", EnumHelper.GetDataValue(unHistorique.TypeOperation));
                        cmd.SetParam("@HistoriqueEtatDocumentId", unHistorique.EtatId);
                        cmd.SetParam("@HistoriqueOperationId", unHistorique.Id);
                        cmd.SetParam("@Date", unHistorique.DateHeure);
                        cmd.SetParam("@CodeUtilisateur", unHistorique.CodeUtilisateur);
                        cmd.SetParam("@ProprieteDocumentId", EnumHelper.GetDataValue(unHistorique.Propriete));
                        cmd.SetParam("@Valeur", unHistorique.Valeur);
                        cmd.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// The history is gathered in four dependent steps: document operations filtered by the
        /// date range, then line operations of those document snapshots, then property changes of
        /// those document snapshots, then property changes of the collected line snapshots.
        /// </summary>
        public static BusinessResult<List<HistoriqueOperation>> ChargerListeHistoriqueOperationDocument(HistoriqueOperationFiltre leFiltre)
        {
            BusinessResult<List<HistoriqueOperation>> result = new BusinessResult<List<HistoriqueOperation>>();
            result.Value = new List<HistoriqueOperation>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(DocumentDAL)))
            {
                // idHED collects document snapshot ids from step one, and idHEDD collects line
                // snapshot ids from step two; they select what the later steps load.
                List<Guid> idHED = new List<Guid>();
                List<Guid> idHEDD = new List<Guid>();

                // Only this first query applies the date filter; the later steps follow snapshot
                // ids, not dates.
                BusinessResult<List<HistoriqueOperationMetaDocument>> resultOperationMeta = ChargerHistoriqueOperationMetaDocument(leFiltre);
                // Merge copies each step's outcome into the overall result, so a failure in any
                // step stops the steps after it.
                result.Merge(resultOperationMeta);
                if (resultOperationMeta.IsSuccess && resultOperationMeta.Value != null)
                {
                    result.Value.AddRange(resultOperationMeta.Value);
                    // The snapshot ids are taken from the loaded operations; an empty list makes
                    // the next loaders return at once.
                    idHED.AddRange(resultOperationMeta.Value.Select(item => item.HistoriqueDocument.Id));
                }

                if (result.IsSuccess)
                {
                    // The child loaders return a null Value when given no ids, which is why each
                    // step checks Value before using it.
                    BusinessResult<List<HistoriqueOperationMetaDocDetail>> resultOperationMetaDetail = ChargerHistoriqueOperationMetaDocDetail(idHED);
                    result.Merge(resultOperationMetaDetail);
                    if (resultOperationMetaDetail.IsSuccess && resultOperationMetaDetail.Value != null)
                    {
                        result.Value.AddRange(resultOperationMetaDetail.Value);
                        idHEDD.AddRange(resultOperationMetaDetail.Value.Select(item => item.HistoriqueDocDetail.Id));
                    }
                }

                // Document property changes use the document snapshot ids, not the line ones.
                if (result.IsSuccess)
                {
                    BusinessResult<List<HistoriqueOperationSurProprieteDocument>> resultSurProp = ChargerHistoriqueOperationSurProprieteDocument(idHED);
                    result.Merge(resultSurProp);
                    if (resultSurProp.IsSuccess && resultSurProp.Value != null)
                    {
                        result.Value.AddRange(resultSurProp.Value);
                    }
                }

                // Line property changes use the line snapshot ids gathered in step two, so they
                // are found only when that step loaded some lines.
                if (result.IsSuccess)
                {
                    BusinessResult<List<HistoriqueOperationSurProprieteDocDetail>> resultSurPropDet = ChargerHistoriqueOperationSurProprieteDocDetail(idHEDD);
                    result.Merge(resultSurPropDet);
                    if (resultSurPropDet.IsSuccess && resultSurPropDet.Value != null)
                    {
                        result.Value.AddRange(resultSurPropDet.Value);
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // All four kinds of history are returned in one list, each group in the order it was
            // loaded.
            return result;
        }

        private static BusinessResult<List<HistoriqueOperationMetaDocument>> ChargerHistoriqueOperationMetaDocument(HistoriqueOperationFiltre leFiltre)
        {
            BusinessResult<List<HistoriqueOperationMetaDocument>> businessResult = new BusinessResult<List<HistoriqueOperationMetaDocument>>();
            businessResult.Value = new List<HistoriqueOperationMetaDocument>();

            // Création d'une session Data Access
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                // HED holds the document snapshot. The LEFT JOIN on Document keeps snapshots whose
                // document no longer exists and gives its current number when it does.
                string requete = @"SELECT HOMD.Date, HOMD.TypeHistoriqueOperationId, HOMD.CodeUtilisateur, 
 HED.Id, HED.CodeClient, HED.CodeSiteFact, HED.DocumentId, HED.NrDocument, HED.TauxRemise, HED.TypeDocument, 
 HED.CodeSociete, D.NrDocument as DocumentNrDocument 
 FROM GCGestCom.HistoriqueOperationMetaDocument AS HOMD 
 INNER JOIN GCGestCom.HistoriqueEtatDocument HED ON HED.DomaineId = HOMD.DomaineId AND HED.Id = HOMD.HistoriqueEtatDocumentId 
 LEFT JOIN GcGestCom.Document D ON HED.DomaineId = D.DomaineId AND HED.DocumentId = D.Id 
 WHERE HOMD.DomaineId = @DOMAINEID ";

                // The optional date conditions are appended after the WHERE domain condition, and
                // their parameters are added below by the matching helper.
                requete += HistoriqueOperationCompleterRequete(leFiltre);

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

                    // This must mirror HistoriqueOperationCompleterRequete: every placeholder it
                    // appended needs its value here.
                    HistoriqueOperationCompleterParametreRequete(cmd, leFiltre);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            HistoriqueOperationMetaDocument historiqueMetaDocument = LireHistoriqueOperationMetaDocumentDepuisDataReader(dataReader);
                            // When the snapshot has no number, the current number of the live
                            // document is used instead, if the document still exists and has one.
                            if (string.IsNullOrEmpty(historiqueMetaDocument.HistoriqueDocument.DocumentNr))
                            {
                                string nouveauNrDocument = dataReader.GetStringValue("DocumentNrDocument");
                                if (!string.IsNullOrEmpty(nouveauNrDocument))
                                {
                                    historiqueMetaDocument.HistoriqueDocument.DocumentNr = nouveauNrDocument;
                                }
                            }

                            businessResult.Value.Add(historiqueMetaDocument);
                        }
                    }
                }

                // Terminer la session Data Access
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Renvoyer le business result du chargement des historiques des documents
            return businessResult;
        }

        private static string HistoriqueOperationCompleterRequete(HistoriqueOperationFiltre leFiltre)
        {
            string strRequeteComplement = string.Empty;
            if (leFiltre == null)
            {
                return strRequeteComplement;
            }

            // Each bound is added independently, so either one alone gives an open-ended range,
            // and both are inclusive.
            if (leFiltre.DateDebut.HasValue)
            {
                strRequeteComplement += " AND Date >= @DateDebut ";
            }

            if (leFiltre.DateFin.HasValue)
            {
                strRequeteComplement += " AND Date <= @DateFin ";
            }

            return strRequeteComplement;
        }

        /// <summary>
        /// The same HasValue tests as HistoriqueOperationCompleterRequete decide which parameters
        /// are set, keeping the SQL text and its parameters in step.
        /// </summary>
        private static void HistoriqueOperationCompleterParametreRequete(DataAccessCommand command, HistoriqueOperationFiltre leFiltre)
        {
            if (leFiltre == null)
            {
                return;
            }

            if (leFiltre.DateDebut.HasValue)
            {
                command.SetParam("@DateDebut", leFiltre.DateDebut.Value);
            }

            if (leFiltre.DateFin.HasValue)
            {
                command.SetParam("@DateFin", leFiltre.DateFin.Value);
            }
        }

        private static BusinessResult<List<HistoriqueOperationMetaDocDetail>> ChargerHistoriqueOperationMetaDocDetail(List<Guid> listeGuidEtatDocument)
        {
            BusinessResult<List<HistoriqueOperationMetaDocDetail>> businessResult = new BusinessResult<List<HistoriqueOperationMetaDocDetail>>();
            // With no snapshot ids the method returns at once with a null Value, and
            // ChargerListeHistoriqueOperationDocument checks for that null.
            if (listeGuidEtatDocument == null || !listeGuidEtatDocument.Any())
            {
                return businessResult;
            }

            businessResult.Value = new List<HistoriqueOperationMetaDocDetail>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                // The line snapshot ids are restricted to those whose HistoriqueEtatDocumentId is
                // in the id table, joined on domain and value.
                string requete = @"SELECT HOMDD.Date, HOMDD.TypeHistoriqueOperationId, HOMDD.CodeUtilisateur 
 , HEDD.Id, HEDD.CodeArticle, HEDD.DocDetailId, HEDD.LibelleArticle, HEDD.MontantHT 
 , HEDD.HistoriqueEtatDocumentId 
 , HEDD.MontantTTC, HEDD.MontantTVA, HEDD.NrLigne, HEDD.PrixUnitaire, HEDD.QuantiteUnitaire, HEDD.TauxRemise 
 FROM GCGestCom.HistoriqueOperationMetaDocDetail AS HOMDD
 INNER JOIN GCGestCom.HistoriqueEtatDocDetail HEDD ON HEDD.DomaineId = HOMDD.DomaineId AND HEDD.Id = HOMDD.HistoriqueEtatDocDetailId 
 INNER JOIN @ListeGuidEtatDocument LGED ON LGED.DomainId = HEDD.DomaineId and LGED.Value = HEDD.HistoriqueEtatDocumentId 
 WHERE HOMDD.DomaineId = @DOMAINEID ";

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

                    // The id list is sent as a table-valued parameter named
                    // @ListeGuidEtatDocument, matching the join alias source in the SQL.
                    cmd.SetParam(
                        SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(
                            listeGuidEtatDocument,
                            "@ListeGuidEtatDocument"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            HistoriqueOperationMetaDocDetail historiqueMetaDocument = LireHistoriqueOperationMetaDocDetailDepuisDataReader(dataReader);

                            businessResult.Value.Add(historiqueMetaDocument);
                        }
                    }
                }

                // Terminer la session Data Access
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Renvoyer le business result du chargement des historiques des détails de document
            return businessResult;
        }

        private static BusinessResult<List<HistoriqueOperationSurProprieteDocDetail>> ChargerHistoriqueOperationSurProprieteDocDetail(List<Guid> listeGuidEtatDocDetail)
        {
            BusinessResult<List<HistoriqueOperationSurProprieteDocDetail>> businessResult = new BusinessResult<List<HistoriqueOperationSurProprieteDocDetail>>();
            // Same early return as the other child loaders: no line snapshot ids means a null
            // Value and no query.
            if (listeGuidEtatDocDetail == null || !listeGuidEtatDocDetail.Any())
            {
                return businessResult;
            }

            businessResult.Value = new List<HistoriqueOperationSurProprieteDocDetail>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                // Each property change is selected through its line snapshot id from the
                // table-valued parameter.
                string requete = @"SELECT HOSPDD.TypeHistoriqueOperationId, HOSPDD.HistoriqueEtatDocDetailId 
 , HOSPDD.Id, HOSPDD.Date, HOSPDD.CodeUtilisateur 
 , HOSPDD.ProprieteDocDetailId, HOSPDD.Valeur 
 FROM GCGestCom.HistoriqueOperationSurProprieteDocDetail AS HOSPDD 
 INNER JOIN @ListeGuidEtatDocDetail LGEDD ON LGEDD.DomainId = HOSPDD.DomaineId and LGEDD.Value = HOSPDD.HistoriqueEtatDocDetailId 
 WHERE HOSPDD.DomaineId = @DOMAINEID ";

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    cmd.SetParam(
                        SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(
                            listeGuidEtatDocDetail,
                            "@ListeGuidEtatDocDetail"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            HistoriqueOperationSurProprieteDocDetail historiqueMetaDocument = LireHistoriqueOperationSurProprieteDocDetailDepuisDataReader(dataReader);

                            businessResult.Value.Add(historiqueMetaDocument);
                        }
                    }
                }

                // Terminer la session Data Access
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Renvoyer le business result du chargement des historiques des propriétés des détails de document
            return businessResult;
        }

        /// <summary>
        /// Same pattern for document property changes: no ids means a null Value and no query.
        /// </summary>
        private static BusinessResult<List<HistoriqueOperationSurProprieteDocument>> ChargerHistoriqueOperationSurProprieteDocument(List<Guid> listeGuidEtatDocument)
        {
            var listBusinessResult = new BusinessResult<List<HistoriqueOperationSurProprieteDocument>>();
            if (listeGuidEtatDocument == null || !listeGuidEtatDocument.Any())
            {
                return listBusinessResult;
            }

            listBusinessResult.Value = new List<HistoriqueOperationSurProprieteDocument>();

            using (GCDataAccessSession session = new GCDataAccessSession(listBusinessResult, typeof(DocumentDAL)))
            {
                // The property changes are selected through their document snapshot id.
                string requete = @"SELECT HOSPD.TypeHistoriqueOperationId, HOSPD.HistoriqueEtatDocumentId, 
 HOSPD.Id, HOSPD.Date, HOSPD.CodeUtilisateur, 
 HOSPD.ProprieteDocumentId, HOSPD.Valeur 
 FROM GCGestCom.HistoriqueOperationSurProprieteDocument AS HOSPD 
 INNER JOIN @ListeGuidEtatDocument LGED ON LGED.DomainId = HOSPD.DomaineId and LGED.Value = HOSPD.HistoriqueEtatDocumentId 
 WHERE HOSPD.DomaineId = @DOMAINEID ";

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    cmd.SetParam(
                        SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(
                            listeGuidEtatDocument,
                            "@ListeGuidEtatDocument"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            HistoriqueOperationSurProprieteDocument historiqueMetaDocument = LireHistoriqueOperationSurProprieteDocumentDepuisDataReader(dataReader);

                            listBusinessResult.Value.Add(historiqueMetaDocument);
                        }
                    }
                }

                // Terminer la session Data Access
                if (listBusinessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Renvoyer le business result du chargement des historiques des propriétés de document
            return listBusinessResult;
        }

        private static HistoriqueOperationMetaDocument LireHistoriqueOperationMetaDocumentDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // HOMD.Date, HOMD.TypeHistoriqueOperationId, HOMD.CodeUtilisateur 
            // HED.Id, HED.CodeClient, HED.CodeSiteFact, HED.DocumentId, HED.NrDocument, HED.TauxRemise, HED.TypeDocument, HED.CodeSociete

            HistoriqueOperationMetaDocument retour = new HistoriqueOperationMetaDocument();
            // Both the operation Id and the snapshot Id are read from the same Id column, which
            // the query takes from HED, so they come out equal.
            retour.CodeUtilisateur = dataReader.GetStringValue("CodeUtilisateur");
            retour.DateHeure = dataReader.GetValue<DateTime>("Date");
            retour.Id = dataReader.GetGuidValue("Id");
            retour.TypeOperation = dataReader.GetEnumValue<TypeHistoriqueOperationEnum>("TypeHistoriqueOperationId");

            HistoriqueEtatDocument unEtatMetaDocument = new HistoriqueEtatDocument();
            unEtatMetaDocument.Id = dataReader.GetGuidValue("Id");
            unEtatMetaDocument.CodeClient = dataReader.GetStringValue("CodeClient");
            unEtatMetaDocument.CodeSiteFact = dataReader.GetStringValue("CodeSiteFact");
            unEtatMetaDocument.DocumentId = dataReader.GetGuidValue("DocumentId");
            unEtatMetaDocument.DocumentNr = dataReader.GetStringValue("NrDocument");
            unEtatMetaDocument.CodeEntrepriseFacturante = dataReader.GetStringValue("CodeSociete");
            // TauxRemise is read as a nullable decimal and stored as a double only when present;
            // otherwise the property keeps its default.
            decimal? tauxRemise = dataReader.GetNullableValue<decimal>("TauxRemise");
            if (tauxRemise.HasValue)
            {
                unEtatMetaDocument.TauxRemise = (double)tauxRemise.Value;
            }

            // An empty TypeDocument leaves the snapshot's type at its default instead of parsing
            // it.
            string valeurTypeDocument = dataReader.GetStringValue("TypeDocument");
            if (!valeurTypeDocument.IsNullOrEmpty())
            {
                unEtatMetaDocument.TypeDocument = EnumHelper.GetValueOfEnum<DocumentCst.TypeDocumentEnum>(valeurTypeDocument);
            }

            retour.HistoriqueDocument = unEtatMetaDocument;
            return retour;
        }

        private static HistoriqueOperationMetaDocDetail LireHistoriqueOperationMetaDocDetailDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // HOMDD.Date, HOMDD.TypeHistoriqueOperationId, HOMDD.CodeUtilisateur, 
            // HEDD.Id, HEDD.CodeArticle, HEDD.DocDetailId, HEDD.LibelleArticle, HEDD.MontantHT 
            // HEDD.HistoriqueEtatDocumentId
            // HEDD.MontantTTC, HEDD.MontantTVA, HEDD.NrLigne, HEDD.PrixUnitaire, HEDD.QuantiteUnitaire, HEDD.TauxRemise

            HistoriqueOperationMetaDocDetail retour = new HistoriqueOperationMetaDocDetail();
            retour.CodeUtilisateur = dataReader.GetStringValue("CodeUtilisateur");
            retour.DateHeure = dataReader.GetValue<DateTime>("Date");
            // The operation Id and the line snapshot Id both come from HEDD.Id, the only Id column
            // selected.
            retour.Id = dataReader.GetGuidValue("Id");
            retour.TypeOperation = dataReader.GetEnumValue<TypeHistoriqueOperationEnum>("TypeHistoriqueOperationId");

            HistoriqueEtatDocDetail unHistoriqueEtatDocDetail = new HistoriqueEtatDocDetail();
            unHistoriqueEtatDocDetail.Id = dataReader.GetGuidValue("Id");
            unHistoriqueEtatDocDetail.CodeArticle = dataReader.GetStringValue("CodeArticle");
            unHistoriqueEtatDocDetail.DocDetailId = dataReader.GetGuidValue("DocDetailId");
            unHistoriqueEtatDocDetail.LibelleArticle = dataReader.GetStringValue("LibelleArticle");
            unHistoriqueEtatDocDetail.MontantHT = dataReader.GetValue<decimal>("MontantHT");
            unHistoriqueEtatDocDetail.MontantTTC = dataReader.GetValue<decimal>("MontantTTC");
            unHistoriqueEtatDocDetail.MontantTVA = dataReader.GetValue<decimal>("MontantTVA");
            unHistoriqueEtatDocDetail.NrLigne = dataReader.GetValue<int>("NrLigne");
            // PrixUnitaire and QuantiteUnitaire are read as double, while the amounts and
            // TauxRemise are read as decimal.
            unHistoriqueEtatDocDetail.PrixUnitaire = dataReader.GetValue<double>("PrixUnitaire");
            unHistoriqueEtatDocDetail.QuantiteUnitaire = dataReader.GetValue<double>("QuantiteUnitaire");
            unHistoriqueEtatDocDetail.TauxRemise = dataReader.GetValue<decimal>("TauxRemise");
            // EtatDocumentId links the line snapshot back to its document snapshot.
            unHistoriqueEtatDocDetail.EtatDocumentId = dataReader.GetGuidValue("HistoriqueEtatDocumentId");

            retour.HistoriqueDocDetail = unHistoriqueEtatDocDetail;
            return retour;
        }

        private static HistoriqueOperationSurProprieteDocDetail LireHistoriqueOperationSurProprieteDocDetailDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Date, TypeHistoriqueOperationId, CodeUtilisateur 
            // HOSPDD.ProprieteDocDetailId, HOSPDD.Valeur 
            // HOSPDD.Id, HOSPDD.HistoriqueEtatDocDetailId

            HistoriqueOperationSurProprieteDocDetail retour = new HistoriqueOperationSurProprieteDocDetail();
            retour.CodeUtilisateur = dataReader.GetStringValue("CodeUtilisateur");
            retour.DateHeure = dataReader.GetValue<DateTime>("Date");
            // EtatId is the line snapshot id that the row was selected through.
            retour.EtatId = dataReader.GetGuidValue("HistoriqueEtatDocDetailId");
            retour.Id = dataReader.GetGuidValue("Id");
            retour.Propriete = dataReader.GetEnumValue<ProprieteDocDetailEnum>("ProprieteDocDetailId");
            retour.TypeOperation = dataReader.GetEnumValue<TypeHistoriqueOperationEnum>("TypeHistoriqueOperationId");
            retour.Valeur = dataReader.GetStringValue("Valeur");

            return retour;
        }

        private static HistoriqueOperationSurProprieteDocument LireHistoriqueOperationSurProprieteDocumentDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Date, TypeHistoriqueOperationId, CodeUtilisateur 
            // HOSPD.ProprieteDocumentId, HOSPD.Valeur 
            // HOSPD.Id, HOSPD.HistoriqueEtatDocumentId

            HistoriqueOperationSurProprieteDocument retour = new HistoriqueOperationSurProprieteDocument();
            retour.CodeUtilisateur = dataReader.GetStringValue("CodeUtilisateur");
            retour.DateHeure = dataReader.GetValue<DateTime>("Date");
            // EtatId is the document snapshot id that the row was selected through.
            retour.EtatId = dataReader.GetGuidValue("HistoriqueEtatDocumentId");
            retour.Id = dataReader.GetGuidValue("Id");
            retour.Propriete = dataReader.GetEnumValue<ProprieteDocumentEnum>("ProprieteDocumentId");
            retour.TypeOperation = dataReader.GetEnumValue<TypeHistoriqueOperationEnum>("TypeHistoriqueOperationId");
            retour.Valeur = dataReader.GetStringValue("Valeur");

            return retour;
        }

        #endregion

        #region Document supprime

        public static BusinessResult SauverListeDocumentSupprime(List<DocumentSupprimeListe> listeDocumentsAEnregistrer)
        {
            // The list is required; the method creates and returns its own result object.
            Requires.NotNull(listeDocumentsAEnregistrer, nameof(listeDocumentsAEnregistrer));

            BusinessResult businessResult = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                // One INSERT text is reused for every deleted document.
                string sbInserts = @"INSERT INTO GCGestCom.DocumentSupprime(Id, Adresse, DateDocument, DateSuppression, ModeSaisie, MontantHT, MontantTTC, MontantTVA, NrDocument, SiteCode, TypeDocument, EtatSynchroId, DocumentId, Devise, SocieteId, DomaineId, Commentaire) VALUES(@Id, @Adresse, @DateDocument, @DateSuppression, @ModeSaisie, @MontantHT, @MontantTTC, @MontantTVA, @NrDocument, @SiteCode, @TypeDocument, @EtatSynchroId, @DocumentId, @Devise, @SocieteId, @DomaineId, @Commentaire)";
                using (DataAccessCommand cmd = session.CreateSqlCommand(sbInserts))
                {
                    foreach (DocumentSupprimeListe unDocument in listeDocumentsAEnregistrer)
                    {
                        // The parameters are cleared on each pass so that every document binds a
                        // fresh set of values on the same command.
                        cmd.ClearParams();
                        cmd.SetParam("@Id", unDocument.Id);
                        cmd.SetParam("@Adresse", unDocument.AdresseTiers);
                        cmd.SetParam("@DateDocument", unDocument.DateDocument);
                        cmd.SetParam("@DateSuppression", unDocument.DateSuppression);
                        cmd.SetParam("@ModeSaisie", unDocument.ModeDeSaisie);
                        cmd.SetParam("@MontantHT", unDocument.MontantHT);
                        cmd.SetParam("@MontantTVA", unDocument.MontantTVA);
                        cmd.SetParam("@MontantTTC", unDocument.MontantTTC);
                        cmd.SetParam("@NrDocument", unDocument.NrDocument);
                        cmd.SetParam("@SiteCode", unDocument.SiteCode);
                        cmd.SetParam("@TypeDocument", unDocument.TypeDocument);
                        cmd.SetParam("@EtatSynchroId", unDocument.EtatSynchroId);
                        cmd.SetParam("@DocumentId", unDocument.DocumentId);
                        cmd.SetParam("@Devise", unDocument.Devise);
                        cmd.SetParam("@SocieteId", unDocument.SocieteId);
                        // The domain comes from the service, not from the deleted-document entry.
                        cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        cmd.SetParam("@Commentaire", unDocument.Commentaire);
                        // There is no early exit, so a failing insert lets the loop go on, and
                        // Complete is then skipped.
                        cmd.ExecuteNonQuery();
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        public static BusinessResult<List<DocumentSupprimeListe>> ChargerListeDocumentSupprime()
        {
            BusinessResult<List<DocumentSupprimeListe>> businessResult = new BusinessResult<List<DocumentSupprimeListe>>();
            businessResult.Value = new List<DocumentSupprimeListe>();

            // SocieteId is not selected, so entries loaded here leave it unset.
            string sbSelect = @"SELECT Id, Adresse, DateDocument, DateSuppression, ModeSaisie, MontantHT, MontantTTC, MontantTVA, NrDocument, SiteCode, TypeDocument, EtatSynchroId, DocumentId, Devise, Commentaire FROM GCGestCom.DocumentSupprime WHERE DomaineId = @DomaineId";

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sbSelect))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult result = cmd.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            // The builder always returns an object, so every row is added.
                            DocumentSupprimeListe documentSupprime = CreerDocumentSupprimeListeDepuisDataReader(result);
                            if (documentSupprime != null)
                            {
                                businessResult.Value.Add(documentSupprime);
                            }
                        }
                    }

                    // Complete is called here, inside the command block, once all rows have been
                    // read.
                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return businessResult;
        }

        private static DocumentSupprimeListe CreerDocumentSupprimeListeDepuisDataReader(DataAccessReaderResult reader)
        {
            DocumentSupprimeListe retourDocument = new DocumentSupprimeListe();
            retourDocument.Id = reader.GetGuidValue("Id");
            retourDocument.AdresseTiers = reader.GetStringValue("Adresse");
            retourDocument.DateSuppression = reader.GetValue<DateTime>("DateSuppression");
            retourDocument.DateDocument = reader.GetValue<DateTime>("DateDocument");

            // The stored ModeSaisie code is parsed to the enum and then replaced by its resource
            // text, so ModeDeSaisie holds display text rather than the code.
            ModeSaisieDocumentSupprimeEnum uneValeurEnum = EnumHelper.GetValueOfEnum<ModeSaisieDocumentSupprimeEnum>(reader.GetStringValue("ModeSaisie"));
            retourDocument.ModeDeSaisie = EnumHelper.GetResourceString<ModeSaisieDocumentSupprimeEnum>(uneValeurEnum);

            // Each amount is nullable in the table. A NULL leaves the property at its default; for
            // example, a NULL MontantTVA leaves MontantTVA unchanged.
            decimal? montantHT = reader.GetNullableValue<decimal>("MontantHT");
            if (montantHT.HasValue)
            {
                retourDocument.MontantHT = montantHT.Value;
            }

            decimal? montantTVA = reader.GetNullableValue<decimal>("MontantTVA");
            if (montantTVA.HasValue)
            {
                retourDocument.MontantTVA = montantTVA.Value;
            }

            decimal? montantTTC = reader.GetNullableValue<decimal>("MontantTTC");
            if (montantTTC.HasValue)
            {
                retourDocument.MontantTTC = montantTTC.Value;
            }

            // The number, site code and type are copied as strings with no parsing.
            retourDocument.NrDocument = reader.GetStringValue("NrDocument");
            retourDocument.SiteCode = reader.GetStringValue("SiteCode");
            retourDocument.TypeDocument = reader.GetStringValue("TypeDocument");

            retourDocument.Commentaire = reader.GetStringValue("Commentaire");
            retourDocument.Devise = reader.GetStringValue("Devise");
            return retourDocument;
        }

        #endregion
    }
}
