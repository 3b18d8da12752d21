#region Usings

using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe Services de gestion des TaxeGazole
    /// </summary>
    public class TaxeGazoleService : ServiceBase, ITaxeGazoleService
    {
        #region Méthodes

        #region Charger les tiers

        /// <summary>
        /// Méthode permettant de charger la liste des taxes pour un transporteur
        /// </summary>
        /// <param name="transporteurId">Id du transporteur</param>
        /// <param name="anneeCourante">Année du transporteur</param>
        /// <returns>Liste des taxes des transporteurs</returns>
        public List<TaxeGazole> ChargerListeTaxeGazole(Guid transporteurId, DateTime anneeCourante, out BusinessResult br)
        {
            // Plain pass-through to the DAL; br comes from the DAL and is not inspected here.
            return TaxeGazoleDAL.ChargerListeTaxeGazole(transporteurId, anneeCourante, out br);
        }

        /// <summary>
        /// Méthode permettant de charger toutes les taxes pour une liste de transporteur
        /// </summary>
        /// <param name="listeTransporteurId">Liste des Id des tiers</param>
        /// <returns>Liste des taxes des transporteurs</returns>
        public List<TaxeGazole> ChargerListeToutesTaxesGazoles(List<Guid> listeTransporteurId, out BusinessResult br)
        {
            return TaxeGazoleDAL.ChargerListeToutesTaxesGazoles(listeTransporteurId, out br);
        }

        #endregion

        /// <summary>
        /// Méthode permettant d'enregistrer la liste des taxes des tiers
        /// </summary>
        /// <param name="listeTaxe">Liste de taxe à mettre a jour</param>
        /// <returns>L'opération est-elle réussie</returns>
        public BusinessResult EnregistrerListeTaxeGazole(List<TaxeGazole> listeTaxe)
        {
            // No session is opened at this level, so any transaction handling across the list is
            // the DAL's.
            return TaxeGazoleDAL.EnregistrerListeTaxeGazole(listeTaxe);
        }

        /// <summary>
        /// Méthode permettant de vérifier si une taxe existe pour au moins 1 tiers
        /// </summary>
        /// <returns>Existe-t-il au moins une taxe</returns>
        public BusinessResult<bool> ExisteTaxeGazole()
        {
            return TaxeGazoleDAL.ExisteTaxeGazole();
        }

        /// <summary>
        /// Supprimer toutes les taxes du transporteur passé
        /// </summary>
        /// <param name="transporteurId">Identifiant du transporteur</param>
        /// <returns>Résultat metier</returns>
        public static BusinessResult SupprimerToutesTaxesGazole(Guid transporteurId)
        {
            // Static, so callers can purge a carrier's taxes without an instance; it deletes every
            // entry for that carrier regardless of year.
            return TaxeGazoleDAL.SupprimerTouteTaxeGazole(transporteurId);
        }

        #endregion
    }
}
