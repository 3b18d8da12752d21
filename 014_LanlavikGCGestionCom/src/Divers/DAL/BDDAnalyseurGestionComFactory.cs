/*
 * Chooses a table-specific analyser for each schema and table pair, and builds the reference
 * message for rows that link a depot to a company. The factory checks the schema name first and
 * then the table name. For other GCGestCom tables it falls back to the generic GC analyser, and
 * for unknown tables or schemas it returns null. The DepotSociete analyser reads the company and
 * depot ids from the constraint command's first result set and an occurrence count from its
 * second. It then fetches both codes as message parameters.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Divers.DAL
{
    public class BDDAnalyseurGestionComFactory : BDDAnalyseurFactoryBase
    {
        public override BDDAnalyseurTableBase GetBDDAnalyseurTable(BDDInfoTable infoTable)
        {
            // ContactTiers maps to the same analyser under both GCGestCom and CFGIP.
            if (infoTable.NomSchema == "GCGestCom")
            {
                if (infoTable.NomTable == "DepotSociete")
                {
                    return new BDDAnalyseurTableDepotSociete(infoTable);
                }
                else if (infoTable.NomTable == "ContactTiers")
                {
                    return new BDDAnalyseurTableContactTiers(infoTable);
                }
                else if (infoTable.NomTable == TablesGC.GCGestCom.AdresseLivraison)
                {
                    return new BDDAnalyseurTableAdresseLivraison(infoTable);
                }
                else if (infoTable.NomTable == TablesGC.GCGestCom.PeriodeGRCFoireSalon)
                {
                    return new BDDAnalyseurTablePeriodeGRCFoireSalon(infoTable);
                }
                else
                {
                    // Any other GCGestCom table gets the generic analyser, so this schema never
                    // yields null.
                    return new BDDAnalyseurTableGC(infoTable);
                }
            }
            else if (infoTable.NomSchema == "CFGIP")
            {
                if (infoTable.NomTable == "ContactTiers")
                {
                    return new BDDAnalyseurTableContactTiers(infoTable);
                }
                // In CFGIP only ContactTiers is analysed, and every other table gives null, which
                // callers must handle.
                return null;
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Classe d'analyse de la table DepotSociete (on supprime une relation DepotSociete)
    /// </summary>
    public class BDDAnalyseurTableDepotSociete : BDDAnalyseurTableGC
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="infoTable"></param>
        public BDDAnalyseurTableDepotSociete(BDDInfoTable infoTable)
            : base(infoTable)
        {
        }

        /// <summary>
        /// Construit le message de la référence
        /// </summary>
        /// <param name="connectBDD">Connexion</param>
        /// <param name="cmdContrainte">Commande</param>
        /// <param name="gestionErreurs">Gestion d'erreurs</param>
        /// <param name="idMessageContrainte">out : Id de message</param>
        /// <param name="parametres">out : Paramètres</param>
        /// <param name="nbOccurrences">out : Nombre d'occurrences s'il y en a</param>
        /// <returns>Vrai si c'est une référence</returns>
        protected override bool ConstruireMessageReference(ConnectBase connectBDD, SqlCommand cmdContrainte, BusinessResult gestionErreurs, out string idMessageContrainte, out List<string> parametres, out int nbOccurrences)
        {
            // The out values are assigned up front so that every path, including a reader with no
            // row, leaves them defined.
            idMessageContrainte = "";
            nbOccurrences = 0;
            parametres = null;
            Guid societeId = Guid.Empty;
            Guid depotId = Guid.Empty;

            using (SqlDataReader dr = cmdContrainte.ExecuteReader())
            {
                if (dr.Read())
                {
                    societeId = LectureEtConversionDonnees.LitDataReader(dr, "SocieteId", Guid.Empty);
                    depotId = LectureEtConversionDonnees.LitDataReader(dr, "DepotId", Guid.Empty);
                    // The count comes from a second result set. If that set is absent or empty,
                    // nbOccurrences stays 0 and the method returns false even when both ids were
                    // read.
                    if (dr.NextResult() && dr.Read())
                    {
                        nbOccurrences = LectureEtConversionDonnees.LitDataReader(dr, "NbOccurrences", 0);
                    }
                }
            }

            // Both ids are required. If either is missing or read as Guid.Empty, the result is
            // false with an empty message id and null parametres.
            if (societeId != Guid.Empty && depotId != Guid.Empty)
            {
                idMessageContrainte = this._InfoTable.MessageDonneeReference;
                parametres = new List<string>();

                // Depot code is added first and company code second, so the message placeholders
                // must follow that order.
                using (SqlCommand cmdCodeDepot = connectBDD.CreateSqlCommand(@" SELECT Code FROM GCGestCom.Depot WHERE DomaineId=@DOMAINEID AND Id=@DEPOTID"))
                {
                    cmdCodeDepot.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = GCService.RenvoyerDomaine();
                    cmdCodeDepot.Parameters.Add(new SqlParameter("@DEPOTID", System.Data.SqlDbType.UniqueIdentifier)).Value = depotId;
                    // If no depot matches, ExecuteScalar gives null and a null entry is added to
                    // the list.
                    parametres.Add((string)cmdCodeDepot.ExecuteScalar());
                }

                using (SqlCommand cmdCodeSociete = connectBDD.CreateSqlCommand(@" SELECT Code FROM CFGIP.VueDossier WHERE DomaineId=@DOMAINEID AND EntrepriseTiersId=@SOCIETEID"))
                {
                    cmdCodeSociete.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = GCService.RenvoyerDomaine();
                    cmdCodeSociete.Parameters.Add(ParametresSQLCommun.Societe.SocieteId).Value = societeId;
                    parametres.Add((string)cmdCodeSociete.ExecuteScalar());
                }
                // The message id and both codes are filled even when the count is zero, and only
                // the return value depends on it. For example, ids found with a count of 3 return
                // true, and with a count of 0 return false.
                return (nbOccurrences > 0);
            }
            else
            {
                return false;
            }
        }
    }
}
