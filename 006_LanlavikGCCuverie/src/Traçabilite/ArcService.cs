using System;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    /// <summary>
    /// Classe gérant les arcs de traçabilité au travers de la base de données
    /// </summary>
    public class ArcService : ServiceBase, IArcService
    {
        #region Méthodes de service pour les arcs

        /// <summary>
        /// méthode de service qui ajoute un arc depuis un mouvement existant ,on envoi une erreur si cet arc est déjà en base
        /// </summary>
        /// <param name="arc">l'arc à ajouter, liant un contenu origine et un contenu destination par un mouvement</param>
        /// <param name="br">le résultat d'une opération</param>
        public void AjouterArc(Arc arc, out BusinessResult br)
        {
            br = new BusinessResult();
            // The DAL reports through br, including the error when the arc already exists.
            ArcDAL.AjouterArc(arc, br);
        }

        /// <summary>
        /// méthode de service qui modifie un arc existant depuis un mouvement existant, ou l'ajoute s'il n'est pas encore en base
        /// </summary>
        /// <param name="arc">l'arc à sauvegarder, liant un contenu origine et un contenu destination par un mouvement</param>
        /// <param name="br">le résultat d'une opération</param>
        public void SauverArc(Arc arc, out BusinessResult br)
        {
            // ModifierArc returns false without an error when no row matched; only that case falls
            // through to an insert.
            br = new BusinessResult();
            //si l'arc n'a pas put être modifié qu'il est en base c'est qu'il n'y existe pas encore et dans ce cas pas d'erreur simplement pas modifié
            //il s'agit juste de réaliser un save
            if (!ArcDAL.ModifierArc(arc, br) && br.IsSuccess)
            {
                //donc dans ce cas on l'ajoute en base
                ArcDAL.AjouterArc(arc, br);
            }
        }

        /// <summary>
        /// méthode de service qui supprime les arcs du contenu origine au moyen du mouvement
        /// </summary>
        /// <param name="mvtId">le mouvement dont on veut supprimer les arcs</param>
        /// <param name="br">le résultat d'une opération</param>
        public void SupprimerArcsParMouvementId(Guid mvtId, out BusinessResult br)
        {
            br = new BusinessResult();
            // Removes every arc linked to this movement, not a single arc.
            ArcDAL.SupprimerArcsParMouvementId(mvtId, br);
        }

        /// <summary>
        /// méthode de service qui supprime les arcs du remplissages des lots de vendanges
        /// </summary>
        /// <param name="contenuRemplissageId">le contenu à modifier pour les arcs</param>
        /// <param name="br">le résultat d'une opération</param>
        public void SupprimerArcsRemplissageLotsVendangesParContenuRemplissageId(Guid contenuRemplissageId, out BusinessResult br)
        {
            br = new BusinessResult();
            ArcDAL.SupprimerArcsRemplissageLotsVendangesParContenuRemplissageId(contenuRemplissageId, br);
        }

        /// <summary>
        /// méthode de service qui récupère l'id du contenu père par son arc lié à son mouvement par le contenu fils
        /// </summary>
        /// <param name="contenuId">le contenu fils</param>
        /// <returns>l'id du contenu père</returns>
        public BusinessResult<Guid> ChargerContenuIdPereDeTypeMvtPourContenuId(Guid contenuId)
        {
            // Errors come back inside the returned result rather than through an out parameter.
            return ArcDAL.ChargerContenuIdPereDeTypeMvtPourContenuId(contenuId);
        }
        #endregion
    }
}
