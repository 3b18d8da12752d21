// Missing from the first commit, written from its caller (CommunTiersModule, the helper module that a customer/supplier,
// carrier or contact screen owns for its phones, e-mails, comment and roles): the entity of that module. The module
// reads and writes everything through its owner (ICommunTiersModule), so its entity holds no value of its own.
namespace Lanlavik.GC.GestionCom.Tiers
{
    public class CommunTiersUI
    {
    }
}
