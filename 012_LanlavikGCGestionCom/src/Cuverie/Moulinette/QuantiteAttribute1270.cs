// Missing from the first commit, written from its caller (ConversionQuantiteUnite1270): marks the decimal properties of a 1270
// entity that hold a quantity of content in litres, converted to and from the unit of the settings.
using System;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class QuantiteAttribute1270 : Attribute
    {
    }
}
