// GC's own constants (Lanlavik GC) of the connectors, written from their callers in part 015.
namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static partial class Connecteur
    {
        /// <summary>The web-service log file (CSV) a connector writes in its folder. No file shows this value; chosen.</summary>
        public static readonly string NomFichierLogWebserviceConnecteur = "LogWebserviceConnecteur.csv";
    }
}
