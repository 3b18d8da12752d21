// Missing from the first commit: cellar (Cuverie) entities that the GestionCom service contracts
// (part 010) carry. They stand here, the lowest part that all their callers (parts 006, 010, 011,
// 013, 014, 015) reference; the contracts only pass them on, and their members are written from
// those callers as they come into the build.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>Cellar intervention (operation on containers).</summary>
    [DataContract]
    public partial class Intervention
    {
    }
}

namespace Lanlavik.GC.Cuverie.Inventaire
{
    /// <summary>A content (lot of wine) in a container, as listed.</summary>
    [DataContract]
    public partial class ContenuListe
    {
    }
}

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>Disgorging settings.</summary>
    [DataContract]
    public partial class ParamDegorgement
    {
    }
}

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    /// <summary>A cellar element to synchronise with the commercial management.</summary>
    [DataContract]
    public partial class SynchroCuveElement
    {
    }
}
