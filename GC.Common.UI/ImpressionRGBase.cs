using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.ReportDescription;
using Lanlavik.Reporting.Rendering.NativeInterop;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Base des règles de génération des éditions GC : répond aux demandes du moteur d'édition (itérations, champs)
    /// et renseigne les champs uniques communs à toutes les éditions à partir des informations de base de l'impression.
    /// </summary>
    public partial class ImpressionRGBase : IObjectProvider, IDisposable
    {
        /// <summary>Champ unique de la date d'édition.</summary>
        private const string ChampDateEdition = "ZZDATEEDITION";

        private ObjectContext _contexte;
        private ImpressionCommonChampUniqueRG _infoBase;

        public ImpressionRGBase()
        {
            _contexte = new ObjectContext(this);
        }

        public T InstanceFor<T>(IObjectDescription<T> description) where T : class
        {
            return _contexte.InstanceFor(description);
        }

        public T InstanceFor<T>() where T : class, new()
        {
            return ObjectProviderExtensions.InstanceFor<T>(this);
        }

        /// <summary>Informations de base de l'impression, lues par les champs uniques.</summary>
        public void RenseignerInfoBase(ImpressionCommonChampUniqueRG infoBase)
        {
            _infoBase = infoBase;
        }

        /// <summary>Donne la ligne suivante d'une itération ; faux quand l'itération est finie.</summary>
        protected virtual bool NeedIteration(NeedIterationCommandArgs args)
        {
            return false;
        }

        /// <summary>Donne la valeur d'un champ ; faux quand le champ n'est pas connu.</summary>
        protected virtual bool NeedFieldData(NeedFieldDataCommandArgs args)
        {
            return _infoBase != null && AssignedUniqueField(_infoBase, args);
        }

        /// <summary>Renseigne un champ unique commun (date d'édition) à partir des informations de base.</summary>
        public virtual bool AssignedUniqueField(FieldData fieldData)
        {
            if (_infoBase != null && fieldData.Field.FieldType == FieldType.Date
                && string.Equals(fieldData.Field.DataColumnName, ChampDateEdition, StringComparison.OrdinalIgnoreCase))
            {
                fieldData.Value = _infoBase.DtEdition ?? DateTime.Now;
                return true;
            }
            return false;
        }

        /// <summary>Renseigne un champ unique commun (date d'édition) à partir des informations de base données.</summary>
        public bool AssignedUniqueField(ImpressionCommonChampUniqueRG infoBase, NeedFieldDataCommandArgs args)
        {
            if (infoBase != null && args.Field.Kind == FieldKind.Unique
                && args.Field.DataType == Lanlavik.Reporting.NativeInterop.DataType.DateTime
                && string.Equals(args.Field.Name, ChampDateEdition, StringComparison.OrdinalIgnoreCase))
            {
                DataValue valeur = args.DataValue;
                valeur.DateTimeData = infoBase.DtEdition ?? DateTime.Now;
                args.DataValue = valeur;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reprend dans les critères les tris posés sur l'itération dans l'édition (à défaut, les critères du tri par défaut
        /// quand il est donné), puis trie les données s'il y a des critères.
        /// </summary>
        public static void AppliquerTriIteration(IGeneratingInterface generatingInterface, ReportIteration iteration,
            List<CritereTriIterationRG> criteres, Action trier, Func<List<CritereTriIterationRG>> triParDefaut)
        {
            foreach (IterationSort tri in generatingInterface.GetIterationSorts(iteration))
            {
                criteres.Add(new CritereTriIterationRG { NomChamp = tri.FieldName, TriDecroissant = tri.Descending });
            }

            if (criteres.Count == 0 && triParDefaut != null)
            {
                criteres.AddRange(triParDefaut());
            }

            if (criteres.Count > 0)
            {
                trier();
            }
        }

        protected virtual void DisposeManagedResources()
        {
            _infoBase = null;
        }

        public void Dispose()
        {
            DisposeManagedResources();
            System.GC.SuppressFinalize(this);
        }
    }
}
