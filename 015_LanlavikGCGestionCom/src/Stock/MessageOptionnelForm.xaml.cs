/*
 * Shows a message dialog: a MessageOptionnelParam given as the form's parameter sets the window
 * title and message text, and NePlusVoirMsg reports afterwards whether the user ticked the
 * checkbox.
 */
using System.Windows.Controls.Primitives;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class MessageOptionnelForm
    {
        public MessageOptionnelForm()
        {
            ParamChanged += MessageOptionnelForm_ParamChanged;
            InitializeComponent();
        }

        private void MessageOptionnelForm_ParamChanged(object sender, Windows.ParamChangeEventArgs e)
        {
            if (e.Param is MessageOptionnelParam)
            {
                MessageOptionnelParam ctx = e.Param as MessageOptionnelParam;
                // A null title or message leaves the value from the XAML unchanged, so either
                // field can be omitted.
                if (ctx.Titre != null)
                    Title = ctx.Titre;
                if (ctx.Message != null)
                    xMessage.Text = ctx.Message;
            }
        }

        /// <summary>
        /// Retourne true si la case a cocher est validee sinon false
        /// </summary>
        public bool NePlusVoirMsg
        {
            get
            {
                // IsChecked is a nullable bool, and the indeterminate state (null) counts as not
                // checked.
                if (xNePlusVoirMsg.IsChecked.HasValue)
                    return xNePlusVoirMsg.IsChecked.Value;
                else
                    return false;
            }
        }

    }

    public class MessageOptionnelParam
    {
        public string Titre { get; set; }

        public string Message { get; set; }

    }
}
