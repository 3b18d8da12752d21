using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Rules shared by the XML declaration formats (customs, CIEL Viti, Bordeaux...), written from
    /// their callers. The INAO code and the personalised label of a wine stand in
    /// <see cref="DematerialisationCielVitiRules"/>; the capsule account, accompanying document and
    /// non-discharge members stand in DematerialisationXMLRules.Capsules.cs.
    /// </summary>
    internal static partial class DematerialisationXMLRules
    {
        /// <summary>
        /// Fiscal category of a capsule line, from its colour; null when the colour is of no
        /// known category (the callers then skip the line).
        /// </summary>
        internal static CategorieFiscaleCapsuleEnum? DonnerCategorieFiscaleCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            Requires.NotNull(iteration, "iteration");

            if (FiscaliteCapsuleRules.EstCapsuleVinMousseux(iteration.Couleur))
            {
                return CategorieFiscaleCapsuleEnum.M;
            }
            if (FiscaliteCapsuleRules.EstCapsuleVinTranquille(iteration.Couleur))
            {
                return CategorieFiscaleCapsuleEnum.T;
            }
            if (FiscaliteCapsuleRules.EstCapsuleProduitIntermediaire(iteration.Couleur))
            {
                return CategorieFiscaleCapsuleEnum.PI;
            }
            if (FiscaliteCapsuleRules.EstCapsuleCognacArmagnac(iteration.Couleur))
            {
                return CategorieFiscaleCapsuleEnum.CognacArmagnac;
            }
            if (FiscaliteCapsuleRules.EstCapsuleAlcools(iteration.Couleur))
            {
                return CategorieFiscaleCapsuleEnum.Alcools;
            }
            return null;
        }

        /// <summary>
        /// Serialises the document with <see cref="XmlSerializer"/> as <paramref name="type"/> and,
        /// when <paramref name="fluxXsd"/> holds a schema, checks the XML against it. Each schema
        /// error goes into the result; the refused XML is then written as the error trace file
        /// and no bytes are returned.
        /// </summary>
        internal static BusinessResult<byte[]> CreerXml(Type type, object documentSerialisable, Stream fluxXsd, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            Requires.NotNull(type, "type");
            Requires.NotNull(documentSerialisable, "documentSerialisable");

            var result = new BusinessResult<byte[]>();
            byte[] xml;
            using (var flux = new MemoryStream())
            {
                try
                {
                    new XmlSerializer(type).Serialize(flux, documentSerialisable);
                }
                catch (InvalidOperationException erreur)
                {
                    result.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, erreur.GetBaseException().Message);
                    return result;
                }
                xml = flux.ToArray();
            }

            if (fluxXsd != null && fluxXsd.Length > 0)
            {
                if (fluxXsd.CanSeek)
                {
                    fluxXsd.Position = 0;
                }
                var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, XmlResolver = null };
                using (XmlReader lecteurXsd = XmlReader.Create(fluxXsd))
                {
                    settings.Schemas.Add(null, lecteurXsd);
                }
                settings.ValidationEventHandler += (s, e) =>
                    result.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, e.Message);
                using (XmlReader lecteur = XmlReader.Create(new MemoryStream(xml), settings))
                {
                    while (lecteur.Read())
                    {
                    }
                }
            }

            if (result.IsSuccess)
            {
                result.Value = xml;
            }
            else if (fournisseurDonnees != null)
            {
                fournisseurDonnees.EcrireFichierTraceErreur(xml);
            }
            return result;
        }
    }
}
