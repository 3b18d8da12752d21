using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Tiers.DAL;

namespace Lanlavik.GC.GestionCom.Divers.DAL
{
    /// <summary>
    /// Classe d'analyse des références de la table spécifique ContactTiers.
    /// </summary>
    public class BDDAnalyseurTableContactTiers : BDDAnalyseurTableGC
    {
        #region "Constructeurs"

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="infoTable"> Information sur la table. </param>
        public BDDAnalyseurTableContactTiers(BDDInfoTable infoTable)
            : base(infoTable)
        { }

        #endregion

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
            idMessageContrainte = "";
            nbOccurrences = 0;
            parametres = null;
            Guid personnePhysiqueTiersId = Guid.Empty;
            Guid tiersId = Guid.Empty;

            //Récupération des identifiants du contact et du tiers
            using (var reader = cmdContrainte.ExecuteReader())
            {
                if (reader.Read())
                {
                    personnePhysiqueTiersId = LectureEtConversionDonnees.LitDataReader(reader, "PersonnePhysiqueTiersId", Guid.Empty);
                    tiersId = LectureEtConversionDonnees.LitDataReader(reader, "TiersId", Guid.Empty);
                    if (reader.NextResult() && reader.Read())
                    {
                        nbOccurrences = LectureEtConversionDonnees.LitDataReader(reader, "NbOccurrences", 0);
                    }
                }
            }

            // Both ids are required; if either is missing no message is built and deletion is not
            // blocked.
            if (personnePhysiqueTiersId != Guid.Empty &&
                tiersId != Guid.Empty)
            {
                idMessageContrainte = _InfoTable.MessageDonneeReference;
                parametres = new List<string>();
                // The name shown comes from the latest description of the person, matched on both
                // its id and its date.
                using (SqlCommand cmd = connectBDD.CreateSqlCommand(" SELECT ppd.NomUsage " +
                    " FROM CFGIP.PersonnePhysique pp " +
                    " INNER JOIN CFGIP.PersonnePhysiqueDescription ppd" +
                    " ON ppd.PersonnePhysiqueTiersId=pp.DerniereDescriptionPersonnePhysiqueTiersId AND ppd.ADate=pp.DerniereDescriptionADate" +
                    " WHERE pp.DomaineId=@DOMAINEID AND pp.TiersId=@TIERSID"))
                {
                    cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = GCService.RenvoyerDomaine();
                    cmd.Parameters.Add(ParametresSQLTiers.Tiers.TiersId).Value = personnePhysiqueTiersId;
                    // Parameters are, in order, the contact's usage name then the tiers code; a
                    // missing row makes ExecuteScalar return null, so a null string is added.
                    parametres.Add(cmd.ExecuteScalar() as string);
                }

                using (SqlCommand cmd = connectBDD.CreateSqlCommand(" SELECT CodeTiers FROM CFGIP.Tiers WHERE DomaineId=@DOMAINEID AND Id=@TIERSID"))
                {
                    cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = GCService.RenvoyerDomaine();
                    cmd.Parameters.Add(ParametresSQLTiers.Tiers.TiersId).Value = tiersId;
                    parametres.Add((string)cmd.ExecuteScalar());
                }

                // The message is filled even with zero occurrences, but only a positive count
                // forbids the deletion.
                return (nbOccurrences > 0);
            }
            return false;
        }
    }
}
