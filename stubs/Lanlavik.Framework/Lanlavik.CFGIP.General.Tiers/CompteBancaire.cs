// Stands in for the framework's CFGIP bank account (Lanlavik.CFGIP.General.Tiers.CompteBancaire): its deactivation date,
// which the GC bank-account screen reads as "closed" and sets when the account is turned off.
namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class CompteBancaire
    {
        [System.Runtime.Serialization.DataMember] public System.DateTime? DateDesactivation { get; set; }
    }
}
