// Stands in for the maker's form opening with a parameter (UIForm.Show(param)): the form is handed its parameter
// (PrepareParamChanged, then ParamChanged) and shown; a form already shown only takes the parameter.
using System.Windows;

namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        /// <summary>Hands the form its parameter, then shows it if it is not shown yet.</summary>
        public void Show(object param)
        {
            ChangeParam(param);
            if (Window.GetWindow(this) == null)
            {
                ShowDialog();
            }
        }
    }
}
