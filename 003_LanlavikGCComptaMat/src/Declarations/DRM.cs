/*
 * Holds one declaration record as a serializable data contract with no logic of its own. It
 * carries links to a campaign and a fiscal entity, a declaration date and month, and a free
 * comment. It also has a set of booleans recording which editions or sends were done, and string
 * archives. Every member is a public auto-property marked DataMember, so callers fill and read it
 * directly and it travels whole across serialization.
 */
using System;

using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Ecriture;
using System.Runtime.Serialization;

using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Stock;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DRM
    {
        /// <summary>
        /// Marked as the key, so this Guid is what tells one declaration record from another.
        /// </summary>
        [DataMember]
        [Key]
        public System.Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// A non-nullable Guid: a record never set by a caller still holds Guid's default rather
        /// than null.
        /// </summary>
        [DataMember]
        public System.Guid CampagneId
        {
            get;
            set;
        }

        [DataMember]
        public DateTime DtDeclaration
        {
            get;
            set;
        }

        /// <summary>
        /// Typed as a full DateTime though it names a month; nothing here strips the day or time,
        /// so any code comparing months must normalize the value itself.
        /// </summary>
        [DataMember]
        public DateTime MoisDeclaration
        {
            get;
            set;
        }

        [DataMember]
        public string Commentaire
        {
            get;
            set;
        }

        /// <summary>
        /// Each ...Edite flag is an independent bool with no rule tying it to the others here, so
        /// any combination can be stored and each starts false.
        /// </summary>
        [DataMember]
        public bool BalanceDeclarantEdite
        {
            get;
            set;
        }

        [DataMember]
        public bool BalanceDouaneEdite
        {
            get;
            set;
        }

        [DataMember]
        public bool LiquidationEdite
        {
            get;
            set;
        }

        [DataMember]
        public bool RegistreDetentionEdite
        {
            get;
            set;
        }

        [DataMember]
        public bool NonApurementEdite
        {
            get;
            set;
        }

        [DataMember]
        public bool RegistreEmbouEdite
        {
            get;
            set;
        }

        [DataMember]
        public bool RegistreManipEdite
        {
            get;
            set;
        }

        [DataMember]
        public bool ListeDAADSAEdite
        {
            get;
            set;
        }

        [DataMember]
        public bool AnivinEdite
        {
            get;
            set;
        }

        /// <summary>
        /// The Archive strings carry no length or format rule in this class and stay null until a
        /// caller sets them.
        /// </summary>
        [DataMember]
        public String ArchiveBalance
        {
            get;
            set;
        }

        [DataMember]
        public String ArchiveListeDAADSA
        {
            get;
            set;
        }

        [DataMember]
        public String ArchiveAnivin
        {
            get;
            set;
        }

        [DataMember]
        public bool BalanceInterprof1Edite
        {
            get;
            set;
        }

        [DataMember]
        public bool BalanceInterprof2Edite
        {
            get;
            set;
        }

        /// <summary>
        /// Like CampagneId, a non-nullable Guid, so the record always carries some fiscal entity
        /// value, the default one if never assigned.
        /// </summary>
        [DataMember]
        public Guid EntrFiscId
        {
            get;
            set;
        }

        [DataMember]
        public bool RegistreESEdite
        {
            get;
            set;
        }

        [DataMember]
        public bool DAIEdite
        {
            get;
            set;
        }

        [DataMember]
        public bool BalanceDematEnvoye
        {
            get;
            set;
        }

        [DataMember]
        public String ArchiveDAI
        {
            get;
            set;
        }
    }
}
