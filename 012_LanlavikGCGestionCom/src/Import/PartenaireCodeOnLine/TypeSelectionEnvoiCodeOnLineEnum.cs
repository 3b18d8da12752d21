namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    /// <summary>
    /// Export is value 0 and the default; the order differs from TypeSelectionEnvoiConnecteurEnum.
    /// </summary>
    public enum TypeSelectionEnvoiCodeOnLineEnum
    {
        Export,
        Filtre
    }
}
