/*
 * Bundles values passed together as settings: the VinAlc list, an EntrFisc, a
 * RapportErreurDematerialisation, the NbDecimalTav count and the EstControleParametres flag, each
 * marked as a DataMember.
 */
using Lanlavik.GC.ComptaMat.Parametre;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti
{
    public class ParamTraitementIterationCielViti
    {
        /// <summary>
        /// There is no initializer, so ListeVinAlc stays null until it is assigned through its
        /// public setter.
        /// </summary>
        private List<VinAlc> _listeVinAlc;
        [DataMember]
        public List<VinAlc> ListeVinAlc { get { return _listeVinAlc; } set { _listeVinAlc = value; } }

        [DataMember]
        public EntrFisc EntrepotFiscal { get; set; }

        [DataMember]
        public RapportErreurDematerialisation RapportErreur { get; set; }

        [DataMember]
        public int NbDecimalTav { get; set; }

        [DataMember]
        public bool EstControleParametres { get; set; }
    }

}
