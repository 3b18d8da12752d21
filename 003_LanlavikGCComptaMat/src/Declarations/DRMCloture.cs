/*
 * Gathers what a declaration closing carries between steps as one serializable object. It holds an
 * old-month flag, the fiscal year and the declaration record, two dictionaries of Guid lists keyed
 * by tag code, and the maximum system date and end date. It also holds a marking identifier with
 * the count of marked entries, a file stream and the list of annualised liquidations. Collections
 * are created with the object, so a new instance can be filled without null checks.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Runtime.Serialization;

using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.TiersTransaction;
using Lanlavik.GC.ComptaMat.Ecriture;
using Lanlavik.GC.ComptaMat.Stock;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DRMCloture
    {
        [DataMember]
        public bool TrtClotureAncienMois
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as an empty dictionary from the field initializer; the public setter still lets a
        /// caller swap in another one, null included.
        /// </summary>
        [DataMember]
        public Dictionary<CodeBaliseEnum, List<Guid>> DicoCodeBalise1ASauver
        {
            get { return _dicoCodeBalise1ASauver; }

            set { _dicoCodeBalise1ASauver = value; }
        }
        private Dictionary<CodeBaliseEnum, List<Guid>> _dicoCodeBalise1ASauver = new Dictionary<CodeBaliseEnum, List<Guid>>();

        /// <summary>
        /// Same shape as the first dictionary but a separate instance, so Guids added to one never
        /// appear in the other.
        /// </summary>
        [DataMember]
        public Dictionary<CodeBaliseEnum, List<Guid>> DicoCodeBalise2ASauver
        {
            get { return _dicoCodeBalise2ASauver; }

            set { _dicoCodeBalise2ASauver = value; }
        }
        private Dictionary<CodeBaliseEnum, List<Guid>> _dicoCodeBalise2ASauver = new Dictionary<CodeBaliseEnum, List<Guid>>();

        [DataMember]
        public ExoComptaMat ExoComptaMat
        {
            get;
            set;
        }

        [DataMember]
        public DRM DRM
        {
            get;
            set;
        }

        [DataMember]
        public System.DateTime DtSystemeMax
        {
            get;
            set;
        }

        [DataMember]
        public DateTime DtFinDeclaration
        {
            get;
            set;
        }

        [DataMember]
        public Guid MarquageEditionId
        {
            get;
            set;
        }

        /// <summary>
        /// Only a count stored beside the marking identifier; nothing here counts entries or keeps
        /// the two consistent.
        /// </summary>
        [DataMember]
        public Int32 NbEcrituresMarquees
        {
            get;
            set;
        }

        /// <summary>
        /// The stream is only referenced here; this class neither opens, rewinds nor disposes it,
        /// so the caller that sets it owns it.
        /// </summary>
        [DataMember]
        public System.IO.Stream FichierDematerialise
        {
            get;
            set;
        }

        /// <summary>
        /// The private setter means callers add to this list rather than replace it; it begins
        /// empty when the object is constructed.
        /// </summary>
        [DataMember]
        public List<DRMLiquidation> LiquidationAnnualisee
        {
            get { return _liquidationAnnualisee; }
            private set { _liquidationAnnualisee = value; }
        }
        private List<DRMLiquidation> _liquidationAnnualisee = new List<DRMLiquidation>();
    }
}
