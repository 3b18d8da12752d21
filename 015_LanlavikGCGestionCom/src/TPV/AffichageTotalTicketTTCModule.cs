/*
 * Prepares a sales ticket's totals for display. Given a document, it gets the current currency and
 * formats the tax-inclusive amount and the combined tax amount with that currency's money format
 * and the current culture. It then stores the results as strings in three view-bound properties.
 * ChargerParametres must run before those properties hold anything, and each property reads and
 * writes its value through a static descriptor declared at the end of the class.
 */
using System;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class AffichageTotalTicketTTCModule : UICustomModule<DocumentUI>
    {
        /// <summary>
        /// The module is built with the read-only option alone, so its values are only for display.
        /// </summary>
        public AffichageTotalTicketTTCModule()
            : base(new UIModuleOption[] { UIModuleBaseOptions.ReadOnly })
        {
        }

        public void ChargerParametres(DocumentUI documentUI)
        {
            // A null document raises the ticket loading error instead of filling any value.
            if (documentUI != null)
            {
                BusinessResult result;
                DeviseUIService deviseService = this.InstanceFor<DeviseUIService>(DeviseUIService.DefaultDescription);
                Devise deviseActuelle = deviseService.DonnerDeviseCourante(out result);

                // Values are set only when CheckBusinessResult accepts the currency lookup result;
                // otherwise the properties are left unchanged.
                if (this.CheckBusinessResult(result))
                {
                    this.MontantTicketTTC = documentUI.MontantTTC.ToString(deviseActuelle.FormatTextMonetaire(false), CultureInfo.CurrentCulture);
                    // The taxes shown are the sum of MontantTaxesHT and MontantTaxesTTC, so 1.50
                    // and 0.50 give 2.00, which is inserted with the currency symbol into the
                    // resource text.
                    this.MontantTaxes = ApplicationResources.Instance.GetString(
                                        "GestionCom.TPV.AffichageTotalTicketTTCForm.DontTaxes",
                                        (documentUI.MontantTaxesHT + documentUI.MontantTaxesTTC).ToString(deviseActuelle.FormatTextMonetaire(false), CultureInfo.CurrentCulture),
                                            deviseActuelle.Symbole);
                    this.SymboleDevise = deviseActuelle.Symbole;
                }
            }
            else
            {
                this.CheckBusinessError(BusinessErrorKindsGestionCom.Ticket.ErreurChargement, BusinessErrorResGestionCom.Ticket.ErreurChargement);
            }
        }

        public string MontantTaxes
        {
            get { return this.GetValue<string>(MontantTaxesProperty); }
            set { this.SetValue<string>(MontantTaxesProperty, value); }
        }

        public string MontantTicketTTC
        {
            get { return this.GetValue<string>(MontantTicketTTCProperty); }
            set { this.SetValue<string>(MontantTicketTTCProperty, value); }
        }

        public string SymboleDevise
        {
            get { return this.GetValue<string>(SymboleDeviseProperty); }
            set { this.SetValue<string>(SymboleDeviseProperty, value); }
        }

        #region Propriétés de XAML

        /// <summary>
        /// Each descriptor is named after the property that reads and writes through it.
        /// </summary>
        public static readonly ViewValueProperty<AffichageTotalTicketTTCModule, string> MontantTaxesProperty = new ViewValueProperty<AffichageTotalTicketTTCModule, string>("MontantTaxes");
        public static readonly ViewValueProperty<AffichageTotalTicketTTCModule, string> MontantTicketTTCProperty = new ViewValueProperty<AffichageTotalTicketTTCModule, string>("MontantTicketTTC");
        public static readonly ViewValueProperty<AffichageTotalTicketTTCModule, string> SymboleDeviseProperty = new ViewValueProperty<AffichageTotalTicketTTCModule, string>("SymboleDevise");
        #endregion
    }
}
