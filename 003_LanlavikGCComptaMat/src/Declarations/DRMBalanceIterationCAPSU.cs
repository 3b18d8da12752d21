/*
 * Describes one line of a balance result built from domain columns. These are product category,
 * colour, packaging type and centilisation with entry, exit, destroyed, stock and reintegrated
 * quantities, plus a few extra columns outside the region. It is a pure data contract: callers
 * fill the members and serialize it, and no member computes from another.
 */
using System;

using System.Runtime.Serialization;

using Lanlavik.GC.ComptaMat.Parametre;

using Lanlavik.GC.ComptaMat.Stock;
using Lanlavik.GC.ComptaMat.Ecriture;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DRMBalanceIterationCAPSU
    {
        #region Colonnes domaines
        [DataMember]
        public String CategPdt
        {
            get;
            set;
        }

        /// <summary>
        /// A public field rather than a property; DataMember still includes it when the object is
        /// serialized, alongside the properties.
        /// </summary>
        [DataMember]
        public String CategPdtLib;

        [DataMember]
        public String Couleur
        {
            get;
            set;
        }

        [DataMember]
        public String CouleurLib
        {
            get;
            set;
        }

        [DataMember]
        public TypeConditionnementEnum TypeConditionnementId
        {
            get;
            set;
        }
        [DataMember]
        public String TypeLib
        {
            get;
            set;
        }
        /// <summary>
        /// Held as decimal while every quantity below is a Double, so mixing them in arithmetic
        /// needs an explicit conversion.
        /// </summary>
        [DataMember]
        public decimal Centilisation
        {
            get;
            set;
        }

        /// <summary>
        /// The quantities are independent Doubles; nothing here checks that stock equals entries
        /// minus exits, so any such balance is left to the code that fills them.
        /// </summary>
        [DataMember]
        public Double QtEntree
        {
            get;
            set;
        }

        [DataMember]
        public Double QtEntreeTitre
        {
            get;
            set;
        }

        [DataMember]
        public Double QtSortie
        {
            get;
            set;
        }

        [DataMember]
        public Double QtSortieDetruite
        {
            get;
            set;
        }

        [DataMember]
        public Double QtSortieTitre
        {
            get;
            set;
        }

        [DataMember]
        public Double QtStock
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Kept apart from TypeConditionnementId and TypeLib; this class keeps no link between the
        /// three.
        /// </summary>
        [DataMember]
        public String Type
        {
            get;
            set;
        }

        [DataMember]
        public Double VolSortie
        {
            get;
            set;
        }

        [DataMember]
        public Double QtReintregre
        {
            get;
            set;
        }
    }
}
