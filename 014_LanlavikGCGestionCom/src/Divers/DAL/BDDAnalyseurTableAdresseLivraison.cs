/*
 * Analyses references to an AdresseLivraison row for the reference-check framework. From the
 * constraint command it reads the address id, then a reference count from a second result set. It
 * looks up the code of the tiers that owns the address, first among clients and then among
 * suppliers, and fills the message parameters with a type label and that code. It reports a
 * forbidden reference only when an owner code was found and the count is positive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.SqlClient.Extension;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.Progiciel.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Divers.DAL
{
    /// <summary>
    /// Classe d'analyse des références de la table spécifique AdresseLivraison.
    /// </summary>
    public class BDDAnalyseurTableAdresseLivraison : BDDAnalyseurTableGC
    {
        #region "Constructeurs"

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="infoTable"> Information sur la table. </param>
        public BDDAnalyseurTableAdresseLivraison(BDDInfoTable infoTable)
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
            // All out values are assigned before any work, so every return path leaves them set.
            // parametres stays null when no address id is read.
            idMessageContrainte = string.Empty;
            nbOccurrences = 0;
            parametres = null;
            Guid adresseId = Guid.Empty;
            string codeTiers = string.Empty;

            // Récupération de l'identifiant de l'adresse
            using (var reader = cmdContrainte.ExecuteReader())
            {
                if (reader.Read())
                {
                    // The constraint command must return AdresseId in its first result set and
                    // NbOccurrences in the next. The count is read only when the first set had a
                    // row, and otherwise stays 0.
                    adresseId = LectureEtConversionDonnees.LitDataReader(reader, "AdresseId", Guid.Empty);

                    if (reader.NextResult() && reader.Read())
                    {
                        nbOccurrences = LectureEtConversionDonnees.LitDataReader(reader, "NbOccurrences", 0);
                    }
                }
            }

            if (!GuidHelper.IsNullOrEmpty(adresseId))
            {
                // The message id and the parameter list are set as soon as an address id exists.
                // If neither lookup finds a code, the method still returns false with the message
                // id set and an empty list.
                idMessageContrainte = _InfoTable.MessageDonneeReference;
                parametres = new List<string>();

                // Resolves the address to a client code via ClientAdresseLivraison, Client and
                // CFGIP.VueClient, all joined on the domain.
                var requeteCodeTiersClient = new StringBuilder();

                requeteCodeTiersClient.Append("SELECT CLICFGIP.Code ");
                requeteCodeTiersClient.Append("FROM GCGestCom.ClientAdresseLivraison CAL ");
                requeteCodeTiersClient.Append("INNER JOIN GCGestCom.Client CLIGESTCOM ");
                requeteCodeTiersClient.Append("ON CAL.DomaineId = CLIGESTCOM.DomaineId ");
                requeteCodeTiersClient.Append("AND CAL.ClientId = CLIGESTCOM.Id ");
                requeteCodeTiersClient.Append("INNER JOIN CFGIP.VueClient CLICFGIP ");
                requeteCodeTiersClient.Append("ON CLICFGIP.DomaineId = CLIGESTCOM.DomaineId ");
                requeteCodeTiersClient.Append("AND CLICFGIP.TiersId = CLIGESTCOM.Id ");
                requeteCodeTiersClient.Append("WHERE CAL.DomaineId = @DOMAINEID ");
                requeteCodeTiersClient.Append("AND CAL.AdresseLivraisonId = @ADRESSELIVRAISONID ");

                // Both lookups go through the same helper, so each query must declare exactly
                // @DOMAINEID and @ADRESSELIVRAISONID.
                codeTiers = ObtenirCodeTiers(connectBDD, gestionErreurs, adresseId, requeteCodeTiersClient);

                // A code that is empty or whitespace counts as no client owner, so the supplier
                // lookup is tried next.
                if (!string.IsNullOrWhiteSpace(codeTiers))
                {
                    // Parameters are added as type label first, then code; the message relies on
                    // that order.
                    parametres.Add(ApplicationResources.Instance.GetString("ReferenceResources.GCGestCom.TypeTiers.CLI"));
                    parametres.Add(codeTiers);

                    // The result depends only on the count: an address owned by a client with 0
                    // occurrences returns false, even though the message id and parameters are
                    // filled.
                    return (nbOccurrences > 0);
                }

                // Runs only when no client code was found, so a client owner takes precedence over
                // a supplier one.
                var requeteCodeTiersFournisseur = new StringBuilder();

                requeteCodeTiersFournisseur.Append("SELECT FOURCFGIP.Code ");
                requeteCodeTiersFournisseur.Append("FROM GCGestCom.FournisseurAdresseLivraison FAL ");
                requeteCodeTiersFournisseur.Append("INNER JOIN GCGestCom.Fournisseur FOURGESTCOM ");
                requeteCodeTiersFournisseur.Append("ON FAL.FournisseurId = FOURGESTCOM.Id ");
                requeteCodeTiersFournisseur.Append("AND FAL.DomaineId = FOURGESTCOM.DomaineId ");
                requeteCodeTiersFournisseur.Append("INNER JOIN CFGIP.VueFournisseur FOURCFGIP ");
                requeteCodeTiersFournisseur.Append("ON FOURCFGIP.DomaineId = FOURGESTCOM.DomaineId ");
                requeteCodeTiersFournisseur.Append("AND FOURCFGIP.TiersId = FOURGESTCOM.Id ");
                requeteCodeTiersFournisseur.Append("WHERE FAL.DomaineId = @DOMAINEID ");
                requeteCodeTiersFournisseur.Append("AND FAL.AdresseLivraisonId = @ADRESSELIVRAISONID ");

                codeTiers = ObtenirCodeTiers(connectBDD, gestionErreurs, adresseId, requeteCodeTiersFournisseur);

                if (!string.IsNullOrWhiteSpace(codeTiers))
                {
                    parametres.Add(ApplicationResources.Instance.GetString("ReferenceResources.GCGestCom.TypeTiers.FOUR"));
                    parametres.Add(codeTiers);

                    return (nbOccurrences > 0);
                }
            }
            // Reached when no address id was read or neither lookup returned a code.
            return false;
        }

        /// <summary>
        /// Opens its own session on the caller's connection, reporting into gestionErreurs, and
        /// returns the Code of the first row, or an empty string when no row matches. The session
        /// is completed only if gestionErreurs still reports success.
        /// </summary>
        private static string ObtenirCodeTiers(ConnectBase connectBDD, BusinessResult gestionErreurs, Guid adresseId, StringBuilder requete)
        {
            string codeTiers = string.Empty;

            // Chargement du code
            using (var session = new GCDataAccessSession(connectBDD, gestionErreurs, typeof(AdresseLivraisonDAL)))
            using (var cmd = session.CreateSqlCommand(requete.ToString()))
            {
                cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                cmd.SetParam("ADRESSELIVRAISONID", adresseId);

                using (var drr = cmd.ExecuteReader())
                {
                    if (drr.Read())
                    {
                        codeTiers = drr.GetStringValue("Code");
                    }
                }

                if (gestionErreurs.IsSuccess)
                    session.Complete();
            }

            return codeTiers;
        }

        #endregion
    }
}
