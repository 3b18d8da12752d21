// Stand-in for the maker's framework (Lanlavik.Windows.Data.ClipboardCopyHelper): the whole content of a control put on the
// clipboard, a grid's cells (all selected, then the window system's copy command: its text with the column headers as the
// grid copies them) or a text block's text. This assembly takes no WPF reference, so the control's members are reached by name.
using System;
using System.Reflection;

namespace Lanlavik.Windows.Data
{
    public static partial class ClipboardCopyHelper
    {
        public static void CopyAll(object controle)
        {
            if (controle == null)
            {
                return;
            }
            Type type = controle.GetType();
            MethodInfo toutSelectionner = type.GetMethod("SelectAllCells", Type.EmptyTypes);
            if (toutSelectionner != null)
            {
                PropertyInfo mode = type.GetProperty("ClipboardCopyMode");
                if (mode != null)
                {
                    mode.SetValue(controle, Enum.Parse(mode.PropertyType, "IncludeHeader"), null);
                }
                toutSelectionner.Invoke(controle, null);
                Type commandes = Type.GetType("System.Windows.Input.ApplicationCommands, PresentationCore", true);
                object copier = commandes.GetProperty("Copy").GetValue(null, null);
                copier.GetType().GetMethod("Execute", new[] { typeof(object), Type.GetType("System.Windows.IInputElement, PresentationCore", true) })
                    .Invoke(copier, new[] { null, controle });
                return;
            }
            PropertyInfo texte = type.GetProperty("Text", typeof(string));
            if (texte != null)
            {
                SetText((string)texte.GetValue(controle, null));
            }
        }
    }
}
