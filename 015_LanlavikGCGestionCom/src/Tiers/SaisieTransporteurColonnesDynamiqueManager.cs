using System;
using System.Globalization;
using System.Linq;
using System.Text;

using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.Rules.DataProviders;
using Microsoft.Windows.Controls;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.DataProviders;
using System.Windows.Controls;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common.Client;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Manager a utiliser dans le cadre de la saisie des transporteurs
    /// </summary>
    public class SaisieTransporteurColonnesDynamiqueManager : ColonnesDynamiquesZonesTarifairesManager
    {
        #region Override
        /// <summary>
        /// Each dynamic column binds to one carrier tariff by position; with index 3 the base path
        /// is TarifsTransporteur[3] and the value path Montant.
        /// </summary>
        protected override void InitialisationDynamicColumnDescriptionProprietesBinding(Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn.DynamicColumnDescription dynamicColumnDescription, int indexElementALier)
        {
            Requires.NotNull(dynamicColumnDescription, "dynamicColumnDescription");
            // Il faut que la colonne soit une colonne de type label et non une colonne template
            // pour pouvoir définir le path du binding.
            dynamicColumnDescription.DataType = Lanlavik.GC.Common.Controles.DynamicDataTypeEnum.Label;

            StringBuilder sb = new StringBuilder();
            sb.Append("TarifsTransporteur[");
            // The invariant culture keeps the index as plain digits in the binding path whatever
            // the user's culture.
            sb.Append(indexElementALier.ToString(CultureInfo.InvariantCulture));
            sb.Append("]");

            dynamicColumnDescription.BindingBasePath = sb.ToString();
            dynamicColumnDescription.ValueBindingPath = "Montant";

            // Formatage des en-tetes de colonnes / bindings
            dynamicColumnDescription.HeaderTextWrapping = System.Windows.TextWrapping.Wrap;
            dynamicColumnDescription.TextAlignment = TextAlignment.Right;
            // Fixed 75-pixel width with wrapping headers and right-aligned amounts.
            dynamicColumnDescription.Width = (DataGridLength)75d;
        }
        #endregion
    }
}
