// Stands in for the maker's edit state of a view (Lanlavik.Data.EditState) and the switches of the application's
// wait status (Lanlavik.Wait.EnableWaitStatus / DisableWaitStatus).
namespace Lanlavik.Data
{
    /// <summary>Where a view stands in its edit. The files use several names for the same state; the aliases say which.</summary>
    public enum EditState
    {
        /// <summary>Not being edited, unchanged.</summary>
        None = 0,
        NotEdited = None,
        Unedited = None,
        /// <summary>A new entity being edited.</summary>
        Adding = 1,
        Add = Adding,
        New = Adding,
        Creating = Adding,
        /// <summary>A new entity whose edit was ended, not yet saved.</summary>
        Added = 2,
        /// <summary>An existing entity being edited.</summary>
        Editing = 3,
        Edit = Editing,
        /// <summary>An existing entity whose edit was ended with changes, not yet saved.</summary>
        Edited = 4
    }
}

namespace Lanlavik
{
    public partial class Wait
    {
        private static int _disabled;

        /// <summary>False while a caller has switched the wait status off (the calls nest).</summary>
        public static bool IsWaitStatusEnabled { get { return _disabled == 0; } }

        public static void DisableWaitStatus() { _disabled++; }

        public static void EnableWaitStatus() { if (_disabled > 0) _disabled--; }
    }
}
