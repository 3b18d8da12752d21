/*
 * Builds a row of radio buttons inside xStackPanel_FilAriane each time the control is loaded, one
 * per step from 1 to NbEtapes, and removes them when it is unloaded. Each button's label comes
 * from NomsEtapes or a default text. Its name is stored in dicoRadiosBoutonsEtapes against its
 * step enum value, so GererCouleursFilAriane can find the current step's button by name. Colours
 * are worked out once after the buttons are built and again whenever EtapeCourante changes:
 * buttons before the current step, the current one and those after it get three different
 * backgrounds. Before the first load the panel is empty, so a change of EtapeCourante at that
 * point recolours nothing.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// UIControl de filAriane
    /// </summary>
    public partial class FilArianeControl : UIControl
    {
        /// <summary>
        /// Dictionnaire qui contient le nom des RadioButtons en fonction de la valeur de l'étape
        /// </summary>
        Dictionary<EtapeFilArianeEnum, string> dicoRadiosBoutonsEtapes = new Dictionary<EtapeFilArianeEnum, string>();

        #region Constructeurs

        /// <summary>
        /// Constructeur vide
        /// </summary>
        public FilArianeControl()
        {
            this.InitializeComponent();

            // Making the control its own panel's DataContext lets bindings declared inside the
            // panel resolve against this control's properties.
            this.xStackPanel_FilAriane.DataContext = this;
            // The buttons depend on NbEtapes, NomsEtapes, Droits and LargeurBouton, so they are
            // built on Loaded rather than here, where values set by the parent markup have not yet
            // been applied.
            Loaded += FilArianeControl_Loaded;
            Unloaded += FilArianeControl_Unloaded;
        }

        #endregion

        #region Gestion du loaded/unloaded

        /// <summary>
        /// Gestion du loaded du UIControl
        /// Création des RadioButtons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilArianeControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.CreerBoutonsRadio();
        }

        /// <summary>
        /// Gestion du unloaded du UIControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilArianeControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Clearing the children means a later Loaded builds a fresh set instead of appending a
            // second row of buttons.
            xStackPanel_FilAriane.Children.Clear();
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Méthode qui crée les boutons radio
        /// </summary>
        private void CreerBoutonsRadio()
        {
            // Steps are numbered from 1 to NbEtapes inclusive; with NbEtapes at 0 or below no
            // button is created.
            for (int i = 1; i < this.NbEtapes + 1; i++)
            {
                ExtendedRadioButton rdbRadioButtonFilAriane = new ExtendedRadioButton();
                // The name follows the 1-based index, e.g. xExtendedRadioButton_3 for the third
                // step; this is the value stored in dicoRadiosBoutonsEtapes and compared when
                // colouring.
                rdbRadioButtonFilAriane.Name = "xExtendedRadioButton_" + i.ToString(CultureInfo.InvariantCulture);
                rdbRadioButtonFilAriane.Uid = "xExtendedRadioButton_" + i.ToString(CultureInfo.InvariantCulture);
                // A shared GroupName makes checking one button uncheck the others in the row.
                rdbRadioButtonFilAriane.GroupName = "BoutonsFilAriane";
                // NomsEtapes is keyed by the same 1-based number i; e.g. NbEtapes 3 with
                // NomsEtapes holding only key 2 gives the labels Etape 1, the name for key 2, then
                // Etape 3.
                if (!EnumerableHelper.IsNullOrEmpty(this.NomsEtapes) && this.NomsEtapes.ContainsKey(i))
                {
                    rdbRadioButtonFilAriane.Content = this.NomsEtapes[i];
                }
                else
                {
                    rdbRadioButtonFilAriane.Content = "Etape " + i.ToString(CultureInfo.InvariantCulture);
                }

                // IsChecked is tied to the EtapeCourante path, with this button's step value
                // passed as the last argument.
                CreateDataLink(rdbRadioButtonFilAriane, ExtendedRadioButton.IsCheckedProperty, "EtapeCourante", DonnerEtapeFilAriane(i));
                // Steps 1 to 9 map to distinct enum values, but every i of 10 or more maps to the
                // enum's default value, so this check keeps the first button recorded for a value
                // and stops Add from throwing on a duplicate key. On a later Loaded the keys are
                // already present, and the rebuilt names are identical.
                if (!this.dicoRadiosBoutonsEtapes.ContainsKey(DonnerEtapeFilAriane(i)))
                {
                    this.dicoRadiosBoutonsEtapes.Add(DonnerEtapeFilAriane(i), rdbRadioButtonFilAriane.Name);
                }

                #region Gestion des droits

                // Each button receives the control's Droits value, so every step gets the same
                // right type.
                FunctionManager.SetOverrideRightType(rdbRadioButtonFilAriane as DependencyObject, this.Droits);

                #endregion

                // The style is looked up by the resource key FilArianeStyle. It must be set before
                // ApplyTemplate below, so that the template it supplies is the one searched for
                // x_Border_1.
                rdbRadioButtonFilAriane.SetResourceReference(StyleProperty, "FilArianeStyle");

                // Only the button whose step equals EtapeCourante starts checked; if EtapeCourante
                // is outside 1..NbEtapes, none does.
                if (this.EtapeCourante == DonnerEtapeFilAriane(i))
                {
                    rdbRadioButtonFilAriane.IsChecked = true;
                }

                // GererCouleursFilAriane walks this panel's children in insertion order, which is
                // step order.
                xStackPanel_FilAriane.Children.Add(rdbRadioButtonFilAriane);
                // ApplyTemplate builds the template's visual tree now, so that FindName on the
                // next line can reach its named parts.
                rdbRadioButtonFilAriane.ApplyTemplate();

                var border = rdbRadioButtonFilAriane.Template.FindName("x_Border_1", rdbRadioButtonFilAriane) as System.Windows.Controls.Border;
                // FindName returns null when the applied template has no element called
                // x_Border_1; the width is then left unchanged.
                if (border != null)
                {
                    border.Width = LargeurBouton;
                }
            }

            // Colours are applied once every button exists, because a change of EtapeCourante
            // before loading found an empty panel.
            this.GererCouleursFilAriane(this.EtapeCourante);
        }

        /// <summary>
        /// Méthode qui gère la couleur du filAriane en fonction de l'étape courante
        /// </summary>
        /// <param name="etapeFilAriane"></param>
        private void GererCouleursFilAriane(EtapeFilArianeEnum? etapeFilAriane)
        {
            // jauneTiffany is the current step's background, vertTiffany the background of earlier
            // steps, grisTiffany the background of later steps, and policeTiffany the text of
            // later steps; all four are rebuilt on every call.
            var converter = new BrushConverter();
            Brush jauneTiffany = (Brush)converter.ConvertFromString("#FEC777");
            Brush vertTiffany = (Brush)converter.ConvertFromString("#9FCE4E");
            Brush grisTiffany = (Brush)converter.ConvertFromString("#D0D8E5");
            Brush policeTiffany = (Brush)converter.ConvertFromString("#566F8F");

            // estRadioInferieur stays true until the current step's button is reached, which
            // relies on the children being in step order.
            bool estRadioInferieur = true;
            if (this.xStackPanel_FilAriane.Children != null && this.xStackPanel_FilAriane.Children.Count > 0)
            {
                foreach (var item in this.xStackPanel_FilAriane.Children)
                {
                    if (item is ExtendedRadioButton)
                    {
                        ExtendedRadioButton radioButton = item as ExtendedRadioButton;
                        if (etapeFilAriane != null)
                        {
                            string nomExtendedRadioButton;
                            // If the step has no recorded button, TryGetValue leaves the name null
                            // and no button matches, so every button gets the earlier-step
                            // colours; e.g. EtapeCourante Etape5 with NbEtapes 3 colours all three
                            // with vertTiffany.
                            this.dicoRadiosBoutonsEtapes.TryGetValue(etapeFilAriane.Value, out nomExtendedRadioButton);
                            // Trace for NbEtapes 3 and EtapeCourante Etape2: button 1 comes before
                            // the match and gets vertTiffany; button 2 matches and gets
                            // jauneTiffany; button 3 follows and gets grisTiffany with
                            // policeTiffany text.
                            if (string.Equals(radioButton.Name, nomExtendedRadioButton, System.StringComparison.OrdinalIgnoreCase))
                            {
                                radioButton.Background = jauneTiffany;
                                radioButton.Foreground = Brushes.Black;
                                estRadioInferieur = false;
                                // continue skips the branch below, so the current button's brushes
                                // are not overwritten.
                                continue;
                            }
                        }

                        if (estRadioInferieur)
                        {
                            radioButton.Background = vertTiffany;
                            radioButton.Foreground = Brushes.Black;
                        }
                        else
                        {
                            radioButton.Background = grisTiffany;
                            radioButton.Foreground = policeTiffany;
                        }
                    }
                }

                // Forces a layout pass right away after the brushes change.
                xStackPanel_FilAriane.UpdateLayout();
            }
        }

        /// <summary>
        /// Méthode qui retourne l'enum de l'étape du fil d'ariane
        /// </summary>
        /// <param name="etapeCourante"></param>
        /// <returns></returns>
        private static EtapeFilArianeEnum DonnerEtapeFilAriane(int etapeCourante)
        {
            // Maps the 1-based step number to its enum value for 1 to 9; any other number,
            // including 0 and 10, yields default(EtapeFilArianeEnum).
            switch (etapeCourante)
            {
                case 1:
                    return EtapeFilArianeEnum.Etape1;
                case 2:
                    return EtapeFilArianeEnum.Etape2;
                case 3:
                    return EtapeFilArianeEnum.Etape3;
                case 4:
                    return EtapeFilArianeEnum.Etape4;
                case 5:
                    return EtapeFilArianeEnum.Etape5;
                case 6:
                    return EtapeFilArianeEnum.Etape6;
                case 7:
                    return EtapeFilArianeEnum.Etape7;
                case 8:
                    return EtapeFilArianeEnum.Etape8;
                case 9:
                    return EtapeFilArianeEnum.Etape9;
                default:
                    return default(EtapeFilArianeEnum);
            }
        }

        #endregion
        
        #region Implémentation des propriétés de dépendances

        #region Droit de lecture

        /// <summary>
        /// DependencyProperty 
        /// </summary>
        public static readonly DependencyProperty DroitLectureProperty =
           DependencyProperty.Register("DroitLecture", typeof(Lanlavik.Rights.RightType), typeof(FilArianeControl));

        /// <summary>
        /// Propriété du droit de lecture
        /// </summary>
        public Lanlavik.Rights.RightType Droits
        {
            get
            {
                // The CLR property is named Droits, but the dependency property it wraps is
                // registered as DroitLecture; anything that targets the dependency property by its
                // registered name must use DroitLecture.
                return (Lanlavik.Rights.RightType)GetValue(DroitLectureProperty);
            }
            set
            {
                SetValue(DroitLectureProperty, value);
            }
        }
        #endregion

        #region LargeurBouton

        /// <summary>
        /// DependencyProperty 
        /// </summary>
        public static readonly DependencyProperty LargeurBoutonProperty =
           DependencyProperty.Register("LargeurBouton", typeof(double), typeof(FilArianeControl));

        /// <summary>
        /// Propriété LargeurBouton
        /// </summary>
        public double LargeurBouton
        {
            // LargeurBouton is read only while the buttons are built, so a change after Loaded
            // does not resize the existing buttons.
            get { return (double)GetValue(LargeurBoutonProperty); }
            set { SetValue(LargeurBoutonProperty, value); }
        }
        #endregion

        #region NbEtapes

        /// <summary>
        /// DependencyProperty 
        /// </summary>
        public static readonly DependencyProperty NbEtapesProperty =
           DependencyProperty.Register("NbEtapes", typeof(int), typeof(FilArianeControl));

        /// <summary>
        /// Propriété du nombre d'étapes
        /// </summary>
        public int NbEtapes
        {
            get
            {
                // NbEtapes has no change callback either, so a new value takes effect only on the
                // next Loaded.
                return (int)GetValue(NbEtapesProperty);
            }
            set
            {
                SetValue(NbEtapesProperty, value);
            }
        }

        #endregion

        #region EtapeCourante

        /// <summary>
        /// DependencyProperty 
        /// </summary>
        public static readonly DependencyProperty EtapeCouranteProperty =
           DependencyProperty.Register("EtapeCourante", typeof(EtapeFilArianeEnum), typeof(FilArianeControl), new FrameworkPropertyMetadata(default(EtapeFilArianeEnum), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnFirstPropertyChanged));

        /// <summary>
        /// Méthode de Call back de la DependencyProperty EtapeCourante
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void OnFirstPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // EtapeCourante is registered with BindsTwoWayByDefault, so a binding on it writes
            // changes back to its source without an explicit Mode; every change lands here and
            // recolours the row.
            var filCtrl = sender as FilArianeControl;
            if (filCtrl != null && e.NewValue != null)
            {
                // NewValue holds the boxed enum, which the as cast unwraps into a nullable value.
                filCtrl.GererCouleursFilAriane(e.NewValue as EtapeFilArianeEnum?);
            }
        }

        /// <summary>
        /// Propriété de l'étape courante
        /// </summary>
        public EtapeFilArianeEnum EtapeCourante
        {
            get
            {
                return (EtapeFilArianeEnum)GetValue(EtapeCouranteProperty);
            }
            set
            {
                SetValue(EtapeCouranteProperty, value);
            }
        }

        #endregion

        #region NomsEtapes

        /// <summary>
        /// DependencyProperty 
        /// </summary>
        public static readonly DependencyProperty NomsEtapesProperty =
           DependencyProperty.Register("NomsEtapes", typeof(Dictionary<int, string>), typeof(FilArianeControl));

        /// <summary>
        /// Liste qui contient les noms des étapes
        /// </summary>
        public Dictionary<int, string> NomsEtapes
        {
            get
            {
                // Keys are the 1-based step numbers used in CreerBoutonsRadio; a new dictionary is
                // picked up only when the buttons are rebuilt on Loaded.
                return (Dictionary<int, string>)GetValue(NomsEtapesProperty);
            }
            set
            {
                SetValue(NomsEtapesProperty, value);
            }
        }

        #endregion

        #endregion
    }
}
