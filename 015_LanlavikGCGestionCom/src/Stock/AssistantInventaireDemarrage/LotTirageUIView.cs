// Missing from the first commit, written from its callers (the startup inventory wizard's view, which keeps one batch
// per bottling date and reads its Id), in the form of DateTirageUIView beside it.
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.AssistantInventaireDemarrage
{
    /// <summary>
    /// Vue de l'entité LotTirageUI : le lot d'une date de tirage.
    /// </summary>
    public class LotTirageUIView : EntityViewBase<LotTirageUI>
    {
        public static readonly EntityInstanceProperty<LotTirageUI, LotTirageUIView> LotTirageUIViewInstance = new EntityInstanceProperty<LotTirageUI, LotTirageUIView>();
        public static readonly EntityValueProperty<LotTirageUI, LotTirageUIView, Guid> IdProperty = new EntityValueProperty<LotTirageUI, LotTirageUIView, Guid>("Id");

        public System.Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public LotTirageUIView(){}
    }
}
