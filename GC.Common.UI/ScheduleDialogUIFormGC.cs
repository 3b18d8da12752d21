namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Base form of the GC screens that the agenda's schedule control opens as its dialogs (the entry of a task or of an
    /// appointment, the deletion of an appointment): a GC form, opened with its parameter as the others.
    /// </summary>
    public partial class ScheduleDialogUIFormGC : UIFormGC
    {
    }
}
