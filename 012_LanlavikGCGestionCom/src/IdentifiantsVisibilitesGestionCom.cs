// Missing from the first commit, written from its caller (part 015's re-entry entry, which asks
// VisibiliteGestionComUIService.DonnerVisibiliter for its columns): the commercial-management visibility concepts under
// the names that screen reads.
namespace Lanlavik.GC.GestionCom
{
    public static class IdentifiantsVisibilitesGestionCom
    {
        public const VisibiliteGestionComEnum Cuvee = VisibiliteGestionComEnum.Cuvee;
        public const VisibiliteGestionComEnum Lot = VisibiliteGestionComEnum.Lot;
    }
}
