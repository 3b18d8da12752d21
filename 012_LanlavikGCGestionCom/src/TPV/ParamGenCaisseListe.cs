using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Both Id and SiteId are marked Key, so a till is identified by the pair and not by Id alone.
    /// </summary>
    [DataContract()]
    public class ParamGenCaisseListe
    {
        #region Properties

        /// <summary>
        /// Id/Code de la caisse
        /// </summary>
        [Key()]
        [DataMember()]
        public Guid Id { get; set; }

        /// <summary>
        /// Id du site de la caisse
        /// </summary>
        [Key()]
        [DataMember()]
        public Guid SiteId { get; set; }

        #endregion
    }
}
