// Stand-in for the maker's other products reached from the GC: the accounting product's external
// services (Lanlavik.Compta.External.*: accounting years, secondary licences), the GC licence
// service (Lanlavik.Progiciel.License), and the remoting services of the CO application
// (Lanlavik.Runtime.Remoting, Lanlavik.CO.Remoting.V13_83), whose assembly is not part of these
// sources (they refuse).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Compta.External.Periodes.Exercices
{
    /// <summary>An accounting year of a company.</summary>
    [DataContract]
    public partial class ExerciceV1
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid EntrepriseId { get; set; }
        [DataMember] public int Code { get; set; }
        [DataMember] public DateTime DtDeb { get; set; }
        [DataMember] public DateTime DtFin { get; set; }
        [DataMember] public bool EstCloture { get; set; }
    }

    [ServiceContract]
    public partial interface IExerciceServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2<List<ExerciceV1>> ChargerListeExercice(ExternalContextV1 contexte, Guid entrepriseId, bool avecExercicesClotures);
    }
}

namespace Lanlavik.Compta.External.Administrations.Licence
{
    [MessageContract]
    public partial class LicenceSecondaireParametres
    {
        [MessageHeader] public ExternalContextV1 Contexte { get; set; }
    }

    /// <summary>A streamed answer: the stream as the body, the business result as a header.</summary>
    [MessageContract]
    public partial class SimpleStreamResponse : IDisposable
    {
        [MessageHeader] public SimpleBusinessResult BusinessResult { get; set; }
        [MessageBodyMember] public Stream Stream { get; set; }

        public void Dispose()
        {
            if (Stream != null)
            {
                Stream.Dispose();
            }
        }
    }

    [ServiceContract]
    public partial interface ILicenceStreamingServiceV1
    {
        [OperationContract]
        SimpleStreamResponse ObtientLicenceSecondaire(LicenceSecondaireParametres parametres);
    }
}

namespace Lanlavik.Progiciel.License
{
    using Lanlavik.Compta.External.Administrations.Licence;

    [ServiceContract]
    public partial interface ILicenceService
    {
        [OperationContract]
        SimpleStreamResponse ObtenirLicenceSecondaire();

        [OperationContract]
        BusinessResult InstallerLicenceSecondaire(Stream licence);

        [OperationContract]
        void InscrireExtendedPropertyCO();
    }
}

namespace Lanlavik.Runtime.Remoting
{
    public interface IRemotingManager
    {
        T GetService<T>() where T : class;
    }

    /// <summary>The connection to a remoting application of another product; none is available here.</summary>
    public partial class RemotingManager : IRemotingManager
    {
        public string FriendlyName { get; set; }
        public string AssemblyName { get; set; }
        public string TypeName { get; set; }

        public T GetService<T>() where T : class
        {
            throw new NotSupportedException("The remoting application " + FriendlyName + " (" + AssemblyName + ") is not available.");
        }
    }

    public partial class RemotingManagerDescription<TManager> : ObjectDescription<TManager> where TManager : RemotingManager, new()
    {
        private readonly string _friendlyName;
        private readonly string _assemblyName;
        private readonly string _typeName;

        public RemotingManagerDescription(string friendlyName, string assemblyName, string typeName)
            : base(ObjectScope.Process)
        {
            _friendlyName = friendlyName;
            _assemblyName = assemblyName;
            _typeName = typeName;
        }

        public override TManager CreateInstance()
        {
            return new TManager { FriendlyName = _friendlyName, AssemblyName = _assemblyName, TypeName = _typeName };
        }
    }

    /// <summary>A service of a remoting application, got from its manager.</summary>
    public partial class RemotingServiceDescription<TManager, TService> : ObjectDescription<TService>
        where TManager : class, IRemotingManager
        where TService : class
    {
        private readonly IObjectDescription<TManager> _managerDescription;

        public RemotingServiceDescription(ObjectScope scope, IObjectDescription<TManager> managerDescription)
            : base(scope)
        {
            _managerDescription = managerDescription;
        }

        public override TService CreateInstance()
        {
            return ObjectContext.Resolve(_managerDescription).GetService<TService>();
        }
    }
}

namespace Lanlavik.CO.Remoting.V13_83
{
    public interface ITransfertPosteServeurRemotingService
    {
    }

    public interface ICommunRemotingService
    {
    }

    public interface IConsultationRemotingService
    {
    }

    public interface IInitialisationDossierRemotingService
    {
    }
}

namespace Lanlavik.ServiceModel.Streaming
{
    public partial class StreamResponse : IDisposable
    {
        public void Dispose()
        {
            if (Stream != null)
            {
                Stream.Dispose();
            }
        }
    }
}
