/*
 * Describes a site by its Guid Key, code and name, with two independent flags. Nothing in the
 * class stops EstSiteCentral and EstSiteDistant from both being true.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class Site
    {
        #region Properties

        [Key()]
        [DataMember()]
        public Guid Id { get; set; }

        [DataMember()]
        public string Code { get; set; }

        [DataMember()]
        public string Nom { get; set; }

        [DataMember()]
        public bool EstSiteCentral { get; set; }

        [DataMember()]
        public bool EstSiteDistant { get; set; }


        #endregion
    }
}
