/*
 * Filters tills with two nullable flags, EstCaisseOuverte and EstCaisseSurSD, each of which can
 * stay unset. EstFiltreSurCaisseNonUtilisee is a plain bool that defaults to false.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class SiteCaisseOuvertureClotureFiltre
    {
        #region Properties

        [DataMember()]
        public bool? EstCaisseOuverte { get; set; }

        [DataMember()]
        public bool EstFiltreSurCaisseNonUtilisee { get; set; }

        [DataMember()]
        public bool? EstCaisseSurSD { get; set; }

        #endregion        
    }
}
