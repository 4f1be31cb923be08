// Stand-in for Prism 5's ErrorsContainer (Microsoft.Practices.Prism.ViewModel).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Microsoft.Practices.Prism.ViewModel
{
    /// <summary>
    /// Keeps validation errors per property name and reports each change through a callback.
    /// </summary>
    public class ErrorsContainer<T>
    {
        private readonly Action<string> _raiseErrorsChanged;
        private readonly Dictionary<string, List<T>> _errors = new Dictionary<string, List<T>>();

        public ErrorsContainer(Action<string> raiseErrorsChanged)
        {
            // Prism 5 throws ArgumentNullException for a null callback; this stub accepts it, and
            // the first change of errors then fails with NullReferenceException.
            _raiseErrorsChanged = raiseErrorsChanged;
        }

        public bool HasErrors => _errors.Count > 0;

        public IEnumerable<T> GetErrors(string propertyName)
        {
            return _errors.TryGetValue(propertyName ?? string.Empty, out var list) ? list : Enumerable.Empty<T>();
        }

        public void SetErrors<TProperty>(Expression<Func<TProperty>> propertyExpression, IEnumerable<T> errors)
        {
            var name = ((MemberExpression)propertyExpression.Body).Member.Name;
            var list = errors?.ToList() ?? new List<T>();
            if (list.Count == 0)
            {
                if (!_errors.Remove(name)) return;
            }
            else
            {
                _errors[name] = list;
            }
            _raiseErrorsChanged(name);
        }

        public void ClearErrors<TProperty>(Expression<Func<TProperty>> propertyExpression)
        {
            SetErrors(propertyExpression, null);
        }
    }
}
