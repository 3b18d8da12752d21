/*
 * Converts between the ParamComptaEntreprise entity and the flat list of editable property rows
 * shown in a grouped grid. The forward conversion emits one row per setting. Each row carries a
 * ContentType, which the template selector and the reverse conversion both switch on, and a Groupe
 * used for grouping. The reverse conversion walks whatever rows come back and copies each value
 * into a new entity according to its ContentType. Journal and entry-type ids are read back as
 * strings, and the file number is reparsed into a nullable int.
 */
namespace Lanlavik.GC.GestionCom.Compta
{
    using System.Collections.Generic;
    using GC.Common;
    using Lanlavik;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Attributes;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Classe statique comportant les règles UI liées à la comptabilité de l'entreprise
    /// </summary>
    public static class ParamComptaEntrepriseUIRules
    {
        /// <summary>
        /// Méthode permettant de convertir un objet ParamComptaEntreprise en liste de LigneProprieteParamComptaEntrepriseUI
        /// </summary>
        public static IEnumerable<LigneProprieteParamComptaEntrepriseUI> ParamComptaEntrepriseVersLigneProprieteUI(ParamComptaEntreprise paramComptaEntreprise)
        {
            // Rows are added in a fixed order: three journals, two quantity entry types, then the
            // file number, all ReadWrite. The entity is not null-checked, so a null argument fails
            // on the first property read.
            var retour = new List<LigneProprieteParamComptaEntrepriseUI>();
            retour.Add(new LigneProprieteParamComptaEntrepriseUI
            {
                Valeur = paramComptaEntreprise.JournalAchatId,
                ContentType = TypeProprieteParamComptaEntrepriseEnum.JournalAchat,
                Groupe = GroupeProprieteParamComptaEntrepriseEnum.ParametresJournauxComptables,
                RightType = RightType.ReadWrite
            });
            retour.Add(new LigneProprieteParamComptaEntrepriseUI
            {
                Valeur = paramComptaEntreprise.JournalODId,
                ContentType = TypeProprieteParamComptaEntrepriseEnum.JournalOD,
                Groupe = GroupeProprieteParamComptaEntrepriseEnum.ParametresJournauxComptables,
                RightType = RightType.ReadWrite
            });
            retour.Add(new LigneProprieteParamComptaEntrepriseUI
            {
                Valeur = paramComptaEntreprise.JournalVenteId,
                ContentType = TypeProprieteParamComptaEntrepriseEnum.JournalVente,
                Groupe = GroupeProprieteParamComptaEntrepriseEnum.ParametresJournauxComptables,
                RightType = RightType.ReadWrite
            });
            retour.Add(new LigneProprieteParamComptaEntrepriseUI
            {
                Valeur = paramComptaEntreprise.TypeComptaEcritureQte1Id,
                ContentType = TypeProprieteParamComptaEntrepriseEnum.TypeComptaEcritureQte1,
                Groupe = GroupeProprieteParamComptaEntrepriseEnum.ParametresEcrituresComptable,
                RightType = RightType.ReadWrite
            });
            retour.Add(new LigneProprieteParamComptaEntrepriseUI
            {
                Valeur = paramComptaEntreprise.TypeComptaEcritureQte2Id,
                ContentType = TypeProprieteParamComptaEntrepriseEnum.TypeComptaEcritureQte2,
                Groupe = GroupeProprieteParamComptaEntrepriseEnum.ParametresEcrituresComptable,
                RightType = RightType.ReadWrite
            });
            // NumeroDossier goes out with whatever type the entity holds and is reparsed on the
            // way back, so the editor may return it as text.
            retour.Add(new LigneProprieteParamComptaEntrepriseUI
            {
                Valeur = paramComptaEntreprise.NumeroDossier,
                ContentType = TypeProprieteParamComptaEntrepriseEnum.NumeroDossier,
                Groupe = GroupeProprieteParamComptaEntrepriseEnum.ParametreDossier,
                RightType = RightType.ReadWrite
            });

            return retour;
        }

        /// <summary>
        /// Méthode permettant de convertir un objet ProprieteParamComptaEntrepriseUI en ParamComptaEntreprise
        /// </summary> 
        public static ParamComptaEntreprise LignesProprieteUIVersParamComptaEntreprise(ProprieteParamComptaEntrepriseUI proprietesAAfficher)
        {
            Requires.NotNull(proprietesAAfficher, "proprietesAAfficher");

            // The result is always a new entity, so any setting with no matching row keeps its
            // default value.
            var retour = new ParamComptaEntreprise();
            // An empty or missing company id falls back to the company of the default
            // InfosDossierUIContext.
            retour.EntrepriseFacturanteId = GuidHelper.IsNullOrEmpty(proprietesAAfficher.EntrepriseFacturanteId)
                                                ? UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId
                                                : proprietesAAfficher.EntrepriseFacturanteId;

            // Each row overwrites its field, so if two rows share a ContentType the last one wins.
            // Rows of any other type are ignored.
            foreach (var item in proprietesAAfficher.ListeLigneProprieteParamComptaEntreprise)
            {
                switch (item.ContentType)
                {
                    case TypeProprieteParamComptaEntrepriseEnum.JournalAchat:
                        // The `as string` cast yields null for a non-string value, which clears
                        // the id instead of throwing.
                        retour.JournalAchatId = item.Valeur as string;
                        break;

                    case TypeProprieteParamComptaEntrepriseEnum.JournalOD:
                        retour.JournalODId = item.Valeur as string;
                        break;

                    case TypeProprieteParamComptaEntrepriseEnum.JournalVente:
                        retour.JournalVenteId = item.Valeur as string;
                        break;

                    case TypeProprieteParamComptaEntrepriseEnum.TypeComptaEcritureQte1:
                        retour.TypeComptaEcritureQte1Id = item.Valeur as string;
                        break;

                    case TypeProprieteParamComptaEntrepriseEnum.TypeComptaEcritureQte2:
                        retour.TypeComptaEcritureQte2Id = item.Valeur as string;
                        break;

                    case TypeProprieteParamComptaEntrepriseEnum.NumeroDossier:
                        retour.NumeroDossier = ConversionIntNullable(item.Valeur);
                        break;

                    default:
                        break;
                }
            }

            return retour;
        }

        /// <summary>
        /// Converts any object to int? through its ToString text. Null, blank text, or text that
        /// int.TryParse rejects all give null. For example, 42, "42" and " 42 " give 42, while
        /// "4.2", "abc" and "9999999999" (overflowing int) give null.
        /// </summary>
        public static int? ConversionIntNullable(object objetAConvertir)
        {
            int? retour = null;

            if (objetAConvertir != null)
            {
                int intVal;
                string strVal = objetAConvertir.ToString();
                if (!StringHelperGc.IsNullOrEmptyWithTrim(strVal) && int.TryParse(strVal, out intVal))
                {
                    retour = intVal;
                }
            }

            return retour;
        }
    }
}
