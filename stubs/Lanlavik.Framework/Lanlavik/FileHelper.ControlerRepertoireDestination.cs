// Stands in for the maker's Lanlavik.FileHelper.ControlerRepertoireDestination: the check of a folder chosen to receive
// generated files (the DRM print's electronic-declaration folder): it must be given and exist.
using System.IO;
using Lanlavik.Data;

namespace Lanlavik
{
    public static partial class FileHelper
    {
        public static readonly int RepertoireDestinationInvalide = BusinessErrorKinds.GetNewId(995000, 1);

        public static BusinessResult ControlerRepertoireDestination(string repertoire)
        {
            var result = new BusinessResult();
            if (string.IsNullOrWhiteSpace(repertoire) || !Directory.Exists(repertoire))
            {
                result.AddError(RepertoireDestinationInvalide, "Lanlavik.FileHelper.RepertoireDestinationInexistant");
            }
            return result;
        }
    }
}
