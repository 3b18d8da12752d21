/*
 * Extends a UI module option with a site Guid and an optional SocieteId Guid.
 */
using Lanlavik.Windows.Data;
using System;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class TPVModuleOption : UIModuleOption
    {
        /// <summary>
        /// Name and immutability go straight to the base constructor.
        /// </summary>
        public TPVModuleOption(string name, bool isImmutable) : base(name, isImmutable) { }

        public Guid SiteId { get; set; }

        /// <summary>
        /// Nullable, unlike SiteId, so it can be left as null.
        /// </summary>
        public Guid? SocieteId { get; set; }
    }
}
