// Missing from the first commit, written from its caller (SaisieDeclarationTirageModule, which reads the current item's
// edition type, bonded warehouse and period before printing), in the form of the other UI views of 015.
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDeclarationTirage
{
    /// <summary>
    /// Vue de l'entité DeclarationTirageUI : ce que demande la saisie de la déclaration de fin de tirage.
    /// </summary>
    public class DeclarationTirageUIView : EntityViewBase<DeclarationTirageUI>
    {
        public static readonly EntityInstanceProperty<DeclarationTirageUI, DeclarationTirageUIView> DeclarationTirageUIViewInstance = new EntityInstanceProperty<DeclarationTirageUI, DeclarationTirageUIView>();
        public static readonly EntityValueProperty<DeclarationTirageUI, DeclarationTirageUIView, StockCst.TypeEditionDeclarationFinTirageEnum> TypeEditionProperty = new EntityValueProperty<DeclarationTirageUI, DeclarationTirageUIView, StockCst.TypeEditionDeclarationFinTirageEnum>("TypeEdition");
        public static readonly EntityValueProperty<DeclarationTirageUI, DeclarationTirageUIView, Guid> EntrFiscIdProperty = new EntityValueProperty<DeclarationTirageUI, DeclarationTirageUIView, Guid>("EntrFiscId");
        public static readonly EntityValueProperty<DeclarationTirageUI, DeclarationTirageUIView, DateTime?> DateDebutProperty = new EntityValueProperty<DeclarationTirageUI, DeclarationTirageUIView, DateTime?>("DateDebut");
        public static readonly EntityValueProperty<DeclarationTirageUI, DeclarationTirageUIView, DateTime?> DateFinProperty = new EntityValueProperty<DeclarationTirageUI, DeclarationTirageUIView, DateTime?>("DateFin");

        public StockCst.TypeEditionDeclarationFinTirageEnum TypeEdition
        {
            get { return GetValue(TypeEditionProperty); }
            set { SetValue(TypeEditionProperty, value); }
        }

        public Guid EntrFiscId
        {
            get { return GetValue(EntrFiscIdProperty); }
            set { SetValue(EntrFiscIdProperty, value); }
        }

        public DateTime? DateDebut
        {
            get { return GetValue(DateDebutProperty); }
            set { SetValue(DateDebutProperty, value); }
        }

        public DateTime? DateFin
        {
            get { return GetValue(DateFinProperty); }
            set { SetValue(DateFinProperty, value); }
        }

        public DeclarationTirageUIView() { }
    }
}
