namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Filtre sur les zones libre
    /// </summary>
    public class DocumentZoneLibreFiltre
    {
        /// <summary>
        /// Code d'une zone libre
        /// </summary>
        public string Code { get; set; }
    }
}
