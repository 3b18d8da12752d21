/*
 * Serializable record holding an integer key and a name, with no other state or behaviour.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{

    [DataContract]
    public class Embouteilleur
    {
        #region Propriétés
        
        [DataMember]
        [Key]
        public int Id { get; set; }

        [DataMember]
        public String Nom { get; set; }

        #endregion //Propriétés
    }
}
