/*
 * Represents a till by its Guid Key and its site, with its synchronisation state and the list of
 * its TPVJourneeCaisse days.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class TPVCaisse
    {
        #region Properties

        [Key()]
        [DataMember()]
        public Guid Id { get; set; }

        [DataMember()]
        public Guid SiteId { get; set; }

        [DataMember()]
        public List<TPVJourneeCaisse> ListeJourneeCaisse
        {
            get { return _listeJourneeCaisse; }
            private set { _listeJourneeCaisse = value; }
        }

        [DataMember()]
        public CommonCst.EtatSynchro EtatSynchroId { get; set; }

        #endregion

        #region Membres

        /// <summary>
        /// This field is declared after the property that uses it, which C# allows. It starts empty
        /// for instances made with new, and the private setter leaves only the list's contents open
        /// to callers.
        /// </summary>
        private List<TPVJourneeCaisse> _listeJourneeCaisse = new List<TPVJourneeCaisse>();

        #endregion
    }
}
