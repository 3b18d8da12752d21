// GC's own UI entity (Lanlavik GC client): the entity of the scales status window (AffichageEtatBalanceModule, part 015).
// Its module keeps all it shows in its own view properties (the driver's name, version and checksum, the devices' state),
// so the entity itself holds nothing.
namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class InfosAssemblyBalanceUI
    {
    }
}
