// Stand-in for the maker's CFGIP directory services of the customer and supplier roles (Lanlavik.CFGIP.General.Tiers.ClientService,
// FournisseurService): they write a third party's role (CFGIP.Client / CFGIP.Fournisseur: TiersId, Code, VisibleDansLesListes) and its
// accounts (CFGIP.ClientCompte: ClientTiersId / CFGIP.FournisseurCompte: FournisseurTiersId, NumeroCompte), the tables and columns the
// GC's SQL reads, in the caller's data-access session with parameters. The accounts are the list given, or the single account.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.CFGIP.General.Tiers
{
    internal static class RoleTiersSql
    {
        internal static BusinessResult Enregistrer(string role, Guid tiersId, string code, bool visible, List<string> comptes, string compte)
        {
            BusinessResult result = new BusinessResult();
            using (DataAccessSession session = new DataAccessSession(result))
            {
                AnnuaireSql.Executer(result, "IF EXISTS (SELECT 1 FROM CFGIP." + role + " WHERE DomaineId = @DOMAINEID AND TiersId = @ID) "
                    + "UPDATE CFGIP." + role + " SET Code = @CODE, VisibleDansLesListes = @VISIBLE WHERE DomaineId = @DOMAINEID AND TiersId = @ID "
                    + "ELSE INSERT INTO CFGIP." + role + "(DomaineId, TiersId, Code, VisibleDansLesListes) VALUES (@DOMAINEID, @ID, @CODE, @VISIBLE); "
                    + "DELETE FROM CFGIP." + role + "Compte WHERE DomaineId = @DOMAINEID AND " + role + "TiersId = @ID",
                    "ID", tiersId, "CODE", code, "VISIBLE", visible);
                foreach (string numero in comptes ?? (compte == null ? new List<string>() : new List<string> { compte }))
                {
                    AnnuaireSql.Executer(result, "INSERT INTO CFGIP." + role + "Compte(DomaineId, " + role + "TiersId, NumeroCompte) VALUES (@DOMAINEID, @ID, @NUMERO)",
                        "ID", tiersId, "NUMERO", numero);
                }
                session.Complete();
            }
            return result;
        }

        internal static BusinessResult Supprimer(string role, Guid tiersId)
        {
            BusinessResult result = new BusinessResult();
            AnnuaireSql.Executer(result, "DELETE FROM CFGIP." + role + "Compte WHERE DomaineId = @DOMAINEID AND " + role + "TiersId = @ID; "
                + "DELETE FROM CFGIP." + role + " WHERE DomaineId = @DOMAINEID AND TiersId = @ID", "ID", tiersId);
            return result;
        }
    }

    public partial class ClientService
    {
        /// <summary>Records the customer role of the third party with its accounts (replacing those stored).</summary>
        public BusinessResult EnregistreClient(ClientCFGIP client)
        {
            return RoleTiersSql.Enregistrer("Client", client.TiersId, client.Code, client.VisibleDansLesListes, client.ListeNumeroCompte, client.NumeroCompte);
        }

        /// <summary>Removes the customer role of the third party and its accounts.</summary>
        public BusinessResult SupprimeClient(Guid tiersId)
        {
            return RoleTiersSql.Supprimer("Client", tiersId);
        }
    }

    public partial class FournisseurService
    {
        /// <summary>Records the supplier role of the third party with its accounts (replacing those stored).</summary>
        public BusinessResult EnregistreFournisseur(FournisseurCFGIP fournisseur)
        {
            return RoleTiersSql.Enregistrer("Fournisseur", fournisseur.TiersId, fournisseur.Code, fournisseur.VisibleDansLesListes, fournisseur.ListeNumeroCompte, fournisseur.NumeroCompte);
        }

        /// <summary>Removes the supplier role of the third party and its accounts.</summary>
        public BusinessResult SupprimerFournisseur(Guid tiersId)
        {
            return RoleTiersSql.Supprimer("Fournisseur", tiersId);
        }
    }
}
