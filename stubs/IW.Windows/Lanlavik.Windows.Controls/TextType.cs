// Stands in for the maker's kind of text an input box takes (Lanlavik.Windows.Controls.TextType): the grouped update of
// customers/suppliers (015's MajGroupeeClientFournisseurDetailUIView) sets it on its amount and one-digit key rows, which
// its template binds to the value box. No file shows the members' codes: the names are the files' (Text, the default of
// a row that sets none).
namespace Lanlavik.Windows.Controls
{
    /// <summary>The kind of text an input box takes: any text, or a decimal number.</summary>
    public enum TextType
    {
        Text,
        Decimal,
    }
}
