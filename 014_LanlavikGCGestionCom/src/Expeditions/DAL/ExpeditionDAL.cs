// Missing from the first commit, written from its callers (ExpeditionService, DocumentDAL.TransfererColisage): the shipments in
// GCGestCom.EXPExpedition, their documents in EXPDocumentExpedition (the columns DocumentDAL writes), their packing in
// EXPColisage, EXPColisageDetail and EXPColisIdentite, their pallets in EXPPalettisation, EXPPalettisationDetail and
// EXPPaletteIdentite (the columns the printing DALs read and ParametresSQLExpeditions names), and the SSCC sequence of a company
// (ParamEDISociete.NSeq). The load flags ask for documents (always read), packing, pallets and their identities.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Stock.DAL;

namespace Lanlavik.GC.GestionCom.Expeditions.DAL
{
    public static class ExpeditionDAL
    {
        private static readonly Dictionary<string, string> ColonnesExpedition = Colonnes("Id", "Nr", "DtExpedition", "ConsignesExpedition", "CMRDocumentsFournis=CMR", "CommentairePalette");

        private static readonly Dictionary<string, string> ColonnesDocument = Colonnes("ExpeditionId=EXPExpeditionId", "DocumentId",
            "EstEtiquetteColisEditee=EstEtiquColisEditee", "EstPreparationProduitsEditee=EstPrepProduitsEditee", "EstBordereauExpeditionEditee=EstBordExpEditee",
            "EstPropositionColisageEditee=EstPropColisEditee", "EstEtiquettePaletteEditee=EstEtiquPaletteEditee", "EstPackingListEditee", "EstAvisExpeditionEditee",
            "EstDAADSAEditee", "EstExpedie", "DtLivraison", "TransporteurId", "NrOrdre");

        private static readonly Dictionary<string, string> ColonnesColisage = Colonnes("Id", "DocumentId", "ExpeditionId=EXPExpeditionId", "NbColis", "NrDebut", "NrFin",
            "EmballageId", "RegrpCondi=RegroupementCondi", "RegrpEmballage=RegroupementEmbal", "EstModifiable", "EstColisageManuel", "CapaciteTheorique", "TareEmballage");

        private static readonly Dictionary<string, string> ColonnesDetail = Colonnes("Id", "ColisageId=EXPColisageId", "DocDetailId", "ProduitId", "LotId", "QtParColis",
            "LibSubst", "PoidsBrut", "PoidsNet", "ConditionnementId", "Volume", "QuantiteEq75", "GTIN", "DLUO", "DLC", "LibarId", "ArtAssEnId", "NrOrdre");

        private static readonly Dictionary<string, string> ColonnesColis = Colonnes("Id", "ColisageId=EXPColisageId", "SSCC=Sscc", "Nr=NrColis");

        private static readonly Dictionary<string, string> ColonnesPalettisation = Colonnes("Id", "NrDebut", "NrFin", "PaletteId", "CapaciteTheorique", "NbPalettes", "Tare", "Commentaire");

        private static readonly Dictionary<string, string> ColonnesPalettisationDetail = Colonnes("Id", "PalettisationId=EXPPalettisationId", "ColisageId=EXPColisageId", "NbColis");

        private static readonly Dictionary<string, string> ColonnesPalette = Colonnes("Id", "PalettisationId=EXPPalettisationId", "SSCC", "Nr=NrPalette");

        private const string FiltreDocuments = " AND DocumentId IN (SELECT Value FROM @LISTEDOC)";

