// GC's own UI entity (Lanlavik GC client): the till's "other actions" screen edits no value of its own (its view and module
// declare none); the module keeps the company, collaborator and parameters beside it.
namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class AutresActionsUI
    {
    }
}
