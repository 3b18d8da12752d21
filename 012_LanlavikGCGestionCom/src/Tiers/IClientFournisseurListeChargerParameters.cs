namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// InfosACharger is a flags value: None, 0, and Tout are the two extremes, and members can be
    /// combined.
    /// </summary>
    public interface IClientFournisseurListeChargerParameters
    {
        /// <summary>
        /// Informations à charger pour les clients / fournisseurs
        /// </summary>
        InfosAChargerClientFournisseurListeEnum InfosACharger
        {
            get;
            set;
        }
    }
}
