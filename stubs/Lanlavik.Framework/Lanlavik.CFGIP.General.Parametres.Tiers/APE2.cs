// Stands in for the maker's platform (Lanlavik.CFGIP.General.Parametres.Tiers): the activity codes (APE, the code that a
// company's description stores as CodeApe2, with its label), read by the third parties' settings service from
// CFGIP.VueAPE2 (Id, Libelle: chosen, no file shows that view), and the client data provider's read of one of them
// (the invoicing company screen shows its label), plus the read of one title with its result given apart.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    [DataContract]
    public partial class APE2
    {
        /// <summary>The activity code.</summary>
        [DataMember] public string Id { get; set; }
        [DataMember] public string Libelle { get; set; }
    }

    public partial interface IParametresTiersService
    {
        [OperationContract]
        APE2 LireAPE2(APE2 ape2, out BusinessResult businessResult);
    }

    public partial class ParametresTiersService
    {
        /// <summary>The activity code of the given code (null when none has it).</summary>
        public APE2 LireAPE2(APE2 ape2, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            APE2 resultat = null;
            using (DataAccessSession session = new DataAccessSession(businessResult))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand("SELECT Id, Libelle FROM CFGIP.VueAPE2 WHERE Id = @Id"))
                {
                    commande.SetParam("@Id", ape2.Id);
                    using (DataAccessReaderResult lecteur = commande.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            resultat = new APE2 { Id = lecteur.GetStringValue("Id"), Libelle = lecteur.GetStringValue("Libelle") };
                        }
                    }
                }
                session.Complete();
            }
            return resultat;
        }
    }

    public partial class ParametresTiersBusinessDataProvider
    {
        /// <summary>The activity code of the given code, read from the service.</summary>
        public APE2 LireAPE2(APE2 ape2, out BusinessResult businessResult)
        {
            return ServiceProviderHelper<IParametresTiersService>.Instance.LireAPE2(ape2, out businessResult);
        }

        /// <summary>The title of the given id or code (as LireTitre(Titre)), its result given apart.</summary>
        public Titre LireTitre(Titre titre, out BusinessResult businessResult)
        {
            BusinessResult<Titre> resultat = LireTitre(titre);
            businessResult = resultat;
            return resultat.Value;
        }
    }
}
