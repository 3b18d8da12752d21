// Stands in for the maker's ViewBase.BeginAggregateBusinessResult/EndAggregateBusinessResult: between the two, the results
// that ThrowBusinessResult is given are gathered instead of shown one by one, and the end shows them together (once the
// outermost begin is ended).
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        private BusinessResult _resultatAgrege;
        private int _niveauAgregation;

        /// <summary>From now on, the results given to ThrowBusinessResult are gathered.</summary>
        public void BeginAggregateBusinessResult()
        {
            if (_niveauAgregation++ == 0)
            {
                _resultatAgrege = new BusinessResult();
            }
        }

        /// <summary>Ends a gathering; the outermost end shows the gathered results together.</summary>
        public void EndAggregateBusinessResult()
        {
            if (_niveauAgregation == 0 || --_niveauAgregation > 0)
            {
                return;
            }
            BusinessResult resultat = _resultatAgrege;
            _resultatAgrege = null;
            ThrowBusinessResult(resultat);
        }
    }
}
