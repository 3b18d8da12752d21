// Compiled into part 015 (linked from its project): more namespaces that its files open in a using line but take no type
// from, declared nowhere in the build (found while letting in the files of the module, lookup and list layer).
namespace Lanlavik.Data.Query.Internal { }
namespace Lanlavik.Data.Reflection { }
namespace Lanlavik.Windows.Data.Annotations { }
namespace Lanlavik.Windows.Data.Query { }
namespace Lanlavik.Windows.GuidedNavigation { }
