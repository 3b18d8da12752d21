// Stands in for the maker's editable object of a screen (Lanlavik.Data.IEditableObject): whether the screen's module has
// something to record (the customer/supplier record saves before it opens a GRC entry only then).
namespace Lanlavik.Data
{
    public partial interface IEditableObject
    {
        bool IsRecordable { get; }
    }
}
