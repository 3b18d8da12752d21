// Stands in for the maker's platform (Lanlavik.CFGIP.General.Parametres.Tiers): the legal categories of companies (the
// INSEE code that a company's description stores as CategorieJuridique, with its short label), read by the third
// parties' settings service from CFGIP.VueCategorieJuridique (Id, CodeInsee, LibelleCourt: chosen, no file shows that
// view), and the client data provider's read of them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    [DataContract]
    public partial class CategorieJuridique
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string CodeInsee { get; set; }
        [DataMember] public string LibelleCourt { get; set; }
    }

    public partial interface IParametresTiersService
    {
        [OperationContract]
        List<CategorieJuridique> LireListeCategorieJuridique(out BusinessResult businessResult);
    }

    public partial class ParametresTiersService
    {
        /// <summary>The legal categories, by INSEE code.</summary>
        public List<CategorieJuridique> LireListeCategorieJuridique(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            var categories = new List<CategorieJuridique>();
            using (DataAccessSession session = new DataAccessSession(businessResult))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand("SELECT Id, CodeInsee, LibelleCourt FROM CFGIP.VueCategorieJuridique ORDER BY CodeInsee"))
                using (DataAccessReaderResult lecteur = commande.ExecuteReader())
                {
                    while (lecteur.Read())
                    {
                        categories.Add(new CategorieJuridique { Id = lecteur.GetGuidValue("Id"), CodeInsee = lecteur.GetStringValue("CodeInsee"), LibelleCourt = lecteur.GetStringValue("LibelleCourt") });
                    }
                }
                session.Complete();
            }
            return categories;
        }
    }

    public partial class ParametresTiersBusinessDataProvider
    {
        /// <summary>The legal categories, read from the service on each call.</summary>
        public BusinessResult<List<CategorieJuridique>> LireListeCategorieJuridique()
        {
            BusinessResult br;
            var resultat = new BusinessResult<List<CategorieJuridique>>();
            resultat.Value = ServiceProviderHelper<IParametresTiersService>.Instance.LireListeCategorieJuridique(out br);
            resultat.Merge(br);
            return resultat;
        }
    }
}
