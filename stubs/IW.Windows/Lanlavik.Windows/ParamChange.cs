// Stands in for the maker's form parameter hand-over (Lanlavik.Windows.ParamChangeEventArgs and the
// PrepareParamChanged / ParamChanged events of UIForm): the parameter a form is opened with goes first
// to its PrepareParamChanged handlers, which may replace it, then to its ParamChanged handlers.
using System;
using Lanlavik.Windows.Host;

namespace Lanlavik.Windows
{
    public partial class ParamChangeEventArgs : EventArgs
    {
        public ParamChangeEventArgs(object param) { Param = param; }
        public object Param { get; set; }
    }
}

namespace Lanlavik.Progiciel.Windows
{
    using Lanlavik.Windows;

    public partial class UIForm
    {
        public event EventHandler<ParamChangeEventArgs> PrepareParamChanged;
        public event EventHandler<ParamChangeEventArgs> ParamChanged;

        /// <summary>The parameter the form was last opened with.</summary>
        public object Param { get; private set; }

        /// <summary>Hands the form its parameter.</summary>
        public void ChangeParam(object param)
        {
            Param = param;
            var e = new ParamChangeEventArgs(param);
            if (PrepareParamChanged != null) PrepareParamChanged(this, e);
            Param = e.Param;
            if (ParamChanged != null) ParamChanged(this, e);
        }

        /// <summary>Opens the form modal, with a close button.</summary>
        public DialogResult ShowDialog() { return ShowDialog(DialogHostButton.Close); }

        /// <summary>Hands the form its parameter, then opens it modal.</summary>
        public DialogResult ShowDialog(object param)
        {
            ChangeParam(param);
            return ShowDialog();
        }

        /// <summary>Hands the form its parameter, then opens it modal with these buttons.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            ChangeParam(param);
            return ShowDialog(buttons);
        }
    }
}
