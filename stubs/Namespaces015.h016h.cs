// Compiled into part 015 only (linked from its project): namespaces that the stock print generator and its report rules
// open in a using line but take no type from, declared nowhere in the build.
namespace Lanlavik.GC.Common.Sys.Error { }
namespace Lanlavik.GC.Common.Sys.Events { }
namespace Lanlavik.GC.Common.Sys.Logging { }
namespace Lanlavik.GC.ComptaMat.QualityControl { }
namespace Lanlavik.Windows.CommonResources { }
namespace Lanlavik.Windows.DataBinding { }
namespace Lanlavik.Windows.DataEntry.ValidationRules { }
