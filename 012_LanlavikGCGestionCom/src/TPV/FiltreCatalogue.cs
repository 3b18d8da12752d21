/*
 * Describes one catalogue filter for a site: the notion it filters on, its label and the values it
 * can take, held as ValeurFiltreCatalogue items in a list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class FiltreCatalogue
    {
        #region Membres

        /// <summary>
        /// Instances made with new start with an empty list. The setter is private, so outside code
        /// adds values to this list rather than replacing it.
        /// </summary>
        private List<ValeurFiltreCatalogue> _listeValeursPossibles = new List<ValeurFiltreCatalogue>();

        #endregion

        #region Properties

        /// <summary>
        /// TypeFiltre and SiteId are the two properties of this class marked Key.
        /// </summary>
        [Key()]
        [DataMember()]
        public ProduitCst.CompoCodeNotion TypeFiltre { get; set; }

        [Key()]
        [DataMember()]
        public Guid SiteId { get; set; }

        [DataMember()]
        public string Libelle { get; set; }

        [DataMember()]
        public List<ValeurFiltreCatalogue> ListeValeursPossibles
        {
            get { return _listeValeursPossibles; }
            private set { _listeValeursPossibles = value; }
        }

        #endregion

    }
}
