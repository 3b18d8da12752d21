/*
 * Lists three signature kinds, each tagged with a name and a five-letter code through the
 * Lanlavik.Data description attributes.
 */
using Lanlavik.Data;
using System;

namespace Lanlavik.GC.Common.SignaturesNumeriques
{
    [EnumDescriptionAttribute("ReferenceResources.Commun.TypeSignatureNumerique")]
    public enum TypeSignatureEnum
    {
        /// <summary>
        /// With no explicit values, the members are 0, 1 and 2 in declaration order.
        /// </summary>
        [EnumValueDescriptionAttribute("MagasinWindows", "MAGWI")]
        MagasinWindows,
        [EnumValueDescriptionAttribute("FichierPKCS12", "FICPK")]
        FichierPKCS12,
        [EnumValueDescriptionAttribute("MaSignature", "MASIG")]
        MaSignature,
    }
}
