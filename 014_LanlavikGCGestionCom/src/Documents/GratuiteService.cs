using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Classe de services de gestion des gratuites
    /// </summary>
    public class GratuiteService : ServiceBase, IGratuiteService
    {
        /// <summary>
        /// Récupérer la liste des gratuites dans une société
        /// </summary>
        /// <returns>Liste des gratuites</returns>
        public BusinessResult<IEnumerable<Gratuite>> ChargerListe()
        {
            return GratuiteDAL.ChargerListe();
        }

        /// <summary>
        /// Sauvegarde la liste des gratuites d'une société sélectionnée
        /// </summary>
        /// <param name="listeASauvegarder">Liste des gratuites a sauvegarder</param>
        /// <param name="listeIdGratuiteASupprimer">Liste des ids de gratuites a supprimer</param>
        public BusinessResult SauverListe(List<Gratuite> listeASauvegarder, List<Guid> listeIdGratuiteASupprimer)
        {
            BusinessResult br = new BusinessResult();

            // Save and delete run in one session; without Complete the whole batch is not
            // committed.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GratuiteService)))
            {
                if (listeASauvegarder.IsNotNullOrEmpty())
                {
                    br.Merge(GratuiteDAL.SauverListe(listeASauvegarder));
                }

                // Deletion runs only if the save succeeded, and either list may be null or empty.
                if (br.IsSuccess && listeIdGratuiteASupprimer.IsNotNullOrEmpty())
                {
                    br.Merge(SupprimerListe(listeIdGratuiteASupprimer));
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Méthode permettant de supprimer plusieurs gratuites en même temps
        /// </summary>
        /// <param name="listeIdGratuiteASupprimer">Liste des ids de gratuites a supprimer</param>
        private static BusinessResult SupprimerListe(List<Guid> listeIdGratuiteASupprimer)
        {
            Requires.NotNull(listeIdGratuiteASupprimer, "listeIdGratuiteASupprimer");

            BusinessResult br = new BusinessResult();

            // This nested session joins the caller's work; a failed deletion leaves it incomplete
            // so nothing is committed.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GratuiteService)))
            {
                foreach (Guid idGratuite in listeIdGratuiteASupprimer)
                {
                    br.Merge(GratuiteDAL.SupprimerGratuiteParId(idGratuite));
                    // Stop at the first failed deletion.
                    if (!br.IsSuccess)
                    {
                        break;
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }
    }
}
