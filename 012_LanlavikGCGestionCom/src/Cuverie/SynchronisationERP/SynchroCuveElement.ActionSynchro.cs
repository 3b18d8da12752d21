// Missing from the first commit, written from its callers (part 006 SynchronisationERPService/DAL, part 013 SynchroERPRules,
// TravailAFaconTransformation, part 014 TravailAFaconService/MisesBtService/DocumentService): what a cellar element to
// synchronise carries besides its document and bottle lots (SynchroCuveElement.cs).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    public partial class SynchroCuveElement
    {
        [DataMember] public ActionSynchroEnum ActionSynchro { get; set; }
        [DataMember] public TypeMouvementEnum TypeMouvement { get; set; }
        [DataMember] public EntreeSortieEnum EntreSortie { get; set; }
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid ProduitId { get; set; }
        [DataMember] public MiseBouteilleSynchro MiseBouteilleSynchro { get; set; }
        [DataMember] public CoupageSynchro CoupageSynchro { get; set; }
        [DataMember] public TravailAFaconSynchro TravailAFaconSynchro { get; set; }
        [DataMember] public DegustationSynchro DegustationSynchro { get; set; }
        [DataMember] public InventaireSynchro InventaireSynchro { get; set; }
        [DataMember] public PerteSynchro PerteSynchro { get; set; }

        private List<MvtStockDetailContenant> _contenantsDetails = new List<MvtStockDetailContenant>();
        /// <summary>The containers of the movement, with their volumes.</summary>
        [DataMember]
        public List<MvtStockDetailContenant> ContenantsDetails
        {
            get { return _contenantsDetails ?? (_contenantsDetails = new List<MvtStockDetailContenant>()); }
            set { _contenantsDetails = value; }
        }
    }
}
