/*
 * Works like MontantClotureMensuelleTPV but for a single day: a site code, a container of company
 * codes, and one Jour date in place of a date container.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class MontantClotureMensuelleTPVInterop
    {
        #region Membres

        /// <summary>
        /// This field stays null until assigned, because neither the field nor the empty
        /// constructor creates it.
        /// </summary>
        private StringCollectionContainer _listeSocieteCode;

        #endregion

        #region Properties

        [DataMember]
        public StringCollectionContainer ListeSocieteCode
        {
            get { return _listeSocieteCode; }
            set { _listeSocieteCode = value; }
        }

        [DataMember]
        public string SiteCode { get; set; }

        [DataMember]
        public DateTime Jour { get; set; }

        #endregion

        #region Constructor

        public MontantClotureMensuelleTPVInterop()
        {
        }

        #endregion
    }
}
