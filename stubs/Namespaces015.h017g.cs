// Compiled into part 015 only (linked from its project): namespaces that files of part 015 open in a using line but take
// no type from, declared nowhere in the build.
namespace Lanlavik.Windows.Attributes { }
