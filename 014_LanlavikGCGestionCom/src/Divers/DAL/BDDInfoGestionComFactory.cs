using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Divers.DAL
{
    /// <summary>
    /// Maps a schema and table name of the commercial management database to the key columns,
    /// master-table link and user messages. These are used to explain why a record cannot be
    /// deleted.
    /// </summary>
    public class BDDInfoGestionComFactory : BDDInfoFactoryBase
    {
        /// <summary>
        /// nomSchema selects the schema block and nomTable selects the branch within it. The
        /// returned object is used to build the message shown when a delete is refused.
        /// </summary>
        public override BDDInfoTable GetBDDInfoTable(string nomSchema, string nomTable)
        {
            // Null is returned for any schema other than GCGestCom and CFGIP. Callers must handle
            // a null result.
            BDDInfoTable bddInfoTable = null;
            // Schema and table names are compared ordinal and case-insensitively, so "gcgestcom"
            // and "GCGestCom" select the same branch.
            if (string.Equals(nomSchema, CommonCst.SchemaBDDGC.GCGestCom, StringComparison.OrdinalIgnoreCase))
            {
                // For a known schema an object is always returned, even when the table matches no
                // branch. In that case it carries only the schema and table names given by the
                // caller.
                bddInfoTable = new BDDInfoTable(nomSchema, nomTable);
                // Branches are tested in order and the first match wins. A table name that appears
                // twice is only ever configured by the earlier branch.
                if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.DepotSociete, StringComparison.OrdinalIgnoreCase))
                {
                    // No ClePrimaire is set, so the row is identified only by the composite
                    // business key. The business key holds several columns as one comma-separated
                    // list, in this order.
                    bddInfoTable.CleMetierSQL = "SocieteId,DepotId";
                    // MessageDonneeReference is the message used when this record is referenced by
                    // another. MessageDonneeUtilisee is the message used when it is reported as in
                    // use. A branch sets one or both.
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.DepotSociete;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.Emplacement, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Libelle";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.Emplacement;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.AchatAutreArticle, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Dt";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.AchatAutreArticle;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.AchatAutreArticleDetail, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    // Detail rows name their header table by a literal string here. The header is
                    // identified to the user by NrPiece, read through the foreign key
                    // AchatAutreArticleId.
                    bddInfoTable.NomTableMaitre = "AchatAutreArticle";
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleEtrangereVersMaitre = "AchatAutreArticleId";
                    bddInfoTable.CleMetierSQLMaitre = "NrPiece";
                    // The detail table reuses the header's reference message, so a blocked delete
                    // reads the same whether the header or a line is referenced.
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.AchatAutreArticle;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.Produit, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code";
                    // A product can be reported both as in use and as referenced, so both messages
                    // are set.
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.Produit;
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Produit;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.DegustDetail, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.NomTableMaitre = "Degust";
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleEtrangereVersMaitre = "DegustId";
                    bddInfoTable.CleMetierSQLMaitre = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.DegustFam;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.RecolteDetail, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.NomTableMaitre = "Recolte";
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleEtrangereVersMaitre = "RecolteId";
                    bddInfoTable.CleMetierSQLMaitre = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Recolte;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.CapsAchDetail, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.NomTableMaitre = "CapsAch";
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleEtrangereVersMaitre = "CapsAchId";
                    bddInfoTable.CleMetierSQLMaitre = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.CapsAch;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.FabricationFourniture, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.NomTableMaitre = "Fabrication";
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleEtrangereVersMaitre = "FabricationId";
                    bddInfoTable.CleMetierSQLMaitre = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Fabrication;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.Stock, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    // The stored business key is a quantity column, not a code or number.
                    bddInfoTable.CleMetierSQL = "QuantitePhysique";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Stock;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.MvtStockMetierDetail, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    // These tables have no readable code, so the Id doubles as the business key.
                    // The record is then shown to the user by its Id.
                    bddInfoTable.CleMetierSQL = "Id";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.StockMetierDetail;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.AchatSucre, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.AchatSucre;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.Chaptalisation, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Chaptalisation;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.DecondiBt, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.DecondiBt;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.MvtDivers, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.MvtDivers;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.MvtDiversDetail, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.NomTableMaitre = "MvtDivers";
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleEtrangereVersMaitre = "MvtDiversId";
                    bddInfoTable.CleMetierSQLMaitre = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.MvtDivers;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.DeclaRepli, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.DeclaRepli;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.VinBloque, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.VinBloque;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.Depot, StringComparison.OrdinalIgnoreCase))
                {
                    // A depot is known to the user by its Code and has only an in-use message.
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.Depot;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.TravailAFacon, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.TravailAFacon;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.MiseBtDetail, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.NomTableMaitre = "MiseBt";
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleEtrangereVersMaitre = "MiseBtId";
                    bddInfoTable.CleMetierSQLMaitre = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.MiseBt;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.DegorgementDestination, StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.DegorgementRetourDoseuse, StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.DegorgementBVDLies, StringComparison.OrdinalIgnoreCase) )
                {
                    // These three tables are keyed by the parent's id, so the primary key and the
                    // foreign key to the master are the same column, DegorgementId. All three
                    // share one branch and one message because a reference to any of them is
                    // reported through the master's NrPiece.
                    bddInfoTable.ClePrimaire = "DegorgementId";
                    bddInfoTable.NomTableMaitre = "Degorgement";
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleEtrangereVersMaitre = "DegorgementId";
                    bddInfoTable.CleMetierSQLMaitre = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Degorgement;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.DegorgementLiqueurMCRDetails, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.NomTableMaitre = "Degorgement";
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleEtrangereVersMaitre = "DegorgementId";
                    bddInfoTable.CleMetierSQLMaitre = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Degorgement;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.Gratuite, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.Gratuite;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.DocDetail, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.NomTableMaitre = "Document";
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleEtrangereVersMaitre = "DocumentId";
                    // The master document's business key is two columns. The order in the string
                    // is the order in which they are used to identify the document.
                    bddInfoTable.CleMetierSQLMaitre = "TypeDocument,NrDocument";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Document;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.DocumentAttente, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    // The business key is a date and an amount combined, written as a
                    // comma-separated list in that order.
                    bddInfoTable.CleMetierSQL = "Dt,MontantTTC";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.DocumentAttent;
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.DocumentAttent;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.Cuvee, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.Cuvee;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.ContactTiers, StringComparison.OrdinalIgnoreCase))
                {
                    // There is no single Id column here. The contact link is identified by the
                    // pair of person and tiers ids, listed in this order.
                    bddInfoTable.CleMetierSQL = "PersonnePhysiqueTiersId,TiersId";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ContactTiers;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.TPVRemboursement, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Libelle";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.TPVRemboursement;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.TypeMessInst, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Libelle";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ContactTiers;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.OrdreFabrication, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "NrOrdre";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.OrdreFabrication;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.MvtStockInstruction, StringComparison.OrdinalIgnoreCase))
                {
                    // Keys are set but no message is set, so this table has no user message of its
                    // own.
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Id";
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.OrdreFabricationCollaborateur, StringComparison.OrdinalIgnoreCase))
                {
                    // Collaborator rows for a production order are keyed by the order id. The
                    // primary key and the foreign key to the master are the same column, and the
                    // user sees the order's NrOrdre.
                    bddInfoTable.ClePrimaire = "OrdreFabricationId";
                    // The master is in the same schema. Its schema is still set explicitly,
                    // alongside the flag that sends the in-use message up to the master.
                    bddInfoTable.NomTableMaitre = CommonCst.TablesGC.GCGestCom.OrdreFabrication;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDGC.GCGestCom;
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleMetierSQLMaitre = "NrOrdre";
                    bddInfoTable.CleEtrangereVersMaitre = "OrdreFabricationId";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.OrdreFabricationSansNombreOccurrences;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.FamilleTiers, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.FamilleTiers;
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.FamilleTiers;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.ParamGenTiers, StringComparison.OrdinalIgnoreCase))
                {
                    // This is one parameter row per domain, so the domain id is both the primary
                    // key and the business key.
                    bddInfoTable.ClePrimaire = "DomaineId";
                    bddInfoTable.CleMetierSQL = "DomaineId";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ParamGenTiers;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.Vendeur, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.Vendeur;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.RepresentantFiscal, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.RepresentantFiscal;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.Transporteur, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.Transporteur;
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Transporteur;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.EXPParamGenUniteTransport, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Id";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.EXPParamGenUniteTransport;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.TransporteurCommentaire, StringComparison.OrdinalIgnoreCase))
                {
                    // There is one comment row per carrier. The carrier id serves as both keys,
                    // and both messages are set.
                    bddInfoTable.ClePrimaire = "TransporteurId";
                    bddInfoTable.CleMetierSQL = "TransporteurId";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.TransporteurCommentaire;
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.TransporteurCommentaire;
                }

                #region table heritant de tiers
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.Client, StringComparison.OrdinalIgnoreCase))
                {
                    // A client row extends a tiers row in the CFGIP schema, so the master lives in
                    // another schema. NomSchemaTableMaitre must be set here because the master is
                    // not looked up in the schema being described.
                    bddInfoTable.NomTableMaitre = CommonCst.TablesCFGIP.CFGIP.Client;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDCFGIP.CFGIP;
                    // With this flag set, a message about the record being in use is raised
                    // against the master table in CFGIP rather than against this table. The
                    // client's Code identifies it to the user.
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.ClePrimaireMaitre = "TiersId";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    // The client's own Id is the foreign key to the master, whose key is TiersId.
                    // The child and the master share the same identifier value.
                    bddInfoTable.CleEtrangereVersMaitre = "Id";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.Client;
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Client;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.ClientFacturerA, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.NomTableMaitre = CommonCst.TablesCFGIP.CFGIP.Client;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDCFGIP.CFGIP;
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    // ClePrimaire is not set in this branch. The row is reached only through
                    // ClientOrigineId, which points at the client master in CFGIP.
                    bddInfoTable.ClePrimaireMaitre = "TiersId";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    bddInfoTable.CleEtrangereVersMaitre = "ClientOrigineId";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.ClientFactureA;
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ClientFactureA;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.ClientParrain, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.NomTableMaitre = CommonCst.TablesCFGIP.CFGIP.Client;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDCFGIP.CFGIP;
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.ClePrimaireMaitre = "TiersId";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    // The sponsor link points to the client master through ClientId. The user sees
                    // the client's Code.
                    bddInfoTable.CleEtrangereVersMaitre = "ClientId";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.ClientParrain;
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ClientParrain;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.ClientCE, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.NomTableMaitre = CommonCst.TablesCFGIP.CFGIP.Client;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDCFGIP.CFGIP;
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.ClePrimaireMaitre = "TiersId";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    bddInfoTable.CleEtrangereVersMaitre = "ClientId";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.ClientCE;
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ClientCE;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.AdresseLivraison, StringComparison.OrdinalIgnoreCase))
                {
                    // The delivery address is identified by its address id, and no primary key is
                    // set.
                    bddInfoTable.CleMetierSQL = "AdresseId";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.AdresseLivraison;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.TiersZoneLibre, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Libelle";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.TiersZoneLibre;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.TiersZoneLibreListeValeur, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code,Libelle";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.TiersZoneLibreListeValeur;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.ClientZoneLibreListe, StringComparison.OrdinalIgnoreCase))
                {
                    // This is a composite primary key given as a comma-separated column list. The
                    // space after the comma is part of the stored string.
                    bddInfoTable.ClePrimaire = "ClientId, TiersZoneLibreId";
                    bddInfoTable.CleMetierSQL = "ValeurId";
                    bddInfoTable.NomTableMaitre = CommonCst.TablesCFGIP.CFGIP.Client;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDCFGIP.CFGIP;
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.ClePrimaireMaitre = "TiersId";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    bddInfoTable.CleEtrangereVersMaitre = "ClientId";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ClientZoneLibreListe;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.FournisseurZoneLibreListe, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "FournisseurId, TiersZoneLibreId";
                    bddInfoTable.CleMetierSQL = "ValeurId";
                    bddInfoTable.NomTableMaitre = CommonCst.TablesCFGIP.CFGIP.Fournisseur;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDCFGIP.CFGIP;
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.ClePrimaireMaitre = "TiersId";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    bddInfoTable.CleEtrangereVersMaitre = "FournisseurId";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.FournisseurZoneLibreListe;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.Fournisseur, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.NomTableMaitre = CommonCst.TablesCFGIP.CFGIP.Fournisseur;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDCFGIP.CFGIP;
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.ClePrimaireMaitre = "TiersId";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    bddInfoTable.CleEtrangereVersMaitre = "Id";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.Fournisseur;
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Fournisseur;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.ClientZoneLibreDate, StringComparison.OrdinalIgnoreCase))
                {
                    // This is a composite primary key stored as one comma-separated string. The
                    // column names are kept exactly as written.
                    bddInfoTable.ClePrimaire = "CliendId,TiersZoneLibreId";
                    bddInfoTable.CleMetierSQL = "ValeurId";
                    bddInfoTable.NomTableMaitre = CommonCst.TablesCFGIP.CFGIP.Client;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDCFGIP.CFGIP;
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.ClePrimaireMaitre = "TiersId";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    bddInfoTable.CleEtrangereVersMaitre = "ClientId";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ClientZoneLibreDate;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.ClientZoneLibreNumerique, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "CliendId,TiersZoneLibreId";
                    bddInfoTable.CleMetierSQL = "ValeurId";
                    bddInfoTable.NomTableMaitre = CommonCst.TablesCFGIP.CFGIP.Client;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDCFGIP.CFGIP;
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.ClePrimaireMaitre = "TiersId";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    bddInfoTable.CleEtrangereVersMaitre = "ClientId";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ClientZoneLibreNumerique;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.ClientZoneLibreTexte, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "CliendId,TiersZoneLibreId";
                    bddInfoTable.CleMetierSQL = "ValeurId";
                    bddInfoTable.NomTableMaitre = CommonCst.TablesCFGIP.CFGIP.Client;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDCFGIP.CFGIP;
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.ClePrimaireMaitre = "TiersId";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    bddInfoTable.CleEtrangereVersMaitre = "ClientId";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ClientZoneLibreTexte;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.FoireSalon, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.FoireSalon;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.ClientFoireSalon, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.NomTableMaitre = CommonCst.TablesCFGIP.CFGIP.Client;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDCFGIP.CFGIP;
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.ClePrimaireMaitre = "TiersId";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    bddInfoTable.CleEtrangereVersMaitre = "ClientId";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ClientFoireSalon;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.Representant, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.Representant;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.ProfilCommercial, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.ProfilCommercial;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.BureauDouane, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.BureauDouanes;
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.BureauDouanes;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.TitreMvt, StringComparison.OrdinalIgnoreCase))
                {
                    // The identifier column is named after the table. It serves as both the
                    // primary key and the business key.
                    bddInfoTable.ClePrimaire = "TitreMvtId";
                    bddInfoTable.CleMetierSQL = "TitreMvtId";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.TitreMvt;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.Collaborateur, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.NomTableMaitre = CommonCst.TablesCFGIP.CFGIP.Collaborateur;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDCFGIP.CFGIP;
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    // A collaborator extends a person row in CFGIP. The master key is
                    // PersonnePhysiqueTiersId rather than TiersId, unlike the client and supplier
                    // branches.
                    bddInfoTable.ClePrimaireMaitre = "PersonnePhysiqueTiersId";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    bddInfoTable.CleEtrangereVersMaitre = "Id";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.Collaborateur;
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Collaborateur;
                }
                #endregion
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.TPVJourneeCaisse, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Dt";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.TPVJourneeCaisse;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.TPVMvtEspece, StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.GRCCategorie, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Dt";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.TPVMvtEspece;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.ActionCommerciale, StringComparison.OrdinalIgnoreCase))
                {
                    // Keys are set without any message.
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Code";
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.GRCEvenement, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Objet";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.GRCEvenement;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.PeriodeGRC, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Libelle";
                    // A period belongs to a commercial action in the same schema. The in-use
                    // message is reported against the action, which the user knows by its Code.
                    bddInfoTable.NomTableMaitre = CommonCst.TablesGC.GCGestCom.ActionCommerciale;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDGC.GCGestCom;
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    // The foreign key column carries a GRC prefix, while the master table constant
                    // does not.
                    bddInfoTable.CleEtrangereVersMaitre = "GRCActionCommercialeId";
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.ActionCommercialePeriode;
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ActionCommercialeReference;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.PeriodeGRCFoireSalon, StringComparison.OrdinalIgnoreCase))
                {
                    // This is a link table between a period and a fair. There is no single primary
                    // key; the pair of ids is the business key.
                    bddInfoTable.CleMetierSQL = "GRCActionCommercialePeriodeId,FoireSalonId";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ActionCommercialeReference;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.ActionCommercialeFichier, StringComparison.OrdinalIgnoreCase))
                {
                    // Only a message is set here, with no keys. Any lookup by key for this table
                    // gets whatever BDDInfoTable leaves by default.
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ActionCommercialeFichierReference;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesGC.GCGestCom.CodeBarreDesc, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Id";
                    // A barcode description hangs off a site. The in-use message is raised on the
                    // site and shows the site's Code.
                    bddInfoTable.NomTableMaitre = CommonCst.TablesGC.GCGestCom.Site;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDGC.GCGestCom;
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleMetierSQLMaitre = "Code";
                    bddInfoTable.CleEtrangereVersMaitre = "TPVParamGenCaisseSiteId";
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.CodeBarreDesc;
                }
                else if (bddInfoTable.NomTable.Equals(CommonCst.TablesGC.GCGestCom.Inventaire, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "NrPiece";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Inventaire;
                }
                else if (bddInfoTable.NomTable.Equals(CommonCst.TablesGC.GCGestCom.InventaireDetail, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Id";
                    // An inventory line points to its inventory header through InventaireId.
                    // Messages quote the header's NrPiece rather than the line's own Id.
                    bddInfoTable.NomTableMaitre = CommonCst.TablesGC.GCGestCom.Inventaire;
                    bddInfoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDGC.GCGestCom;
                    bddInfoTable.ClePrimaireMaitre = "Id";
                    bddInfoTable.CleMetierSQLMaitre = "NrPiece";
                    bddInfoTable.CleEtrangereVersMaitre = "InventaireId";
                    bddInfoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.Inventaire;
                }
            }
            else if (string.Equals(nomSchema, CommonCst.SchemaBDDCFGIP.CFGIP, StringComparison.OrdinalIgnoreCase))
            {
                // The CFGIP schema is handled only for the two tables below. Every other CFGIP
                // table gets a bare object.
                bddInfoTable = new BDDInfoTable(nomSchema, nomTable);
                if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesCFGIP.CFGIP.ContactTiers, StringComparison.OrdinalIgnoreCase))
                {
                    // This uses the same composite business key as the GCGestCom contact branch,
                    // with the same column order.
                    bddInfoTable.CleMetierSQL = "PersonnePhysiqueTiersId,TiersId";
                    bddInfoTable.MessageDonneeReference = BusinessErrorResGestionCom.MessageDonneeReference.ContactTiers;
                }
                else if (string.Equals(bddInfoTable.NomTable, CommonCst.TablesCFGIP.CFGIP.FonctionInterlocuteur, StringComparison.OrdinalIgnoreCase))
                {
                    bddInfoTable.ClePrimaire = "Id";
                    bddInfoTable.CleMetierSQL = "Libelle";
                    bddInfoTable.MessageDonneeUtilisee = BusinessErrorResGestionCom.MessageDonneeUtilisee.FonctionInterlocuteur;
                }
            }
            // The return value is null or a populated BDDInfoTable. A new instance is created on
            // every call, so callers may modify it freely.
            return bddInfoTable;
        }
    }
}
