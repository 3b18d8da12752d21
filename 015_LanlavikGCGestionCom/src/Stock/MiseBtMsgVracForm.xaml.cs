using System.Windows;
using Lanlavik.GC.GestionCom.Stock.MiseBtMsgVrac;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Affiche les messages informatifs concernant la mise en bouteille ou en vrac d’articles
    /// </summary>
    public partial class MiseBtMsgVracForm : UIFormGC
    {
        public MiseBtMsgVracModule Module
        {
            get 
            {
                return (MiseBtMsgVracModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        public MiseBtMsgVracForm()
        {
            InitializeComponent();
            this.InitializeModule();
            this.Closed += new System.EventHandler(MiseBtMsgVracForm_Closed);
        }

        private void InitializeModule()
        {
            this.Module = new MiseBtMsgVracModule();
        }

        /// <summary>
        /// Runs after the window has closed, so the setting is saved once per display rather than
        /// on every click of the checkbox.
        /// </summary>
        private void MiseBtMsgVracForm_Closed(object sender, System.EventArgs e)
        {
            // Lors de la fermeture de la fenêtre, si l'option "Ne plus voir" est cochée,
            // on sauvegarde le paramètre d'affichage du message en base
            if (this.Module.NePlusVoirFenetre)
            {
                BusinessResult businessResult;
                // The stored value is "show the message", the opposite of the checkbox, so it is
                // negated here; inside this branch it is always false.
                ServiceProviderHelper<IParamStockService>.Instance.SauverVoirMsgMiseBtVracCial(!this.Module.NePlusVoirFenetre, out businessResult);
                // Any violation reported by the service is raised through the module after the
                // window has already closed.
                this.Module.ThrowBusinessResult(businessResult);
            }
        }
    }
}
