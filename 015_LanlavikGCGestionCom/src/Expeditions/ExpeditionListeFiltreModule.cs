using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Extensions;
using Lanlavik.Windows.Data.SerializationServices;
using Lanlavik.Windows;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.GC.GestionCom.Reglements;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Classe module de la fenêtre de saisi de la liste des filtres
    /// </summary>
    public class ExpeditionListeFiltreModule : FiltreListeModule<ExpeditionLookupFilter, ExpeditionLookupFilterView>
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ExpeditionListeFiltreModule"/>.
        /// </summary>
        public ExpeditionListeFiltreModule()
        {
        }
    }
}
