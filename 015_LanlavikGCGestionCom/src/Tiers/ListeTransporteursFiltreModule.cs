namespace Lanlavik.GC.GestionCom.Tiers
{
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur;

    /// <summary>
    /// module de filtre de liste de transporteurs
    /// </summary>
    public class ListeTransporteursFiltreModule : FiltreListeModule<TransporteurLookupFilter, TransporteurLookupFilterView>
    {
    }
}
