// Stands in for the framework's enum extension GetNumericValue: the number an enum value stands for.
using System;

namespace Lanlavik.Data
{
    public static partial class EnumExtensions
    {
        public static int GetNumericValue(this Enum value)
        {
            return Convert.ToInt32(value);
        }
    }
}
