/*
 * Two flat parameter contracts with empty namespaces. ParamGamma holds seven boolean flags, and
 * ParamGC holds a SQL Server table name, a field name and one boolean.
 */
using System;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;

using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Imputation;

namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract(Namespace = "")]
    public class ParamGamma
    {

        #region DataMember

       
        /// <summary>
        /// Orders 0 to 6 fix the element sequence; each flag is optional and reads false when its
        /// element is missing.
        /// </summary>
        [DataMember(IsRequired = false, Order = 0)]
        public bool ModeDTI { get; set; }
        [DataMember(IsRequired = false, Order = 1)]
        public bool ModeEDI { get; set; }
        [DataMember(IsRequired = false, Order = 2)]
        public bool GestDAAIntraCom { get; set; }
        [DataMember(IsRequired = false, Order = 3)]
        public bool GestDAANationaux { get; set; }
        [DataMember(IsRequired = false, Order = 4)]
        public bool GestDSA { get; set; }
        [DataMember(IsRequired = false, Order = 5)]
        public bool ModeConcerto { get; set; }
        [DataMember(IsRequired = false, Order = 6)]
        public bool EstConcertoCognac { get; set; }
        



        #endregion

    }

    [DataContract(Namespace = "")]
    public class ParamGC
    {

        #region DataMember

        /// <summary>
        /// Both names are plain strings and stay null when not supplied; ValeurBooleen defaults to
        /// false.
        /// </summary>
        [DataMember(IsRequired = false, Order = 0)]
        public string TableSqlServer { get; set; }
        [DataMember(IsRequired = false, Order = 1)]
        public string ChampSqlServer { get; set; }
        [DataMember(IsRequired = false, Order = 2)]
        public bool ValeurBooleen { get; set; }
      

        #endregion

    }
}
