// Missing from the first commit, written from its caller (part 015's re-entry entry, which asks
// VisibiliteComptaMatUIService.DonnerVisibiliter for its columns): the excise-accounting visibility concepts under the
// names that screen reads.
namespace Lanlavik.GC.ComptaMat
{
    public static class IdentifiantsVisibilitesComptaMat
    {
        public const VisibiliteComptaMatEnum Millesime = VisibiliteComptaMatEnum.Millesime;
        public const VisibiliteComptaMatEnum Capsule = VisibiliteComptaMatEnum.Capsule;
    }
}
