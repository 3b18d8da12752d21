using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.SqlClient.Extension;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.GRC.DAL;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Divers.DAL
{
    /// <summary>
    /// Classe d'analyse des références de la table spécifique Périod GRCFoireSalon.
    /// </summary>
    public class BDDAnalyseurTablePeriodeGRCFoireSalon : BDDAnalyseurTableGC
    {
        #region "Constructeurs"

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="infoTable"> Information sur la table. </param>
        public BDDAnalyseurTablePeriodeGRCFoireSalon(BDDInfoTable infoTable)
            : base(infoTable)
        { }

        #endregion

        #region GestionReference

        /// <summary>
        /// Construit le message de contrainte/référence.
        /// </summary>
        /// <param name="connectBDD">Instance de connection à la BDD.</param>
        /// <param name="cmdContrainte">Commande à utiliser pour vérifier la contrainte/référence.</param>
        /// <param name="gestionErreurs">Paramétre dans lequelle sont renseigné les messages d'erreurs applicatifs.</param>
        /// <param name="idMessageContrainte">OUT - Identifiant du message de contrainte/référence.</param>
        /// <param name="parametres">OUT - Paramètres transmise au message.</param>
        /// <param name="nbOccurrences">OUT - Nombre de références trouvé par la requête.</param>
        /// <returns>Renvoi Vrai si la reference est interdite, Faux sinon.</returns>
        protected override bool ConstruireMessageReference(ConnectBase connectBDD, SqlCommand cmdContrainte, BusinessResult gestionErreurs, out string idMessageContrainte,
                                                           out List<string> parametres, out int nbOccurrences)
        {
            idMessageContrainte = string.Empty;
            nbOccurrences = 0;
            parametres = null;
            Guid periodeId = Guid.Empty;
            string codeAc = string.Empty;

            // Récupération de l'identifiant de la période
            using (var reader = cmdContrainte.ExecuteReader())
            {
                if (reader.Read())
                {
                    periodeId = LectureEtConversionDonnees.LitDataReader(reader, "GRCActionCommercialePeriodeId", Guid.Empty);

                    if (reader.NextResult() && reader.Read())
                    {
                        nbOccurrences = LectureEtConversionDonnees.LitDataReader(reader, "NbOccurrences", 0);
                    }
                }
            }

            // With no period id the reference is treated as absent and deletion is allowed.
            if (!GuidHelper.IsNullOrEmpty(periodeId))
            {
                idMessageContrainte = _InfoTable.MessageDonneeReference;
                parametres = new List<string>();

                var requeteCodeAc = " SELECT AC.Code FROM GCGestCom.GRCActionCommerciale AC " +
                                      "INNER JOIN GCGestCom.GRCActionCommercialePeriode PERIODE ON AC.Id=PERIODE.GRCActionCommercialeId AND AC.DomaineId=PERIODE.DomaineId " +
                                      "WHERE PERIODE.DomaineId=@DOMAINEID AND PERIODE.Id=@PERIODEID";

                codeAc = ObtenirCodeActionCommerciale(connectBDD, gestionErreurs, periodeId, requeteCodeAc);

                // A blank or whitespace code leaves parametres empty and returns false even if
                // occurrences were counted.
                if (!codeAc.IsNullOrEmptyWithTrim())
                {
                    parametres.Add(codeAc);

                    // The single message parameter is the commercial action code; the reference
                    // blocks deletion only when at least one occurrence exists.
                    return (nbOccurrences > 0);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string when the period has no commercial action row in the current
        /// domain.
        /// </summary>
        private static string ObtenirCodeActionCommerciale(ConnectBase connectBDD, BusinessResult gestionErreurs, Guid periodeId, string requete)
        {
            string codeActionCommerciale = string.Empty;

            // Chargement du code
            using (var session = new GCDataAccessSession(connectBDD, gestionErreurs, typeof(ActionCommercialeDAL)))
            using (var cmd = session.CreateSqlCommand(requete))
            {
                cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                cmd.SetParam("PERIODEID", periodeId);

                using (var drr = cmd.ExecuteReader())
                {
                    if (drr.Read())
                    {
                        codeActionCommerciale = drr.GetStringValue("Code");
                    }
                }

                if (gestionErreurs.IsSuccess)
                    session.Complete();
            }

            return codeActionCommerciale;
        }

        #endregion
    }
}
