/*
 * Gives the template-naming dialog five Visibility values derived from the current item's
 * TypeTraitementDeTexte, so the XAML can show only the parts that match the chosen word
 * processors. Each getter recomputes its value on every read and returns Collapsed while there is
 * no current item. Four of them test single flags with HasFlag, so several can be Visible
 * together. The fifth is Visible whenever any type other than Aucun is set.
 */
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.GRC.Views;
using Lanlavik.Windows.Input;
using System.Windows;
using Lanlavik.Progiciel.Windows;
namespace Lanlavik.GC.GestionCom.GRC.SaisieCourrierMailing
{
    /// <summary>
    ///   Classe du module SaisieParamModeleCourrierMailingModule
    /// </summary>
    public class SaisieParamModeleCourrierMailingModule : UIItemModule<ParamDocumentCourrierMailingUI, ParamDocumentCourrierMailingUIView>
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieParamModeleCourrierMailingModule()
        {
        }

        #endregion

        #region Variables privées & publiques

        /// <summary>
        /// Registers the VisibiliteWord name as a view value property for the getter below; the
        /// other four registrations follow the same pattern.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamModeleCourrierMailingModule, Visibility> VisibiliteWordProperty = new ViewValueProperty<SaisieParamModeleCourrierMailingModule, Visibility>("VisibiliteWord");
        /// <summary>
        /// VisibiliteWord est visible si TypeTraitementDeTexte contient Word
        /// </summary>
        public Visibility VisibiliteWord
        {
            get
            {
                // Without a current item, for instance before a parameter has been moved to, the
                // Word part stays hidden.
                if (this.CurrentItem != null)
                {
                    // HasFlag is true when every bit of Word is set, so a type combining Word with
                    // OpenOffice makes both VisibiliteWord and VisibiliteOpenOffice Visible.
                    if (this.CurrentItem.TypeTraitementDeTexte.HasFlag(TypeTraitementDeTexteEnum.Word))
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public static readonly ViewValueProperty<SaisieParamModeleCourrierMailingModule, Visibility> VisibiliteOpenOfficeProperty = new ViewValueProperty<SaisieParamModeleCourrierMailingModule, Visibility>("VisibiliteOpenOffice");
        /// <summary>
        /// VisibiliteOpenOffice est visible si TypeTraitementDeTexte contient OpenOffice
        /// </summary>
        public Visibility VisibiliteOpenOffice
        {
            get
            {
                if (this.CurrentItem != null)
                {
                    // This test is independent of the Word test, so either, both or neither of
                    // these parts can be shown.
                    if (this.CurrentItem.TypeTraitementDeTexte.HasFlag(TypeTraitementDeTexteEnum.OpenOffice))
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        public static readonly ViewValueProperty<SaisieParamModeleCourrierMailingModule, Visibility> VisibiliteWord365Property = new ViewValueProperty<SaisieParamModeleCourrierMailingModule, Visibility>("VisibiliteWord365");
        /// <summary>
        /// VisibiliteWord365 est visible si TypeTraitementDeTexte contient Word365
        /// </summary>
        public Visibility VisibiliteWord365
        {
            get
            {
                if (this.CurrentItem != null)
                {
                    // Visible only when all bits of Word365 are present in the current type.
                    if (this.CurrentItem.TypeTraitementDeTexte.HasFlag(TypeTraitementDeTexteEnum.Word365))
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public static readonly ViewValueProperty<SaisieParamModeleCourrierMailingModule, Visibility> VisibiliteAutreTraitementTexteProperty = new ViewValueProperty<SaisieParamModeleCourrierMailingModule, Visibility>("VisibiliteAutreTraitementTexte");
        /// <summary>
        /// VisibiliteAutreTraitementTexte est visible si TypeTraitementDeTexte contient autre
        /// </summary>
        public Visibility VisibiliteAutreTraitementTexte
        {
            get
            {
                if (this.CurrentItem != null)
                {
                    // Like the others, this is Collapsed unless the Autre bits are set on the
                    // current item.
                    if (this.CurrentItem.TypeTraitementDeTexte.HasFlag(TypeTraitementDeTexteEnum.Autre))
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Unlike the four flag tests, this one compares the whole value. It matches the form's
        /// Closing check, which appends the Word extension for any type other than Aucun.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParamModeleCourrierMailingModule, Visibility> VisibiliteTraitementDeTexteProperty = new ViewValueProperty<SaisieParamModeleCourrierMailingModule, Visibility>("VisibiliteTraitementDeTexte");
        /// <summary>
        /// VisibiliteTraitementDeTexte est visible si TypeTraitementDeTexte est différent de aucun
        /// </summary>
        public Visibility VisibiliteTraitementDeTexte
        {
            get
            {
                if (this.CurrentItem != null)
                {
                    // Example: Word alone, or Word with OpenOffice, gives Visible; only exactly
                    // Aucun gives Collapsed.
                    if (this.CurrentItem.TypeTraitementDeTexte != TypeTraitementDeTexteEnum.Aucun)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else
                {
                    // Collapsed when there is no current item, as in the other four getters.
                    return Visibility.Collapsed;
                }
            }
        }
        #endregion
    }
}
