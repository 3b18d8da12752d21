namespace Lanlavik.GC.GestionCom.Stock
{
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.TPV;

    /// <summary>
    /// Permet de gérer les cuvées
    /// </summary>
    public class CuveeService : ServiceModel.ServiceBase, ICuveeService
    {
        /// <summary>
        /// Permet de retourner la liste des Cuvees.
        /// </summary>
        /// <param name="gestionErreurs">Le gestionnaire des erreurs</param>
        /// <returns>La liste des Cuvees</returns>
        public List<Cuvee> ChargerListeCuvee(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            return DAL.CuveeDAL.ChargerListeCuvee(gestionErreurs);
        }

        /// <summary>
        /// Permet de retourner la liste des notions de Cuvees.
        /// </summary>
        /// <param name="gestionErreurs">Le gestionnaire des erreurs</param>
        /// <returns>La liste des Cuvees</returns>
        public List<NotionCuvee> ChargerListeNotionCuvee(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            return DAL.CuveeDAL.ChargerListeNotionCuvee(gestionErreurs);
        }

        /// <summary>
        /// Permet de récupérer le paramétrage de la notion Cuvee.
        /// </summary>
        /// <param name="gestionErreurs">Le gestionnaire des erreurs.</param>
        /// <returns>le paramétrage de la notion Cuvee.</returns>
        public NotionCuvee ChargerNotionCuveeParam(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            return DAL.CuveeDAL.ChargerNotionCuveeParam(gestionErreurs);
        }

        /// <summary>
        /// Permet d'inserer, modifier ou supprimer des cuvée.
        /// </summary>
        /// <param name="cuveeModifiee">Les cuvées à modifier.</param>
        /// <param name="cuveeAjoutee">Les cuvées à ajouter.</param>
        /// <param name="cuveeSupprimee">Les cuvées à supprimer.</param>
        /// <param name="gestionErreurs">Le gestionnaire des erreurs.</param>
        public void Sauver(IList<Cuvee> cuveeModifiee, IList<Cuvee> cuveeAjoutee, IList<Cuvee> cuveeSupprimee, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(CuveeService)))
            {
                ParamGenCaisseService paramGenCaisseService = new ParamGenCaisseService();
                // Links to cash-register composition codes are removed before the batches, so no
                // remaining link points at a deleted batch; an empty deletion list is passed as an
                // empty id list.
                gestionErreurs.Merge(paramGenCaisseService.SupprimerTPVCompositionCodeParListeIds(cuveeSupprimee.Select(cuvee => cuvee.Id).ToList()));

                if (gestionErreurs.IsSuccess)
                {
                    // Modified, added and deleted batches are saved together and committed only if
                    // both steps succeed.
                    DAL.CuveeDAL.Sauver(cuveeModifiee, cuveeAjoutee, cuveeSupprimee, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Retourne la notion cuvee generique
        /// </summary>
        /// <returns>retourne la notion de cuvee generique</returns>
        public string GetNotionCuveeResGenerique()
        {
            BusinessResult gestionErreur = new BusinessResult();
            NotionCuvee blnnotioncuv = DAL.CuveeDAL.ChargerNotionCuveeParam(gestionErreur);
            StockCst.NotionCuveeCode notion = default(StockCst.NotionCuveeCode);
            if (!gestionErreur.HasViolations())
            {
                // An unparsable or missing setting returns an empty label instead of an error.
                if (blnnotioncuv != null && EnumHelper.Parse(blnnotioncuv.Id, ref notion))
                {
                    switch (notion)
                    {
                        case StockCst.NotionCuveeCode.Mouvement_stock:
                        case StockCst.NotionCuveeCode.Destion_lab:
                        case StockCst.NotionCuveeCode.Vente_tpv:
                        case StockCst.NotionCuveeCode.Devis_command:
                        case StockCst.NotionCuveeCode.Declara_viti:
                            return blnnotioncuv.Libelle;
                        default:
                            return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                // On a load error the error text is returned in place of the label, so callers
                // cannot tell the two apart by type.
                return gestionErreur.ToString();
            }
        }
    }
}
