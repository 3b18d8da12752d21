/*
 * Adds the scale-link behaviour to the view that edits the scale link settings. It offers a
 * command that tests a COM port by opening a status dialog. That command can run only while
 * UtiliseLienBalance is true and PortCom is filled. The access right for the port field and the
 * visibility of the tare-check message both follow UtiliseLienBalance. The section as a whole is
 * shown only when the scale-link module is active. The constructor makes the port property
 * non-nullable.
 */
using System;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse
{
    public partial class ParamLienBalanceView
    {
         /// <summary>
         /// These two DependOn attributes name exactly the two values that the CanExecute handler
         /// below reads.
         /// </summary>
         [DependOn("UtiliseLienBalance")]
         [DependOn("PortCom")]
         public Windows.Input.ViewCommand TesterPortComCommand
         {
             get { return this.GetValue(TesterPortComCommandProperty); }
         }
         /// <summary>
         /// The test is offered only while the scale link is on and a port is entered. A null
         /// UtiliseLienBalance counts as off.
         /// </summary>
         private static void TesterPortComCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs <ParamLienBalanceView> e)
         {
             e.CanExecute = e.EntityView.UtiliseLienBalance.GetValueOrDefault() && !e.EntityView.PortCom.IsNullOrEmpty();
         }

         private static void TesterPortComCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ParamLienBalanceView> e)
         {
             string portCom;

             // A command parameter, when one is supplied, decides which port is tested. Without
             // one, the port is loaded through ParamAfficheurUIRules.ChargerParamPortCom(), and
             // the view's own PortCom is not read in this handler.
             if (e.Parameter != null)
             {
                 portCom = e.Parameter.ToString();
             }
             else
             {
                 portCom = ParamAfficheurUIRules.ChargerParamPortCom();
             }

             // The dialog gets both the entity behind this view (UpdatingEntity) and the chosen
             // port, bundled in one EtatBalanceParam.
             EtatBalanceParam etatBalance = new EtatBalanceParam { LienBalanceParam = e.EntityView.UpdatingEntity, PortComAfficheur = portCom };

             // The dialog is opened modally with only an OK button.
             Lanlavik.Windows.UIFormProxy<AffichageEtatBalanceFormProxy>.Instance.ShowDialog(etatBalance, Windows.Host.DialogHostButton.OK);
         }

         /// <summary>
         /// Chaque champ (port com et message debut/fin) depend de UtiliseLienBalance
         /// </summary>
         [DependOn("UtiliseLienBalance")]
         public RightType AccesChoixPortCom
         {
             get
             {
                 if (UtiliseLienBalance.GetValueOrDefault())
                 {
                     return RightType.Input;
                 }
                 else
                 {
                     return RightType.ReadOnly;
                 }
             }
         }

         /// <summary>
         /// This property is static, so its value does not depend on any view instance. Collapsed
         /// removes the section from the layout entirely.
         /// </summary>
         public static Visibility ParamLienBalanceVisibilite
         {
             get
             {
                 if (LienBalanceHelper.EstLienBalanceModuleActif())
                 {
                     return Visibility.Visible;
                 }
                 else
                 {
                     return Visibility.Collapsed;
                 }
             }
         }
         [DependOn("UtiliseLienBalance")]
         public Visibility MessageVerificationTareVisibilite
         {
             get
             {
                 if (UtiliseLienBalance.GetValueOrDefault())
                 {
                     return Visibility.Visible;
                 }
                 else
                 {
                     // Hidden, unlike Collapsed, keeps the message's space in the layout, so the
                     // surrounding fields do not move when the link is switched on or off.
                     return Visibility.Hidden;
                 }
             }
         }
         public ParamLienBalanceView()
         {
             PortComProperty.IsNullable = false;
         }
    }
}
