// GC's own UI entity (Lanlavik GC client): the choices of the register print screen (part 005's ImpressionRegistreModule), the
// bonded warehouse and its regional setting, the common period and options, the register kinds, and the wines, capsule colours
// and derived products to print; written from what its module reads and writes.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Registres
{
    [DataContract]
    public partial class ImpressionRegistreUI
    {
        private ImpressionRegistreCommun _impressionRegistreCommun = new ImpressionRegistreCommun();
        private List<VinAlc> _listeFamVinAlcES = new List<VinAlc>();
        private List<VinAlc> _listeFamVinAlcEmbout = new List<VinAlc>();
        private List<CouleurCapsule> _listeCaps = new List<CouleurCapsule>();
        private List<ProduitDerive> _listePdtDer = new List<ProduitDerive>();

        [DataMember]
        public EntrFisc EntrFisc { get; set; }

        [DataMember]
        public ParamRegion ParamRegion { get; set; }

        [DataMember]
        public DateTime? DRMMois { get; set; }

        [DataMember]
        public ImpressionRegistreCommun ImpressionRegistreCommun
        {
            get { return _impressionRegistreCommun; }
            set { _impressionRegistreCommun = value; }
        }

        [DataMember]
        public RegistreCst.TypeRegistreES TypeRegistreES { get; set; }

        [DataMember]
        public RegistreCst.TypeRegistreEmbou TypeRegistreEmbout { get; set; }

        [DataMember]
        public RegistreCst.TypeRegistreAutre TypeRegistreAutres { get; set; }

        [DataMember]
        public bool DetentionDroitAcquites { get; set; }

        [DataMember]
        public bool DetentionDroitSuspendus { get; set; }

        [DataMember]
        public bool RegESArtsNonMvt { get; set; }

        [DataMember]
        public bool RegESTriMillesime { get; set; }

        [DataMember]
        public List<VinAlc> ListeFamVinAlcES
        {
            get { return _listeFamVinAlcES; }
            set { _listeFamVinAlcES = value; }
        }

        [DataMember]
        public List<VinAlc> ListeFamVinAlcEmbout
        {
            get { return _listeFamVinAlcEmbout; }
            set { _listeFamVinAlcEmbout = value; }
        }

        [DataMember]
        public List<CouleurCapsule> ListeCaps
        {
            get { return _listeCaps; }
            set { _listeCaps = value; }
        }

        [DataMember]
        public List<ProduitDerive> ListePdtDer
        {
            get { return _listePdtDer; }
            set { _listePdtDer = value; }
        }
    }
}
