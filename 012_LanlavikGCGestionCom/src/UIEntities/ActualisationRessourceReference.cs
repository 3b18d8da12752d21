// GC's own UI entity (Lanlavik GC client): the screen that refreshes the reference data edits nothing; its module only starts the server call.
namespace Lanlavik.GC.GestionCom.Assistance
{
    public partial class ActualisationRessourceReference
    {
    }
}
