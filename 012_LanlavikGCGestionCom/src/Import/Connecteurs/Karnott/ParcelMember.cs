using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// Parcel
    /// </summary>
    [DataContract(Name = "member")]
    public class ParcelMember : Parcel
    {
    }
}
