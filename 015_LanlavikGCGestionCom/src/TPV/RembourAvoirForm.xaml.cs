using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Progiciel.Windows;
using System.Windows;
namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Interaction logic for RembourAvoirForm.xaml
    /// </summary>
    public partial class RembourAvoirForm : UIForm
    {
        #region Propriètés
        /// <summary>
        /// Les paramètres recus du code fenetre caisse
        /// </summary>
        public ParamRembourAvoir ParamsRecus { get; set; }
        /// <summary>
        /// Pour resx
        /// </summary>
        public string MessageRemboursement { get; set; }
        #endregion

        #region Variables

        ParamRembourAvoir _paramPourTestOuvertureFenetre;
        bool _estTestOuvertureFenetreActif;
        #endregion

        #region Constructeur
        public RembourAvoirForm()
            : base()
        {
            InitializeComponent();

            // The form binds to itself, so MessageRemboursement must be set before the view reads
            // it.
            this.DataContext = this;
            this.PrepareParamChanged += RembourAvoirForm_PrepareParamChanged;

        }
        #endregion

        #region Méthodes

        #region Méthode proxy
        /// <summary>
        /// methode proxy pour le test les ouvertures de fenetre
        /// </summary>
        [UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {
            // Parameter with amount "0" used when the form is opened by the window-opening test
            // without real data.
            _paramPourTestOuvertureFenetre = new ParamRembourAvoir() { MontantFormated = "0" };
            _estTestOuvertureFenetreActif = true;
        }
        #endregion

        #endregion

        #region Evenements

        #region Preparation parametres
        /// <summary>
        /// Préparation des paramètres
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RembourAvoirForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            
            // The test parameter is used only when nothing was passed and the test method has run;
            // otherwise a null or wrongly typed parameter leaves ParamsRecus null.
            if(e.Param == null && _paramPourTestOuvertureFenetre != null && _estTestOuvertureFenetreActif)
            {
                ParamsRecus = _paramPourTestOuvertureFenetre;
            }else
            {
                 ParamsRecus = e.Param as ParamRembourAvoir;
            }
           
            // With ParamsRecus null this line throws; the formatted amount is put into the
            // localised confirmation text.
            this.MessageRemboursement = System.Convert.ToString(ApplicationResources.Instance.GetString("GestionCom.TPV.RembourAvoirForm.MsgConfirmation", ParamsRecus.MontantFormated));
            
        }
        #endregion

        #endregion
    }
    /// <summary>
    /// Paramètres à passer à la fenetre RembourAvoirForm
    /// </summary>
    public class ParamRembourAvoir
    {
        public string MontantFormated { get; set; }
    }
}