        /// <summary>
        /// The shipment (null when it does not exist) with what the flags ask for; with documents given, only their part of it.
        /// With no id, a new shipment of the given documents with their packing. estPaletteMultiDoc… tells whether a pallet of
        /// those documents also holds documents that are not given.
        /// </summary>
        public static Expedition ChargerParId(Guid id, List<Guid> listeDocumentId, ExpeditionChargementEnum chargement, out bool estPaletteMultiDocAvecDocNonSelectionne, BusinessResult br)
        {
            estPaletteMultiDocAvecDocNonSelectionne = false;
            bool filtrer = listeDocumentId != null && listeDocumentId.Count > 0;
            if (GuidHelper.IsNullOrEmpty(id))
            {
                var nouvelle = new Expedition { Id = Guid.NewGuid(), DtExpedition = DateTime.Today };
                if (filtrer)
                {
                    nouvelle.ListeDocId.AddRange(listeDocumentId);
                    BusinessResult brColisage;
                    nouvelle.Colisages.AddRange(ChargerListeColisageSuivantDocuments(listeDocumentId, out brColisage));
                    br.Merge(brColisage);
                }
                return nouvelle;
            }

            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                Dictionary<string, object> parametres = EntiteSql.P("Id", id);
                if (filtrer)
                {
                    parametres["ListeDoc"] = listeDocumentId;
                }
                Expedition expedition = EntiteSql.Lire(session, "SELECT * FROM GCGestCom.EXPExpedition WHERE DomaineId = @DOMAINEID AND Id = @ID", parametres,
                    l => EntiteSql.Renseigner(new Expedition(), l, ColonnesExpedition.Keys, ColonnesExpedition)).FirstOrDefault();
                if (expedition != null)
                {
                    string filtre = filtrer ? FiltreDocuments : string.Empty;
                    expedition.DocumentsExpeditions.AddRange(EntiteSql.Lire(session, "SELECT * FROM GCGestCom.EXPDocumentExpedition WHERE DomaineId = @DOMAINEID"
                        + " AND EXPExpeditionId = @ID" + filtre + " ORDER BY NrOrdre", parametres, l => EntiteSql.Renseigner(new DocumentExpedition(), l, ColonnesDocument.Keys, ColonnesDocument)));
                    expedition.ListeDocId.AddRange(expedition.DocumentsExpeditions.Select(d => d.DocumentId));
                    if ((chargement & ExpeditionChargementEnum.sanscolisages) == 0)
                    {
                        expedition.Colisages.AddRange(LireColisages(session, " AND EXPExpeditionId = @ID" + filtre, parametres, chargement));
                    }
                    if (filtrer)
                    {
                        estPaletteMultiDocAvecDocNonSelectionne = Convert.ToInt32(EntiteSql.Scalaire(session, "SELECT COUNT(1) FROM GCGestCom.EXPPalettisationDetail PD"
                            + " INNER JOIN GCGestCom.EXPColisage C ON C.DomaineId = PD.DomaineId AND C.Id = PD.EXPColisageId"
                            + " WHERE PD.DomaineId = @DOMAINEID AND C.DocumentId NOT IN (SELECT Value FROM @LISTEDOC) AND PD.EXPPalettisationId IN"
                            + " (SELECT PD2.EXPPalettisationId FROM GCGestCom.EXPPalettisationDetail PD2 INNER JOIN GCGestCom.EXPColisage C2"
                            + " ON C2.DomaineId = PD2.DomaineId AND C2.Id = PD2.EXPColisageId WHERE C2.DomaineId = @DOMAINEID AND C2.EXPExpeditionId = @ID"
                            + " AND C2.DocumentId IN (SELECT Value FROM @LISTEDOC))", parametres)) > 0;
                    }
                }
                Terminer(session, br);
                return expedition;
            }
        }

        /// <summary>The shipment of this number, whole (null when none).</summary>
        public static Expedition ChargerParNumeroExpedition(int numeroExpedition, BusinessResult br)
        {
            Guid id = LireId("SELECT Id FROM GCGestCom.EXPExpedition WHERE DomaineId = @DOMAINEID AND Nr = @NR", EntiteSql.P("Nr", numeroExpedition), br);
            if (GuidHelper.IsNullOrEmpty(id) || !br.IsSuccess)
            {
                return null;
            }
            bool multiDoc;
            return ChargerParId(id, new List<Guid>(), ExpeditionChargementEnum.Colisage | ExpeditionChargementEnum.Palettisation, out multiDoc, br);
        }

