using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>Contrat du service des droits et taxes de douane (listes des écrans de paramétrage).</summary>
    [ServiceContract]
    public partial interface IDroitsTaxesService
    {
        [OperationContract]
        List<DroitsTaxesDouaneListe> ChargerListeDroitsTaxesDouaneListe(out BusinessResult businessResult);

        [OperationContract]
        List<CategPdtImposable> ChargerListeCategPdtImposable(out BusinessResult businessResult);

        [OperationContract]
        List<DroitsTaxesDouaneBase> ChargerListeDroitsTaxesDouaneBase(out BusinessResult businessResult);

        [OperationContract]
        List<DroitsTaxesDouaneType> ChargerListeTypeDroitTaxe(out BusinessResult businessResult);
    }

    /// <summary>
    /// Service des droits et taxes de douane du domaine (GCComptaMat.DroitTaxeDouane) et de leurs listes de référence.
    /// No file shows the reference tables' names and columns; chosen: GCComptaMat.CategPdtImposable, DroitTaxeDouaneType,
    /// DroitTaxeDouaneBase (Id, ResourceId, libellé lu en français comme les couleurs), DroitTaxeDouane.CategPdtImposableId/DroitsTaxesDouaneTypeId.
    /// </summary>
    public partial class DroitsTaxesService : ServiceBase, IDroitsTaxesService
    {
        private static readonly string[] ColonnesReference = { "Id", "Libelle" };

        /// <summary>Les droits et taxes du domaine, avec les libellés de leur catégorie et de leur type.</summary>
        public List<DroitsTaxesDouaneListe> ChargerListeDroitsTaxesDouaneListe(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return Lire<DroitsTaxesDouaneListe>(businessResult, "SELECT D.Id, IW.GetResourceString(C.ResourceId, 'FR', 'FR') AS CategorieLibelle,"
                + " IW.GetResourceString(T.ResourceId, 'FR', 'FR') AS TypeDroitLibelle FROM GCComptaMat.DroitTaxeDouane D"
                + " INNER JOIN GCComptaMat.CategPdtImposable C ON C.Id = D.CategPdtImposableId"
                + " INNER JOIN GCComptaMat.DroitTaxeDouaneType T ON T.Id = D.DroitsTaxesDouaneTypeId WHERE D.DomaineId = @DOMAINEID",
                new[] { "Id", "CategorieLibelle", "TypeDroitLibelle" });
        }

        public List<CategPdtImposable> ChargerListeCategPdtImposable(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return LireReference<CategPdtImposable>(businessResult, "GCComptaMat.CategPdtImposable");
        }

        public List<DroitsTaxesDouaneBase> ChargerListeDroitsTaxesDouaneBase(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return LireReference<DroitsTaxesDouaneBase>(businessResult, "GCComptaMat.DroitTaxeDouaneBase");
        }

        public List<DroitsTaxesDouaneType> ChargerListeTypeDroitTaxe(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return LireReference<DroitsTaxesDouaneType>(businessResult, "GCComptaMat.DroitTaxeDouaneType");
        }

        private static List<T> LireReference<T>(BusinessResult businessResult, string table) where T : new()
        {
            return Lire<T>(businessResult, "SELECT Id, IW.GetResourceString(ResourceId, 'FR', 'FR') AS Libelle FROM " + table, ColonnesReference);
        }

        private static List<T> Lire<T>(BusinessResult businessResult, string sql, string[] colonnes) where T : new()
        {
            var liste = new List<T>();
            using (var session = new GCDataAccessSession(businessResult, typeof(DroitsTaxesService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    if (sql.Contains("@DOMAINEID"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    }
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(ComptaMatLectureEcriture.Lire<T>(lecteur, colonnes));
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return liste;
        }
    }
}
