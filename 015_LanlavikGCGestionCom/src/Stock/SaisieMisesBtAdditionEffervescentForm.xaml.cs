/*
 * Chooses the module behind the form: when the prepared parameter is a ParamMisesBtAdditionUI
 * carrying a module, that module is reused and given the parameter's right type, date and company
 * id; otherwise a new module is created. ParamMisesBtAdditionUI carries those values.
 */
using System;
using Lanlavik.GC.GestionCom.Stock.Rules;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieMisesBtAdditionEffervescentForm
    {
        /// <summary>
        /// Initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = new SaisieMisesBtAdditionEffervescentModule();
        }

        /// <summary>
        /// Module
        /// </summary>
        public SaisieMisesBtAdditionEffervescentModule Module
        {
            get { return ((SaisieMisesBtAdditionEffervescentModule)InternalModule); }
        }

        public SaisieMisesBtAdditionEffervescentForm()
        {
            // The module is chosen only in this handler, since the constructor itself never
            // creates one.
            PrepareParamChanged += SaisieMisesBtAdditionEffervescentForm_ParamChanged;
            InitializeComponent();
		}

        private void SaisieMisesBtAdditionEffervescentForm_ParamChanged(object sender, Windows.ParamChangeEventArgs e)
        {
            ParamMisesBtAdditionUI param = e.Param as ParamMisesBtAdditionUI;
            // A missing parameter, one of another type, or one with no module gets a new module,
            // and the right override, date and company are not applied.
            if (param == null || param.Module == null)
            {
                InitializeModule();
            }
            else
            {
                // Module
                if (param.Module != null)
                {
                    // Module reads InternalModule, so replacing it first makes the date and
                    // company below go onto the supplied module.
                    InternalModule = param.Module;
                }

                // Droit
                FunctionManager.SetOverrideRightType(this, param.RightType);

                // Date
                Module.Dt = param.Dt;

                // Société
                Module.SocieteId = param.SocieteId;
            }
        }
	}


    public class ParamMisesBtAdditionUI
    {
        /// <summary>
        /// Module
        /// </summary>
        public SaisieMisesBtAdditionEffervescentModule Module { get; set; }

        /// <summary>
        /// Date de sequence
        /// </summary>
        public DateTime? Dt { get; set; }

        /// <summary>
        /// Type de droit
        /// </summary>
        public RightType RightType { get; set; }

        /// <summary>
        /// Id de la societe
        /// </summary>
        public Guid? SocieteId { get; set; }
    }
}
