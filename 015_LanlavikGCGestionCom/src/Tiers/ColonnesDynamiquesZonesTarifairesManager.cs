/*
 * Keeps an ordered map from tariff zone index to zone code and, for each zone added, a dynamic
 * grid column captioned with that code. AjouterZoneTarifaire records the pair first, then builds
 * the column: the caption is set here, and the subclass hook sets the bindings, using the zone
 * index to tie the column to its data. The finished column is appended to the observable
 * collection and mapped back to its code. Vider empties all three collections together so they
 * stay aligned.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn;
using System.Collections.ObjectModel;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Controles;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public abstract class ColonnesDynamiquesZonesTarifairesManager
    {
        /// <summary>
        /// Sorted by key, so enumeration runs in ascending index whatever the order of adds; a
        /// repeated index makes Add throw ArgumentException.
        /// </summary>
        private SortedDictionary<int, string> _correspondanceEntreIndexZoneTarifaireEtzonesTarifaires = new SortedDictionary<int, string>();
        private Dictionary<DynamicColumnDescription, string> _correspondanceEntreDynamicColumnDescriptionEtZoneTarifaire = new Dictionary<DynamicColumnDescription, string>();

        public SortedDictionary<int, string> CorrespondanceEntreIndexZoneTarifaireEtzonesTarifaires
        {
            get { return _correspondanceEntreIndexZoneTarifaireEtzonesTarifaires; }
        }

        /// <summary>
        /// Observable so a bound grid sees columns appear and disappear; columns keep insertion
        /// order, not index order.
        /// </summary>
        private ObservableCollection<DynamicColumnDescription> _dynamicColumnDescriptions = new ObservableCollection<DynamicColumnDescription>();

        public ObservableCollection<DynamicColumnDescription> DynamicColumnDescriptions
        {
            get { return _dynamicColumnDescriptions; }
        }

        /// <summary>
        /// Subclass hook that sets the column's bindings; the index is the zone index given to
        /// AjouterZoneTarifaire.
        /// </summary>
        protected abstract void InitialisationDynamicColumnDescriptionProprietesBinding(DynamicColumnDescription dynamicColumnDescription, int indexElementALier);

        private void AjouterColonneDynamiquePourZoneTarifaire(string zoneTarifaire, int indexElementALier)
        {
            // Création de la colonne
            DynamicColumnDescription dynamicColumnDescription = CreerDynamicColumnDescriptionZoneTarifaire(zoneTarifaire, indexElementALier);

            // Ajout de la colonne
            DynamicColumnDescriptions.Add(dynamicColumnDescription);

            // Ajout à la correspondance
            _correspondanceEntreDynamicColumnDescriptionEtZoneTarifaire.Add(dynamicColumnDescription, zoneTarifaire);
        }

        private DynamicColumnDescription CreerDynamicColumnDescriptionZoneTarifaire(string zoneTarifaireCode, int indexElementALier)
        {
            DynamicColumnDescription dynamicColumnDescription = new DynamicColumnDescription();
            dynamicColumnDescription.Caption = zoneTarifaireCode;

            InitialisationDynamicColumnDescriptionProprietesBinding(dynamicColumnDescription, indexElementALier);

            return dynamicColumnDescription;
        }

        /// <summary>
        /// The index map is filled before the column is built, so a duplicate index throws before
        /// any column exists. Example: adding (2, "B") then (1, "A") lists the map as 1, 2 but the
        /// columns as B, A.
        /// </summary>
        public void AjouterZoneTarifaire(int indexZoneTarifaire, string zoneTarifaire)
        {
            this.CorrespondanceEntreIndexZoneTarifaireEtzonesTarifaires.Add(indexZoneTarifaire, zoneTarifaire);
            this.AjouterColonneDynamiquePourZoneTarifaire(zoneTarifaire, indexZoneTarifaire);
        }

        /// <summary>
        /// Clearing all three together keeps the columns, the index map and the column-to-zone map
        /// consistent, and lets indices be reused afterwards.
        /// </summary>
        public void Vider()
        {
            this.CorrespondanceEntreIndexZoneTarifaireEtzonesTarifaires.Clear();
            this._correspondanceEntreDynamicColumnDescriptionEtZoneTarifaire.Clear();
            this.DynamicColumnDescriptions.Clear();
        }
    }
}
