// Stand-in for the maker's build tooling (Lanlavik.Build): the attribute that marks an entity view, or a member of one,
// for the code generator named by its type (the build's EntityViewCodeDomGenerator, which wrote the views' descriptors).
// Here it only records the generator's type: no generation runs at build time.
using System;

namespace Lanlavik.Build.Windows.FormCodeDom
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class CodeGenerationAttribute : Attribute
    {
        public CodeGenerationAttribute(Type generatorType)
        {
            GeneratorType = generatorType;
        }

        public Type GeneratorType { get; private set; }
    }

    /// <summary>The entity views' code generator, named by CodeGenerationAttribute.</summary>
    public sealed class EntityViewCodeDomGenerator
    {
    }
}
