/*
 * Tracks whether the user has chosen not to see the bottling or bulk informational message again.
 * The constructor subscribes to the view's default-values event and to changes of its NePlusVoir
 * property, then adds one item through the manager. The default handler reads the stored display
 * setting from the stock parameter service and stores its inverse. Each later change of the
 * property is copied into NePlusVoirFenetre, which the form checks when it closes.
 */
using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Stock.MiseBtMsgVrac;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module pour les messages informatifs concernant la mise en bouteille ou en vrac d’articles
    /// </summary>
    public class MiseBtMsgVracModule : UIItemModule<MsgNePlusVoirUI, MsgNePlusVoirUIView>
    {
        /// <summary>
        /// View value defaulting to false, so the window counts as not opted out until the property
        /// changes.
        /// </summary>
        public static readonly ViewValueProperty<MiseBtMsgVracModule, bool> NePlusVoirFenetreProperty = new ViewValueProperty<MiseBtMsgVracModule, bool>("NePlusVoirFenetre", false);

        public bool NePlusVoirFenetre
        {
            get
            {
                return this.GetValue<bool>(MiseBtMsgVracModule.NePlusVoirFenetreProperty);
            }
            set
            {
                this.SetValue<bool>(MiseBtMsgVracModule.NePlusVoirFenetreProperty, value);
            }
        }

        public MiseBtMsgVracModule()
            : base(UIModuleBaseOptions.NotNotifyEditing, UIModuleBaseOptions.ReadOnly)
        {
            // Both handlers are attached before the Add call, so the default value and later edits
            // of the new item reach this module.
            MsgNePlusVoirUIView.MsgNePlusVoirUIViewInstance.SetDefaultValues += this.MsgNePlusVoirUIViewInstance_SetDefaultValues;
            MsgNePlusVoirUIView.NePlusVoirProperty.Changed += this.NePlusVoirProperty_Changed;
            this.Manager.Add();
        }

        private void NePlusVoirProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MsgNePlusVoirUI, MsgNePlusVoirUIView, bool?> e)
        {
            // A null value maps to false through GetValueOrDefault, so an undetermined box counts
            // as unchecked.
            this.NePlusVoirFenetre = e.CurrentValue.GetValueOrDefault();
        }

        private void MsgNePlusVoirUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MsgNePlusVoirUI, MsgNePlusVoirUIView> e)
        {
            // The service answers whether the message should be shown, and the negation stores the
            // opposite: true from the service gives NePlusVoir false.
            BusinessResult businessResult;
            // Récupération de l'état du paramètre GC d'affichage de la fenêtre informative
            e.NewEntity.NePlusVoir = !ServiceProviderHelper<IParamStockService>.Instance.VoirMsgMiseBtVracCial(out businessResult);
            // Only a result with violations is rethrown; otherwise the computed default stands.
            if (businessResult.HasViolations())
            {
                this.ThrowBusinessResult(businessResult);
            }
        }

    }
}
