/*
 * Holds a site code together with a container of company codes and a container of dates, for the
 * monthly till closing amounts.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class MontantClotureMensuelleTPV
    {
        #region Membres

        /// <summary>
        /// Neither field has an initializer and the constructor is empty, so both containers stay
        /// null until someone assigns them. Callers must set them before reading their contents.
        /// </summary>
        private StringCollectionContainer _listeSocieteCode;
        private DateTimeCollectionContainer _listeDate;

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
        public DateTimeCollectionContainer ListeDate
        {
            get { return _listeDate; }
            set { _listeDate = value; }
        }

        #endregion

        #region Constructor

        public MontantClotureMensuelleTPV()
        {
        }

        #endregion
    }
}
