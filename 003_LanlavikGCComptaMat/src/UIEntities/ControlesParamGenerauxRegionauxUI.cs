// GC's own UI entity (Lanlavik GC client): the wines and alcohols of a tax warehouse that the regional settings' checks
// found incomplete for its electronic-declaration portal, to be corrected in the checks window; written from what its
// view and modules in part 005 read and write.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public partial class ControlesParamGenerauxRegionauxUI
    {
        private List<VinAlc> _vinAlcs = new List<VinAlc>();
        private List<Guid> _listeIDVinAlcSansAppelation = new List<Guid>();

        [DataMember]
        public EntrFisc EntrFisc { get; set; }

        [DataMember]
        public ParametreCst.TypeDRMPortailDemat Portail { get; set; }

        [DataMember]
        public List<VinAlc> VinAlcs
        {
            get { return _vinAlcs; }
            set { _vinAlcs = value; }
        }

        /// <summary>The checks module tests it as a bool; its view shows it as a bool?.</summary>
        [DataMember]
        public bool EstSaisieLibelleCielPerso { get; set; }

        [DataMember]
        public List<Guid> ListeIDVinAlcSansAppelation
        {
            get { return _listeIDVinAlcSansAppelation; }
            set { _listeIDVinAlcSansAppelation = value; }
        }
    }
}
