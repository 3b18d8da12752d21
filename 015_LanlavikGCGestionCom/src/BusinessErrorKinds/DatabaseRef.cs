namespace Lanlavik.GC.GestionCom.BusinessErrorKinds
{
    /// <summary>
    /// The database error kinds, as GestionCom's screens read them: files inside
    /// Lanlavik.GC.GestionCom see this namespace before the framework's BusinessErrorKinds class, so
    /// it carries the kinds they name (the same numbers as the framework's).
    /// </summary>
    public static class DatabaseRef
    {
        /// <summary>A query that ran out of time.</summary>
        public static readonly int Timeout = Lanlavik.Data.BusinessErrorKinds.DatabaseRef.Timeout;
    }
}
