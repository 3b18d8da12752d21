// Missing from the first commit, written from its caller (ConversionQuantiteUnite): marks the decimal properties of an
// entity that hold a quantity of content in litres, converted to and from the unit of the settings.
using System;

namespace Lanlavik.GC.Cuverie
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class QuantiteAttribute : Attribute
    {
    }
}
