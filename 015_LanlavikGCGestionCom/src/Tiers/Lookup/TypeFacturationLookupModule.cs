/*
 * Offers billing types as lookup values, limited to the list carried by the params entity when
 * that list is non-empty.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Tiers;
using static Lanlavik.GC.GestionCom.Tiers.TiersCst;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public class TypeFacturationLookupModule : EnumLookupModule<TypeFacturationLookupModule, TypeFacturationEnum, TypeFacturationParams>
    {
        #region Properties

        /// <summary>
        /// The override only returns the base value unchanged.
        /// </summary>
        public override object KeyOfEntity
        {
            get
            {
                return base.KeyOfEntity;
            }
        }
        #endregion Properties

        #region Methods

        protected override IEnumerable<TypeFacturationEnum> LoadValues()
        {
            List<TypeFacturationEnum> listeTypeFacturation = new List<TypeFacturationEnum>();
            // For example, a TypeFacturation list holding two values yields just those two, in
            // that order. A null or empty list falls through to the loop below.
            if (Params.Entity.TypeFacturation != null && Params.Entity.TypeFacturation.Count != 0)
            {
                listeTypeFacturation.AddRange(Params.Entity.TypeFacturation);
            }
            else
            {
                // Adds every TypeFacturationEnum value, sorted by underlying value as
                // Enum.GetValues returns them.
                foreach (TypeFacturationEnum typeFacturationEnum in Enum.GetValues(typeof(TypeFacturationEnum)))
                {
                    listeTypeFacturation.Add(typeFacturationEnum);
                }
            }

            return listeTypeFacturation;
        }
        #endregion Methods
    }
}
