/*
 * Extends RequetesCacheBase with a list of cash-movement query cache entries
 * (MvtEspeceRequeteCache), serialized as a data member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Reglements;


namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class TPVRequetesCache : RequetesCacheBase
    {
        #region Membres

        /// <summary>
        /// The list starts empty, and the setter is private, so entries are added to it rather than
        /// the whole list being replaced.
        /// </summary>
        private List<MvtEspeceRequeteCache> _mvtEspeceRequeteCache = new List<MvtEspeceRequeteCache>();

        #endregion

        #region Properties

        [DataMember()]
        public List<MvtEspeceRequeteCache> MvtEspeceRequeteCache
        {
            get { return _mvtEspeceRequeteCache; }
            private set { _mvtEspeceRequeteCache = value; }
        }

        #endregion

    }
}
