using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Règles métier de la classe capsule.
    /// </summary>
    public static class CapsuleRules
    {

        /// <summary>
        /// Renvoie la couleur la couleur de capsule correspondante au type de vin 
        /// </summary>
        /// <param name="typeVinAlcId"> typeVinAlcId </param>
        /// <param name="qualiteAlcId"> QualiteAlcId </param>
        /// <returns> Retourne les couleurs de capsule correspondante au type de vin</returns>
        public static List<string> RenvoyerCouleurCapsule(int typeVinAlcId, string qualiteAlcId)
        {
            // Each matching block below appends to the same list, so the result is empty for an id
            // that no block lists (for example 1, 26 or 27), and callers must handle an empty
            // list.
            List<string> listeCouleurCapsuleId = new List<string>();
            // For these ids the AOP quality code gives the green capsule, and any other quality,
            // including null, gives blue. The wine-lees colour is always offered as a second
            // choice.
            if (typeVinAlcId == 3 || // Vin de table
                typeVinAlcId == 4 ||
                typeVinAlcId == 5 ||
                typeVinAlcId == 6 ||
                typeVinAlcId == 8 ||
                typeVinAlcId == 13 ||
                typeVinAlcId == 14 ||
                typeVinAlcId == 15)
            {
                // The comparison is ordinal and case-sensitive, so a quality code that differs
                // only in case falls to the non-AOP colour.
                listeCouleurCapsuleId.Add(
                    string.Equals(qualiteAlcId, ParametreCst.QualitesAlcCode.AOP) ?
                        ParametreCst.CouleurCapsuleCode.Verte : ParametreCst.CouleurCapsuleCode.Bleue);
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.LieDeVin);
            }
            // Only id 7 maps to the naturally sweet green. Outside AOP it shares the grey capsule
            // with the Pineau and spirit wine blocks.
            if (typeVinAlcId == 7)// Vin DOP (Doux Naturels)
            {
                listeCouleurCapsuleId.Add(
                    string.Equals(qualiteAlcId, ParametreCst.QualitesAlcCode.AOP) ?
                        ParametreCst.CouleurCapsuleCode.VerteVDN : ParametreCst.CouleurCapsuleCode.Grise);
            }
            // The sparkling ids mirror the still wine block but use the sparkling variants of
            // green, blue and wine-lees.
            if (typeVinAlcId == 9 || // Vin Pétillant
                typeVinAlcId == 10 ||
                typeVinAlcId == 11 ||
                typeVinAlcId == 12 ||
                typeVinAlcId == 23 ||  // Vin de table Pétillant
                typeVinAlcId == 25)  // DOP pétillant
            {
                listeCouleurCapsuleId.Add(
                    string.Equals(qualiteAlcId, ParametreCst.QualitesAlcCode.AOP) ?
                        ParametreCst.CouleurCapsuleCode.VerteMousseux : ParametreCst.CouleurCapsuleCode.BleueMousseux);
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.LieDeVinMousseux);
            }
            // Outside AOP this id returns grey, not a blue or white colour.
            if (typeVinAlcId == 2) // Vin spiritueux/champagne
            {
                listeCouleurCapsuleId.Add(
                     string.Equals(qualiteAlcId, ParametreCst.QualitesAlcCode.AOP) ?
                        ParametreCst.CouleurCapsuleCode.Orange : ParametreCst.CouleurCapsuleCode.Grise);
            }
            // These spirit ids give gold-yellow for AOP and white otherwise, and they never get a
            // second choice.
            if (typeVinAlcId == 16 || // Alcool fort Eau de Vie
                typeVinAlcId == 17 || // Alcool fort armagnac
                typeVinAlcId == 18 || // Alcool fort cognac
                typeVinAlcId == 19 || // Alcool fort Calvados
                 typeVinAlcId == 20 || // Alcool fort Autre
                 typeVinAlcId == 24 || // Whisky
                 typeVinAlcId == 29) // Gin

            {
                listeCouleurCapsuleId.Add(
                    string.Equals(qualiteAlcId, ParametreCst.QualitesAlcCode.AOP) ?
                        ParametreCst.CouleurCapsuleCode.JauneOr : ParametreCst.CouleurCapsuleCode.Blanche);
            }
            // This id and the next one ignore the quality code and always return a single fixed
            // colour.
            if (typeVinAlcId == 21) // Vin de liqueur
            {
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.Rouge);
            }
            if (typeVinAlcId == 22) // Pineau
            {
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.Grise);
            }

            // Id 28 offers every colour in the catalogue, so any capsule colour is accepted for
            // this type.
            if (typeVinAlcId == 28) // _id28_AUTRES 
            {
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.Blanche);
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.Bleue);
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.BleueMousseux);
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.Grise);
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.JauneOr);
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.LieDeVin);
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.LieDeVinMousseux);
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.Orange);
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.Rouge);
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.Verte);
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.VerteMousseux);
                listeCouleurCapsuleId.Add(ParametreCst.CouleurCapsuleCode.VerteVDN);
            }

            return listeCouleurCapsuleId;
        }

        /// <summary>
        ///  Renvoie la catégorie du produit imposable associé a la couleur de capsule passée en paramétres
        /// </summary>
        /// <param name="couleurCapsuleId"> couleurCapsuleId </param>
        /// <returns> Retourne la catégorie du produit imposable correspondant à la couleur de capsule</returns>
        public static string RenvoyerCategPdtImposableCapsule(string couleurCapsuleId)
        {
            // The match is exact and case-sensitive on the raw code. An unknown or null code falls
            // to the default and returns an empty string, which callers must treat as no category.
            switch (couleurCapsuleId)
            {
                case "1VER":// Vin tranquille
                    return ParametreCst.CategPdtImposableCode.Tranquille;
                case "1VERM":// Vin mousseux
                    return ParametreCst.CategPdtImposableCode.Mousseux;
                case "1VERV":// Vin doux naturel
                    return ParametreCst.CategPdtImposableCode.VDN;
                // The blue and wine-lees codes map to the same tax category as their green
                // equivalent. Only the sparkling suffix M changes the category.
                case "2BLE":// Vin tranquille vin de table
                    return ParametreCst.CategPdtImposableCode.Tranquille;
                case "2BLEM": // VDM
                    return ParametreCst.CategPdtImposableCode.Mousseux;
                case "2LIV": //Vin tranquille de vin de table
                    return ParametreCst.CategPdtImposableCode.Tranquille;
                case "2LIVM": // Vin mousseux de vin de table
                    return ParametreCst.CategPdtImposableCode.Mousseux;
                case "3ORA":// Vin spiritueux champagne
                    return ParametreCst.CategPdtImposableCode.Intermediaire;
                case "4JAU": // Alcool fort
                    return ParametreCst.CategPdtImposableCode.AlcSup25;
                // Grey is used for several drink types in the colour list above, and all of them
                // are filed as intermediate products here.
                case "5GRI": //PINEAU, DOP ou Vin de sirop
                    return ParametreCst.CategPdtImposableCode.Intermediaire;
                case "6ROU":// alcool forts SRH
                    return ParametreCst.CategPdtImposableCode.Rhum;
                case "7BLA":// alcool forts AUTRE
                    return ParametreCst.CategPdtImposableCode.AUTRE;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Donner le type de conditionnement devant bénéficier d'une capsule.
        /// </summary>
        /// <param name="capsule">Capsule</param>
        /// <returns>Type de conditionnement.</returns>
        public static TypeConditionnementEnum DonnerTypeConditionnement(Capsule capsule)
        {
            Requires.NotNull(capsule, "capsule");

            // A capsule is either bag-in-box or bottle/half-bottle; no third packaging type can
            // come out of this method.
            if (capsule.EstBib)
            {
                return TypeConditionnementEnum.BagInBox;
            }
            else
            {
                return TypeConditionnementEnum.Bouteille;
            }
        }

        /// <summary>
        /// Vérifie si la capsule est utilisable selon son état fiscal
        /// </summary>
        /// <param name="typeCapsule">Type de la capsule</param>
        /// <param name="etatFiscal">Etat fiscal du produit</param>
        /// <returns></returns>
        public static BusinessResult ControlerEtatFiscalCapsule(ParametreCst.TypeCapsuleEnum typeCapsule, string etatFiscal)
        {
            BusinessResult br = new BusinessResult();

            // S'il s'agit d'une capsule CRD, l'état fiscal de l'article doit etre sur CRD
            // S'il s'agit d'une capsule de sortie, l'état fiscal de l'article doit etre sur NEUTRE
            bool resultatVerif = true;
            // Capsule types not listed here leave the check true, so they are accepted whatever
            // the fiscal state is.
            switch (typeCapsule)
            {
                case ParametreCst.TypeCapsuleEnum.CapsuleFournisseurBanale:
                case ParametreCst.TypeCapsuleEnum.CapsuleFournisseurPersonnalisee:
                case ParametreCst.TypeCapsuleEnum.CapsuleClientPersonnalisee:
                    // The three CRD capsule types share one rule, the same set that EstCapsuleCRD
                    // tests below.
                    resultatVerif = string.Equals(etatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, System.StringComparison.Ordinal);
                    break;
                case ParametreCst.TypeCapsuleEnum.CapsuleSortie:
                    resultatVerif = string.Equals(etatFiscal, ParametreCst.EtatFiscalLogeCode.Neutre, System.StringComparison.Ordinal);
                    break;
            }

            if (!resultatVerif)
            {
                br.AddError(BusinessErrorKindsGestionCom.Capsule.CapsuleIncoherente, BusinessErrorResGestionCom.Capsule.CapsuleIncoherente);
            }
            return br;
        }

        /// <summary>
        /// Contrôler le type de conditionnement.
        /// </summary>
        /// <param name="capsule">Données de saisie.</param>
        /// <param name="condi">Conditionnement.</param>
        /// <returns>BusinessResult.</returns>
        /// <remarks>
        /// Le conditionnement est potentiellement en DB, les paramètres de capsules peuvent être modifiés avant d'avoir été sauvegardés.
        /// </remarks>
        public static BusinessResult ControlerTypeConditionnementCapsule(Capsule capsule, Conditionnement condi)
        {
            Requires.NotNull(capsule, "capsule");
            Requires.NotNull(condi, "condi");

            BusinessResult br = new BusinessResult();

            // Only the bag-in-box flag is compared. This check is done on the capsule as entered,
            // because its parameters can change before it is saved.
            if (capsule.EstBib != condi.EstBib)
            {
                br.AddError(
                    BusinessErrorKindsGestionCom.Capsule.TypeConditionnementDifferent,
                    BusinessErrorResGestionCom.Capsule.TypeConditionnementDifferent);
            }

            return br;
        }

        /// <summary>
        /// Vérifier le type de la capsule.
        /// </summary>
        /// <param name="typeCapsule">Type de capsule.</param>
        /// <returns>True s'il s'agit d'une capsule CRD, False s'il s'agit d'une capsule non CRD.</returns>
        public static bool EstCapsuleCRD(ParametreCst.TypeCapsuleEnum typeCapsule)
        {
            // Keep this set in step with the CRD branch of ControlerEtatFiscalCapsule.
            return (typeCapsule == ParametreCst.TypeCapsuleEnum.CapsuleFournisseurBanale ||
                typeCapsule == ParametreCst.TypeCapsuleEnum.CapsuleFournisseurPersonnalisee ||
                typeCapsule == ParametreCst.TypeCapsuleEnum.CapsuleClientPersonnalisee);
        }

        /// <summary>
        /// Contrôler la convertion de type capsule en entrée sur une opération FINE.
        /// </summary>
        /// <param name="typeSource">Type de capsule source.</param>
        /// <param name="typeDestination">Type de capsule destination.</param>
        /// <returns>Résultat du traitement.</returns>
        public static BusinessResult ControlerSourceDestinationDifferent(
            ParametreCst.TypeCapsuleEnum typeSource,
            ParametreCst.TypeCapsuleEnum typeDestination)
        {
            // The typed result is returned through its untyped base, and its Value is never set.
            BusinessResult<bool> br = new BusinessResult<bool>();

            if (typeSource == typeDestination)
            {
                br.AddError(BusinessErrorKindsGestionCom.Capsule.TypeCapsuleIdentique,
                    BusinessErrorResGestionCom.Capsule.TypeCapsuleIdentique);
            }

            return br;
        }

        /// <summary>
        /// Contrôle la modification de type de capsule pour une opération FINE en entrée.
        /// </summary>
        /// <param name="listeEntrfisc">Liste d'EntrFisc</param>
        /// <param name="typeSource">Type de capsule originel.</param>
        /// <param name="typeDestination">Type de capsule à contrôler / qui a été modifié.</param>
        /// <returns>Résultat du contrôle.</returns>
        public static BusinessResult ControlerChangementTypeCapsulePossible(
            List<EntrFisc> listeEntrfisc, 
            ParametreCst.TypeCapsuleEnum typeSource, 
            ParametreCst.TypeCapsuleEnum typeDestination)
        {
            Requires.NotNull(listeEntrfisc, "listeEntrfisc");
            BusinessResult br = new BusinessResult();

            foreach (EntrFisc entrfisc in listeEntrfisc)
            {
                // Errors from every entry are merged, so one bad entry does not stop the others
                // from being checked. An empty list gives a result with no errors.
                br.Merge(ControlerChangementTypeCapsulePossible(
                    entrfisc, 
                    typeSource, 
                    typeDestination));
            }

            return br;
        }

        /// <summary>
        /// Contrôle la modification de type de capsule pour une opération FINE en entrée.
        /// </summary>
        /// <param name="entrfisc">EntrFisc</param>
        /// <param name="typeSource">Type de capsule originel.</param>
        /// <param name="typeDestination">Type de capsule à contrôler / qui a été modifié.</param>
        /// <returns>Résultat du contrôle.</returns>
        public static BusinessResult ControlerChangementTypeCapsulePossible(
            EntrFisc entrfisc, 
            ParametreCst.TypeCapsuleEnum typeSource, 
            ParametreCst.TypeCapsuleEnum typeDestination)
        {
            Requires.NotNull(entrfisc, "entrfisc");
            BusinessResult br = new BusinessResult();

            // Only a switch between supplier personalised and supplier generic capsules is
            // checked. Every other pair of source and destination passes with no error.
            if (typeSource == ParametreCst.TypeCapsuleEnum.CapsuleFournisseurPersonnalisee &&
                typeDestination == ParametreCst.TypeCapsuleEnum.CapsuleFournisseurBanale)
            {
                // object.Equals treats two null payment modes as equal, so a change between
                // entries that both lack a mode is allowed.
                if (!object.Equals(entrfisc.ModePaieCapsBanal, entrfisc.ModePaieCapsPerso))
                {
                    br.AddError(BusinessErrorKindsGestionCom.Capsule.ModePaiementIncompatible,
                        BusinessErrorResGestionCom.Capsule.ModePaiementIncompatible);
                    return br;
                }
            }
            else if (typeSource == ParametreCst.TypeCapsuleEnum.CapsuleFournisseurBanale &&
                typeDestination == ParametreCst.TypeCapsuleEnum.CapsuleFournisseurPersonnalisee)
            {
                if (!object.Equals(entrfisc.ModePaieCapsBanal, entrfisc.ModePaieCapsPerso))
                {
                    br.AddError(BusinessErrorKindsGestionCom.Capsule.ModePaiementIncompatible,
                         BusinessErrorResGestionCom.Capsule.ModePaiementIncompatible);
                    return br;
                }
            }

            return br;
        }

        /// <summary>
        /// Convertit un type de capsule de liste en type de capsule.
        /// </summary>
        /// <param name="type"> CapsuleListeCst.TypeCapsuleListeEnum</param>
        /// <returns>ParametreCst.TypeCapsuleEnum</returns>
        public static ParametreCst.TypeCapsuleEnum ConvertirEnTypeCapsule(CapsuleListeCst.TypeCapsuleListeEnum type)
        {
            switch (type)
            {
                case CapsuleListeCst.TypeCapsuleListeEnum.CapsuleClientPersonnalisee:
                    return ParametreCst.TypeCapsuleEnum.CapsuleClientPersonnalisee;
                case CapsuleListeCst.TypeCapsuleListeEnum.CapsuleFournisseurBanale:
                    return ParametreCst.TypeCapsuleEnum.CapsuleFournisseurBanale;
                case CapsuleListeCst.TypeCapsuleListeEnum.CapsuleFournisseurPersonnalisee:
                    return ParametreCst.TypeCapsuleEnum.CapsuleFournisseurPersonnalisee;
                case CapsuleListeCst.TypeCapsuleListeEnum.CapsuleSortie:
                    return ParametreCst.TypeCapsuleEnum.CapsuleSortie;
                default:
                    // A list value added later without a matching case fails here instead of being
                    // mapped silently.
                    throw new InvalidEnumArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} non géré", type));
            }
        }

        /// <summary>
        /// Donner les codes capsules correspondant aux ids passés en paramètres.
        /// </summary>
        /// <param name="listeId">Liste des ids capsules / produits.</param>
        /// <param name="listeCapsules">Liste des capsules.</param>
        /// <returns>Les codes d'entête capsules correspondantsaux ids.</returns>
        public static List<string> DonnerCodesCapsules(List<System.Guid> listeId, IEnumerable<Capsule> listeCapsules)
        {
            Requires.NotNull(listeId, "listeId");
            Requires.NotNull(listeCapsules, "capsules");
            List<string> codesCapsules = new List<string>();

            // With no ids the result is empty, even if capsules are supplied.
            if (listeId.Any())
            {
                // Output order follows listeCapsules, not listeId. A capsule that appears twice in
                // the sequence yields its code twice.
                codesCapsules.AddRange(
                    from item in listeCapsules
                    where listeId.Exists(caps => caps.Equals(item.Id))
                    select item.Code);
            }

            return codesCapsules;
        }
    }
}
