// Stands in for the touch assembly's presentation (Lanlavik.Windows.Touch.UITouchPresenter): the till's windows and
// lookups shown for a touch screen.
namespace Lanlavik.Windows.Touch
{
    public sealed class UITouchPresenter : Lanlavik.Windows.UIPresenterBase
    {
        private static readonly UITouchPresenter _instance = new UITouchPresenter();

        private UITouchPresenter() { }

        public static UITouchPresenter Instance { get { return _instance; } }
    }
}
