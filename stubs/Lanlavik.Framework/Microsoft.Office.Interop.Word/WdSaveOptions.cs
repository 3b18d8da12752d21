// Stands in for Word's interop enumeration (Microsoft.Office.Interop.Word.WdSaveOptions): what Word does with open
// documents when it quits (values as Word's).
namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveOptions
    {
        wdDoNotSaveChanges = 0,
        wdPromptToSaveChanges = -2,
        wdSaveChanges = -1
    }
}
