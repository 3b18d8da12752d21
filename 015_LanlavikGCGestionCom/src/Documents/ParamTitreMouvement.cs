using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Paramètres de recherche de TitresMouvements associés à l'expédition
    /// </summary>
    public class ParamTitreMouvement
    {
        /// <summary>
        /// Liste des Identifiants de documents
        /// </summary>
        public List<Guid> ListeTitreMvtId { get; set; }

        /// <summary>
        /// si true, appelé depuis l'expédition
        /// </summary>
        public bool EstAppeleDepuisExpedition { get; set; }


        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="listeTitreMvtId">Liste des titre à rechercher</param>
        /// <param name="estAppeleDepuisExpedition">indique si le recherche est faite depuis l'expédition</param>
        public ParamTitreMouvement(List<Guid> listeTitreMvtId, bool estAppeleDepuisExpedition)
        {
            // The list is stored as given, not copied, so later changes by the caller show here; a
            // null list is kept as null.
            ListeTitreMvtId = listeTitreMvtId;
            // Marks that the search comes from shipping.
            EstAppeleDepuisExpedition = estAppeleDepuisExpedition;
        }
    }
}
