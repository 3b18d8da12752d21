using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Filtre pour les correspondances produits connecteur
    /// </summary>
    [DataContractAttribute()]
    public class FiltreCorrespondanceProduitConnecteur
    {
        #region Property
        /// <summary>
        /// Code du filtre
        /// </summary>
        [DataMemberAttribute()]
        public string CodeFiltre { get; set; }

        /// <summary>
        /// Identifeiant du connecteur
        /// </summary>
        [DataMemberAttribute()]
        public Guid ConnecteurId { get; set; }

        /// <summary>
        /// Liste des identifiants de produit
        /// </summary>
        [DataMemberAttribute()]
        public List<Guid> ListeProduitId
        {
            // The getter hands out the live list, so callers add or remove product ids in place
            // rather than assigning a new list.
            get { return _listeProduitId; }
            // The setter is private so only the data contract serializer can replace the list,
            // which it does when it reads this member from a message.
            private set { _listeProduitId = value; }
        }
        /// <summary>
        /// Field initializers do not run when DataContractSerializer builds the object, so a
        /// received filter whose message omits this member keeps a null list. Locally created
        /// filters start with an empty list.
        /// </summary>
        private List<Guid> _listeProduitId = new List<Guid>();

        /// <summary>
        /// Sélection des produits à filtrer
        /// </summary>
        [DataMemberAttribute()]
        public TypeSelectionEnvoiConnecteurEnum TypeSelectionArticle { get; set; }

        /// <summary>
        /// Inclure les produits non définis dans le filtre produits par connecteur
        /// </summary>
        [DataMemberAttribute()]
        public bool InclureNonDefinies { get; set; }

        #endregion
    }
}
