namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>The sections of the invoicing company record, as its menu tree lists them (a node's id is the section's name).</summary>
    public enum EntrepriseFacturanteSectionEnum
    {
        Identification,
        CommunesProduction,
        MentionsLegales,
        Reglement,
        CommentaireParamEDI,
        EntrepotsFiscaux,
    }
}
