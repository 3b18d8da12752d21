/*
 * Builds a TransporteurExpedition from a TransporteurInterop, copying only the parts named by a
 * TransporteurChargementEnum flag set. The single-argument overload asks for the address alone.
 * The two-argument overload always copies the identity fields, then adds the address,
 * administrative references and shipping costs (fixed costs plus geographic zones with their
 * rates) as the flags allow. A null input, or one whose TiersId is null or empty, yields null.
 * Addresses are converted by TiersTransformation and the transport unit by
 * TransporteurExpeditionRules.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de transformation d'un transporteur.
    /// </summary>
    public static class TransporteurExpeditionTransformation
    {
        #region Transformation Transporteur Interop => Transporteur Expédition
        /// <summary>
        /// Transforme un transporteur interop en transporteur expédition avec son adresse seule.
        /// </summary>
        /// <param name="transporteurInterop">Le transporteur.</param>
        /// <returns>Le transporteur d'expédition avec son adresse.</returns>
        public static TransporteurExpedition TransporteurInteropVersTransporteurExpedition(TransporteurInterop transporteurInterop)
        {
            // The default load is the address only, so ReferenceAdministrative and FraisPort stay
            // unset on the result.
            return TransporteurInteropVersTransporteurExpedition(transporteurInterop, TiersCst.TransporteurChargementEnum.Adresse);
        }

        /// <summary>
        /// Transforme un transporteur interop en transporteur expédition.
        /// </summary>
        /// <param name="transporteurInterop">Le transporteur.</param>
        /// <param name="InfosACharger">Les informations a charger (Ex : Adresse, fraisPort ect.) </param>
        /// <returns>Le transporteur d'expédition</returns>
        public static TransporteurExpedition TransporteurInteropVersTransporteurExpedition(TransporteurInterop transporteurInterop, TiersCst.TransporteurChargementEnum InfosACharger)
        {
            TransporteurExpedition retour = null;
            
            // Without a usable TiersId no object is built and the method returns null, so callers
            // must handle a null result.
            if (transporteurInterop != null && !GuidHelper.IsNullOrEmpty(transporteurInterop.TiersId))
            {
                retour = new TransporteurExpedition();
                retour.Id = transporteurInterop.TiersId;
                retour.Code = transporteurInterop.Code;
                retour.FormeBonTransport = transporteurInterop.FormeBonTransport;
                retour.BlocNote = transporteurInterop.BlocNote;
                retour.LivreNousMeme = transporteurInterop.LivreNousMeme;
                
                // Nom is read from the interop address even when the Adresse flag is absent, so a
                // carrier loaded with None still gets its name as long as that address exists.
                if (transporteurInterop.Adresse != null)
                {
                    retour.Nom = transporteurInterop.Adresse.Nom;
                    // Flags are tested bitwise, so a value such as Adresse | FraisPort loads both
                    // parts.
                    if ((InfosACharger & TiersCst.TransporteurChargementEnum.Adresse) == TiersCst.TransporteurChargementEnum.Adresse)
                        retour.Adresse = TiersTransformation.convertirAdresseInteropEnAdresseDotNet(transporteurInterop.Adresse);
                }

                // Administrative references are copied only when they are both requested and
                // present; otherwise ReferenceAdministrative stays unset.
                if ((InfosACharger & TiersCst.TransporteurChargementEnum.ReferencesAdmin) == TiersCst.TransporteurChargementEnum.ReferencesAdmin && transporteurInterop.ReferenceAdministrative != null)
                {
                    retour.ReferenceAdministrative = new TransporteurRefAdmin();
                    retour.ReferenceAdministrative.NrAccise = transporteurInterop.ReferenceAdministrative.NrAccise;
                    retour.ReferenceAdministrative.NrTva = transporteurInterop.ReferenceAdministrative.NrTVA;
                    retour.ReferenceAdministrative.NrClient = transporteurInterop.ReferenceAdministrative.NrClient;
                }

                if ((InfosACharger & TiersCst.TransporteurChargementEnum.FraisPort) == TiersCst.TransporteurChargementEnum.FraisPort)
                {
                    retour.FraisPort = new FraisPortTransporteur();
                    // The interop unit is converted to the expedition transport-unit value before
                    // any amounts are copied.
                    retour.FraisPort.Unite = TransporteurExpeditionRules.ConvertUniteTransport(transporteurInterop.FraisPort.Unite);

                    // FraisFixe is created only when the interop fixed costs exist; otherwise it
                    // stays unset on the new FraisPort.
                    if (transporteurInterop.FraisPort.FraisFixes != null)
                    {
                        retour.FraisPort.FraisFixe = new FraisFixes();
                        retour.FraisPort.FraisFixe.Avance = transporteurInterop.FraisPort.FraisFixes.Avance;
                        retour.FraisPort.FraisFixe.ContreRemboursement = transporteurInterop.FraisPort.FraisFixes.ContreRemboursement;
                        retour.FraisPort.FraisFixe.Du = transporteurInterop.FraisPort.FraisFixes.Du;
                        retour.FraisPort.FraisFixe.Fixe = transporteurInterop.FraisPort.FraisFixes.Fixe;
                        retour.FraisPort.FraisFixe.FrancoPort = transporteurInterop.FraisPort.FraisFixes.FrancoPort;
                    }

                    ZoneGeographique zg;
                    TarifZoneGeographique tzg;
                    // Each interop zone becomes a new ZoneGeographique whose rate list is filled
                    // before the zone is appended. Zone and rate order therefore follow the
                    // interop Items order.
                    foreach (ZoneGeographiqueInterop zgInterop in transporteurInterop.FraisPort.ZonesGeographiques.Items)
                    {
                        zg = new ZoneGeographique() ;
                        zg.Code = zgInterop.Code;
                        zg.Libelle = zgInterop.Libelle;
                        zg.Pays = zgInterop.Pays;
                        zg.ZoneTarifaire = zgInterop.ZoneTarifaire;
                        foreach (TarifZoneGeographiqueInterop tzgInterop in zgInterop.TarifsZoneGeographique.Items)
                        {
                            tzg = new TarifZoneGeographique();
                            tzg.Devise = tzgInterop.Devise;
                            tzg.FALP = tzgInterop.FALP;
                            tzg.Forfait = tzgInterop.Forfait;
                            tzg.Montant = tzgInterop.Montant;
                            tzg.Quantite = tzgInterop.Quantite;
                            tzg.ZoneTarif = tzgInterop.ZoneTarif;
                            zg.ListeTarifZoneGeographique.Add(tzg);
                        }
                        retour.FraisPort.ListeZoneGeographique.Add(zg);
                    }
                }
            }
            
            return retour;
        }


        #endregion

    }
}
