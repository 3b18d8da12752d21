using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Interventions;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Règles de transformation des en-têtes de mouvements.
    /// </summary>
    public static class EnteteMvtTransformation
    {
        /// <summary>
        /// Vers en entête de mouvement liste.
        /// </summary>
        /// <param name="intervention">Intervention.</param>
        /// <returns>En-tête de mouvement liste.</returns>
        public static EnteteMvtListe InterventionVersEnEnteteMvtListe(Intervention intervention)
        {
            if (intervention == null)
            {
                throw new ArgumentNullException("intervention");
            }

            // Only the intervention's id, date, number and observations are carried over; the
            // origin application is always set to GC_GC.
            return new EnteteMvtListe
            {
                Id = intervention.Id,
                AppliOrigineSaisie = ERPApplicationEnum.GC,
                Dt = intervention.Dt,
                NrPiece = intervention.Nr,
                Libelle = intervention.Observations
            };
        }

        /// <summary>
        /// Vers en-tête de mouvement liste.
        /// </summary>
        /// <param name="enteteMvt">En tête de mouvement.</param>
        /// <param name="libelle">Libellé.</param>
        /// <param name="id">Id.</param>
        /// <returns>En-tête de mouvement liste.</returns>
        public static EnteteMvtListe EnteteMvtVersEnteteMvtListe(IEnteteMvt enteteMvt, string libelle, Guid id)
        {
            // Unlike the intervention overload, the origin application is left unset here, and the
            // id and label come from the caller.
            if (enteteMvt == null)
            {
                throw new ArgumentNullException("enteteMvt");
            }

            // Maps date and piece number from the header; the id and label are supplied separately
            // because IEnteteMvt does not provide them here.
            return new EnteteMvtListe
            {
                Dt = enteteMvt.Dt,
                Id = id,
                NrPiece = enteteMvt.NrPiece,
                Libelle = libelle
            };
        }
    }
}
