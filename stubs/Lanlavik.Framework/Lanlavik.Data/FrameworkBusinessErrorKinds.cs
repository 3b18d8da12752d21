// Stands in for the maker's framework error kinds (Lanlavik.Data.FrameworkBusinessErrorKinds): the kind that the internal
// protection gives when the computer is not one of the maker's registered ones (part 005's e-declaration rules clear it).
namespace Lanlavik.Data
{
    public static partial class FrameworkBusinessErrorKinds
    {
        public static partial class ProtectionRef
        {
            public static partial class InternalLicenceRef
            {
                // no file shows this value; chosen (next free id of the stand-ins' range)
                public static readonly int NotRegisteredEmployeeComputer = BusinessErrorKinds.GetNewId(990000, 4);
            }
        }
    }
}
