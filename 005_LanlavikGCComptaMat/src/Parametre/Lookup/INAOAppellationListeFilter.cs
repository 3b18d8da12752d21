using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    /// <summary>
    /// Liste de filtre pour la lookup INAOAppellation
    /// </summary>
    public class INAOAppellationListeFilter
    {

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public INAOAppellationListeFilter()
        {
        }


        /// <summary>
        /// Id du type de vin
        /// </summary>
        public int? TypeVinAlcId
        {
            // Null means no restriction on wine type.
            get;
            set;
        }

        /// <summary>
        /// Id de la qualité alcool
        /// </summary>
        public string QualiteAlcId
        {
            // Null means no restriction on alcohol quality.
            get;
            set;
        }


        /// <summary>
        /// Chaine de caractère que doit contenir l'appellation
        /// </summary>
        public string Contient
        {
            // Substring the appellation must contain.
            get;
            set;
        }


        /// <summary>
        /// Filtre pour les communes de production de l'appellation
        /// </summary>
        public bool CommunesProduction
        {
            // When true, ListeCommunesProduction restricts the search.
            get;
            set;
        }


        /// <summary>
        /// Liste des communes de production possibles, si le filtre communes de production est actif
        /// </summary>
        public List<CommuneProduction> ListeCommunesProduction
        {
            // Never null: created with the filter and only replaceable from inside the class, so
            // callers fill it rather than assign it.
            get { return _ListeCommunesProduction; }
            private set { _ListeCommunesProduction = value; }
        }
        private List<CommuneProduction> _ListeCommunesProduction = new List<CommuneProduction>();

    }
}
