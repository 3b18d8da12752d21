/*
 * Parameter contract pairing a list of ids, ListeId, with one value of each scalar kind: double,
 * int, string, DateTime and bool. It is serialized with an empty namespace in element order 0 to
 * 5.
 */
using System;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract(Namespace = "")]
    public class MajGroupeeInterop
    {
        private GuidCollectionContainer _listeId = new GuidCollectionContainer();

        #region DataMember

        [DataMember(IsRequired = false, Order = 0)]
        public GuidCollectionContainer ListeId
        {
            get { return _listeId; }
            private set { _listeId = value; }
        }
        /// <summary>
        /// All members are optional, so any value absent from the input keeps its default: 0, null,
        /// DateTime.MinValue or false.
        /// </summary>
        [DataMember(IsRequired = false, Order = 1)]
        public double ReelDouble { get; set; }
        [DataMember(IsRequired = false, Order = 2)]
        public int Entier { get; set; }
        [DataMember(IsRequired = false, Order = 3)]
        public string Chaine { get; set; }
        [DataMember(IsRequired = false, Order = 4)]
        public DateTime Dt { get; set; }
        [DataMember(IsRequired = false, Order = 5)]
        public bool Booleen { get; set; }

        #endregion
    }
}
