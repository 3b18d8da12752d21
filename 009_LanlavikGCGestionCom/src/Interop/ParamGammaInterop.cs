/*
 * Talks to the native side by sending a named command and a string argument through
 * ExecuteToNativeWorld. Each method then turns the text reply into managed objects, using SOAP
 * deserialization or SerializeHelper. Calls coming from the native side are ignored.
 * ParamGammaInteropServiceProxy exposes one shared service instance, created by a static field
 * initializer.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

using Lanlavik.Data;

using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Concerto;

using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class ParamGammaInteropService : InteropServiceBase, IParamGammaInteropService
    {
        #region Private Fields

        private const string ClassNameInterop = "TParamGammaInteropManager";

        #endregion

        #region Protected Methods

        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// gestionErreurs is created empty and nothing adds to it here. The reply is UTF-8 encoded
        /// into a memory stream for SoapFormater, and whatever that produces is returned.
        /// </summary>
        public ParamGamma ChargerParamGamma(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            string xmlResult = this.ExecuteToNativeWorld("ChargerParamGamma", "");

            byte[] res = Encoding.UTF8.GetBytes(xmlResult);
            ParamGamma paramGamma = null;
            using (MemoryStream stream = new MemoryStream(res))
            {
                SoapFormater.Deserialize(stream, out paramGamma);
            }

            return paramGamma;
        }

        /// <summary>
        /// A null or empty reply falls back to the root of drive C, so callers always get a
        /// directory string.
        /// </summary>
        public string DonnerRepertoireCreationDTI()
        {
            string repertoire = this.ExecuteToNativeWorld("DonnerRepertoireCreationDTI", "");
            if (string.IsNullOrEmpty(repertoire))
            {
                return "C:\\";
            }
            return repertoire;
        }

        public void SauverRepertoireCreationDTI(string repertoire)
        {
            this.ExecuteToNativeWorld("SauverRepertoireCreationDTI", repertoire);
        }

        /// <summary>
        /// Returns null when deserialization yields nothing; otherwise it maps CodeNomenclature to
        /// CodeConcerto. Dictionary.Add throws if the same CodeNomenclature appears twice.
        /// </summary>
        public Dictionary<string, string> DonnerListeNomencConcerto()
        {
            Dictionary<string, string> retour = null;
            NomenclatureConcertoInteropCollectionContainer nomencConcerto = SerializeHelper.Deserialize<NomenclatureConcertoInteropCollectionContainer>(this.ExecuteToNativeWorld("DonnerListeNomencConcerto", ""));
            if (nomencConcerto != null)
            {
                retour = new Dictionary<string, string>();
                foreach (NomenclatureConcertoInterop nomenclature in nomencConcerto.Items)
                {
                    retour.Add(nomenclature.CodeNomenclature, nomenclature.CodeConcerto);
                }
            }

            return retour;
        }

        /// <summary>
        /// The raw reply is returned without parsing.
        /// </summary>
        public string DonnerNomencConcerto(string nomencUE)
        {
            string xmlResult = this.ExecuteToNativeWorld("DonnerNomencConcerto", nomencUE);

            return xmlResult;
        }

        /// <summary>
        /// Never returns null: when the reply does not deserialize to a container, the result is an
        /// empty list.
        /// </summary>
        public List<CorrespondanceGammaInterop> DonnerListeCorrespondanceGamma(string typeDonnee)
        {
            List<CorrespondanceGammaInterop> listeCorrespondance = new List<CorrespondanceGammaInterop>();
            string xmlResult = this.ExecuteToNativeWorld("DonnerListeCorrespondanceGamma", typeDonnee);

            CorrespondanceGammaCollectionContainer container = SerializeHelper.Deserialize<CorrespondanceGammaCollectionContainer>(xmlResult);

            if (container != null)
            {
                foreach (CorrespondanceGammaInterop correspondance in container.Items)
                {
                    listeCorrespondance.Add(correspondance);
                }
            }

            return listeCorrespondance;
        }

        #endregion
    }

    public class ParamGammaInteropServiceProxy
    {
        private ParamGammaInteropServiceProxy()
        {
        }

        public static IParamGammaInteropService Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// The instance is created once by the static initializer, and the private constructor
        /// keeps the holder from being instantiated.
        /// </summary>
        private static IParamGammaInteropService _instance = new ParamGammaInteropService();
    }
}
