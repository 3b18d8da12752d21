// GC's own constants (Lanlavik GC) of the GRC agenda, written from their callers in part 015.
namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static partial class AgendaGRC
    {
        /// <summary>The resource type of the agenda's collaborator resources (their name is the collaborator's id).</summary>
        public const string NomResourceCollaborateurId = "CollaborateurId"; // no file shows this value; chosen
    }
}
