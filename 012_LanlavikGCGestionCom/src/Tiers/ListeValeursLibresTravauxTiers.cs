using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Liste des valeurs des zones libres des tiers
    /// </summary>
    [DataContract]
    public class ListeValeursLibresTravauxTiers
    {
        /// <summary>
        /// Valeur des zones libres travaux tiers.
        /// </summary>
        private List<ValeurZoneLibreTravauxTiers> _valeurZoneLibreTravaux = new List<ValeurZoneLibreTravauxTiers>();
        /// <summary>
        /// The list is created with the object, so a new instance holds an empty list and never
        /// null until a message replaces it.
        /// </summary>
        [DataMember]
        public List<ValeurZoneLibreTravauxTiers> ValeurZoneLibreTravaux
        {
            // The caller gets the stored list, not a copy.
            get
            {
                return _valeurZoneLibreTravaux;
            }
            // Only the serializer or this class can replace the list.
            private set
            {
                _valeurZoneLibreTravaux = value;
            }
        }

        /// <summary>
        /// Identifiant "outils" interne de la liste (utilisé par exemple avec le bouton "Traitement de la ligne courante"), non exposé.
        /// </summary>
        [DataMember, Key]
        public Guid IdFictifOutils { get; private set; } = Guid.NewGuid();
    }
}
