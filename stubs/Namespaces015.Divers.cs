// Compiled into part 015 only (linked from its project): namespaces of the archive and persistence libraries that the archived-years
// list opens in a using line and that no assembly of the build holds (an empty namespace of another assembly is not seen).
namespace LANRIREN { }
namespace LANRIREN.ResourcesReadWrite.Model { }
namespace WPFCSII.Persistence { }
