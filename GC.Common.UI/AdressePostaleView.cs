using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// View over a postal address (AdressePostale), as the ComptaMat and GestionCom views name it
    /// (Lanlavik.GC.Common.AdressePostaleView) for their address references.
    /// </summary>
    public partial class AdressePostaleView : EntityViewBase<AdressePostale>
    {
    }
}
