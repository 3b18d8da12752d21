/*
 * Code-behind for the carrier entry form, which handles parameter changes and focus. The
 * constructor creates a SaisieTransporteurModule, subscribes to two parameter events and hands the
 * form to the module as its view. Before a parameter change, a Transporteur parameter initialises
 * the module's key. After the change, a parameter whose text parses as a Guid moves the manager's
 * navigation list to that carrier. MettreFocusSurDenomination finds the coordinates control by
 * name and focuses its name field.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Data;
using Lanlavik.Windows.Input;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Controles;
using GcControls = Lanlavik.GC.Common.Controles;
using Lanlavik.GC.Common.Controles.Tiers.Rattaches;
using Lanlavik.GC.Common.Controles.Tiers.Documents;

using Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Interaction logic for SaisieTransporteurForm.xaml
    /// </summary>
    public partial class SaisieTransporteurForm : UIFormGC, ISaisieTransporteur
    {
        private void InitializeModule()
        {
            Module = new SaisieTransporteurModule();
        }

        /// <summary>
        /// Le module de données associé a la View
        /// </summary>
        public new SaisieTransporteurModule Module
        {
            // Casts the base module; if InternalModule holds another type the cast throws
            // InvalidCastException, and a null module yields null.
            get { return (SaisieTransporteurModule)InternalModule; }
            set { InternalModule = value; }
        }

        public SaisieTransporteurForm()
        {
            InitializeComponent();

            // The module must exist before the event handlers and the back-reference below use it.
            InitializeModule();

            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieTransporteurForm_ParamChanged);
            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieTransporteurForm_PrepareParamChanged);

            Module.SaisieTransporteur = this;
        }

        /// <summary>
        /// Parameters that are null or not a Transporteur are ignored, since the as-cast then gives
        /// null.
        /// </summary>
        void SaisieTransporteurForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (null != e.Param)
            {
                Transporteur transporteur = e.Param as Transporteur;
                if (null != transporteur)
                {
                    Module.InitialiserCle(transporteur);
                }
            }
        }

        public void MettreFocusSurDenomination()
        {
            // Looks up the control named "xCoordonnees" inside the content control; if it is not
            // found, for instance before the content is loaded, nothing is focused.
            TransporteurCoordonneesControl coord = GCExtendedVisualTreeHelper.TrouverElementParNom<TransporteurCoordonneesControl>(xTransporteurContentControl, "xCoordonnees");
            if (null != coord)
            {
                coord.DonnerFocusSurDenomination();
            }
        }

        void SaisieTransporteurForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            Guid transporteur;
            // Uses the parameter's ToString, so both a Guid and its string form navigate; any
            // other parameter is ignored.
            if (null != e.Param && Guid.TryParse(e.Param.ToString(), out transporteur))
                Module.Manager.ListeNavigation.AllerSurTransporteur(transporteur);
        }
    }
}
