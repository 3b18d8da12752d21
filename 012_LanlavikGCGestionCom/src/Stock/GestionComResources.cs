// Missing from the first commit, written from its caller (part 014's ImpressionStockDAL): keys of the
// GestionCom texts that the stock printout reads in the caller's language. No file shows the keys;
// chosen: "GestionCom.<Form>.<Name>", the form of BusinessErrorResCommon's keys.
namespace Lanlavik.GC.GestionCom
{
    public static class GestionComResources
    {
        public static class ImpressionSimplifieeStockForm
        {
            public static readonly string PasDeLot = "GestionCom.ImpressionSimplifieeStockForm.PasDeLot";
            public static readonly string UniteLitreCapsule = "GestionCom.ImpressionSimplifieeStockForm.UniteLitreCapsule";
        }
    }
}
