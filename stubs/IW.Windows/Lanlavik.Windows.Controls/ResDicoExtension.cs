// Stands in for the maker's older (2010) XAML markup extension ResDico (Lanlavik.Windows.Controls): a text of the
// application's dictionaries by its dictionary and key (DicoXml names the dictionary file it was read from); the text
// is read from the application's resources (ApplicationResources), as the framework's other texts are, and is the
// key itself when no resource holds it.
using System;
using System.Windows.Markup;

namespace Lanlavik.Windows.Controls
{
    [MarkupExtensionReturnType(typeof(string))]
    public class ResDicoExtension : MarkupExtension
    {
        public ResDicoExtension() { }

        public ResDicoExtension(string dico, string key)
        {
            Dico = dico;
            Key = key;
        }

        [ConstructorArgument("dico")]
        public string Dico { get; set; }

        [ConstructorArgument("key")]
        public string Key { get; set; }

        public string DicoXml { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return string.IsNullOrEmpty(Key) ? null : Lanlavik.ApplicationResources.Instance.GetString(Key);
        }
    }
}
