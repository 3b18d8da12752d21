/*
 * Maps a schema name and a table name to a BDDInfoTable that describes one table of the Cuverie
 * schema. It records the table's key column, business-key column, an optional master table with
 * its linking columns, and the resource messages for "referenced" and "used" data. GetBDDInfoTable
 * overrides the base factory method, so callers reach it through BDDInfoFactoryBase. It returns
 * null unless both names are non-blank and the schema equals CommonCst.SchemaBDDGC.Cuverie,
 * ignoring case. The table name then runs through three consecutive if/else-if chains using
 * ordinal, case-insensitive comparisons, and each matching branch fills only the properties it
 * names.
 */
namespace Lanlavik.GC.Cuverie.Divers.DAL
{
    using System;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;

    /// <summary>
    /// Factory des informations sur les tables pour la BDD Cuverie.
    /// </summary>
    public class BDDInfoCuverieFactory : BDDInfoFactoryBase
    {
        #region Methodes publiques

        /// <summary>
        /// Retourne l'objet BDDInfoTable qui correspond a la table de la BDD Cuverie demandee.
        /// </summary>
        /// <param name="nomSchema">Nom du schema utilise lors de recherches sur une table maitre.</param>
        /// <param name="nomTable">Nom de la table dont ont veut recuperer les infos.</param>
        /// <returns>Instance d'objet BDDInfoTable.</returns>
        public override BDDInfoTable GetBDDInfoTable(string nomSchema, string nomTable)
        {
            // Stays null when the guard below fails, so a blank or whitespace-only name, or a
            // schema that is not Cuverie, gives the caller null rather than a half-filled object.
            // For example, nomSchema "   " returns null. A schema that differs from the Cuverie
            // constant only in letter case passes the guard.
            BDDInfoTable infoTable = null;

            // On ne peut pas faire d'instanciation si le nomSchema ou le nomTable ne sont pas renseignes.
            // On teste si le nomSchema est bien celui de cette BDD.
            if ((!String.IsNullOrWhiteSpace(nomSchema)) && (!String.IsNullOrWhiteSpace(nomTable)) && nomSchema.Equals(CommonCst.SchemaBDDGC.Cuverie, StringComparison.OrdinalIgnoreCase))
            {
                // De base, on renseigne juste le nomTable et le nomSchema de la table,
                // pour renseigner les autres informations de la BDDInfoTable en fonction de la table demandee.
                infoTable = new BDDInfoTable(nomSchema, nomTable);

                // This is a standalone if, not part of the else-if chain below. After Analyse
                // matches here, the name is still tested by the chain starting at Apport and by
                // the one starting at Chaptalisation. Only the branch whose constant equals the
                // name assigns anything. Analyse is keyed on Id, and DtEchantillon is its
                // business-key column; it carries a reference message but no "used" message.
                if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Analyse, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "DtEchantillon";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Analyse;
                }

                // Starts the second chain, which covers Apport through Cepage. Because it uses
                // else-if, at most one of these branches runs per call, and the first constant
                // that equals the name wins. A name that matches none of them falls through with
                // no change.
                if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Apport, StringComparison.OrdinalIgnoreCase))
                {
                    // Apport is keyed on MvtId rather than Id, the same column Chaptalisation uses
                    // further down. Its business-key column Numero is what identifies a row in the
                    // reference message.
                    infoTable.ClePrimaire = "MvtId";
                    infoTable.CleMetierSQL = "Numero";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Apport;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Aspect, StringComparison.OrdinalIgnoreCase))
                {
                    // Aspect gets a primary key but no CleMetierSQL and no "used" message. Those
                    // properties keep whatever the BDDInfoTable constructor gives them.
                    infoTable.ClePrimaire = "Id";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Aspect;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Assemblage, StringComparison.OrdinalIgnoreCase))
                {
                    // Assemblage sets only a reference message, named AssemblageDate. It assigns
                    // no key columns and no master table, unlike the branches around it.
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.AssemblageDate;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Barrique, StringComparison.OrdinalIgnoreCase))
                {
                    // Barrique's own key ContenantId is also its foreign key to Contenant, so each
                    // Barrique row corresponds one-to-one to a Contenant row. Its readable
                    // identifier comes from the master's Code column. Example: a Barrique row with
                    // ContenantId 12 links to the Contenant row with Id 12 and is identified by
                    // that row's Code. Cuve and PileBarriques repeat this exact mapping.
                    infoTable.ClePrimaire = "ContenantId";
                    infoTable.NomTableMaitre = CommonCst.TablesGC.Cuverie.Contenant;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "ContenantId";
                    infoTable.CleMetierSQLMaitre = "Code";
                    // Barrique carries both messages: a reference message and a "used" message.
                    // That differs from pure lookup tables, which only set the "used" message.
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Barrique;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.Barrique;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Batiment, StringComparison.OrdinalIgnoreCase))
                {
                    // Batiment, CategorieMateriel, CahierCharges and Cepage follow one pattern: Id
                    // as key, a single business-key column (Code or Libelle) and only a "used"
                    // message, with no reference message.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Code";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.Batiment;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.CategorieMateriel, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.CategorieMateriel;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.CahierCharges, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.CahierCharges;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Cepage, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.Cepage;
                }

                // Starts the third chain, again as a standalone if. It holds the remaining tables
                // from Chaptalisation down to OpeDetailColla. A name already matched in the second
                // chain is still compared against every constant in this one before the method
                // returns.
                if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Chaptalisation, StringComparison.OrdinalIgnoreCase))
                {
                    // Chaptalisation, like Apport, is keyed on MvtId. It has no business-key
                    // column, so only the key and the reference message are assigned.
                    infoTable.ClePrimaire = "MvtId";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Chaptalisation;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Contenant, StringComparison.OrdinalIgnoreCase))
                {
                    // Contenant is itself the master table named by Barrique, Cuve and
                    // PileBarriques. Those tables link to its Id through ContenantId and read its
                    // Code column. It carries both the reference and the "used" message.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Code";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Contenant;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.Contenant;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Contenu, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    // Contenu uses DtCreation as its business-key column, a date column rather
                    // than a code or label, and sets both messages.
                    infoTable.CleMetierSQL = "DtCreation";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Contenu;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.Contenu;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.CouleurProduit, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.CouleurProduit;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.CourbeAnalytique, StringComparison.OrdinalIgnoreCase))
                {
                    // CourbeAnalytique declares no primary or business key of its own. It is
                    // described only through its master ProfilCourbes: ProfilCourbesId links to
                    // the master's Id and the master's Libelle column. It also borrows the
                    // ProfilCourbes reference message rather than one named after itself.
                    infoTable.NomTableMaitre = CommonCst.TablesGC.Cuverie.ProfilCourbes;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "ProfilCourbesId";
                    infoTable.CleMetierSQLMaitre = "Libelle";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.ProfilCourbes;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.CritereMesure, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.CritereMesure;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.CritereMesure;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.CritMesureProfilMesures, StringComparison.OrdinalIgnoreCase))
                {
                    // CritMesureProfilMesures mirrors CourbeAnalytique, using ProfilMesures as
                    // master. The link column is ProfilMesuresId to Id, Libelle is the master's
                    // business key, and the reference message is borrowed from ProfilMesures.
                    infoTable.NomTableMaitre = CommonCst.TablesGC.Cuverie.ProfilMesures;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "ProfilMesuresId";
                    infoTable.CleMetierSQLMaitre = "Libelle";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.ProfilMesures;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Cuve, StringComparison.OrdinalIgnoreCase))
                {
                    // Cuve repeats the Barrique mapping column for column: ContenantId as both key
                    // and link to Contenant, with the master's Code column. Only the two message
                    // resources differ.
                    infoTable.ClePrimaire = "ContenantId";
                    infoTable.NomTableMaitre = CommonCst.TablesGC.Cuverie.Contenant;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "ContenantId";
                    infoTable.CleMetierSQLMaitre = "Code";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Cuve;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.Cuve;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Degustation, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    // Degustation is keyed on Id with the date column Dt as business key. Ecart,
                    // Entretien, Fermentation, Intervention and Operation use the same Id/Dt pair.
                    infoTable.CleMetierSQL = "Dt";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Degustation;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.DegustationDegustateur, StringComparison.OrdinalIgnoreCase))
                {
                    // DegustationDegustateur uses DegustationId as both primary key and
                    // business-key column, so the identifying value is the parent key itself.
                    // EntretienColla and OpeDetailColla follow the same pattern with their own
                    // parent key columns.
                    infoTable.ClePrimaire = "DegustationId";
                    infoTable.CleMetierSQL = "DegustationId";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.DegustationDegustateur;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.DestinationSortie, StringComparison.OrdinalIgnoreCase))
                {
                    // DestinationSortie is a lookup table: Id key, Libelle business key and only a
                    // "used" message.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.DestinationSortie;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Ecart, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Dt";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Ecart;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Encepagement, StringComparison.OrdinalIgnoreCase))
                {
                    // Encepagement is the only branch that keys on its own Id while also naming a
                    // master table in the Cuverie schema and setting the "go up to master for
                    // used-data message" flag.
                    infoTable.ClePrimaire = "Id";

                    // Dans cette table on informe la table maitre que lorsque l'on aura besoin
                    // du message de la donnee utilisee de cette table, on ira le recuperer sur la table maitre
                    // On fait ça car le faut utilisé est le code de la parcelle qui est dans la table Parcelle.
                    infoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;

                    // The master is Parcelle, reached by matching this table's ParcelleId to
                    // Parcelle.Id. The Parcelle Code column is the value meant for the "used"
                    // message, per the flag set just above.
                    infoTable.NomTableMaitre = CommonCst.TablesGC.Cuverie.Parcelle;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "ParcelleId";
                    infoTable.CleMetierSQLMaitre = "Code";

                    // Of all the branches, only this one assigns NomSchema. It sets both NomSchema
                    // and NomSchemaTableMaitre to the Cuverie constant, so this master is in the
                    // same schema. The product-based branches further down instead point their
                    // master schema at GCGestCom.
                    infoTable.NomSchema = CommonCst.SchemaBDDGC.Cuverie;
                    infoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDGC.Cuverie;

                    // Encepagement carries both its own reference and "used" messages, even though
                    // the "used" message is flagged to be read on the master.
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Encepagement;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.Encepagement;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Entretien, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Dt";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Entretien;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.EntretienColla, StringComparison.OrdinalIgnoreCase))
                {
                    // EntretienColla, like DegustationDegustateur, uses its parent key EntretienId
                    // as both primary key and business-key column.
                    infoTable.ClePrimaire = "EntretienId";
                    infoTable.CleMetierSQL = "EntretienId";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.EntretienColla;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.EntretienContenu, StringComparison.OrdinalIgnoreCase) ||
                         nomTable.Equals(CommonCst.TablesGC.Cuverie.EntretienBatiment, StringComparison.OrdinalIgnoreCase) ||
                         nomTable.Equals(CommonCst.TablesGC.Cuverie.EntretienMateriel, StringComparison.OrdinalIgnoreCase) ||
                         nomTable.Equals(CommonCst.TablesGC.Cuverie.EntretienDetail, StringComparison.OrdinalIgnoreCase))
                {
                    // The four Entretien detail tables share one branch joined with ||, so any of
                    // those names gets identical settings. Each has no key of its own: it links to
                    // Entretien through EntretienId to Id, shows the master's Dt column and reuses
                    // the Entretien reference message.
                    infoTable.NomTableMaitre = CommonCst.TablesGC.Cuverie.Entretien;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "EntretienId";
                    infoTable.CleMetierSQLMaitre = "Dt";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Entretien;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.EtatVigne, StringComparison.OrdinalIgnoreCase))
                {
                    // EtatVigne is a plain lookup table: Id key, Libelle business key, "used"
                    // message only.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.EtatVigne;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Fermentation, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Dt";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Fermentation;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Figure, StringComparison.OrdinalIgnoreCase))
                {
                    // Figure sets no columns and borrows the PlanCave reference message instead of
                    // one of its own.
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.PlanCave;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.FonteSucre, StringComparison.OrdinalIgnoreCase))
                {
                    // FonteSucre, like Assemblage, sets only a date-named reference message and
                    // leaves every key property to the constructor's defaults.
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.FonteSucreDate;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.GroupeContenants, StringComparison.OrdinalIgnoreCase))
                {
                    // GroupeContenants is keyed on Id with Code as business key, carries both
                    // messages, and is the master named by GroupeContenantsMvt just below.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Code";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.GroupeContenants;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.GroupeContenants;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.GroupeContenantsMvt, StringComparison.OrdinalIgnoreCase))
                {
                    // GroupeContenantsMvt has no key of its own. It links to GroupeContenants
                    // through GroupeContenantsId to Id, shows the master's Code and reuses the
                    // GroupeContenants reference message.
                    infoTable.NomTableMaitre = CommonCst.TablesGC.Cuverie.GroupeContenants;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "GroupeContenantsId";
                    infoTable.CleMetierSQLMaitre = "Code";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.GroupeContenants;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.GroupeMesures, StringComparison.OrdinalIgnoreCase))
                {
                    // GroupeMesures and GroupeMesuresContenu both reuse the Analyse reference
                    // message. GroupeMesures is keyed on Id; GroupeMesuresContenu is keyed on
                    // GroupeMesuresId. Neither sets a business-key column.
                    infoTable.ClePrimaire = "Id";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Analyse;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.GroupeMesuresContenu, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "GroupeMesuresId";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Analyse;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.IntervColla, StringComparison.OrdinalIgnoreCase) ||
                         nomTable.Equals(CommonCst.TablesGC.Cuverie.IntervPrest, StringComparison.OrdinalIgnoreCase))
                {
                    // IntervColla and IntervPrest share this branch. Each links to Intervention
                    // through InterventionId to Id and uses the master's Dt column, with the same
                    // InterventionDate reference message as Intervention itself.
                    infoTable.NomTableMaitre = CommonCst.TablesGC.Cuverie.Intervention;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "InterventionId";
                    infoTable.CleMetierSQLMaitre = "Dt";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.InterventionDate;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Intervention, StringComparison.OrdinalIgnoreCase))
                {
                    // Intervention is keyed on Id with Dt as business key, and it is the master
                    // for the two tables in the branch above.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Dt";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.InterventionDate;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.InventaireDepart, StringComparison.OrdinalIgnoreCase))
                {
                    // InventaireDepart only gets a reference message; no key, business-key or
                    // master properties are assigned.
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.InventaireDepartDate;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.JustificationOperation, StringComparison.OrdinalIgnoreCase))
                {
                    // JustificationOperation is a lookup table with Id, Libelle and a "used"
                    // message only.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.JustificationOperation;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.LotVendange, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    // LotVendange is keyed on Id, and its business-key column is Nr.
                    infoTable.CleMetierSQL = "Nr";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.LotVendange;
                }
                else if (String.Equals(infoTable.NomTable, CommonCst.TablesGC.Cuverie.Materiel, StringComparison.OrdinalIgnoreCase))
                {
                    // Materiel is keyed on Id, uses Code as business key, and carries both the
                    // reference and the "used" message.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Code";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Materiel;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.Materiel;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Mesure, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    // Mesure sets a primary key and a reference message but no business-key
                    // column.
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Mesure;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.ModeleBarrique, StringComparison.OrdinalIgnoreCase))
                {
                    // ModeleBarrique's key ProduitId is also its foreign key to the Produit table
                    // of the GCGestCom schema, so each row lines up with one product row there. It
                    // is one of four branches, with PdtOeno, PdtEntretien and PdtAdditionnel,
                    // built on this cross-schema pattern.
                    infoTable.ClePrimaire = "ProduitId";

                    // Dans cette table on informe la table maitre que lorsque l'on aura besoin
                    // du message de la donnee utilisee de cette table, on ira le recuperer sur la table maitre
                    // On fait ça car le faut utilisé est le code du produit qui est dans la table Produit.
                    infoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;

                    // The master lives in GCGestCom rather than Cuverie, so the master schema is
                    // assigned explicitly. The master is GCGestCom's Produit table, matched on
                    // ProduitId to Id, and its Code column is the value the flagged "used" message
                    // relies on.
                    infoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDGC.GCGestCom;
                    infoTable.NomTableMaitre = CommonCst.TablesGC.GCGestCom.Produit;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "ProduitId";
                    infoTable.CleMetierSQLMaitre = "Code";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.ModeleBarrique;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.ModeleBarrique;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.ModeleCuve, StringComparison.OrdinalIgnoreCase))
                {
                    // ModeleCuve is a lookup table: Id key, Libelle business key, "used" message
                    // only.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.ModeleCuve;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.ModeleIntervColla, StringComparison.OrdinalIgnoreCase) ||
                         nomTable.Equals(CommonCst.TablesGC.Cuverie.ModeleIntervCouleur, StringComparison.OrdinalIgnoreCase) ||
                         nomTable.Equals(CommonCst.TablesGC.Cuverie.ModeleIntervPrest, StringComparison.OrdinalIgnoreCase))
                {
                    // ModeleIntervColla, ModeleIntervCouleur and ModeleIntervPrest share one
                    // branch. Each links to ModeleIntervention through ModeleInterventionId to Id,
                    // shows the master's Code and reuses the ModeleIntervention reference message.
                    infoTable.NomTableMaitre = CommonCst.TablesGC.Cuverie.ModeleIntervention;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "ModeleInterventionId";
                    infoTable.CleMetierSQLMaitre = "Code";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.ModeleIntervention;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.ModeleIntervention, StringComparison.OrdinalIgnoreCase))
                {
                    // ModeleIntervention, master of the three tables above, is keyed on Id with
                    // Code as business key and sets both messages.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Code";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.ModeleIntervention;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.ModeleIntervention;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.ModeleOperation, StringComparison.OrdinalIgnoreCase))
                {
                    // ModeleOperation is keyed on Id, has no business-key column, and borrows the
                    // ModeleIntervention reference message.
                    infoTable.ClePrimaire = "Id";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.ModeleIntervention;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.MvtDetail, StringComparison.OrdinalIgnoreCase))
                {
                    // MvtDetail and MvtDetailContenu both take the MouvementDate reference message
                    // only. MvtDetailRemplissage below takes the Remplissage message instead.
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.MouvementDate;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.MvtDetailContenu, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.MouvementDate;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.MvtDetailRemplissage, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Remplissage;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Operation, StringComparison.OrdinalIgnoreCase))
                {
                    // Operation is keyed on Id with Dt as business key, and it is the master of
                    // OperationColla below.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Dt";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Operation;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.OperationColla, StringComparison.OrdinalIgnoreCase))
                {
                    // OperationColla has no key of its own. It links to Operation through
                    // OperationId to Id, uses the master's Dt column and shares the Operation
                    // reference message.
                    infoTable.NomTableMaitre = CommonCst.TablesGC.Cuverie.Operation;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "OperationId";
                    infoTable.CleMetierSQLMaitre = "Dt";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Operation;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.OrigineBois, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.OrigineBois;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Parcelle, StringComparison.OrdinalIgnoreCase))
                {
                    // Parcelle is keyed on Id with Code as business key. Its Code is the column
                    // Encepagement reads through its ParcelleId link.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Code";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.Parcelle;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.PdtOeno, StringComparison.OrdinalIgnoreCase))
                {
                    // PdtOeno repeats the ModeleBarrique mapping: ProduitId as key and link to
                    // GCGestCom Produit, the master Code column and the flag to read the "used"
                    // message on the master. Only the two messages are its own.
                    infoTable.ClePrimaire = "ProduitId";

                    // Dans cette table on informe la table maitre que lorsque l'on aura besoin
                    // du message de la donnee utilisee de cette table, on ira le recuperer sur la table maitre
                    // On fait ça car le faut utilisé est le code du produit qui est dans la table Produit.
                    infoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;

                    infoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDGC.GCGestCom;
                    infoTable.NomTableMaitre = CommonCst.TablesGC.GCGestCom.Produit;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "ProduitId";
                    infoTable.CleMetierSQLMaitre = "Code";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.PdtOeno;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.PdtOeno;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.PdtEntretien, StringComparison.OrdinalIgnoreCase))
                {
                    // PdtEntretien uses the same cross-schema product mapping. Its messages come
                    // from the ProduitEntretien resources, whose names differ from the table's
                    // name.
                    infoTable.ClePrimaire = "ProduitId";

                    // Dans cette table on informe la table maitre que lorsque l'on aura besoin
                    // du message de la donnee utilisee de cette table, on ira le recuperer sur la table maitre
                    // On fait ça car le faut utilisé est le code du produit qui est dans la table Produit.
                    infoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;

                    infoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDGC.GCGestCom;
                    infoTable.NomTableMaitre = CommonCst.TablesGC.GCGestCom.Produit;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "ProduitId";
                    infoTable.CleMetierSQLMaitre = "Code";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.ProduitEntretien;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.ProduitEntretien;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.PdtAdditionnel, StringComparison.OrdinalIgnoreCase))
                {
                    // PdtAdditionnel is the last product-based branch, with the same columns and
                    // flag. Its messages come from the ProduitAdditionnel resources.
                    infoTable.ClePrimaire = "ProduitId";

                    // Dans cette table on informe la table maitre que lorsque l'on aura besoin
                    // du message de la donnee utilisee de cette table, on ira le recuperer sur la table maitre
                    // On fait ça car le faut utilisé est le code du produit qui est dans la table Produit.
                    infoTable.RemonterSurTableMaitrePourMessageDonneeUtilisee = true;

                    infoTable.NomSchemaTableMaitre = CommonCst.SchemaBDDGC.GCGestCom;
                    infoTable.NomTableMaitre = CommonCst.TablesGC.GCGestCom.Produit;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "ProduitId";
                    infoTable.CleMetierSQLMaitre = "Code";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.ProduitAdditionnel;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.ProduitAdditionnel;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Perte, StringComparison.OrdinalIgnoreCase))
                {
                    // Perte gets only the PerteDate reference message.
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.PerteDate;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.PileBarriques, StringComparison.OrdinalIgnoreCase))
                {
                    // PileBarriques is the third table mapped like Barrique and Cuve: ContenantId
                    // serves as both its key and its link to Contenant, and the master's Code
                    // identifies the row.
                    infoTable.ClePrimaire = "ContenantId";
                    infoTable.NomTableMaitre = CommonCst.TablesGC.Cuverie.Contenant;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "ContenantId";
                    infoTable.CleMetierSQLMaitre = "Code";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.PileBarriques;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.PileBarriques;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.PlanCave, StringComparison.OrdinalIgnoreCase))
                {
                    // PlanCave is keyed on Id with Libelle as business key and sets both messages.
                    // Its reference message is also the one Figure uses.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.PlanCave;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.PlanCave;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Produit, StringComparison.OrdinalIgnoreCase))
                {
                    // This is the Cuverie schema's own Produit table, separate from the GCGestCom
                    // Produit used as master by the product-based branches. It is keyed on Id with
                    // Libelle as business key.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Produit;
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.Produit;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.PdtCahierCharges, StringComparison.OrdinalIgnoreCase))
                {
                    // PdtCahierCharges names the Cuverie Produit constant as its master and leaves
                    // NomSchemaTableMaitre unassigned. It links through ProduitId to Id and reads
                    // the master's Code column.
                    infoTable.NomTableMaitre = CommonCst.TablesGC.Cuverie.Produit;
                    infoTable.ClePrimaireMaitre = "Id";
                    infoTable.CleEtrangereVersMaitre = "ProduitId";
                    infoTable.CleMetierSQLMaitre = "Code";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.PdtCahierCharges;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.ProfilMesures, StringComparison.OrdinalIgnoreCase))
                {
                    // ProfilMesures is keyed on Id with Libelle and a "used" message. It is the
                    // master for CritMesureProfilMesures.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.ProfilMesures;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.ProfilCourbes, StringComparison.OrdinalIgnoreCase))
                {
                    // ProfilCourbes is keyed on Id with Libelle and a "used" message. It is the
                    // master for CourbeAnalytique.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.ProfilCourbes;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.QualiteVendange, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.QualiteVendange;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Remplissage, StringComparison.OrdinalIgnoreCase))
                {
                    // Remplissage sets only its reference message, the same one
                    // MvtDetailRemplissage uses.
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.Remplissage;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Sortie, StringComparison.OrdinalIgnoreCase))
                {
                    // Sortie only gets the SortieDate reference message.
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.SortieDate;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Stade, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.Stade;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.StadeContenuMvt, StringComparison.OrdinalIgnoreCase))
                {
                    // StadeContenuMvt uses Id as both primary key and business-key column, so the
                    // identifying value in its reference message is the row key itself.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Id";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.StadeContenuMvt;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Transfert, StringComparison.OrdinalIgnoreCase))
                {
                    // Transfert, like Sortie and Perte, only gets a date-named reference message.
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.TransfertDate;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.TypeBois, StringComparison.OrdinalIgnoreCase))
                {
                    // From TypeBois through ValeurZoneLibre, every branch applies the same
                    // lookup-table mapping: Id key, Libelle business key and only a "used" message
                    // named after the table.
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.TypeBois;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.TypeChauffe, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.TypeChauffe;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.TypeCuve, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.TypeCuve;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.TypeEcart, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.TypeEcart;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.TypeEntretien, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.TypeEntretien;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.TypeFroid, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.TypeFroid;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.TypeGrain, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.TypeGrain;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.TypeJus, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.TypeJus;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.TypeOperation, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.TypeOperation;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.TypeRemplissage, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.TypeRemplissage;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.TypeVendange, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.TypeVendange;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.Unite, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.Unite;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.UniteMesure, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.UniteMesure;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.UniteUtilPdtOeno, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.UniteUtilPdtOeno;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.ValeurZoneLibre, StringComparison.OrdinalIgnoreCase))
                {
                    infoTable.ClePrimaire = "Id";
                    infoTable.CleMetierSQL = "Libelle";
                    infoTable.MessageDonneeUtilisee = BusinessErrorResCuverie.MessageDonneeUtilisee.ValeurZoneLibre;
                }
                else if (nomTable.Equals(CommonCst.TablesGC.Cuverie.OpeDetailColla, StringComparison.OrdinalIgnoreCase))
                {
                    // OpeDetailColla is the last branch. It uses its parent key OpeDetailId as
                    // both primary key and business-key column, as DegustationDegustateur and
                    // EntretienColla do.
                    infoTable.ClePrimaire = "OpeDetailId";
                    infoTable.CleMetierSQL = "OpeDetailId";
                    infoTable.MessageDonneeReference = BusinessErrorResCuverie.MessageDonneeReference.OpeDetailColla;
                }
            }

            // Returns null only when the guard failed. Otherwise it returns an instance built from
            // the caller's two names and filled by the branches that matched, or left with only
            // those names when no branch matched.
            return infoTable;
        }

        #endregion Methodes publiques
    }
}
