// Missing from the first commit, written from its caller (part 013 CalculStockRules): what a stock computation
// is restricted to (empty lists select everything).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public partial class CalculStockFiltre
    {
        [DataMember] public List<Guid> Societes { get; set; }
        [DataMember] public List<Guid> Depots { get; set; }
        [DataMember] public List<Guid> Conditionnements { get; set; }
        [DataMember] public List<Guid> Cuvees { get; set; }
        [DataMember] public List<string> DetentionsDroit { get; set; }
        [DataMember] public List<Guid> Emplacements { get; set; }
        [DataMember] public List<string> EtatsFiscaux { get; set; }
        [DataMember] public List<Guid> FamillesArt { get; set; }
        [DataMember] public List<Guid> Lots { get; set; }
        [DataMember] public List<Guid> Millesimes { get; set; }
        [DataMember] public List<Guid> Produits { get; set; }
        [DataMember] public StockCst.StockTypeArticleEnum TypeArticles { get; set; }
        [DataMember] public bool ModeCuve { get; set; }
        [DataMember] public bool ModeERP { get; set; }
        [DataMember] public DateTime DtFin { get; set; }
        [DataMember] public bool EstConcerneBourbes { get; set; }
    }
}
