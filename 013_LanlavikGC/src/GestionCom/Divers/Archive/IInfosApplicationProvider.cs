namespace Lanlavik.GC.GestionCom.Divers.Archive
{
    /// <summary>
    /// Name and version of the application that writes an archive (read by ArchiveDescriptionHelper
    /// for the archive's index; ArchiveExerciceService gives them).
    /// </summary>
    public interface IInfosApplicationProvider
    {
        string NomApplication { get; }

        string VersionApplication { get; }
    }
}
