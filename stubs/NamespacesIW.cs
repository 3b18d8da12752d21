// Compiled into parts 002 and 012 only (linked from their projects): the maker's Lanlavik.IW.*
// namespaces that some of their files open in a using line (also "using IW.Data.Common" written
// inside namespace Lanlavik.*) but take no type from. Kept out of stubs/Namespaces.cs: declared in
// every project they hid the alias "using IW = Lanlavik.CFGIP.General" that other files use
// (inside namespace Lanlavik.*, the name IW found Lanlavik.IW first).
namespace Lanlavik.IW.Data.Common { }
namespace Lanlavik.IW.Data.Database { }
namespace Lanlavik.IW.Information { }
namespace Lanlavik.IW.ServiceModel.Serialization { }
