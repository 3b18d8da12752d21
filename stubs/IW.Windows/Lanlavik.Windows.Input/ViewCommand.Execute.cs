// Stands in for the maker's view command run without a parameter (Lanlavik.Windows.Input.ViewCommand.Execute()).
namespace Lanlavik.Windows.Input
{
    public partial class ViewCommand
    {
        public void Execute()
        {
            Execute(null);
        }
    }
}
