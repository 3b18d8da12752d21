// Stands in for the maker's internet settings service (Lanlavik.CFGIP.General.Parametres.Internet): the mail settings
// (messaging parameter) of the signed-in user, read from the link that UtilisateurParametreMailAjouterPourUtilisateur
// writes (CFGIP.UtilisateurParametreMail), with parameters. The signed-in user is the one the caller's connection context
// knows (ClientContext.Current.AuthenticatedUser); the calls carry no user, so where nobody is signed in in the process that
// runs the service (the server start) no setting is found and the value is Guid.Empty, as for a user without one.
using System;
using System.ServiceModel;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.CFGIP.General.Parametres.Internet
{
    public partial interface IParametresInternetService
    {
        [OperationContract]
        BusinessResult<Guid> LireParametrageMailPourUtilisateur();
    }

    public partial class ParametresInternetService
    {
        /// <summary>The id of the signed-in user's mail settings (Guid.Empty when he has none, or nobody is signed in).</summary>
        public BusinessResult<Guid> LireParametrageMailPourUtilisateur()
        {
            var resultat = new BusinessResult<Guid> { Value = Guid.Empty };
            AuthenticatedUser utilisateur = ClientContext.Current.AuthenticatedUser;
            if (utilisateur == null || utilisateur.Id == Guid.Empty)
            {
                return resultat;
            }

            using (DataAccessSession session = new DataAccessSession(resultat))
            using (DataAccessCommand commande = AnnuaireSql.Commande(session,
                "SELECT TOP 1 ParametreMailId FROM CFGIP.UtilisateurParametreMail WHERE DomaineId = @DOMAINEID AND UtilisateurId = @UTILISATEURID",
                "UTILISATEURID", utilisateur.Id))
            {
                object valeur = commande.ExecuteScalar().CommandResult;
                if (valeur != null && valeur != DBNull.Value)
                {
                    resultat.Value = (Guid)valeur;
                }
                session.Complete();
            }
            return resultat;
        }
    }
}
