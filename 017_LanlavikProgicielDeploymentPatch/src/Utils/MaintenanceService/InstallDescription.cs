using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.MaintenanceService
{
    /// <summary>
    /// Install.xml in the configuration folder: which application folder each layer's package
    /// updates.
    /// <code>
    /// &lt;Install&gt;
    ///   &lt;Layer Path="Client" Package="ClientPackage" /&gt;
    /// &lt;/Install&gt;
    /// </code>
    /// Path is the application folder of the layer, Package the folder of its Package.xml, inside
    /// the configuration folder. A relative Path is taken from the application path when one is
    /// given, otherwise from the configuration folder.
    /// </summary>
    public class InstallDescription
    {
        public const string FileName = "Install.xml";

        private readonly Dictionary<DirectoryInfo, PackageDescription> _layerPaths =
            new Dictionary<DirectoryInfo, PackageDescription>();

        public IDictionary<DirectoryInfo, PackageDescription> LayerPaths
        {
            get { return _layerPaths; }
        }

        public static InstallDescription Load(string configDirectoryPath, string applicationPath)
        {
            var baseDirectory = string.IsNullOrEmpty(applicationPath) ? configDirectoryPath : applicationPath;
            var installDescription = new InstallDescription();
            foreach (var layer in XDocument.Load(Path.Combine(configDirectoryPath, FileName)).Root.Elements("Layer"))
            {
                installDescription._layerPaths.Add(
                    new DirectoryInfo(Path.GetFullPath(Path.Combine(baseDirectory, (string) layer.Attribute("Path")))),
                    PackageDescription.Load(Path.Combine(configDirectoryPath, (string) layer.Attribute("Package"))));
            }

            return installDescription;
        }
    }
}
