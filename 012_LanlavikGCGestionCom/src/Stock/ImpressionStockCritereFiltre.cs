// Missing from the first commit, written from its callers (the stock printouts, their screen and
// the services that save them): the filters of a stock printout, saved with its settings.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class ImpressionStockCritereFiltre
    {
        [DataMember] public DateTime? DateDebut { get; set; }
        [DataMember] public DateTime? DateFin { get; set; }

        [DataMember] public List<Guid> Societes { get; set; }
        [DataMember] public List<Guid> Depots { get; set; }
        [DataMember] public List<Guid> Emplacements { get; set; }
        [DataMember] public List<Guid> Produits { get; set; }
        [DataMember] public List<Guid> ProduitsConsultStock { get; set; }
        [DataMember] public List<Guid> FamillesVA { get; set; }
        [DataMember] public List<Guid> Lots { get; set; }
        [DataMember] public List<Guid> Clients { get; set; }

        [DataMember] public bool TypeArtVA { get; set; }
        [DataMember] public bool TypeArtAutre { get; set; }
        [DataMember] public bool VoirFamilleNonVisible { get; set; }
        [DataMember] public StockCst.ImpressionStockExclusionStockFinZero ExclureStockFinZero { get; set; }

        [DataMember] public bool MvtEntrees { get; set; }
        [DataMember] public bool MvtSorties { get; set; }
        [DataMember] public List<MvtStockSens> MvtStockSens { get; set; }
        [DataMember] public NatureMouvementStockEnum NatureMouvementStock { get; set; }

        [DataMember] public bool BLAchat { get; set; }
        [DataMember] public bool BLVente { get; set; }
        [DataMember] public bool FactureAchat { get; set; }
        [DataMember] public bool FactureVente { get; set; }
        [DataMember] public bool Inventaires { get; set; }
        [DataMember] public bool TransfertsDepots { get; set; }
        [DataMember] public bool DecondiBt { get; set; }

        [DataMember] public String RefBLAchat { get; set; }
        [DataMember] public String RefBLVente { get; set; }
        [DataMember] public String RefFactureAchat { get; set; }
        [DataMember] public String RefFactureVente { get; set; }
        [DataMember] public String RefInventaires { get; set; }
        [DataMember] public String RefTransfertsDepots { get; set; }
        [DataMember] public String RefPieceStockHorsInventaire { get; set; }
    }
}
