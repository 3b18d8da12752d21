using System;
using System.Collections.Generic;
using Lanlavik.Data.Linq;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Nomenclature;
using Lanlavik.GC.ComptaMat.Parametre;
using GC.ComptaMat.Rules;
using GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRecolte
{
    /// <summary>
    /// cette classe garde en mémoire les vins sans moûts
    /// </summary>
    class RecolteVCIManager
    {
        private DateTime? DtDebutCampagne { get; set; }
        /// <summary>
        /// The outer key is the company id and the inner key is the depot id, with one VCI harvest
        /// per pair.
        /// </summary>
        private Dictionary<Guid, Dictionary<Guid, Recolte>> _vciARepartirParDepot = new Dictionary<Guid, Dictionary<Guid, Recolte>>();
        private Dictionary<Guid, Dictionary<Guid, Recolte>> VciARepartirParDepot
        {
            get { return _vciARepartirParDepot; }
        }

        /// <summary>
        /// Donne la collection de recolte par dépôt pour la societe
        /// </summary>
        /// <param name="societeId"></param>
        /// <returns></returns>
        private Dictionary<Guid, Recolte> DonnerDicoPourSociete(Guid societeId)
        {
            Dictionary<Guid, Recolte> result;
            // Returns null when the company has no entry yet. Callers rely on this to create the
            // inner dictionary.
            VciARepartirParDepot.TryGetValue(societeId, out result);
            return result;
        }

        /// <summary>
        /// Donne le VCI correspondant au dépôt en fonction des données récoltes enregistrer dans l'instance
        /// </summary>
        /// <param name="depotId"></param>
        /// <param name="dicoDepot"></param>
        /// <returns></returns>
        private static Recolte DonnerRecoltePourDepot(Guid depotId, Dictionary<Guid, Recolte> dicoDepot)
        {
            Recolte result = null;
            if (dicoDepot != null)
            {
                dicoDepot.TryGetValue(depotId, out result);
            }
            return result;
        }

        /// <summary>
        /// The campaign date is also reset, so the next call adopts whatever date it is given
        /// without clearing again.
        /// </summary>
        internal void Clear()
        {
            VciARepartirParDepot.Clear();
            DtDebutCampagne = null;
        }

        /// <summary>
        /// Ajoute un vin sans moût(ou vci) à un dépot. A la date dtDebutCampagne
        /// </summary>
        /// <param name="depotId"></param>
        /// <param name="societeId"></param>
        /// <param name="recolteVCI"></param>
        /// <param name="dtDebutCampagne"></param>
        public void Ajouter(Guid depotId, Guid societeId, Recolte recolteVCI, DateTime dtDebutCampagne)
        {
            // This runs first, so a different campaign date wipes every stored entry before the
            // new one is added.
            VerifierCampagne(dtDebutCampagne);
            Dictionary<Guid, Recolte> dicoDepotRecolte = DonnerDicoPourSociete(societeId);
            if (dicoDepotRecolte == null)
            {
                dicoDepotRecolte = new Dictionary<Guid, Recolte>();
                VciARepartirParDepot.Add(societeId, dicoDepotRecolte);
            }
            if (dicoDepotRecolte.ContainsKey(depotId))
            {
                // Within a campaign, only one VCI can be stored per company and depot. Adding a
                // second one throws instead of overwriting the first.
                throw new NotSupportedException("Erreur technique - tentative d'ajout d'un VCI déjà existant");
            }
            dicoDepotRecolte.Add(depotId, recolteVCI);
        }

        /// <summary>
        /// Donne le VCI à répartir en fonction du dépot, la société de la campagne et de la date d'ouverture de cette campagne
        /// </summary>
        /// <param name="depotId"></param>
        /// <param name="societeId"></param>
        /// <param name="dtDebutCampagne"></param>
        /// <returns></returns>
        public Recolte DonnerVCIARepartir(Guid depotId, Guid societeId, DateTime dtDebutCampagne)
        {
            // Even a read can clear the store, if the date differs from the one already held. In
            // that case it returns null.
            VerifierCampagne(dtDebutCampagne);
            Dictionary<Guid, Recolte> dicoDepot = DonnerDicoPourSociete(societeId);
            return DonnerRecoltePourDepot(depotId, dicoDepot);
        }

        /// <summary>
        /// Vide la collection si la date de début de campagne a changé
        /// </summary>
        /// <param name="dtDebutCampagne"></param>
        private void VerifierCampagne(DateTime dtDebutCampagne)
        {
            if (DtDebutCampagne != null)
            {
                // The comparison is exact, including the time of day, so the same day with a
                // different time still counts as a new campaign.
                if (dtDebutCampagne.CompareTo(DtDebutCampagne.Value) != 0)
                {
                    Clear();
                }
            }
            DtDebutCampagne = dtDebutCampagne;
        }
    }
}
