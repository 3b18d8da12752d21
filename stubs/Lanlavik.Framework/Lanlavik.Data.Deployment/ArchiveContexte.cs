// Stand-in for the maker's framework (Lanlavik.Data.Deployment.ConfigDeployment, LayerDescription;
// Lanlavik.ServiceModel.ServiceContextBase.UserId; Lanlavik.CFGIP.General.Tiers.Utilisateurs.UtilisateursService.LireUtilisateur):
// the running application's name and version (those of the program that started: its assembly), the user of the current call
// (the calls carry none here: null) and a user of the domain read by id from CFGIP.Utilisateur.
using System;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Data.Deployment
{
    public partial class ApplicationInformations
    {
        public string ApplicationName { get; set; }
        public string Version { get; set; }
    }

    public static partial class ConfigDeployment
    {
        public static ApplicationInformations ApplicationInformations
        {
            get
            {
                AssemblyName nom = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
                return new ApplicationInformations { ApplicationName = nom.Name, Version = nom.Version.ToString(3) };
            }
        }
    }

    public static partial class LayerDescription
    {
        /// <summary>The revision of the running program (the fourth number of its assembly's version).</summary>
        public static int RevisionNumberForCurrentLayer
        {
            get { return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.Revision; }
        }
    }
}

namespace Lanlavik.ServiceModel
{
    public partial class ServiceContextBase
    {
        /// <summary>The calls carry no user here.</summary>
        public string UserId
        {
            get { return null; }
        }
    }
}

namespace Lanlavik.CFGIP.General.Tiers.Utilisateurs
{
    public partial class UtilisateursService
    {
        // no file shows the login's column; chosen
        private const string Requete = "SELECT Id, Login FROM CFGIP.Utilisateur WHERE DomaineId = @DomId AND Id = @Id";

        /// <summary>The user of that id (null when none), with its identification.</summary>
        public BusinessResult<Utilisateur> LireUtilisateur(Guid utilisateurId, ContenuUtilisateur contenu)
        {
            var resultat = new BusinessResult<Utilisateur>();
            using (var session = new DataAccessSession(resultat))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(Requete))
                {
                    command.SetParam("@DomId", ServiceContext.Current.DomainId);
                    command.SetParam("@Id", utilisateurId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            resultat.Value = new Utilisateur
                            {
                                Id = reader.GetGuidValue("Id"),
                                Identification = new Identification { Login = reader.GetStringValue("Login") },
                            };
                        }
                    }
                }
                session.Complete();
            }
            return resultat;
        }
    }
}
