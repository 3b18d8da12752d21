using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.MaintenanceService
{
    /// <summary>
    /// Package.xml in a package folder: the layer it updates and its patches.
    /// <code>
    /// &lt;Package Layer="Client" RadicalApplication="Foo"&gt;
    ///   &lt;Patch Revision="1"&gt;
    ///     &lt;File Source="files/Foo.dll" TargetPath="bin" /&gt;
    ///   &lt;/Patch&gt;
    /// &lt;/Package&gt;
    /// </code>
    /// Source is a file of the package folder, TargetPath the folder, taken from the layer's
    /// application folder, that receives it (the application folder itself when left out).
    /// </summary>
    public class PackageDescription
    {
        public const string FileName = "Package.xml";

        public DirectoryInfo PackageDirectory { get; private set; }

        public LayerDescription LayerDescription { get; private set; }

        public static PackageDescription Load(string packageDirectoryPath)
        {
            var package = XDocument.Load(Path.Combine(packageDirectoryPath, FileName)).Root;
            return new PackageDescription
            {
                PackageDirectory = new DirectoryInfo(packageDirectoryPath),
                LayerDescription = new LayerDescription
                {
                    Layer = (string) package.Attribute("Layer"),
                    RadicalApplication = (string) package.Attribute("RadicalApplication"),
                    Patches = package.Elements("Patch").Select(patch => new PatchDescription
                    {
                        Revision = (int) patch.Attribute("Revision"),
                        TargetedFiles = patch.Elements("File").Select(file => new TargetedFile
                        {
                            Source = (string) file.Attribute("Source"),
                            TargetPath = (string) file.Attribute("TargetPath") ?? string.Empty
                        }).ToList()
                    }).ToList()
                }
            };
        }
    }

    public class LayerDescription
    {
        /// <summary>The layer's name, for example "Client" or "Services".</summary>
        public string Layer { get; set; }

        /// <summary>The application's radical: its client is "&lt;RadicalApplication&gt;.Application.exe".</summary>
        public string RadicalApplication { get; set; }

        public List<PatchDescription> Patches { get; set; }
    }

    public class PatchDescription
    {
        public int Revision { get; set; }

        public List<TargetedFile> TargetedFiles { get; set; }
    }

    public class TargetedFile
    {
        public string Source { get; set; }

        public string TargetPath { get; set; }
    }
}
