/*
 * Reads and writes the tiers families of the current domain in the GCGestCom schema, together with
 * their tax codes (FamilleTiersTaxe) and their settings per document type
 * (FamilleTiersTypeFormeDocument). Each method that runs SQL opens a GCDataAccessSession bound to
 * its BusinessResult, filters or stamps every statement with the domain from
 * GCService.RenvoyerDomaine, and calls Complete only while that result is still successful.
 * Loaders map rows through two private reader factories, then attach child rows either one family
 * at a time or through two batched queries keyed by family Id. Writers save the family row first
 * and its children after it, while deletion removes the children before the family row.
 */
namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    using IW.Entities;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// DAL au domaine des familles de tiers.
    /// </summary>
    public static class FamilleTiersDAL
    {
        /// <summary>
        /// Charge la liste des familles tiers (cette méthode se base sur une requete optimisée pour la liste).
        /// </summary>
        /// <returns> la liste des familles tiers dans un objet BusinessResult. </returns>
        public static BusinessResult<List<FamilleTiersListe>> ChargerListeFamilleTiersListe()
        {
            // Value is created before any query runs, so a domain with no family gives the caller
            // an empty list rather than null.
            BusinessResult<List<FamilleTiersListe>> listeFamilleTiersListeBR = new BusinessResult<List<FamilleTiersListe>>();
            listeFamilleTiersListeBR.Value = new List<FamilleTiersListe>();

            // The session is tied to the same BusinessResult whose IsSuccess is tested at the end,
            // before Complete is called.
            using (GCDataAccessSession session = new GCDataAccessSession(listeFamilleTiersListeBR, typeof(FamilleTiersDAL)))
            {
                // Only the seven columns the list view needs are selected, which keeps this query
                // lighter than the full column list used by ChargerListeFamilleTiers. Rows come
                // back sorted by Code.
                using (DataAccessCommand dac = session.CreateSqlCommand(
                       "SELECT ID, " +
                            " Code , " +
                            " Libelle , " +
                            " FamilleClient , " +
                            " FamilleFournisseur , " +
                            " VisibleDansLesListes , " +
                            " Actif " +
                        "FROM GCGestCom.FamilleTiers " +
                        "WHERE DomaineId = @DOMAINEID " +
                        " ORDER BY Code"))
                {
                    // The domain parameter limits the rows to families of the current domain.
                    // Families of other domains stored in the same table are never returned.
                    dac.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = dac.ExecuteReader())
                    {
                        // Rows are first collected in a local list and then appended to Value in a
                        // single AddRange once the loop ends, which keeps the Code order of the
                        // query.
                        List<FamilleTiersListe> listeFamilleTiersListe = new List<FamilleTiersListe>();
                        while (reader.Read())
                        {
                            // CreationFamilleTiersListeAPartirDuReader reads columns by name (ID,
                            // Code, Libelle, and so on), so renaming or removing a column in the
                            // SELECT above means changing that factory as well.
                            listeFamilleTiersListe.Add(CreationFamilleTiersListeAPartirDuReader(reader));
                        }

                        listeFamilleTiersListeBR.Value.AddRange(listeFamilleTiersListe);
                    }
                }

                // When the result carries an error, Complete is skipped and the session is
                // disposed without being completed.
                if (listeFamilleTiersListeBR.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeFamilleTiersListeBR;
        }

        /// <summary>
        /// Charge la liste des familles tiers.
        /// </summary>
        /// <returns> la liste des familles tiers dans un objet BusinessResult. </returns>
        public static BusinessResult<IEnumerable<FamilleTiers>> ChargerListeFamilleTiers()
        {
            // Value stays null until the main query has been fully read, because it is assigned
            // only after the reader loop.
            BusinessResult<IEnumerable<FamilleTiers>> listeFamillesTiersBR = new BusinessResult<IEnumerable<FamilleTiers>>();

            using (GCDataAccessSession session = new GCDataAccessSession(listeFamillesTiersBR, typeof(FamilleTiersDAL)))
            {
                List<FamilleTiers> listeFamillesTiers = new List<FamilleTiers>();

                StringBuilder sqlText = new StringBuilder();

                // The factory CreationFamilleTiersAPartirdeReader reads every column listed here
                // by name, so this list and the factory must stay in step.
                sqlText.Append("SELECT Id, Code, Libelle, RemisePied, RemiseLigne, ModeReglement , ");
                sqlText.Append("CategorieTarifaire , DelaiReglement , EncoursAutorise , CompteClient , ");
                sqlText.Append("CompteFournisseur , ComptePrimeur , RadicalCptClient , RadicalCptFournisseur , ");
                sqlText.Append("EnvoiAutoEmail , EstDocCompatibleEDI , VisibleDansLesListes ,  FamilleClient , FamilleFournisseur , TypeFacturationId ,");
                sqlText.Append("TypeFacturationPortId , TransporteurId, RepresentantId , TitreId , SituationTVA , DepotId , ");
                sqlText.Append("TypeRegroupementBLId , TypeRegroupementCMId , TypeRegroupementRSId , Actif , TypeIdentificationTiersId ");
                sqlText.Append("FROM GCGestCom.FamilleTiers ");
                // There is no ORDER BY, so the database decides the order of the returned
                // families.
                sqlText.Append("WHERE DomaineId = @DOMAINEID");

                using (DataAccessCommand dac = session.CreateSqlCommand(sqlText.ToString()))
                {
                    dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = dac.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // At this point the family carries only the columns of its own row,
                            // since the factory reads neither taxes nor document forms. Both are
                            // attached in the join loop further down.
                            FamilleTiers familleTiersAAjouter = CreationFamilleTiersAPartirdeReader(reader);
                            listeFamillesTiers.Add(familleTiersAAjouter);
                        }
                    }

                    // The list assigned to Value is the same one the join loop walks later, so the
                    // AddRange calls made on its items are visible to the caller.
                    listeFamillesTiersBR.Value = listeFamillesTiers;
                }

                if (listeFamillesTiersBR.IsSuccess)
                {
                    // Chargement les taxes pour toutes les familles récupérées afin d'éviter une requête de récupération des taxes par ligne (N+1).
                    var famillesTiersTaxesPourChaqueTiersBR = ChargerFamillesTiersTaxesParTiersIds(from f in listeFamillesTiersBR.Value select f.Id);
                    // The helper's outcome is merged into the main result and checked right away.
                    // On failure the method returns at once, skipping both the join and Complete.
                    listeFamillesTiersBR.Merge(famillesTiersTaxesPourChaqueTiersBR);
                    if (!listeFamillesTiersBR.IsSuccess)
                    {
                        return listeFamillesTiersBR;
                    }

                    // Chargement les formes de document pour toutes les familles récupérées afin d'éviter une requête de récupération des formes de document par ligne (N+1).
                    var formesDocumentsFamilleTiersBR = ChargerFormesDocumentsTiersParFamillesTiersIds(from f in listeFamillesTiersBR.Value select f.Id);
                    // A failure here also returns early, with the taxes already fetched left
                    // unused and the session not completed.
                    listeFamillesTiersBR.Merge(formesDocumentsFamilleTiersBR);
                    if (!listeFamillesTiersBR.IsSuccess)
                    {
                        return listeFamillesTiersBR;
                    }

                    // Jointure sur les résultats préchargés.
                    foreach (var familleTiers in listeFamillesTiers)
                    {
                        List<string> taxesFamilleTiers;
                        // TryGetValue simply adds nothing for a family that has no tax row,
                        // whereas the dictionary indexer would throw KeyNotFoundException for such
                        // a family.
                        if (famillesTiersTaxesPourChaqueTiersBR.Value.TryGetValue(familleTiers.Id, out taxesFamilleTiers))
                        {
                            familleTiers.Taxes.AddRange(taxesFamilleTiers);
                        }

                        List<FormeDocumentTiers> formesDocumentFamille;
                        // For example, if the forms query returned rows only for family A, family
                        // B is skipped here and nothing is added to its FormesDocuments.
                        if (formesDocumentsFamilleTiersBR.Value.TryGetValue(familleTiers.Id, out formesDocumentFamille))
                        {
                            familleTiers.FormesDocuments.AddRange(formesDocumentFamille);
                        }
                    }
                }

                // This check also covers the case where the main query already failed, so the join
                // block above was skipped entirely.
                if (listeFamillesTiersBR.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeFamillesTiersBR;
        }

        /// <summary>
        /// Charge les taxes pour la création d'une liste de familles de tiers.
        /// </summary>
        /// <param name="tiersIds"> Identifiants des tiers. </param>
        /// <returns> Identifiant de tiers avec une liste associée de taxes. </returns>
        private static BusinessResult<Dictionary<Guid, List<string>>> ChargerFamillesTiersTaxesParTiersIds(IEnumerable<Guid> tiersIds)
        {
            // The dictionary exists before the query runs, so Ids with no tax rows give an empty
            // dictionary rather than null. The caller's TryGetValue loop relies on this.
            BusinessResult<Dictionary<Guid, List<string>>> resultat = new BusinessResult<Dictionary<Guid, List<string>>>();
            resultat.Value = new Dictionary<Guid, List<string>>();

            StringBuilder sqlText = new StringBuilder();

            sqlText.Append("SELECT ftt.Taxe, ftt.FamilleTiersId FROM GCGestCom.FamilleTiersTaxe ftt ");
            // The Ids are joined as the @TIERSIDS table parameter rather than spliced into an IN
            // list, so any number of Ids travels as one parameter. A row matches only when both
            // its domain and its family Id match an entry.
            sqlText.Append("INNER JOIN @TIERSIDS TIERSIDS ON TIERSIDS.DomainId = ftt.DomaineId AND TIERSIDS.Value = ftt.FamilleTiersId ");
            sqlText.Append("WHERE ftt.DomaineId = @DOMAINEID ");

            using (var session = new GCDataAccessSession(resultat, typeof(FamilleTiersDAL)))
            {
                using (var dac = session.CreateSqlCommand(sqlText.ToString()))
                {
                    dac.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The helper builds the table-valued parameter @TIERSIDS from the Id sequence.
                    // Its DomainId and Value columns are the ones the join in the query text
                    // refers to.
                    dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(tiersIds, "@TIERSIDS"));

                    using (var reader = dac.ExecuteReader())
                    {
                        Guid tiersId;
                        List<string> taxesListe;
                        string taxe = string.Empty;
                        while (reader.Read())
                        {
                            // Rows are grouped by family: for example, rows (F1, "A"), (F2, "B"),
                            // (F1, "C") give F1 → ["A", "C"] and F2 → ["B"], with each list in
                            // read order.
                            taxe = reader.GetStringValue("Taxe");
                            tiersId = reader.GetGuidValue("FamilleTiersId");

                            // Ajouter la taxe à une clé déjà présente.
                            if (resultat.Value.TryGetValue(tiersId, out taxesListe))
                            {
                                taxesListe.Add(taxe);
                            }
                            else
                            {
                                // Créer une nouvelle clé.
                                taxesListe = new List<string>();
                                taxesListe.Add(taxe);
                                // Add is reached only after TryGetValue has failed for this key,
                                // so it never throws for a duplicate key.
                                resultat.Value.Add(tiersId, taxesListe);
                            }
                        }
                    }
                }

                // This helper completes its own session whenever it succeeds. The caller still
                // merges the result and decides separately whether to complete its own session.
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Charge les formes document pour la création d'une liste de familles de tiers.
        /// </summary>
        /// <param name="tiersIds"> Identifiants des tiers. </param>
        /// <returns> Identifiant de tiers avec une liste associée de formes document. </returns>
        private static BusinessResult<Dictionary<Guid, List<FormeDocumentTiers>>> ChargerFormesDocumentsTiersParFamillesTiersIds(IEnumerable<Guid> tiersIds)
        {
            BusinessResult<Dictionary<Guid, List<FormeDocumentTiers>>> resultat = new BusinessResult<Dictionary<Guid, List<FormeDocumentTiers>>>();
            // The dictionary is created up front, so when no form row matches, the caller receives
            // an empty dictionary rather than null.
            resultat.Value = new Dictionary<Guid, List<FormeDocumentTiers>>();

            using (var session = new GCDataAccessSession(resultat, typeof(FamilleTiersDAL)))
            {
                StringBuilder sqlText = new StringBuilder();

                // FamilleTiersId is selected alongside the form columns because it is the key
                // under which each form is grouped.
                sqlText.Append("SELECT FDT.FamilleTiersId, FDT.FormePapier, FDT.NbExemplaires, FDT.FormeMail, FDT.TypeFormeDocumentId, FDT.FormeModeleMailId ");
                sqlText.Append("FROM GCGestCom.FamilleTiersTypeFormeDocument FDT ");
                sqlText.Append("INNER JOIN @TIERSIDS TIERSIDS ON TIERSIDS.DomainId = FDT.DomaineId AND TIERSIDS.Value = FDT.FamilleTiersId ");
                sqlText.Append("WHERE FDT.DomaineId = @DOMAINEID");

                using (DataAccessCommand dac = session.CreateSqlCommand(sqlText.ToString()))
                {
                    dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    // The Ids are sent through the same table-parameter helper as in the tax
                    // loader, and the query joins on DomainId and Value in the same way.
                    dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(tiersIds, "@TIERSIDS"));

                    using (DataAccessReaderResult reader = dac.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            FormeDocumentTiers formeDocument = new FormeDocumentTiers();

                            formeDocument.FormPapier = reader.GetStringValue("FormePapier");
                            // NbExemplaires is read as a short, with 1 passed as the default, and
                            // widened to int. A stored 3 gives 3.
                            formeDocument.NbExemplaires = (int)reader.GetValue<short>("NbExemplaires", 1);
                            formeDocument.FormMail = reader.GetStringValue("FormeMail");
                            // The stored identifier string is turned into a TypeFormeDocumentEnum
                            // member by GetValueOfEnum. The writers convert back with
                            // GetDataValue, so both directions must stay consistent.
                            formeDocument.TypeFormeDocument = reader.GetStringValue("TypeFormeDocumentId").GetValueOfEnum<TiersCst.TypeFormeDocumentEnum>();
                            // FormeModeleMailId is nullable, so a form with no mail template keeps
                            // null here.
                            formeDocument.FormModeleMailId = reader.GetNullableValue<Guid>("FormeModeleMailId");

                            // This value comes from the FamilleTiersId column and serves as the
                            // dictionary key.
                            Guid tiersId = reader.GetGuidValue("FamilleTiersId");

                            List<FormeDocumentTiers> listedFormesDocumentFamilleCourante;
                            // Ajouter la forme document à une clé déjà présente.
                            if (resultat.Value.TryGetValue(tiersId, out listedFormesDocumentFamilleCourante))
                            {
                                listedFormesDocumentFamilleCourante.Add(formeDocument);
                            }
                            else
                            {
                                // Créer une nouvelle clé.
                                listedFormesDocumentFamilleCourante = new List<FormeDocumentTiers>();
                                listedFormesDocumentFamilleCourante.Add(formeDocument);
                                // Grouping works as it does for taxes: two forms of family F1
                                // followed by one form of F2 give F1 → two forms and F2 → one
                                // form, each list in read order.
                                resultat.Value.Add(tiersId, listedFormesDocumentFamilleCourante);
                            }
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Chargement les codes de famille de tiers utilisant le modèle de mail renseigné.
        /// </summary>
        /// <param name="modeleMailId"> ID du modèle mail de l'utilisateur </param>
        /// <returns> Un BR contenant la liste des codes de famille tiers qui contiennent le modèle renseigné en entrée. </returns>
        public static BusinessResult<List<string>> FormeModeleMailFamilleTiersUtilise(Guid modeleMailId)
        {
            BusinessResult<List<string>> resultat = new BusinessResult<List<string>>();
            resultat.Value = new List<string>();
            // DISTINCT returns each family code once, even when a family links the template on
            // several document types. For example, a family using it for two document types
            // appears only once.
            string requete = @"SELECT DISTINCT 
                                               ft.Code 
                                 FROM GCGestCom.FamilleTiersTypeFormeDocument ftfd
                                        INNER JOIN GCGestCom.FamilleTiers ft ON ft.DomaineId = ftfd.DomaineId AND ft.Id = ftfd.FamilleTiersId 
                                     WHERE ftfd.DomaineId = @DomaineId AND
                                           ftfd.FormeModeleMailId = @FORMEMODELEMAILID";
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FamilleTiersDAL)))
            {
                using (DataAccessCommand dac = session.CreateSqlCommand(requete))
                {
                    dac.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    // Only FormeModeleMailId is compared, so rows with a null template Id never
                    // match.
                    dac.SetParam("FORMEMODELEMAILID", modeleMailId);

                    using (DataAccessReaderResult reader = dac.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The codes come from the joined FamilleTiers row. The list stays
                            // empty, but not null, when no family uses the template.
                            resultat.Value.Add(reader.GetStringValue("Code"));
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Méthode permettant de charger une famille de tiers à partir de son Id.
        /// </summary>
        /// <param name="id"> Id de la famille tiers à récupérer. </param>
        /// <returns> Un résultat métier contenant la famille de tiers. </returns>
        public static BusinessResult<FamilleTiers> ChargerFamilleTiersParId(Guid id)
        {
            // When no row matches, Value is left null and the result still counts as a success, so
            // callers detect a missing family by testing Value for null.
            BusinessResult<FamilleTiers> familleResultatBR = new BusinessResult<FamilleTiers>();

            using (GCDataAccessSession session = new GCDataAccessSession(familleResultatBR, typeof(FamilleTiersDAL)))
            {
                StringBuilder sqlText = new StringBuilder();
                // familleTiers stays null until a row is read, and that null is what the later
                // checks test to detect a missing family.
                FamilleTiers familleTiers = null;

                sqlText.Append("SELECT Id, Code, Libelle, RemisePied, RemiseLigne, ModeReglement , ");
                sqlText.Append("CategorieTarifaire , DelaiReglement , EncoursAutorise , CompteClient , ");
                sqlText.Append("CompteFournisseur , ComptePrimeur , RadicalCptClient , RadicalCptFournisseur , ");
                sqlText.Append("EnvoiAutoEmail , EstDocCompatibleEDI, VisibleDansLesListes ,  FamilleClient , FamilleFournisseur , TypeFacturationId ,");
                sqlText.Append("TypeFacturationPortId , RepresentantId , TitreId , SituationTVA , DepotId , ");
                sqlText.Append("TypeRegroupementBLId , TypeRegroupementCMId , TypeRegroupementRSId , Actif , TypeIdentificationTiersId, TransporteurId ");
                sqlText.Append("FROM GCGestCom.FamilleTiers ");
                sqlText.Append("WHERE DomaineId = @DOMAINEID ");
                // The query filters on both the domain and the Id. Only the first row read is
                // used.
                sqlText.Append("AND Id = @ID");

                using (DataAccessCommand dac = session.CreateSqlCommand(sqlText.ToString()))
                {
                    dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dac.SetParam("@ID", id);

                    using (DataAccessReaderResult reader = dac.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            familleTiers = CreationFamilleTiersAPartirdeReader(reader);
                        }
                    }
                }

                // Both child queries run only when the family row exists, which saves two round
                // trips when the Id is not found.
                if (familleTiers != null)
                {
                    // Document forms are loaded first and taxes second. Each helper opens its own
                    // session while this one is still open.
                    var formesDocumentsFamilleResultatBR = RecupererFormeDocumentsTiersParFamilleTiersId(id);
                    familleResultatBR.Merge(formesDocumentsFamilleResultatBR);
                    // The forms are attached only if the merged result is still successful and the
                    // list has items. IsNullOrEmpty also covers a null Value.
                    if (familleResultatBR.IsSuccess && !formesDocumentsFamilleResultatBR.Value.IsNullOrEmpty())
                    {
                        familleTiers.FormesDocuments.AddRange(formesDocumentsFamilleResultatBR.Value);
                    }

                    // The tax query runs even if loading the forms failed. Its outcome is merged
                    // as well, but its AddRange is then skipped because IsSuccess is already
                    // false.
                    var taxesFamilleResultatBR = RecupererTaxesParFamilleTiersId(id);
                    familleResultatBR.Merge(taxesFamilleResultatBR);
                    if (familleResultatBR.IsSuccess && !taxesFamilleResultatBR.Value.IsNullOrEmpty())
                    {
                        familleTiers.Taxes.AddRange(taxesFamilleResultatBR.Value);
                    }
                }

                // Value is assigned even after a failed child load, so the caller may receive a
                // family with missing children alongside an unsuccessful result.
                familleResultatBR.Value = familleTiers;

                if (familleResultatBR.IsSuccess)
                {
                    session.Complete();
                }
            }

            return familleResultatBR;
        }

        /// <summary>
        /// Méthode permettant de vérifier si un identifiant existe deja dans la table des familles de tiers.
        /// </summary>
        /// <param name="id"> Id de la table des familles de tiers. </param>
        /// <returns> Un résultat métier contenant un booléen. Si la valeur est <c>True</c> l'identifiant existe déjà. Si non, la valeur est à <c>false</c> </returns>
        public static BusinessResult<bool> VerifierExistenceIdDansFamilleTiers(Guid id)
        {
            // Only whether a row exists matters here. The selected Id value itself is never read.
            BusinessResult<bool> existanceBR = new BusinessResult<bool>();

            using (GCDataAccessSession session = new GCDataAccessSession(existanceBR, typeof(FamilleTiersDAL)))
            {
                using (DataAccessCommand dac = session.CreateSqlCommand("SELECT Id FROM GCGestCom.FamilleTiers WHERE DOMAINEID = @DomaineId AND Id = @ID"))
                {
                    dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dac.SetParam("@ID", id);

                    using (DataAccessReaderResult reader = dac.ExecuteReader())
                    {
                        // Read returns true on the first matching row, so Value becomes true for
                        // one or more matches and false when none match.
                        if (reader.Read())
                        {
                            existanceBR.Value = true;
                        }
                        else
                        {
                            existanceBR.Value = false;
                        }
                    }
                }

                if (existanceBR.IsSuccess)
                {
                    session.Complete();
                }
            }

            return existanceBR;
        }

        /// <summary>
        /// Méthode permettant de vérifier si un code existe déjà dans Famille tiers.
        /// </summary>
        /// <param name="code"> Code tiers. </param>
        /// <returns> Un résultat métier contenant un booléen. Si la valeur est <c>True</c> le code exsite déjà pour une famille de tiers. Si non, la valeur est à <c>false</c>.</returns>
        public static BusinessResult<bool> VerifierExistenceCodeDansFamilleTiers(string code)
        {
            BusinessResult<bool> existanceBR = new BusinessResult<bool>();

            using (GCDataAccessSession session = new GCDataAccessSession(existanceBR, typeof(FamilleTiersDAL)))
            {
                // The comparison on Code is performed by SQL Server, so whether two codes that
                // differ only in letter case clash depends on the column's collation.
                using (DataAccessCommand dac = session.CreateSqlCommand("SELECT Code FROM GCGestCom.FamilleTiers WHERE DomaineId = @DOMAINEID AND Code = @CODE "))
                {
                    dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dac.SetParam("@CODE", code);

                    using (DataAccessReaderResult reader = dac.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            existanceBR.Value = true;
                        }
                        else
                        {
                            existanceBR.Value = false;
                        }
                    }
                }

                if (existanceBR.IsSuccess)
                {
                    session.Complete();
                }
            }

            return existanceBR;
        }

        /// <summary>
        /// Méthode permettant de vérifier si un code existe déjà dans la table tiers.
        /// </summary>
        /// <param name="famille"> Famille tiers </param>
        /// <returns> Un résultat métier contenant un booléen. Si la valeur est <c>True</c> le code exsite déjà. Si non, la valeur est à <c>false</c>. </returns>
        public static BusinessResult<bool> VerifierExistenceCodeDansTiers(FamilleTiers famille)
        {
            // A null family is rejected before any session is opened.
            Requires.NotNull(famille, "famille");

            BusinessResult<bool> existanceBR = new BusinessResult<bool>();

            using (GCDataAccessSession session = new GCDataAccessSession(existanceBR, typeof(FamilleTiersDAL)))
            {
                // This query searches the TIERS table, not FamilleTiers. It looks for any row of
                // the domain with the family's Code whose Id differs from famille.Id.
                using (DataAccessCommand dac = session.CreateSqlCommand("SELECT Id FROM GCGestCom.TIERS WHERE DomaineId = @DOMAINEID AND Code = @CODE AND Id <> @TIERSID"))
                {
                    dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dac.SetParam("@CODE", famille.Code);
                    dac.SetParam("@TIERSID", famille.Id);

                    using (DataAccessReaderResult reader = dac.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // One matching row is enough to set true. How many rows match is never
                            // counted.
                            existanceBR.Value = true;
                        }
                        else
                        {
                            existanceBR.Value = false;
                        }
                    }
                }

                if (existanceBR.IsSuccess)
                {
                    session.Complete();
                }
            }

            return existanceBR;
        }

        /// <summary>
        /// Méthode permettant de supprimer la famille de tiers
        /// </summary>
        /// <param name="id"> Id de la famille de tiers a supprimer </param>
        /// <returns> Le metier résultat </returns>
        public static BusinessResult SupprimerFamilleTiers(Guid id)
        {
            BusinessResult familleResultatBR = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(familleResultatBR, typeof(FamilleTiersDAL)))
            {
                // Child rows are deleted first (document forms, then taxes) and the family row
                // last. Each step runs only while the result is still successful, so a failure
                // stops the later deletes and Complete is never called.
                familleResultatBR.Merge(SupprimerFormDocumentduneFamille(id));

                if (familleResultatBR.IsSuccess)
                {
                    familleResultatBR.Merge(SupprimerTaxes(id));
                }

                if (familleResultatBR.IsSuccess)
                {
                    using (DataAccessCommand dac = session.CreateSqlCommand("DELETE FROM GCGestCom.FamilleTiers WHERE DomaineId = @DOMAINEID AND Id = @ID"))
                    {
                        // The DELETE runs inside a GCDataAccessSessionDelete scope. That scope is
                        // built from the session, the command, the schema and table constants for
                        // GCGestCom.FamilleTiers, and the family Id. The parameters are set and
                        // the statement is executed within it.
                        using (new GCDataAccessSessionDelete(session, dac, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.FamilleTiers, id))
                        {
                            dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                            dac.SetParam("@ID", id);
                            // Deleting an Id that does not exist affects no row. The affected row
                            // count is not checked.
                            dac.ExecuteNonQuery();
                        }
                    }
                }

                if (familleResultatBR.IsSuccess)
                {
                    session.Complete();
                }
            }

            return familleResultatBR;
        }

        /// <summary>
        /// Méthode permettant de modifier la famille de tiers
        /// </summary>
        /// <param name="familleTiers"> Famille de tiers a modifier </param>
        /// <returns> Le métier résultat </returns>
        public static BusinessResult ModifierFamilleTiers(FamilleTiers familleTiers)
        {
            Requires.NotNull(familleTiers, "familleTiers");
            BusinessResult resultat = new BusinessResult();

            StringBuilder sqlText = new StringBuilder();

            // Every column except Id and DomaineId is overwritten from the entity, so the family
            // passed in should be fully populated.
            sqlText.Append("UPDATE GCGestCom.FamilleTiers ");
            sqlText.Append("SET ");
            sqlText.Append("Libelle = @LIBELLE , ");
            sqlText.Append("Code = @CODE , ");
            sqlText.Append("RemisePied = @RISTOURNEPIED , ");
            sqlText.Append("RemiseLigne = @RISTOURNELIGNE , ");
            sqlText.Append("ModeReglement = @MODEREGLEMENT , ");
            sqlText.Append("CategorieTarifaire = @CATEGORIETARIFAIRE , ");
            sqlText.Append("DelaiReglement = @DELAIREGLEMENT , ");
            sqlText.Append("EncoursAutorise = @ENCOURSAUTORISE , ");
            sqlText.Append("CompteClient = @COMPTECLIENT , ");
            sqlText.Append("CompteFournisseur = @COMPTEFOURNISSEUR , ");
            sqlText.Append("ComptePrimeur = @COMPTEPRIMEUR , ");
            sqlText.Append("RadicalCptClient = @RADICALCPTCLIENT , ");
            sqlText.Append("RadicalCptFournisseur = @RADICALCPTFOURNISSEUR , ");
            sqlText.Append("EnvoiAutoEmail = @ENVOIAUTOMAIL , ");
            sqlText.Append("EstDocCompatibleEDI = @ESTDOCCOMPATIBLEEDI , ");
            sqlText.Append("VisibleDansLesListes = @VISIBILITE , ");
            sqlText.Append("Actif = @ACTIF , ");
            sqlText.Append("FamilleClient = @FAMILLECLIENT , ");
            sqlText.Append("FamilleFournisseur = @FAMILLEFOURNISSEUR , ");
            sqlText.Append("TypeFacturationId = @TYPEFACTURATIONID , ");
            sqlText.Append("TypeFacturationPortId = @TYPEFACTURATIONPORTID , ");
            sqlText.Append("RepresentantId = @REPRESENTANTCODE , ");
            sqlText.Append("TitreId = @TITREID , ");
            sqlText.Append("SituationTVA = @SITUATIONTVAID , ");
            sqlText.Append("DepotId = @DEPOTID , ");
            sqlText.Append("TypeRegroupementBLId = @TYPEREGROUPEMENTBLID , ");
            sqlText.Append("TypeRegroupementCMId = @TYPEREGROUPEMENTCMID , ");
            sqlText.Append("TypeRegroupementRSId = @TYPEREGROUPEMENTRSID , ");
            sqlText.Append("TypeIdentificationTiersId = @TYPEIDENTIFICATIONID , ");
            sqlText.Append("TransporteurId = @TRANSPORTEURID ");
            sqlText.Append("WHERE DomaineId = @DOMAINEID ");
            sqlText.Append("AND Id = @ID ");

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FamilleTiersDAL)))
            {
                using (DataAccessCommand dac = session.CreateSqlCommand(sqlText.ToString()))
                {
                    dac.SetParam("@LIBELLE", familleTiers.Libelle);
                    dac.SetParam("@CODE", familleTiers.Code);
                    // RistournePied and RistourneLigne are written to the RemisePied and
                    // RemiseLigne columns, which is the same mapping the reader factory uses in
                    // reverse.
                    dac.SetParam("@RISTOURNEPIED", familleTiers.RistournePied);
                    dac.SetParam("@RISTOURNELIGNE", familleTiers.RistourneLigne);
                    dac.SetParam("@MODEREGLEMENT ", familleTiers.ModeReglement);
                    dac.SetParam("@CATEGORIETARIFAIRE", familleTiers.CategorieTarifaire);
                    dac.SetParam("@DELAIREGLEMENT", familleTiers.DelaiReglement);
                    dac.SetParam("@ENCOURSAUTORISE", familleTiers.EncoursAutorise);
                    dac.SetParam("@COMPTECLIENT", familleTiers.CompteClient);
                    dac.SetParam("@COMPTEFOURNISSEUR", familleTiers.CompteFournisseur);
                    dac.SetParam("@COMPTEPRIMEUR", familleTiers.ComptePrimeur);
                    dac.SetParam("@RADICALCPTCLIENT", familleTiers.RadicalCpteClient);
                    dac.SetParam("@RADICALCPTFOURNISSEUR", familleTiers.RadicalCpteFournisseur);
                    dac.SetParam("@ENVOIAUTOMAIL", familleTiers.EnvoiAutoEmail);
                    dac.SetParam("@ESTDOCCOMPATIBLEEDI", familleTiers.EstDocCompatibleEDI);
                    // Visibility and activity are written as true here, whatever Visibilite and
                    // Inutilisable hold on the entity.
                    dac.SetParam("@VISIBILITE", true);
                    dac.SetParam("@ACTIF", true);
                    dac.SetParam("@FAMILLECLIENT", familleTiers.FamilleClient);
                    dac.SetParam("@FAMILLEFOURNISSEUR", familleTiers.FamilleFournisseur);
                    // Enum properties go through GetDataValue to obtain their stored identifier,
                    // which is the inverse of the GetValueOfEnum calls used when reading.
                    dac.SetParam("@TYPEFACTURATIONID", familleTiers.TypeFacturation.GetDataValue());
                    dac.SetParam("@TYPEFACTURATIONPORTID", familleTiers.TypeFacturationPort);
                    dac.SetParam("@REPRESENTANTCODE", familleTiers.RepresentantId);
                    dac.SetParam("@TITREID", familleTiers.TitreId);
                    dac.SetParam("@SITUATIONTVAID", familleTiers.SituationTVAId);
                    dac.SetParam("@DEPOTID", familleTiers.DepotId);
                    dac.SetParam("@TYPEREGROUPEMENTBLID", familleTiers.TypeRegroupementBL);
                    dac.SetParam("@TYPEREGROUPEMENTCMID", familleTiers.TypeRegroupementCM);
                    dac.SetParam("@TYPEREGROUPEMENTRSID", familleTiers.TypeRegroupementRS);
                    dac.SetParam("@TYPEIDENTIFICATIONID", familleTiers.IdentificationParDefaut.GetDataValue());
                    dac.SetParam("@TRANSPORTEURID", familleTiers.TransporteurId);
                    dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    // Id and DomaineId select the row to update. An Id missing from the domain
                    // updates nothing, yet the taxes and forms are still saved afterwards.
                    dac.SetParam("@ID", familleTiers.Id);

                    dac.ExecuteNonQuery();
                }

                // Sauver les taxes
                if (resultat.IsSuccess)
                {
                    // SauverTaxes replaces the whole tax set: it deletes the stored rows and then
                    // inserts the entity's list.
                    resultat.Merge(FamilleTiersDAL.SauverTaxes(familleTiers));
                }

                // Sauver les FormeDocument
                if (resultat.IsSuccess)
                {
                    // Forms are upserted per document type instead of being deleted and
                    // reinserted. A type dropped from the entity's list therefore keeps its
                    // existing row.
                    resultat.Merge(FamilleTiersDAL.ModifierFormDocumentduneFamille(familleTiers));
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Méthode permettant d'ajouter une nouvelle famille de tiers
        /// </summary>
        /// <param name="familleTiers"> Famille de tiers a ajouter </param>
        /// <returns> Le métier résultat </returns>
        public static BusinessResult AjouterFamilleTiers(FamilleTiers familleTiers)
        {
            Requires.NotNull(familleTiers, "familleTiers");
            BusinessResult resultat = new BusinessResult();

            StringBuilder sqlText = new StringBuilder();

            // The column list and the VALUES list are positional and must stay aligned: both hold
            // 32 entries, in the same order.
            sqlText.Append("INSERT INTO GCGestCom.FamilleTiers ");
            sqlText.Append("( Id , Code , Libelle , FamilleClient , FamilleFournisseur , RemisePied , RemiseLigne , ");
            sqlText.Append("ModeReglement , CategorieTarifaire , DelaiReglement , EncoursAutorise , CompteClient , CompteFournisseur , ");
            sqlText.Append("ComptePrimeur , RadicalCptClient , RadicalCptFournisseur , EnvoiAutoEmail , EstDocCompatibleEDI, VisibleDansLesListes , Actif , ");
            sqlText.Append("TypeFacturationId , TypeFacturationPortId , RepresentantId , TitreId , SituationTVA , DepotId , ");
            sqlText.Append("TypeRegroupementBLId , TypeRegroupementCMId , TypeRegroupementRSId , DomaineID , TypeIdentificationTiersId , TransporteurId) ");
            sqlText.Append("VALUES (");
            sqlText.Append("@ID , @CODE , @LIBELLE , @FAMILLECLIENT , @FAMILLEFOURNISSEUR , @RISTOURNEPIED , @RISTOURNELIGNE , ");
            sqlText.Append("@MODEREGLEMENT , @CATEGORIETARIFAIRE , @DELAIREGLEMENT , @ENCOURSAUTORISE , @COMPTECLIENT , @COMPTEFOURNISSEUR , ");
            sqlText.Append("@COMPTEPRIMEUR , @RADICALCPTCLIENT , @RADICALCPTFOURNISSEUR , @ENVOIAUTOMAIL , @ESTDOCCOMPATIBLEEDI, @VISIBILITE , @ACTIF , ");
            sqlText.Append("@TYPEFACTURATIONID , @TYPEFACTURATIONPORTID , @REPRESENTANTID , @TITREID , @SITUATIONTVAID , @DEPOTID , ");
            sqlText.Append("@TYPEREGROUPEMENTBLID , @TYPEREGROUPEMENTCMID , @TYPEREGROUPEMENTRSID ,  @DOMAINEID , @TYPEIDENTIFICATIONTIERSID , @TRANSPORTEURID) ");

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FamilleTiersDAL)))
            {
                using (DataAccessCommand dac = session.CreateSqlCommand(sqlText.ToString()))
                {
                    // The Id comes from the entity, not from the database, so the caller must
                    // assign it before insertion.
                    dac.SetParam("@ID", familleTiers.Id);
                    dac.SetParam("@CODE", familleTiers.Code);
                    dac.SetParam("@LIBELLE", familleTiers.Libelle);
                    dac.SetParam("@FAMILLECLIENT", familleTiers.FamilleClient);
                    dac.SetParam("@FAMILLEFOURNISSEUR", familleTiers.FamilleFournisseur);
                    dac.SetParam("@RISTOURNEPIED", familleTiers.RistournePied);
                    dac.SetParam("@RISTOURNELIGNE", familleTiers.RistourneLigne);
                    dac.SetParam("@MODEREGLEMENT", familleTiers.ModeReglement);
                    dac.SetParam("@CATEGORIETARIFAIRE", familleTiers.CategorieTarifaire);
                    dac.SetParam("@DELAIREGLEMENT", familleTiers.DelaiReglement);
                    dac.SetParam("@ENCOURSAUTORISE", familleTiers.EncoursAutorise);
                    dac.SetParam("@COMPTECLIENT", familleTiers.CompteClient);
                    dac.SetParam("@COMPTEFOURNISSEUR", familleTiers.CompteFournisseur);
                    dac.SetParam("@COMPTEPRIMEUR", familleTiers.ComptePrimeur);
                    dac.SetParam("@RADICALCPTCLIENT", familleTiers.RadicalCpteClient);
                    dac.SetParam("@RADICALCPTFOURNISSEUR", familleTiers.RadicalCpteFournisseur);
                    dac.SetParam("@ENVOIAUTOMAIL", familleTiers.EnvoiAutoEmail);
                    dac.SetParam("@ESTDOCCOMPATIBLEEDI", familleTiers.EstDocCompatibleEDI);
                    // A new family is always stored as visible and active, whatever the entity
                    // holds.
                    dac.SetParam("@VISIBILITE", true);
                    dac.SetParam("@ACTIF", true);
                    dac.SetParam("@TYPEFACTURATIONID", familleTiers.TypeFacturation.GetDataValue());
                    dac.SetParam("@TYPEFACTURATIONPORTID", familleTiers.TypeFacturationPort);
                    dac.SetParam("@REPRESENTANTID", familleTiers.RepresentantId);
                    dac.SetParam("@TITREID", familleTiers.TitreId);
                    dac.SetParam("@SITUATIONTVAID", familleTiers.SituationTVAId);
                    dac.SetParam("@DEPOTID", familleTiers.DepotId);
                    dac.SetParam("@TYPEREGROUPEMENTBLID", familleTiers.TypeRegroupementBL);
                    dac.SetParam("@TYPEREGROUPEMENTCMID", familleTiers.TypeRegroupementCM);
                    dac.SetParam("@TYPEREGROUPEMENTRSID", familleTiers.TypeRegroupementRS);
                    dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dac.SetParam("@TYPEIDENTIFICATIONTIERSID", familleTiers.IdentificationParDefaut.GetDataValue());
                    dac.SetParam("@TRANSPORTEURID", familleTiers.TransporteurId);

                    dac.ExecuteNonQuery();
                }

                // Sauver les taxes
                if (resultat.IsSuccess)
                {
                    // For a new family, the delete inside SauverTaxes finds no row whenever no tax
                    // row carries this Id yet. It then inserts one row per tax.
                    resultat.Merge(FamilleTiersDAL.SauverTaxes(familleTiers));
                }

                // Sauver les FormeDocument
                if (resultat.IsSuccess)
                {
                    // Unlike ModifierFamilleTiers, which upserts, a new family inserts one plain
                    // row per document form.
                    resultat.Merge(FamilleTiersDAL.AjouterFormDocumentduneFamille(familleTiers));
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        ///  Méthode permettant d'ajouter les taxes d'une famille de tiers
        /// </summary>
        /// <param name="famille"> Famille de tiers </param>
        /// <returns> Un résultat métier </returns>
        private static BusinessResult SauverTaxes(FamilleTiers famille)
        {
            // Replaces the family's tax set. For example, stored taxes [A, B] and an entity list
            // [B, C] end as [B, C] after one delete and two inserts. An empty Taxes list leaves
            // the family with no tax rows.
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FamilleTiersDAL)))
            {
                StringBuilder sqlText = new StringBuilder();

                // Effacer les taxes
                sqlText.Append("DELETE FROM GCGestCom.FamilleTiersTaxe ");
                sqlText.Append("WHERE DomaineId = @DOMAINEID ");
                sqlText.Append("AND FamilleTiersId = @FAMILLETIERSID ");

                using (DataAccessCommand dac = session.CreateSqlCommand(sqlText.ToString()))
                {
                    dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dac.SetParam("@FAMILLETIERSID", famille.Id);

                    // The delete must run before the inserts; otherwise rows already stored would
                    // sit next to the new ones.
                    dac.ExecuteNonQuery();
                }

                // Insérer les nouvelles taxes
                sqlText = new StringBuilder();
                sqlText.Append("INSERT INTO GCGestCom.FamilleTiersTaxe ");
                sqlText.Append("(DomaineId, FamilleTiersId, Taxe) ");
                sqlText.Append("VALUES ");
                sqlText.Append("(@DOMAINEID, @FAMILLETIERSID, @TAXE) ");

                // Each tax costs one INSERT round trip, and duplicate entries in Taxes are each
                // sent as their own insert.
                foreach (var taxe in famille.Taxes)
                {
                    using (DataAccessCommand dac = session.CreateSqlCommand(sqlText.ToString()))
                    {
                        dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                        dac.SetParam("@FAMILLETIERSID", famille.Id);
                        dac.SetParam("@TAXE", taxe);

                        dac.ExecuteNonQuery();
                    }
                }

                // Completion depends only on the shared result object. The command calls here do
                // not set it themselves.
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Méthode permettant de supprimer les taxes d'une famille tiers
        /// </summary>
        /// <param name="id"> Id de la famille tiers </param>
        /// <returns> Un résultat métier </returns>
        private static BusinessResult SupprimerTaxes(Guid id)
        {
            // Deletes every tax row the family has in the current domain. SupprimerFamilleTiers
            // calls it before removing the family row.
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FamilleTiersDAL)))
            {
                using (DataAccessCommand dac = session.CreateSqlCommand("DELETE FROM GCGestCom.FamilleTiersTaxe WHERE DomaineId = @DOMAINEID AND FamilleTiersId = @ID"))
                {
                    dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dac.SetParam("@ID", id);
                    dac.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Méthode permettant d'ajouter la liste des FormeDocument d'une famille tiers.
        /// </summary>
        /// <param name="famille"> La famille dont les FormeDocument font l'objet de la demande d'ajout à la table correspondante SQL. </param>
        /// <returns> Un métier resultat. </returns>
        private static BusinessResult AjouterFormDocumentduneFamille(FamilleTiers famille)
        {
            // Each form of the entity becomes one row keyed by family and TypeFormeDocumentId. An
            // empty FormesDocuments inserts nothing and still succeeds.
            BusinessResult resultat = new BusinessResult();

            StringBuilder sqlText = new StringBuilder();

            sqlText.Append("INSERT INTO GCGestCom.FamilleTiersTypeFormeDocument");
            sqlText.Append("(FamilleTiersId, TypeFormeDocumentId , FormePapier , NbExemplaires , FormeMail , FormeModeleMailId, DomaineId ) ");
            sqlText.Append(" VALUES ( ");
            sqlText.Append("@FAMILLETIERSID , @TYPEFORMEDOCUMENTID , @FORMEPAPIER , @NBEXEMPLAIRES , @FORMEMAIL , @FORMEMODELEMAILID, @DOMAINEID )");

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FamilleTiersDAL)))
            {
                foreach (FormeDocumentTiers formDoc in famille.FormesDocuments)
                {
                    using (DataAccessCommand dac = session.CreateSqlCommand(sqlText.ToString()))
                    {
                        dac.SetParam("@FAMILLETIERSID", famille.Id);
                        // The document type is stored as its data value, which the loaders turn
                        // back into TypeFormeDocumentEnum.
                        dac.SetParam("@TYPEFORMEDOCUMENTID", formDoc.TypeFormeDocument.GetDataValue());
                        dac.SetParam("@FORMEPAPIER", formDoc.FormPapier);
                        dac.SetParam("@NBEXEMPLAIRES", formDoc.NbExemplaires);
                        dac.SetParam("@FORMEMAIL", formDoc.FormMail);
                        dac.SetParam("@FORMEMODELEMAILID", formDoc.FormModeleMailId);
                        dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

                        dac.ExecuteNonQuery();
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Méthode permettant de mettre à jour la liste des FormeDocument d'une famille tiers passée en paramètre.
        /// </summary>
        /// <param name="famille"> La famille dont les FormeDocument font l'objet de la demande d'ajout à la table correspondante SQL. </param>
        /// <returns> Un métier resultat. </returns>
        private static BusinessResult ModifierFormDocumentduneFamille(FamilleTiers famille)
        {
            BusinessResult resultat = new BusinessResult();

            // The UPDATE and the INSERT run as a single batch. @@ROWCOUNT = 0 right after the
            // UPDATE means no row existed for this family and type, and the INSERT then creates
            // it. For example, with stored types X and Y and entity forms for Y and Z, Y is
            // updated, Z is inserted and X stays unchanged.
            string sqlText = @"UPDATE GCGestCom.FamilleTiersTypeFormeDocument
                                    SET FormePapier       = @FORMEPAPIER,
                                        NbExemplaires     = @NBEXEMPLAIRES,
                                        FormeMail         = @FORMEMAIL,
                                        FormeModeleMailId = @FORMEMODELEMAILID
                                    WHERE DomaineId = @DOMAINEID AND
                                          FamilleTiersId = @FAMILLETIERSID AND
                                          TypeFormeDocumentId = @TYPEFORMEDOCUMENTID
                                    IF @@ROWCOUNT = 0
                                    BEGIN
                                    INSERT INTO GCGestCom.FamilleTiersTypeFormeDocument(FamilleTiersId, TypeFormeDocumentId, FormePapier, NbExemplaires, FormeMail, FormeModeleMailId, DomaineId)
                                           VALUES(@FAMILLETIERSID, @TYPEFORMEDOCUMENTID, @FORMEPAPIER, @NBEXEMPLAIRES, @FORMEMAIL, @FORMEMODELEMAILID, @DOMAINEID)
                                    END";

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FamilleTiersDAL)))
            {
                foreach (FormeDocumentTiers formDoc in famille.FormesDocuments)
                {
                    // The same SQL text is reused for every form, with a new command and fresh
                    // parameters each time.
                    using (DataAccessCommand dac = session.CreateSqlCommand(sqlText))
                    {
                        dac.SetParam("@FORMEPAPIER", formDoc.FormPapier);
                        dac.SetParam("@NBEXEMPLAIRES", formDoc.NbExemplaires);
                        dac.SetParam("@FORMEMAIL", formDoc.FormMail);
                        dac.SetParam("@FORMEMODELEMAILID", formDoc.FormModeleMailId);
                        dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                        dac.SetParam("@FAMILLETIERSID", famille.Id);
                        dac.SetParam("@TYPEFORMEDOCUMENTID", formDoc.TypeFormeDocument.GetDataValue());

                        dac.ExecuteNonQuery();
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Méthode permettant de supprimer la liste des FormeDocument d'une famille tiers.
        /// </summary>
        /// <param name="id"> Id de la famille de tiers a supprimer. </param>
        /// <returns> Un métier résultat </returns>
        private static BusinessResult SupprimerFormDocumentduneFamille(Guid id)
        {
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FamilleTiersDAL)))
            {
                // Removes every document form row of the family in the domain.
                // SupprimerFamilleTiers runs this first, before the family row itself is deleted.
                using (DataAccessCommand dac = session.CreateSqlCommand("DELETE FROM GCGestCom.FamilleTiersTypeFormeDocument WHERE DomaineId = @DOMAINEID AND FamilleTiersId = @ID"))
                {
                    dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dac.SetParam("@ID", id);
                    dac.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Méthode permettant de créer une famille tiers à partir d'un Data Access Reader
        /// </summary>
        /// <param name="dataReader"> Data Access Reader </param>
        /// <returns> Une obket Famille tiers </returns>
        private static FamilleTiers CreationFamilleTiersAPartirdeReader(DataAccessReaderResult dataReader)
        {
            // Builds a FamilleTiers from the current row only; taxes and document forms are left
            // to the callers. Booleans fall back to false and amounts to 0 when GetValue uses its
            // default, except Visibilite, which defaults to true. Inutilisable is the negation of
            // Actif: Actif true gives false, and a default false gives true. Enum fields are
            // parsed from their stored identifier strings, and the Guid references are nullable.
            return new FamilleTiers()
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                Libelle = dataReader.GetStringValue("Libelle"),
                FamilleClient = dataReader.GetValue("FamilleClient", false),
                FamilleFournisseur = dataReader.GetValue("FamilleFournisseur", false),
                RistournePied = dataReader.GetValue("RemisePied", Convert.ToDecimal(0)),
                RistourneLigne = dataReader.GetValue("RemiseLigne", Convert.ToDecimal(0)),
                ModeReglement = dataReader.GetStringValue("ModeReglement"),
                CategorieTarifaire = dataReader.GetStringValue("CategorieTarifaire"),
                DelaiReglement = dataReader.GetStringValue("DelaiReglement"),
                EncoursAutorise = dataReader.GetValue("EncoursAutorise", Convert.ToDecimal(0)),
                CompteClient = dataReader.GetStringValue("CompteClient"),
                CompteFournisseur = dataReader.GetStringValue("CompteFournisseur"),
                ComptePrimeur = dataReader.GetStringValue("ComptePrimeur"),
                RadicalCpteClient = dataReader.GetStringValue("RadicalCptClient"),
                RadicalCpteFournisseur = dataReader.GetStringValue("RadicalCptFournisseur"),
                EnvoiAutoEmail = dataReader.GetValue("EnvoiAutoEmail", false),
                EstDocCompatibleEDI = dataReader.GetValue("EstDocCompatibleEDI", false),
                Visibilite = dataReader.GetValue("VisibleDansLesListes", true),
                TypeFacturation = dataReader.GetStringValue("TypeFacturationId").GetValueOfEnum<TiersCst.TypeFacturationEnum>(),
                TypeFacturationPort = dataReader.GetStringValue("TypeFacturationPortId"),
                TypeRegroupementBL = dataReader.GetStringValue("TypeRegroupementBLId"),
                TypeRegroupementCM = dataReader.GetStringValue("TypeRegroupementCMId"),
                TypeRegroupementRS = dataReader.GetStringValue("TypeRegroupementRSId"),
                TransporteurId = dataReader.GetNullableValue<Guid>("TransporteurId"),
                RepresentantId = dataReader.GetNullableValue<Guid>("RepresentantId"),
                TitreId = dataReader.GetNullableValue<Guid>("TitreId"),
                SituationTVAId = dataReader.GetStringValue("SituationTVA"),
                DepotId = dataReader.GetNullableValue<Guid>("DepotId"),
                Inutilisable = !(dataReader.GetValue("Actif", false)),
                IdentificationParDefaut = dataReader.GetStringValue("TypeIdentificationTiersId").GetValueOfEnum<TiersCst.IdentificationParDefautEnum>()
            };
        }

        /// <summary>
        /// Méthode permettant de récupérer les noms des taxes pour une famille de tiers donné.
        /// </summary>
        /// <param name="familleTiersId"> ID de la famille tiers. </param>
        /// <returns> Un résultat métier la liste des taxes d'une famille tiers donné. </returns>
        private static BusinessResult<List<string>> RecupererTaxesParFamilleTiersId(Guid familleTiersId)
        {
            // The list exists before the query, so a family without taxes returns an empty list
            // rather than null.
            BusinessResult<List<string>> listeTaxesSRBR = new BusinessResult<List<string>>();
            listeTaxesSRBR.Value = new List<string>();

            using (GCDataAccessSession session = new GCDataAccessSession(listeTaxesSRBR, typeof(FamilleTiersDAL)))
            {
                StringBuilder sqlText = new StringBuilder();

                // Single-family counterpart of ChargerFamillesTiersTaxesParTiersIds, used by
                // ChargerFamilleTiersParId.
                sqlText.Append("SELECT Taxe FROM GCGestCom.FamilleTiersTaxe ");
                sqlText.Append(" WHERE DomaineId = @DOMAINEID");
                sqlText.Append(" AND FamilleTiersId = @FAMILLETIERSID");

                using (DataAccessCommand dac = session.CreateSqlCommand(sqlText.ToString()))
                {
                    dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dac.SetParam("@FAMILLETIERSID", familleTiersId);

                    using (DataAccessReaderResult reader = dac.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Tax codes are returned in the order the database delivers them,
                            // since no ORDER BY is given.
                            listeTaxesSRBR.Value.Add(reader.GetStringValue("Taxe"));
                        }
                    }
                }

                if (listeTaxesSRBR.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeTaxesSRBR;
        }

        /// <summary>
        /// Méthode permettant de récupérer les noms des FormeDocument d'une famille de tiers donné.
        /// </summary>
        /// <param name="familleTiersId"> ID de la famille tiers. </param>
        /// <returns> Un résultat métier la liste des FormeDocument d'une famille tiers donné. </returns>
        private static BusinessResult<List<FormeDocumentTiers>> RecupererFormeDocumentsTiersParFamilleTiersId(Guid familleTiersId)
        {
            BusinessResult<List<FormeDocumentTiers>> listeFormDocumentSRBR = new BusinessResult<List<FormeDocumentTiers>>();
            // Value starts as an empty list, so the caller's IsNullOrEmpty check sees an empty
            // list rather than null whenever no row matches.
            listeFormDocumentSRBR.Value = new List<FormeDocumentTiers>();

            using (GCDataAccessSession session = new GCDataAccessSession(listeFormDocumentSRBR, typeof(FamilleTiersDAL)))
            {
                StringBuilder sqlText = new StringBuilder();

                sqlText.Append("SELECT FDT.FormePapier , FDT.NbExemplaires, FDT.FormeMail , FDT.FormeModeleMailId , FDT.TypeFormeDocumentId");
                sqlText.Append(" FROM GCGestCom.FamilleTiersTypeFormeDocument FDT ");
                // Joining FamilleTiers keeps only form rows whose family exists in the same
                // domain. An Id absent from FamilleTiers yields no forms.
                sqlText.Append(" Inner Join GCGestCom.FamilleTiers FT ON  FDT.FamilleTiersId = FT.Id AND FDT.DomaineId = FT.DomaineId");
                sqlText.Append(" WHERE FT.DomaineId = @DOMAINEID");
                sqlText.Append(" AND FT.Id = @FAMILLETIERSID");

                using (DataAccessCommand dac = session.CreateSqlCommand(sqlText.ToString()))
                {
                    dac.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dac.SetParam("@FAMILLETIERSID", familleTiersId);

                    List<FormeDocumentTiers> listeFormDoc = new List<FormeDocumentTiers>();

                    using (DataAccessReaderResult reader = dac.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            FormeDocumentTiers formeDocument = new FormeDocumentTiers();

                            formeDocument.FormPapier = reader.GetStringValue("FormePapier");
                            // The cast follows the batched loader: a short read with a default of
                            // 1, then widened to int.
                            formeDocument.NbExemplaires = (int)reader.GetValue<short>("NbExemplaires", 1);
                            formeDocument.FormMail = reader.GetStringValue("FormeMail");
                            formeDocument.FormModeleMailId = reader.GetNullableValue<Guid>("FormeModeleMailId");
                            // The conversion of TypeFormeDocumentId must stay the same as in
                            // ChargerFormesDocumentsTiersParFamillesTiersIds so that both loaders
                            // produce identical forms.
                            formeDocument.TypeFormeDocument = reader.GetStringValue("TypeFormeDocumentId").GetValueOfEnum<TiersCst.TypeFormeDocumentEnum>();
                            listeFormDoc.Add(formeDocument);
                        }

                        // The filled list replaces the empty one created at the start. If no row
                        // is read, it is simply another empty list.
                        listeFormDocumentSRBR.Value = listeFormDoc;
                    }
                }

                if (listeFormDocumentSRBR.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeFormDocumentSRBR;
        }

        /// <summary>
        /// Méthode permettant de créer une famille de tiers liste à partir d'un Data Acces Reader
        /// </summary>
        /// <param name="reader"> Le dl reader </param>
        /// <returns> Un objet FamilleTiersListe </returns>
        private static FamilleTiersListe CreationFamilleTiersListeAPartirDuReader(DataAccessReaderResult reader)
        {
            // Reads only the columns of the list query, including the upper-case ID alias selected
            // there. Here Visibilite defaults to false, whereas the full factory defaults it to
            // true. Inutilisable is again the negation of Actif, so a default false for Actif
            // marks the family unusable.
            return new FamilleTiersListe()
            {
                Id = reader.GetGuidValue("ID"),
                Code = reader.GetStringValue("Code"),
                Libelle = reader.GetStringValue("Libelle"),
                FamilleClient = reader.GetValue("FamilleClient", false),
                FamilleFournisseur = reader.GetValue("FamilleFournisseur", false),
                Inutilisable = !(reader.GetValue("Actif", false)),
                Visibilite = reader.GetValue("VisibleDansLesListes", false)
            };
        }
    }
}
