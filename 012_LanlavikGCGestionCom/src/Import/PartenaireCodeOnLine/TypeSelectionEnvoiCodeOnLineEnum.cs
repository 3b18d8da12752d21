namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    /// <summary>
    /// Export is value 0 and the default; the order differs from TypeSelectionEnvoiConnecteurEnum.
    /// </summary>
    public enum TypeSelectionEnvoiCodeOnLineEnum
    {
        Export,
        Filtre,
        // named by the product selection view: one filter's products (the filter is editable then), or all products
        Un = Filtre,
        Tous = Export
    }
}
