// GC's own code, written from its callers (NomencConsoLigneView): what the consumption line is doing to this supply
// (loading it, resetting it, nothing), which the line sets and reads while it rebuilds its supplies.
namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class NomencConsoFournitureView
    {
        public TraitementLigneCode TraitementLigneEnCours { get; set; }
    }
}
