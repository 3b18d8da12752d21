namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>The sections of the carrier record, as its menu tree lists them (a node's id is the section's name).</summary>
    public enum TransporteurSectionEnum
    {
        Identification,
        Synthese,
        TarifsGeographique,
        FraisDePort,
        TarifsClientPointDeRetrait,
        Commentaire,
    }
}
