#region Usages

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data.Internal;
using System.Linq;
using System.Globalization;
using Lanlavik.Windows.Data.PropertyDescription;

#endregion

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{
    /// <summary>
    /// Classe du lookup des modèles d'équipements Karnott.
    /// </summary>
    public class EquipementModeleKarnottLookupModule : global::Lanlavik.Windows.Lookups.UICustomLookupModule<EquipementModeleKarnottLookupModule, EquipementModeleKarnott, System.Int32>
    {
        #region Surcharges - Accès et modification

        ///<summary>
        ///Lire l'élément correspondant à la clé spécifiée.
        ///</summary>
        ///<param name="key">La clé.</param>
        ///<returns>L'entité nommée de clé <paramref name="key" />.</returns>
        protected override EquipementModeleKarnott KeyToEntity(Int32 key)
        {
            // The lookup shows no entry for this key when the provider reports a failure.
            var result = InstanceFor<EquipementModeleKarnottBusinessDataProvider>().KeyToEntity(key);
            if (!CheckBusinessResult(result))
            {
                // A failed read returns null rather than a partial entity, so the lookup shows no
                // selection.
                return null;
            }
            return result.Value;
        }

        /// <summary>
        /// Recharger la liste des entités.
        /// </summary>
        /// <returns>
        ///La liste des entités.
        /// </returns>
        protected override IEnumerable<EquipementModeleKarnott> LoadEntities()
        {
            // The list is reloaded from the provider on each call and is not cached in this
            // module.
            var result = InstanceFor<EquipementModeleKarnottBusinessDataProvider>().GetEntities();
            if (!CheckBusinessResult(result))
            {
                // On failure an empty list is returned instead of null, so the lookup opens with
                // no rows.
                return new List<EquipementModeleKarnott>();
            }
            // Models are sorted by Modele, so the list order does not depend on the order the
            // provider returns.
            return result.Value.OrderBy(x => x.Modele);
        }

        /// <summary>
        /// Retourner le texte résumant la vue donnée.
        /// </summary>
        /// <param name="view">La vue.</param>
        /// <returns>
        ///Un <see cref="T:System.String" /> contenant le texte résumant la vue donnée.
        /// </returns>
        protected override string ViewToText(EntityViewBase<EquipementModeleKarnott> view)
        {
            // A null view gives null text. Otherwise the text joins identifier, model and type,
            // e.g. "12 - X - Y".
            return view == null ? null
                :
                string.Format(CultureInfo.CurrentCulture, "{0} - {1} - {2}", view.Entity.Id, view.Entity.Modele, view.Entity.Type);
        }
        
        #endregion

    }
}
