/*
 * Asks the native side for nomenclature visibility settings and turns the answer into two
 * VisibiliteGestionCom objects, a general one and a client one. The proxy keeps a single private
 * implementation in a static field and exposes it through Instance.
 * ChargerVisibiliteNomencMultiple sends the nomenclature output kind and sets each object's
 * concept from that kind. It then deserializes the reply with the SOAP formatter and copies the
 * two visibility flags across. Native callbacks are accepted and ignored.
 */
namespace Lanlavik.GC.GestionCom.Interop
{
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.GestionCom;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.Runtime.InteropServices.Serialization;
    using System;
    using System.IO;
    using System.Text;

    public class VisibiliteGestionComInteropServiceProxy
    {
        private static IVisibiliteGestionComInteropService _instance = new VisibiliteGestionComInteropService();

        private VisibiliteGestionComInteropServiceProxy()
        {
        }

        public static IVisibiliteGestionComInteropService Instance {
            get {
                return _instance;
            }
        }

        /// <summary>
        /// Nested and private, so callers reach it only through the interface returned by Instance.
        /// </summary>
        private class VisibiliteGestionComInteropService : InteropServiceBase, IVisibiliteGestionComInteropService
        {
            private const string ClassNameInterop = "TVisibiliteInteropManager";

            public void ChargerVisibiliteNomencMultiple(ProduitCst.NomencSortie nomencSortie, out VisibiliteGestionCom visibiliteNomencMultiple, out VisibiliteGestionCom visibiliteNomencMultipleClient, out BusinessResult gestionErreurs)
            {
                VisibiliteInteropNomenc nomenc;
                // Created before any work, and nothing in this method adds errors to it, so
                // callers always receive an empty result.
                gestionErreurs = new BusinessResult();
                // The enum is sent as its data value from EnumHelper, and the reply comes back as
                // an XML string.
                string xml = base.ExecuteToNativeWorld("ChargerVisibiliteNomencMultiple", EnumHelper.GetDataValue<ProduitCst.NomencSortie>(nomencSortie));
                visibiliteNomencMultiple = new VisibiliteGestionCom();
                visibiliteNomencMultipleClient = new VisibiliteGestionCom();
                // For a NomencSortie value that has no case, the Concept properties keep their
                // defaults, but Visible is still set from the reply. For example, FicheTiers gives
                // NomenclatureMultipleFicheTiers and NomenclatureMultipleFicheTiersClient.
                switch (nomencSortie)
                {
                    case ProduitCst.NomencSortie.FicheTiers:
                        visibiliteNomencMultiple.Concept = VisibiliteGestionComEnum.NomenclatureMultipleFicheTiers;
                        visibiliteNomencMultipleClient.Concept = VisibiliteGestionComEnum.NomenclatureMultipleFicheTiersClient;
                        break;

                    case ProduitCst.NomencSortie.Saisie:
                        visibiliteNomencMultiple.Concept = VisibiliteGestionComEnum.NomenclatureMultipleMouvementStock;
                        visibiliteNomencMultipleClient.Concept = VisibiliteGestionComEnum.NomenclatureMultipleMouvementStockClient;
                        break;

                    case ProduitCst.NomencSortie.Gestion:
                        visibiliteNomencMultiple.Concept = VisibiliteGestionComEnum.NomenclatureMultiplePiece;
                        visibiliteNomencMultipleClient.Concept = VisibiliteGestionComEnum.NomenclatureMultiplePieceClient;
                        break;

                    case ProduitCst.NomencSortie.SaisiePg:
                        visibiliteNomencMultiple.Concept = VisibiliteGestionComEnum.NomenclatureMultipleTiersPG;
                        visibiliteNomencMultipleClient.Concept = VisibiliteGestionComEnum.NomenclatureMultipleTiersPGClient;
                        break;

                    case ProduitCst.NomencSortie.SaisieMyPlanning:
                        visibiliteNomencMultiple.Concept = VisibiliteGestionComEnum.NomenclatureMultipleMyPlanning;
                        visibiliteNomencMultipleClient.Concept = VisibiliteGestionComEnum.NomenclatureMultipleMyPlanningClient;
                        break;
                }
                // The reply is encoded as UTF-8 bytes so the formatter can read it from a stream,
                // and the using block disposes that stream once deserialization ends.
                using (MemoryStream serializedData = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                {
                    SoapFormater.Deserialize<VisibiliteInteropNomenc>(serializedData, out nomenc);
                }
                // Visible goes to the general object and VisibleClient to the client object.
                visibiliteNomencMultiple.Visible = nomenc.Visible;
                visibiliteNomencMultipleClient.Visible = nomenc.VisibleClient;
            }

            /// <summary>
            /// Empty override: commands sent from native code to this manager have no effect.
            /// </summary>
            protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
            {
            }
        }
    }
}
