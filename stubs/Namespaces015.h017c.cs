// Compiled into part 015 only (linked from its project): namespaces that the Tiers files open in a using line, declared nowhere
// in the build (an empty namespace of another assembly is not seen).
namespace Lanlavik.Message { }
