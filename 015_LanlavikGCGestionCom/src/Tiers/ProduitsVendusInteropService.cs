/*
 * Sends sold-product queries to a native component and converts the replies into .NET lists. The
 * constructor loads the native manager type from its DLL and registers it as the connector. Each
 * query then turns the criterion into its interop form, serializes it and sends it under an
 * operation name through ExecuteToNativeWorld. It deserializes the returned container and copies
 * its items out. Both queries share TransformationVersCritereProduitInterop, so the criterion is
 * mapped the same way for each. The business result comes back through the out parameter filled by
 * the native call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.BusinessInterface;
using Lanlavik.GC.Common.Interop;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.Windows;
using Lanlavik.Windows.Loading;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service permettant d'interopérer avec le monde natif pour les produits vendus.
    /// </summary>
    public class ProduitsVendusInteropService : InteropServiceBase, IProduitsVendusInteropService
    {
        /// <summary>
        /// Name of the native type the constructor asks the interop object to load from the DLL
        /// named by NativeFormManagers.DllName; it must match a type that DLL exposes.
        /// </summary>
        private const string ClassNameInterop = "TProduitsVendusInteropManager";
                
        #region Constructeur

        /// <summary>
        /// Constructeur.
        /// </summary>
        public ProduitsVendusInteropService()
        {
            // TypeName and DllName are set before Load, and the connector is registered only after
            // loading, so later ExecuteToNativeWorld calls reach a loaded native object.
            InteropObject io = new InteropObject();
            io.TypeName = ClassNameInterop;
            io.DllName = NativeFormManagers.DllName;
            io.Load();

            SetNativeWorldConnector(io);
        }

        #endregion

        #region IProduitsVendusInteropService Members

        /// <summary>
        /// Obtient la liste des produits vendus en fonction d'un critère.
        /// </summary>
        /// <param name="filtre">Critère pour lesquels nous voulons obtenir les produits vendus.</param>
        /// <param name="br">Informations résultats.</param>
        /// <returns></returns>
        public List<ProduitVendu> ChargerProduitVenduParCritere(CritereProduitsVendus filtre, out BusinessResult br)
        {
            br = new BusinessResult();            
            CritereProduitsVendusInterop critere = TransformationVersCritereProduitInterop(filtre);
            // The criterion crosses as a serialized string and the reply is deserialized into
            // ProduitVenduCollectionContainer. The out argument replaces the BusinessResult
            // created above with the one the native call produces.
            ProduitVenduCollectionContainer resultat = SerializeHelper.Deserialize<ProduitVenduCollectionContainer>(ExecuteToNativeWorld("ChargerProduitVenduParCritere", InteropHelper.SerializerObjet(critere), out br));
            List<ProduitVendu> res = new List<ProduitVendu>();

            // Items are copied one by one so callers receive a List<ProduitVendu> rather than the
            // interop container.
            foreach (ProduitVendu pv in resultat.Items)
            {
                res.Add(pv);
            }

            return res;
        }

        public List<PeriodeVente> ChargerPeriodeVenteParCritere(CritereProduitsVendus filtre, out BusinessResult br)
        {
            CritereProduitsVendusInterop critereInterop = TransformationVersCritereProduitInterop(filtre);

            br = new BusinessResult();
            string donneesXML = InteropHelper.SerializerObjet(critereInterop);
            // The native operation is named ChargerPeriodeVenteSuivantCritere, which differs from
            // this method's name; the native side dispatches on this string.
            PeriodeVenteInteropCollectionContainer resultat = SerializeHelper.Deserialize<PeriodeVenteInteropCollectionContainer>(ExecuteToNativeWorld("ChargerPeriodeVenteSuivantCritere", donneesXML, out br));
            List<PeriodeVente> res = new List<PeriodeVente>();

            // Each interop period becomes one PeriodeVente with its own product list. For example,
            // two periods holding 3 and 0 products give two entries, the second with an empty
            // list.
            foreach (PeriodeVenteInterop PVI in resultat.Items)
            {
                PeriodeVente PV = new PeriodeVente();
                PV.ProduitsVendus = new List<ProduitVendu>();                                
                PV.Periode = PVI.Periode;

                foreach (ProduitVendu pv in PVI.ProduitsVendus.Items)
                {
                    PV.ProduitsVendus.Add(pv);
                }
                res.Add(PV);
            }

            return res;
        }
        #endregion

        /// <summary>
        /// Builds the interop criterion with a Periodes object that is never null, SocietesId added
        /// one by one through ListHelper.AddGuid, and TiersId copied as is.
        /// </summary>
        private static CritereProduitsVendusInterop TransformationVersCritereProduitInterop(CritereProduitsVendus filtre)
        {
            CritereProduitsVendusInterop critereInterop = new CritereProduitsVendusInterop();

            // Periodes is created even when the filter has none, so the serialized criterion
            // always carries a period whose dates keep their defaults.
            critereInterop.Periodes = new Periode();
            if (filtre.Periodes != null)
            {
                critereInterop.Periodes.DateDebut = filtre.Periodes.DateDebut;
                critereInterop.Periodes.DateFin = filtre.Periodes.DateFin;
            }

            critereInterop.SocietesId = new GuidCollectionContainer();
            // filtre and its SocietesId are used without a null check, so callers must pass a
            // filter whose company collection exists, even if it is empty.
            foreach (Guid guid in filtre.SocietesId)
            {
                ListHelper.AddGuid(critereInterop.SocietesId.Items, guid);
            }

            critereInterop.TiersId = filtre.TiersId;

            return critereInterop;
        }
    }
}
