namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interface permettant de gérer les action d'impression et d'export pour les stocks
    /// </summary>
    internal interface IImpressionDataGrid
    {
        /// <summary>
        /// Impression dans les liste de navigation des stocks
        /// </summary>
        void ImprimerListeNavigation(string titre);

        /// <summary>
        /// Export excel dans les liste de navigation des stocks
        /// </summary>
        void ExportExcelListeNavigation();

        /// <summary>
        /// Copie dans le PP dans les liste de navigation des stocks
        /// </summary>
        void ExportPressePapierListeNavigation();
    }
}
