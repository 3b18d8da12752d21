namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// The visibilities of the disgorging entry's stock-to-disgorge panel (SaisieDegorgementModule.StockADegorgerVisibilite,
    /// which its view compares with them): the panel's Visibility values under this name.
    /// </summary>
    public static class StockADegorgerVisibiliteEnum
    {
        /// <summary>Le stock à dégorger est affiché.</summary>
        public const System.Windows.Visibility Visible = System.Windows.Visibility.Visible;
    }
}