        /// <summary>
        /// Writes the shipment (a new one takes the next number), its documents, packing and pallets, replacing what it held.
        /// When merging, its documents leave the other shipments they were in (a shipment left empty is deleted). Returns the number.
        /// </summary>
        public static int Sauver(Expedition expedition, bool fusionExpedition, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                Dictionary<string, object> parametres = EntiteSql.P("Id", expedition.Id);
                bool existe = Convert.ToInt32(EntiteSql.Scalaire(session, "SELECT COUNT(1) FROM GCGestCom.EXPExpedition WHERE DomaineId = @DOMAINEID AND Id = @ID", parametres)) > 0;
                if (!expedition.Nr.HasValue)
                {
                    expedition.Nr = Convert.ToInt32(EntiteSql.Scalaire(session, "SELECT ISNULL(MAX(Nr), 0) + 1 FROM GCGestCom.EXPExpedition WHERE DomaineId = @DOMAINEID", null));
                }
                if (existe)
                {
                    // Only the part of the shipment it holds (its documents) is replaced.
                    parametres["ListeDoc"] = expedition.DocumentsExpeditions.Select(d => d.DocumentId).Concat(expedition.ListeDocId)
                        .Concat(expedition.Colisages.Select(c => c.DocumentId)).Distinct().ToList();
                    EntiteSql.Modifier(session, "GCGestCom.EXPExpedition", EntiteSql.Valeurs(expedition, ColonnesExpedition));
                    SupprimerColisages(session, "C.EXPExpeditionId = @ID AND C.DocumentId IN (SELECT Value FROM @LISTEDOC)", parametres);
                    EntiteSql.Executer(session, "DELETE FROM GCGestCom.EXPDocumentExpedition WHERE DomaineId = @DOMAINEID AND EXPExpeditionId = @ID" + FiltreDocuments, parametres);
                }
                else
                {
                    EntiteSql.Inserer(session, "GCGestCom.EXPExpedition", EntiteSql.Valeurs(expedition, ColonnesExpedition));
                }

                foreach (DocumentExpedition document in expedition.DocumentsExpeditions)
                {
                    document.ExpeditionId = expedition.Id;
                    if (fusionExpedition)
                    {
                        SupprimerDocument(session, "C.DocumentId = @DOCUMENTID AND C.EXPExpeditionId <> @ID", "DocumentId = @DOCUMENTID AND EXPExpeditionId <> @ID",
                            EntiteSql.P("Id", expedition.Id, "DocumentId", document.DocumentId));
                    }
                    EntiteSql.Inserer(session, "GCGestCom.EXPDocumentExpedition", EntiteSql.Valeurs(document, ColonnesDocument));
                }
                AjouterColisages(session, expedition.Id, expedition.Colisages);
                Terminer(session, br);
            }
            return expedition.Nr.Value;
        }

        /// <summary>Takes the document and its packing out of the shipment (deleted when left empty).</summary>
        public static void SupprimerDocument(DocumentBase document, Guid expeditionId, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                SupprimerDocument(session, "C.DocumentId = @DOCUMENTID AND C.EXPExpeditionId = @ID", "DocumentId = @DOCUMENTID AND EXPExpeditionId = @ID",
                    EntiteSql.P("Id", expeditionId, "DocumentId", document.Id));
                Terminer(session, br);
            }
        }

        /// <summary>Takes the document and its packing out of every shipment (a shipment left empty is deleted).</summary>
        public static void SupprimerDocument(Guid documentId, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                SupprimerDocument(session, "C.DocumentId = @DOCUMENTID", "DocumentId = @DOCUMENTID", EntiteSql.P("DocumentId", documentId));
                Terminer(session, br);
            }
        }

        /// <summary>Deletes the document's packing (and the pallets left empty).</summary>
        public static void SupprimerColisageParDocument(Guid documentId, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                SupprimerColisages(session, "C.DocumentId = @DOCUMENTID", EntiteSql.P("DocumentId", documentId));
                Terminer(session, br);
            }
        }

        /// <summary>The shipments holding one of the documents (every shipment when chargerTout).</summary>
        public static List<ExpeditionListe> ChargerListeExpeditionLookup(List<Guid> listeDocumentId, bool chargerTout, BusinessResult br)
        {
            return LireListe(chargerTout ? string.Empty : " AND E.Id IN (SELECT EXPExpeditionId FROM GCGestCom.EXPDocumentExpedition WHERE DomaineId = @DOMAINEID"
                + FiltreDocuments + ")", EntiteSql.P("ListeDoc", listeDocumentId ?? new List<Guid>()), string.Empty, br);
        }

        /// <summary>The shipments the filter selects: by ids or documents, number, date, document number, carriers and printing state.</summary>
        public static List<ExpeditionListe> ChargerListeExpeditionLookup(ExpeditionLookupFilter filtre, BusinessResult br)
        {
            string where = string.Empty;
            Dictionary<string, object> parametres = EntiteSql.P("ListeDoc", filtre.ListeDocumentId, "Transporteurs", filtre.Transporteurs);
            if (filtre.ListeDocumentId.Count > 0)
            {
                where += filtre.RechercheParExpeditionId ? " AND E.Id IN (SELECT Value FROM @LISTEDOC)" : " AND DE.DocumentId IN (SELECT Value FROM @LISTEDOC)";
            }
            int nr;
            if (int.TryParse(filtre.NrExped, out nr))
            {
                where += " AND E.Nr = @NR";
                parametres["Nr"] = nr;
            }
            if (filtre.DtExped.HasValue)
            {
                where += " AND CAST(E.DtExpedition AS DATE) = @DTEXPED";
                parametres["DtExped"] = filtre.DtExped.Value.Date;
            }
            if (!string.IsNullOrEmpty(filtre.NrDocument))
            {
                where += " AND EXISTS (SELECT 1 FROM GCGestCom.Document D WHERE D.DomaineId = DE.DomaineId AND D.Id = DE.DocumentId AND D.NrDocument = @NRDOCUMENT)";
                parametres["NrDocument"] = filtre.NrDocument;
            }
            if (filtre.Transporteurs.Count > 0)
            {
                where += " AND DE.TransporteurId IN (SELECT Value FROM @TRANSPORTEURS)";
            }
            const string edite = "CAST(DE.EstEtiquColisEditee AS INT) + DE.EstPrepProduitsEditee + DE.EstBordExpEditee + DE.EstPropColisEditee + DE.EstEtiquPaletteEditee"
                + " + DE.EstPackingListEditee + DE.EstAvisExpeditionEditee";
            string having = filtre.NiveauEdition == ExpeditionCst.NiveauEditionExpedition.Aucun ? " HAVING MAX(" + edite + ") = 0"
                : filtre.NiveauEdition == ExpeditionCst.NiveauEditionExpedition.Complet ? " HAVING MIN(" + edite + ") = 7"
                : filtre.NiveauEdition == ExpeditionCst.NiveauEditionExpedition.Partiel ? " HAVING MAX(" + edite + ") > 0 AND MIN(" + edite + ") < 7" : string.Empty;
            return LireListe(where, parametres, having, br);
        }

        /// <summary>The packing of these documents, whatever their shipment, with details, parcels and pallets.</summary>
        public static List<Colisage> ChargerListeColisageSuivantDocuments(List<Guid> listeDocumentId, out BusinessResult br)
        {
            br = new BusinessResult();
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                List<Colisage> liste = LireColisages(session, FiltreDocuments, EntiteSql.P("ListeDoc", listeDocumentId),
                    ExpeditionChargementEnum.Colisage | ExpeditionChargementEnum.Palettisation);
                Terminer(session, br);
                return liste;
            }
        }

        /// <summary>The shipment links of these documents.</summary>
        public static List<DocumentExpedition> ChargerListeDocumentExpeditionSelonListeDocument(List<Guid> listeDocumentId, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                List<DocumentExpedition> liste = EntiteSql.Lire(session, "SELECT * FROM GCGestCom.EXPDocumentExpedition WHERE DomaineId = @DOMAINEID" + FiltreDocuments,
                    EntiteSql.P("ListeDoc", listeDocumentId), l => EntiteSql.Renseigner(new DocumentExpedition(), l, ColonnesDocument.Keys, ColonnesDocument));
                Terminer(session, br);
                return liste;
            }
        }

        /// <summary>The numbers of the parcels of these packing lines (NrDebut to NrFin of each).</summary>
        public static List<int> ChargerListeNrParId(List<Guid> listeId, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                List<int> liste = EntiteSql.Lire(session, "SELECT NrDebut, NrFin FROM GCGestCom.EXPColisage WHERE DomaineId = @DOMAINEID AND Id IN (SELECT Value FROM @LISTEID)",
                    EntiteSql.P("ListeId", listeId), l => Enumerable.Range(l.GetValue<int>("NrDebut"), Math.Max(0, l.GetValue<int>("NrFin") - l.GetValue<int>("NrDebut") + 1)))
                    .SelectMany(nrs => nrs).Distinct().OrderBy(nr => nr).ToList();
                Terminer(session, br);
                return liste;
            }
        }

        /// <summary>A shipment holding the document (Guid.Empty when none).</summary>
        public static Guid DonnerUneExpeditionIdParDocumentId(Guid documentId, BusinessResult br)
        {
            return LireId("SELECT TOP 1 EXPExpeditionId FROM GCGestCom.EXPDocumentExpedition WHERE DomaineId = @DOMAINEID AND DocumentId = @DOCUMENTID",
                EntiteSql.P("DocumentId", documentId), br);
        }

        /// <summary>Copies the origin document's packing (not its pallets nor parcel codes) to the destination document, in the same shipment.</summary>
        public static void DupliquerColisageDocument(Guid documentOrigineId, Guid documentDestinationId, DateTime dtLivraison, List<InfosLieesDocDetail> infosLieesDocDetail, BusinessResult br)
        {
            BusinessResult brColisage;
            List<Colisage> colisages = ChargerListeColisageSuivantDocuments(new List<Guid> { documentOrigineId }, out brColisage);
            br.Merge(brColisage);
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                List<DocumentExpedition> liens = EntiteSql.Lire(session, "SELECT * FROM GCGestCom.EXPDocumentExpedition WHERE DomaineId = @DOMAINEID AND DocumentId = @DOCUMENTID",
                    EntiteSql.P("DocumentId", documentOrigineId), l => EntiteSql.Renseigner(new DocumentExpedition(), l, ColonnesDocument.Keys, ColonnesDocument));
                foreach (DocumentExpedition lien in liens)
                {
                    lien.DocumentId = documentDestinationId;
                    lien.DtLivraison = dtLivraison;
                    EntiteSql.Inserer(session, "GCGestCom.EXPDocumentExpedition", EntiteSql.Valeurs(lien, ColonnesDocument));
                }
                foreach (Colisage colisage in colisages)
                {
                    colisage.Id = Guid.NewGuid();
                    colisage.DocumentId = documentDestinationId;
                    colisage.PalettisationDetails.Clear();
                    colisage.ColisIdentites.Clear();
                    foreach (ColisageDetail detail in colisage.Details)
                    {
                        InfosLieesDocDetail info = infosLieesDocDetail == null ? null
                            : infosLieesDocDetail.FirstOrDefault(i => detail.DocDetailId.HasValue && i.DocDetailId == detail.DocDetailId.Value);
                        detail.Id = Guid.NewGuid();
                        detail.DocDetailId = info != null ? info.DocDetailIdDestination : detail.DocDetailId;
                    }
                    AjouterColisages(session, colisage.ExpeditionId, new List<Colisage> { colisage });
                }
                Terminer(session, br);
            }
        }

        public static List<Guid> ChargerExpeditionsIdParDocumentsId(List<Guid> listeDocumentsId, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                List<Guid> liste = EntiteSql.Lire(session, "SELECT DISTINCT EXPExpeditionId FROM GCGestCom.EXPDocumentExpedition WHERE DomaineId = @DOMAINEID" + FiltreDocuments,
                    EntiteSql.P("ListeDoc", listeDocumentsId), l => l.GetGuidValue("EXPExpeditionId"));
                Terminer(session, br);
                return liste;
            }
        }

        /// <summary>Adds one to the company's SSCC sequence and returns it (0 when the company has no EDI settings).</summary>
        public static int IncrementerNSeqEtRenvoyer(Guid societeId, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                object nSeq = EntiteSql.Scalaire(session, "UPDATE GCGestCom.ParamEDISociete SET NSeq = CAST(CAST(ISNULL(NULLIF(NSeq, ''), '0') AS INT) + 1 AS NVARCHAR(20))"
                    + " OUTPUT inserted.NSeq WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID", EntiteSql.P("SocieteId", societeId));
                Terminer(session, br);
                return nSeq == null ? 0 : Convert.ToInt32(nSeq, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>The kinds of the documents of these shipments.</summary>
        public static List<DocumentCst.TypeDocumentEnum> ChargerTypeDocumentExpeditions(List<Guid> listeExpeditionsId, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                List<DocumentCst.TypeDocumentEnum> liste = EntiteSql.Lire(session, "SELECT DISTINCT D.TypeDocument FROM GCGestCom.EXPDocumentExpedition DE"
                    + " INNER JOIN GCGestCom.Document D ON D.DomaineId = DE.DomaineId AND D.Id = DE.DocumentId"
                    + " WHERE DE.DomaineId = @DOMAINEID AND DE.EXPExpeditionId IN (SELECT Value FROM @LISTEEXPEDITION)", EntiteSql.P("ListeExpedition", listeExpeditionsId),
                    l => LectureEtConversionDonnees.LitDataReaderEnum<DocumentCst.TypeDocumentEnum>(l, "TypeDocument", DocumentCst.TypeDocumentEnum.TYPE_DOCUMENT_VENTE));
                Terminer(session, br);
                return liste;
            }
        }

        /// <summary>Whether a parcel or a pallet already carries this SSCC.</summary>
        public static bool VerifierUtilisationSSCC(string nrSeq, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                bool utilise = Convert.ToInt32(EntiteSql.Scalaire(session, "SELECT (SELECT COUNT(1) FROM GCGestCom.EXPColisIdentite WHERE DomaineId = @DOMAINEID AND Sscc = @SSCC)"
                    + " + (SELECT COUNT(1) FROM GCGestCom.EXPPaletteIdentite WHERE DomaineId = @DOMAINEID AND SSCC = @SSCC)", EntiteSql.P("Sscc", nrSeq))) > 0;
                Terminer(session, br);
                return utilise;
            }
        }

        private static List<ExpeditionListe> LireListe(string where, Dictionary<string, object> parametres, string having, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                List<ExpeditionListe> liste = EntiteSql.Lire(session, "SELECT E.Id, E.Nr, E.DtExpedition, MIN(T.Code) AS CodeTransporteur, MIN(DE.DtLivraison) AS DtLivraisonDebut,"
                    + " MAX(DE.DtLivraison) AS DtLivraisonFin, COUNT(DE.DocumentId) AS NbDocument FROM GCGestCom.EXPExpedition E"
                    + " LEFT JOIN GCGestCom.EXPDocumentExpedition DE ON DE.DomaineId = E.DomaineId AND DE.EXPExpeditionId = E.Id"
                    + " LEFT JOIN GCGestCom.Transporteur T ON T.DomaineId = DE.DomaineId AND T.Id = DE.TransporteurId"
                    + " WHERE E.DomaineId = @DOMAINEID" + where + " GROUP BY E.Id, E.Nr, E.DtExpedition" + having + " ORDER BY E.Nr DESC", parametres,
                    l => new ExpeditionListe
                    {
                        Id = l.GetGuidValue("Id"), NrExpedition = l.GetNullableValue<int>("Nr"), DtExpedition = l.GetNullableValue<DateTime>("DtExpedition"),
                        CodeTransporteur = l.GetStringValue("CodeTransporteur"), DtLivraisonDebut = l.GetNullableValue<DateTime>("DtLivraisonDebut"),
                        DtLivraisonFin = l.GetNullableValue<DateTime>("DtLivraisonFin"), NbDocument = l.GetValue<int>("NbDocument")
                    });
                Terminer(session, br);
                return liste;
            }
        }

        private static List<Colisage> LireColisages(DataAccessSession session, string filtre, Dictionary<string, object> parametres, ExpeditionChargementEnum chargement)
        {
            List<Colisage> colisages = EntiteSql.Lire(session, "SELECT * FROM GCGestCom.EXPColisage WHERE DomaineId = @DOMAINEID" + filtre + " ORDER BY NrDebut", parametres,
                l => EntiteSql.Renseigner(new Colisage(), l, ColonnesColisage.Keys, ColonnesColisage));
            bool palettes = (chargement & (ExpeditionChargementEnum.Palettisation | ExpeditionChargementEnum.palettes | ExpeditionChargementEnum.palettesidentite)) != 0;
            var palettisations = new Dictionary<Guid, Palettisation>();
            foreach (Colisage colisage in colisages)
            {
                Dictionary<string, object> parColisage = EntiteSql.P("ColisageId", colisage.Id);
                colisage.Details.AddRange(EntiteSql.Lire(session, "SELECT * FROM GCGestCom.EXPColisageDetail WHERE DomaineId = @DOMAINEID AND EXPColisageId = @COLISAGEID ORDER BY NrOrdre",
                    parColisage, l => EntiteSql.Renseigner(new ColisageDetail(), l, ColonnesDetail.Keys, ColonnesDetail)));
                colisage.ColisIdentites.AddRange(EntiteSql.Lire(session, "SELECT * FROM GCGestCom.EXPColisIdentite WHERE DomaineId = @DOMAINEID AND EXPColisageId = @COLISAGEID ORDER BY NrColis",
                    parColisage, l => EntiteSql.Renseigner(new ColisIdentite(), l, ColonnesColis.Keys, ColonnesColis)));
                if (!palettes)
                {
                    continue;
                }
                foreach (PalettisationDetail detail in EntiteSql.Lire(session, "SELECT * FROM GCGestCom.EXPPalettisationDetail WHERE DomaineId = @DOMAINEID AND EXPColisageId = @COLISAGEID",
                    parColisage, l => EntiteSql.Renseigner(new PalettisationDetail(), l, ColonnesPalettisationDetail.Keys, ColonnesPalettisationDetail)))
                {
                    Palettisation palettisation;
                    if (!palettisations.TryGetValue(detail.PalettisationId, out palettisation))
                    {
                        Dictionary<string, object> parPalettisation = EntiteSql.P("Id", detail.PalettisationId);
                        palettisation = EntiteSql.Lire(session, "SELECT * FROM GCGestCom.EXPPalettisation WHERE DomaineId = @DOMAINEID AND Id = @ID", parPalettisation,
                            l => EntiteSql.Renseigner(new Palettisation(), l, ColonnesPalettisation.Keys, ColonnesPalettisation)).FirstOrDefault();
                        if (palettisation != null)
                        {
                            palettisation.PalettesIdentites.AddRange(EntiteSql.Lire(session, "SELECT * FROM GCGestCom.EXPPaletteIdentite WHERE DomaineId = @DOMAINEID"
                                + " AND EXPPalettisationId = @ID ORDER BY NrPalette", parPalettisation, l => EntiteSql.Renseigner(new PaletteIdentite(), l, ColonnesPalette.Keys, ColonnesPalette)));
                        }
                        palettisations[detail.PalettisationId] = palettisation;
                    }
                    detail.Palettisation = palettisation;
                    colisage.PalettisationDetails.Add(detail);
                }
            }
            return colisages;
        }

        private static void AjouterColisages(DataAccessSession session, Guid expeditionId, List<Colisage> colisages)
        {
            var palettisationsEcrites = new HashSet<Guid>();
            foreach (Colisage colisage in colisages)
            {
                colisage.ExpeditionId = expeditionId;
                EntiteSql.Inserer(session, "GCGestCom.EXPColisage", EntiteSql.Valeurs(colisage, ColonnesColisage));
                foreach (ColisageDetail detail in colisage.Details)
                {
                    detail.ColisageId = colisage.Id;
                    EntiteSql.Inserer(session, "GCGestCom.EXPColisageDetail", EntiteSql.Valeurs(detail, ColonnesDetail));
                }
                foreach (ColisIdentite colis in colisage.ColisIdentites)
                {
                    colis.ColisageId = colisage.Id;
                    EntiteSql.Inserer(session, "GCGestCom.EXPColisIdentite", EntiteSql.Valeurs(colis, ColonnesColis));
                }
                foreach (PalettisationDetail detail in colisage.PalettisationDetails)
                {
                    if (detail.Palettisation != null)
                    {
                        detail.PalettisationId = detail.Palettisation.Id;
                        Dictionary<string, object> parPalettisation = EntiteSql.P("Id", detail.Palettisation.Id);
                        if (palettisationsEcrites.Add(detail.Palettisation.Id))
                        {
                            if (Convert.ToInt32(EntiteSql.Scalaire(session, "SELECT COUNT(1) FROM GCGestCom.EXPPalettisation WHERE DomaineId = @DOMAINEID AND Id = @ID", parPalettisation)) == 0)
                            {
                                EntiteSql.Inserer(session, "GCGestCom.EXPPalettisation", EntiteSql.Valeurs(detail.Palettisation, ColonnesPalettisation));
                            }
                            else
                            {
                                EntiteSql.Modifier(session, "GCGestCom.EXPPalettisation", EntiteSql.Valeurs(detail.Palettisation, ColonnesPalettisation));
                                EntiteSql.Executer(session, "DELETE FROM GCGestCom.EXPPaletteIdentite WHERE DomaineId = @DOMAINEID AND EXPPalettisationId = @ID", parPalettisation);
                            }
                            foreach (PaletteIdentite palette in detail.Palettisation.PalettesIdentites)
                            {
                                palette.PalettisationId = detail.Palettisation.Id;
                                EntiteSql.Inserer(session, "GCGestCom.EXPPaletteIdentite", EntiteSql.Valeurs(palette, ColonnesPalette));
                            }
                        }
                    }
                    detail.ColisageId = colisage.Id;
                    EntiteSql.Inserer(session, "GCGestCom.EXPPalettisationDetail", EntiteSql.Valeurs(detail, ColonnesPalettisationDetail));
                }
            }
        }

        /// <summary>Deletes the packing lines the filter (on alias C) selects, their details, parcels and pallet lines, then the pallets left empty.</summary>
        private static void SupprimerColisages(DataAccessSession session, string filtre, Dictionary<string, object> parametres)
        {
            const string jointure = " INNER JOIN GCGestCom.EXPColisage C ON C.DomaineId = X.DomaineId AND C.Id = X.EXPColisageId WHERE C.DomaineId = @DOMAINEID AND ";
            const string vide = " WHERE X.DomaineId = @DOMAINEID AND NOT EXISTS (SELECT 1 FROM GCGestCom.EXPPalettisationDetail PD WHERE PD.DomaineId = X.DomaineId AND PD.EXPPalettisationId = {0}); ";
            EntiteSql.Executer(session, "DELETE X FROM GCGestCom.EXPColisIdentite X" + jointure + filtre + "; "
                + "DELETE X FROM GCGestCom.EXPColisageDetail X" + jointure + filtre + "; "
                + "DELETE X FROM GCGestCom.EXPPalettisationDetail X" + jointure + filtre + "; "
                + "DELETE X FROM GCGestCom.EXPPaletteIdentite X" + string.Format(vide, "X.EXPPalettisationId")
                + "DELETE X FROM GCGestCom.EXPPalettisation X" + string.Format(vide, "X.Id")
                + "DELETE C FROM GCGestCom.EXPColisage C WHERE C.DomaineId = @DOMAINEID AND " + filtre, parametres);
        }

        private static void SupprimerDocument(DataAccessSession session, string filtreColisage, string filtreLien, Dictionary<string, object> parametres)
        {
            SupprimerColisages(session, filtreColisage, parametres);
            EntiteSql.Executer(session, "DECLARE @EXPEDITIONS TABLE (Id UNIQUEIDENTIFIER); INSERT INTO @EXPEDITIONS SELECT EXPExpeditionId"
                + " FROM GCGestCom.EXPDocumentExpedition WHERE DomaineId = @DOMAINEID AND " + filtreLien + "; "
                + "DELETE FROM GCGestCom.EXPDocumentExpedition WHERE DomaineId = @DOMAINEID AND " + filtreLien + "; "
                + "DELETE E FROM GCGestCom.EXPExpedition E WHERE E.DomaineId = @DOMAINEID AND E.Id IN (SELECT Id FROM @EXPEDITIONS)"
                + " AND NOT EXISTS (SELECT 1 FROM GCGestCom.EXPDocumentExpedition DE WHERE DE.DomaineId = E.DomaineId AND DE.EXPExpeditionId = E.Id)", parametres);
        }

        private static Guid LireId(string requete, Dictionary<string, object> parametres, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionDAL)))
            {
                object id = EntiteSql.Scalaire(session, requete, parametres);
                Terminer(session, br);
                return id == null ? Guid.Empty : (Guid)id;
            }
        }

        /// <summary>Property/column pairs, "Propriete=Colonne" where they differ.</summary>
        private static Dictionary<string, string> Colonnes(params string[] noms)
        {
            return noms.Select(n => n.Split('=')).ToDictionary(n => n[0], n => n[n.Length - 1]);
        }

        private static void Terminer(DataAccessSession session, BusinessResult br)
        {
            if (br.IsSuccess)
            {
                session.Complete();
            }
        }
    }
}
