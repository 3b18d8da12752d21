/*
 * Holds one Actualys declaration as a DataContract graph: the NrAccise and NrInterprof strings,
 * the Periode, three line lists (CAVE, ANNEXE and CRD) and two string-to-decimal maps. Callers
 * fill the collections through the getters, because the setters are private and only the
 * serializer uses them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys
{
    [DataContract]
    public class DRMDematActualys
    {

        /// <summary>
        /// The inline initializers make every collection non-null for objects built with new.
        /// DataContractSerializer does not run field initializers when it deserializes, so a
        /// payload that omits a member leaves that field null.
        /// </summary>
        private List<DRMDematLigneCAVE> _lignesCAVE = new List<DRMDematLigneCAVE>();
        private List<DRMDematLigneANNEXE> _lignesANNEXE = new List<DRMDematLigneANNEXE>();
        private List<DRMDematLigneCRD> _lignesCRD = new List<DRMDematLigneCRD>();
        /// <summary>
        /// Keys must be non-null. Add with an existing key throws, while the indexer overwrites the
        /// earlier decimal.
        /// </summary>
        private Dictionary<string, decimal> _dicoVinAlcExclus = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> _dicoProduitsDerivesExclus = new Dictionary<string, decimal>();

        [DataMember]
        public string NrAccise { get; set; }

        [DataMember]
        public string NrInterprof { get; set; }

        [DataMember]
        public DateTime Periode { get; set; }

        [DataMember]
        public List<DRMDematLigneCAVE> LignesCAVE { get { return _lignesCAVE; } private set { _lignesCAVE = value; } }

        [DataMember]
        public List<DRMDematLigneANNEXE> LignesANNEXE { get { return _lignesANNEXE; } private set { _lignesANNEXE = value; } }

        [DataMember]
        public List<DRMDematLigneCRD> LignesCRD { get { return _lignesCRD; } private set { _lignesCRD = value; } }

        [DataMember]
        public Dictionary<string, decimal> DicoVinAlcExclus { get { return _dicoVinAlcExclus; } private set { _dicoVinAlcExclus = value; } }

        [DataMember]
        public Dictionary<string, decimal> DicoProduitsDerivesExclus { get { return _dicoProduitsDerivesExclus; } private set { _dicoProduitsDerivesExclus = value; } }

    }
}
