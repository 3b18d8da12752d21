// Framework namespaces that part 005's files open in a using line but take no type from (declared empty, as in Namespaces005.cs).
namespace Lanlavik.Windows.Editors { }
