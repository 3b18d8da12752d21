/*
 * A view over ParamCaisseSDUI that exposes the till's peripheral settings: visual keyboard, COM
 * port name, display use and the two printer names, plus the scale-link settings as a nested
 * ParamLienBalanceView. Each value is declared as a static descriptor naming the entity member,
 * paired with an accessor that goes through GetValue and SetValue. The constructor hooks up two
 * handlers. The first merges a connected-peripherals check into the business result during
 * validation. The second switches display use on whenever the scale link is switched on.
 */
using System;
using System.Data.Common;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV.SaisieParamTPVSD
{
    public partial class ParamCaisseSDUIView : EntityViewBase<ParamCaisseSDUI>
    {
        public static readonly EntityInstanceProperty<ParamCaisseSDUI, ParamCaisseSDUIView> ParamCaisseSDUIViewInstance = new EntityInstanceProperty<ParamCaisseSDUI, ParamCaisseSDUIView>();

        public static readonly EntityValueProperty<ParamCaisseSDUI, ParamCaisseSDUIView, bool?> ActiverClavierVisuelProperty = new EntityValueProperty<ParamCaisseSDUI, ParamCaisseSDUIView, bool?>("ActiverClavierVisuel");

        public bool? ActiverClavierVisuel
        {
            get { return this.GetValue(ActiverClavierVisuelProperty); }
            set { this.SetValue(ActiverClavierVisuelProperty, value); }
        }

        public static readonly EntityValueProperty<ParamCaisseSDUI, ParamCaisseSDUIView, string> NomPortComProperty = new EntityValueProperty<ParamCaisseSDUI, ParamCaisseSDUIView, string>("NomPortCom");

        public string NomPortCom
        {
            get { return this.GetValue(NomPortComProperty); }
            set { this.SetValue(NomPortComProperty, value); }
        }

        public static readonly EntityValueProperty<ParamCaisseSDUI, ParamCaisseSDUIView, bool?> UtiliseAfficheurProperty = new EntityValueProperty<ParamCaisseSDUI, ParamCaisseSDUIView, bool?>("UtiliseAfficheur");

        public bool? UtiliseAfficheur
        {
            get { return this.GetValue(UtiliseAfficheurProperty); }
            set { this.SetValue(UtiliseAfficheurProperty, value); }
        }

        /// <summary>
        /// This reference descriptor ties the nested scale-link view to the LienBalanceParametres
        /// member. The accessor below has no setter, so the nested view can be reached through this
        /// view but not replaced.
        /// </summary>
        public static readonly EntityReferenceProperty<ParamCaisseSDUI, ParamCaisseSDUIView, ParamLienBalance, ParamLienBalanceView> LienBalanceParametresProperty = new EntityReferenceProperty<ParamCaisseSDUI, ParamCaisseSDUIView, ParamLienBalance, ParamLienBalanceView>("LienBalanceParametres");

        public ParamLienBalanceView LienBalanceParametres
        {
            get { return this.GetValue(LienBalanceParametresProperty); }
        }

        public static readonly EntityValueProperty<ParamCaisseSDUI, ParamCaisseSDUIView, string> NomImprimanteTicketProperty = new EntityValueProperty<ParamCaisseSDUI, ParamCaisseSDUIView, string>("NomImprimanteTicket");

        public string NomImprimanteTicket
        {
            get { return this.GetValue(NomImprimanteTicketProperty); }
            set { this.SetValue(NomImprimanteTicketProperty, value); }
        }

        public static readonly EntityValueProperty<ParamCaisseSDUI, ParamCaisseSDUIView, string> NomImprimanteFactureProperty = new EntityValueProperty<ParamCaisseSDUI, ParamCaisseSDUIView, string>("NomImprimanteFacture");

        public string NomImprimanteFacture
        {
            get { return this.GetValue(NomImprimanteFactureProperty); }
            set { this.SetValue(NomImprimanteFactureProperty, value); }
        }

        public ParamCaisseSDUIView()
        {
            // Both descriptors are static, while the handlers are instance methods. Every new view
            // therefore adds its own subscription to each event.
            ParamCaisseSDUIViewInstance.Validating += ParamCaisseSDUIViewInstance_Validating;
            ParamLienBalanceView.UtiliseLienBalanceProperty.Changed += UtiliseLienBalanceProperty_Changed;
        }




        void ParamCaisseSDUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ParamCaisseSDUI, ParamCaisseSDUIView> e)
        {
            // UtiliseAfficheur must have a value here, because .Value throws
            // InvalidOperationException on a null bool?. LienBalanceParametres must also be
            // non-null.
            e.BusinessResult.Merge(ParamTPVUIRules.ControlerAffectionPeripheriquesConnectees(e.EntityView.UtiliseAfficheur.Value, e.EntityView.NomPortCom, e.EntityView.LienBalanceParametres.UpdatingEntity));
        }

        void UtiliseLienBalanceProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamLienBalance, ParamLienBalanceView, bool?> e)
        {
            // Only switching the link on triggers anything. Switching it off leaves the display
            // setting as it is. The new value must not be null, because .Value throws on a null
            // bool?.
            if (e.CurrentValue.Value)
            {
                // For example, ticking the scale link while UtiliseAfficheur is false sets
                // UtiliseAfficheur to true. If it is already true, nothing is written.
                // UtiliseAfficheur must not be null here either.
                if (!UtiliseAfficheur.Value)
                {
                    this.UtiliseAfficheur = true;
                }
            }
        }
    }
}
