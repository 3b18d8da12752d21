using System.Data.Common;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    /// <summary>
    /// Requêtes d'administration communes aux DAL du GC (written from its callers)
    /// </summary>
    public static partial class AdministrationBDD
    {
        /// <summary>
        /// Vrai si la requête (qui filtre sur le paramètre et sur @DOMAINEID, le domaine courant) renvoie une ligne
        /// </summary>
        public static bool ExisterElementDansTable<T>(T valeur, DbParameter parametre, string requete, BusinessResult gestionErreurs)
        {
            bool existe = false;
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(AdministrationBDD)))
            using (DataAccessCommand command = session.CreateSqlCommand(requete))
            {
                command.SetParam(parametre.ParameterName, valeur);
                command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                using (DataAccessReaderResult reader = command.ExecuteReader())
                {
                    existe = reader.Read();
                }
                session.Complete();
            }
            return existe;
        }
    }
}
