using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.Windows;
using Lanlavik.Windows.Client;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.MVP;
using System;
using System.Windows;
using System.Windows.Markup;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante
{
    /// <summary>
    ///     Description : Controle contenant l'onglet des informations de comptabilité matière
    ///    
    /// HISTORIQUE DES CHANGEMENTS ::
    ///    
    ///	Associée à la FicheTiers
    ///	
    ///	Version           Libellé
    /// -------------------------------------------
    /// 9.40  Création
    /// 11.00 Ajout colonne déclarant/negociant
    /// 12.00 Gestion colonne AdresseEntreprise
    ///
    /// </summary>
    public partial class ComptaMatiereControl : UIControl
    {
        /// <summary>
        ///     Constructor.
        /// </summary>
        public ComptaMatiereControl()
        {
            // InitializeComponent loads the markup and assigns the named fields (EntrFiscDataGrid,
            // CommunesProdDataGrid, xNrAcciseOperateurGamma and the others). Until it runs, those
            // fields are null, so any code that touches them must come after this call.
            InitializeComponent();
        }
    }
}
