using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Registres
{
    /// <summary>
    /// Infos de retour pour les registres ComptaMat
    /// </summary>
    [DataContract(Namespace = "")]
    public class RegistreInfoRetour : Common.ReportGInfoRetour
    {
    }
}
