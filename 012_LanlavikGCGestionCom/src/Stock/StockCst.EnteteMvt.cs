namespace Lanlavik.GC.GestionCom.Stock
{
    public static partial class StockCst
    {
        /// <summary>
        /// The movement headers' entries under their group name: the bottling screen (015) restricts its navigation list
        /// with StockCst.EnteteMvt.Saisie.MISE_BT.
        /// </summary>
        public static class EnteteMvt
        {
            public static class Saisie
            {
                /// <summary>The bottling entry (MiseBt).</summary>
                public const IEnteteMvtSaisie MISE_BT = IEnteteMvtSaisie.MiseBt;
            }
        }
    }
}
