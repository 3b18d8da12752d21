/*
 * Module option that adds a settable owning MIBEVIOModule, via IOwnedModuleOption, to the name and
 * immutability handled by UIModuleOption.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Option de module détail Travaux
    /// </summary>
    public class TravauxModuleOption : UIModuleOption, IOwnedModuleOption
    {
        #region Propriétés IOwnedModuleOption Membres

        /// <summary>
        /// The constructor leaves this unassigned, so it holds its default until a caller sets it.
        /// </summary>
        public MIBEVIOModule OwnerModule
        {
            get;
            set;
        }

        #endregion

        #region Constructeur

        public TravauxModuleOption(string name, bool isImmutable) : base(name, isImmutable)
        {
        }

        #endregion
    }
}
