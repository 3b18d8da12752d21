// Stands in for the maker's lookup-kind converter (Lanlavik.Windows.Lookups.Internal.LookupKinds.LookupKindConverter): a
// lookup kind written as text, either its id alone ("GC.GestionCom.ArticleInterop") or as "id=...;assembly=..." (the
// assembly that declares the kind), gives the registered kind of that id.
using System;
using System.ComponentModel;
using System.Globalization;
using Lanlavik.Windows.Lookups.LookupKinds;

namespace Lanlavik.Windows.Lookups.Internal.LookupKinds
{
    public class LookupKindConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var texte = value as string;
            if (texte == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            string id = texte.Trim();
            if (id.IndexOf('=') >= 0)
            {
                id = null;
                foreach (string partie in texte.Split(';'))
                {
                    int egal = partie.IndexOf('=');
                    if (egal > 0 && string.Equals(partie.Substring(0, egal).Trim(), "id", StringComparison.OrdinalIgnoreCase))
                    {
                        id = partie.Substring(egal + 1).Trim();
                    }
                }
                if (string.IsNullOrEmpty(id))
                {
                    throw new FormatException("The lookup kind '" + texte + "' names no id.");
                }
            }
            return LookupKindsManager.GetKind(id);
        }
    }
}
