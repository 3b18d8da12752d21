/*
 * Puts keyboard focus on one of two named fields inside the embedded
 * DenominationEntrepriseControl, once when this control loads and again whenever the public
 * parameterless method is called. The denomination type decides the field: Personne selects
 * "xDenomination", any other type selects "xNomLong".
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Telerik.Windows.Controls;
using System.Windows.Media.Animation;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Interaction logic for CoordonneesFacturationControl.xaml
    /// </summary>
    public partial class CoordonneesFacturationControl : UIControl
    {
        public CoordonneesFacturationControl()
        {
            InitializeComponent();
            // Waiting for Loaded means the embedded control and its named children already exist
            // when focus is requested.
            this.Loaded += CoordonneesFacturationControl_Loaded;
        }

        private void CoordonneesFacturationControl_Loaded(object sender, RoutedEventArgs e)
        {
            DonnerFocusSurNomOuDenomination();
        }

        public void DonnerFocusSurNomOuDenomination(TypeDenomination typeDenomination)
        {
            // Only Personne goes to the else branch, so every other type, including any added
            // later, lands on "xNomLong".
            if (typeDenomination != TypeDenomination.Personne)
            {
                GCUIFocusManager.DonnerFocusSurIInputElementAPartirDeSonNom(DenominationEntrepriseControl, "xNomLong");
            }
            else
            {
                GCUIFocusManager.DonnerFocusSurIInputElementAPartirDeSonNom(DenominationEntrepriseControl, "xDenomination");
            }
        }

        public void DonnerFocusSurNomOuDenomination()
        {
            // The type is read on each call, so calling again after the type changes moves focus
            // to the matching field.
            DonnerFocusSurNomOuDenomination(DenominationEntrepriseControl.TypeDeDenomination);
        }
    }
}
