/*
 * Links the works module to its settable view and exposes an action that shows the migration
 * report.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;

    public interface ITravauxClientFournisseurModule
    {
        Action AfficherRapportMigrationAction{ get; }

        ITravauxClientFournisseur ITravauxClientFournisseur { get; set; }
    }
}
