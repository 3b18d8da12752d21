/*
 * Declares an entity view over AideCalculCaisseUI whose only member is an empty constructor, so
 * all of its behaviour comes from EntityViewBase.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.TouchValidations.ValidationRules;
using Lanlavik.Windows.Validations.ValidationRules;

namespace Lanlavik.GC.GestionCom.TPV.SaisieAideCalculCaisse
{
    public class AideCalculCaisseUIView : EntityViewBase<AideCalculCaisseUI>
    {
        #region Constructeurs
        public AideCalculCaisseUIView()
        {
        }
        #endregion
    }
}
