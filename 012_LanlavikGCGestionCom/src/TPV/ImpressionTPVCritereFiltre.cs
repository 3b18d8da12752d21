/*
 * Gathers the criteria for a till print: an optional date range, a cash payment-method code, and
 * lists of company ids, site ids and payment-method codes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class ImpressionTPVCritereFiltre
    {
        #region Membres

        /// <summary>
        /// The three lists start empty for instances made with new. Their setters are private, so
        /// callers add entries to the lists the properties return instead of assigning new lists.
        /// </summary>
        private List<Guid> _listeSociete = new List<Guid>();
        private List<Guid> _listeSite = new List<Guid>();
        private List<string> _listeModeReglement = new List<string>();

        #endregion

        #region Properties

        /// <summary>
        /// DateDebut and DateFin are nullable, so either bound can be left unset independently of
        /// the other.
        /// </summary>
        [DataMember()]
        public DateTime? DateDebut { get; set; }

        [DataMember()]
        public DateTime? DateFin { get; set; }

        [DataMember()]
        public string ModeReglementEspeceCode { get; set; }

        [DataMember()]
        public List<Guid> ListeSociete
        {
            get { return _listeSociete; }
            private set { _listeSociete = value; }
        }

        [DataMember()]
        public List<Guid> ListeSite
        {
            get { return _listeSite; }
            private set { _listeSite = value; }
        }

        [DataMember()]
        public List<string> ListeModeReglement
        {
            get { return _listeModeReglement; }
            private set { _listeModeReglement = value; }
        }

        #endregion
    }
}
