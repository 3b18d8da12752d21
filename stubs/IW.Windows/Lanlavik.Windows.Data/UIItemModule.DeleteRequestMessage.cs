// Stands in for the maker's UIItemModule.DeleteRequestMessage: the question a module asks the user before it deletes its
// current item (the text of its resource key, as the project's ApplicationResources gives texts).
namespace Lanlavik.Windows.Data
{
    public abstract partial class UIItemModule<TEntity, TView>
    {
        /// <summary>The question asked before the current item is deleted.</summary>
        public virtual string DeleteRequestMessage
        {
            get { return Lanlavik.ApplicationResources.Instance.GetString("Lanlavik.Windows.Data.UIItemModule.DeleteRequestMessage"); }
        }
    }
}
