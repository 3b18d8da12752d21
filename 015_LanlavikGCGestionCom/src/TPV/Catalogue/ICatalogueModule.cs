namespace Lanlavik.GC.GestionCom.TPV.Catalogue
{
    /// <summary>
    /// Définit les méthodes communes aux modules de catalogue en général
    /// </summary>
    internal interface ICatalogueModule
    {
        /// <summary>
        /// Price category used by the catalogue module.
        /// </summary>
        string CategorieTarifaire { get; }
    }
}
