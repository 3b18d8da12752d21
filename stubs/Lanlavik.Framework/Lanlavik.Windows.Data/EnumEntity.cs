// Stands in for the maker's framework (Lanlavik.Windows.Data.EnumEntity): one value of an enum held as an entity, so
// that a list of enum values (the week's days of the planning settings) can be shown and picked like a list of entities.
namespace Lanlavik.Windows.Data
{
    public partial class EnumEntity<T> where T : struct
    {
        public T Value { get; set; }
    }
}
