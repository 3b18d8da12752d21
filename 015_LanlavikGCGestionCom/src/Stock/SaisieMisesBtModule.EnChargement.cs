namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieMisesBtModule
    {
        /// <summary>True while the module loads a movement (set before a cancel on closing, so the clear counts as a load).</summary>
        public bool EnChargement { get; set; }
    }
}
