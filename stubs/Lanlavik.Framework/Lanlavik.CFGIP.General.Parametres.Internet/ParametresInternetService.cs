// Stands in for the maker's platform (Lanlavik.CFGIP.General.Parametres.Internet): the internet settings service, as the
// GC's first administrator creation uses it: it gives a user the sending mail settings (messaging parameter) that he sends
// his mails with. The link is written with parameters in the caller's session, in a table chosen by the stand-in (no file
// shows it): CFGIP.UtilisateurParametreMail (DomaineId, UtilisateurId, ParametreMailId), once per user and parameter.
using System;
using System.ServiceModel;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.CFGIP.General.Parametres.Internet
{
    [ServiceContract]
    public partial interface IParametresInternetService
    {
        [OperationContract]
        BusinessResult UtilisateurParametreMailAjouterPourUtilisateur(Guid parametreMailId, Guid utilisateurId);
    }

    public partial class ParametresInternetService : IParametresInternetService
    {
        /// <summary>Gives the user the mail settings (nothing is added when he has them already).</summary>
        public BusinessResult UtilisateurParametreMailAjouterPourUtilisateur(Guid parametreMailId, Guid utilisateurId)
        {
            var resultat = new BusinessResult();
            AnnuaireSql.Executer(resultat,
                "IF NOT EXISTS (SELECT 1 FROM CFGIP.UtilisateurParametreMail WHERE DomaineId = @DOMAINEID AND UtilisateurId = @UTILISATEURID AND ParametreMailId = @PARAMETREMAILID) " +
                "INSERT INTO CFGIP.UtilisateurParametreMail(DomaineId, UtilisateurId, ParametreMailId) VALUES (@DOMAINEID, @UTILISATEURID, @PARAMETREMAILID)",
                "UTILISATEURID", utilisateurId, "PARAMETREMAILID", parametreMailId);
            return resultat;
        }
    }
}
