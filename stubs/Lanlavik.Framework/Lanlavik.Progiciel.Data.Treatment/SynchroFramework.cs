// Stands in for the framework pieces the decentralised-entry synchronisation uses: the treatment-report journal's
// contract (Lanlavik.Progiciel.Treatment.ITreatmentReportService) and a report's domain, functional id and grouping;
// the client's configuration kind (ServiceProvider.DefaultClientConfigurationType, set by the client at start; WebRIA:
// a client reaching the services from afar, which gets files back in streams); a file of a file set written to a
// path (IFileSetReader.GetFile); the physical path of a path the native side gives (PathUtils.GetPhysicalPath: its
// environment variables expanded, made absolute).
using System;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Data.Treatment
{
    public partial class TreatmentReport
    {
        [DataMember] public int DomainId { get; set; }
        [DataMember] public Guid? FunctionalId { get; set; }
        [DataMember] public string Grouping { get; set; }
    }
}

namespace Lanlavik.Progiciel.Treatment
{
    [ServiceContract]
    public partial interface ITreatmentReportService
    {
        [OperationContract]
        StreamResponse Save(TreatmentReportParameters parameters);
    }
}

namespace Lanlavik.ServiceModel
{
    public partial class ServiceProvider
    {
        public static ConfigurationType DefaultClientConfigurationType { get; set; }
    }
}

namespace Lanlavik.IO
{
    public partial interface IFileSetReader
    {
        void GetFile(string name, string path);
    }

    public static partial class FileSetHelper
    {
        private sealed partial class ZipFileSet
        {
            public void GetFile(string name, string path)
            {
                using (FileStream fichier = File.Create(path))
                {
                    GetFileStream(name, fichier);
                }
            }
        }
    }

    public static class PathUtils
    {
        public static string GetPhysicalPath(string path)
        {
            return Path.GetFullPath(Environment.ExpandEnvironmentVariables(path));
        }
    }
}
