using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

using Lanlavik.GC.Common.SignaturesNumeriques;

namespace Lanlavik.GC.Common
{
    public static class SignatureNumeriqueHelper
    {
        public static readonly int SignatureNonDisponible = BusinessErrorKinds.GetNewId(BusinessErrorKinds.GetNewBaseId(Lanlavik.Progiciel.Data.ApplicationsBusinessErrorKinds.GCBase, 9100, 100), 1);

        /// <summary>
        /// Signe le PDF si la signature est active pour la société : Value vaut vrai quand il est
        /// signé, faux quand la société ne signe pas. Le moteur de signature des PDF n'est pas dans
        /// ces sources : une signature active est refusée.
        /// </summary>
        public static BusinessResult<bool> SignerPDF(Guid societeId, string nomFichier, ObjectContext contexte)
        {
            var result = new BusinessResult<bool>();
            using (var reponse = ServiceProviderHelper<IParamSignatureStreamingService>.Instance.ChargerParamSignature(new ParamSignatureParameters { SocieteId = societeId }))
            {
                result.Merge(reponse.Br);
                if (result.IsSuccess && reponse.ParametreSignature != null && reponse.ParametreSignature.EstSignatureActive)
                {
                    result.AddError(SignatureNonDisponible, "La signature numérique des PDF n'est pas disponible ({0}).", nomFichier);
                }
            }
            return result;
        }
    }
}
