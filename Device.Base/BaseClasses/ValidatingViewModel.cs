using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Device.Base.Events;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Unity;

namespace Device.Base.BaseClasses
{
    /// <summary>
    /// Provides a view model with validation errors and a busy state
    /// </summary>
    public class ValidatingViewModel : BindableBase
    {
        private readonly ErrorsContainer<string> _errorContainer;
        private string _error;
        /// <summary>
        /// Shared by all view models and computed lazily on first access; static because the
        /// design-mode state is the same for the whole process.
        /// </summary>
        private static bool? _isInDesignMode;
        private bool _isBusy;

        /// <summary>
        /// Determines whether the <see cref="UIElement"/> is in design mode
        /// </summary>
        protected static bool IsInDesignMode => IsInDesignModeStatic;

        /// <summary>
        /// Determines whether the <see cref="UIElement"/>s of all derived implementations are in design mode
        /// </summary>
        private static bool IsInDesignModeStatic
        {
            get
            {
                if (!_isInDesignMode.HasValue)
                    _isInDesignMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;
                return _isInDesignMode.Value;
            }
        }

        /// <summary>
        /// The Unity Container
        /// </summary>
        protected readonly IUnityContainer _uc;
        /// <summary>
        /// The EventAggregator instance
        /// </summary>
        protected readonly IEventAggregator _ag;
        /// <summary>
        /// The Prism RegionManager
        /// </summary>
        protected readonly IRegionManager _rg;

        /// <summary>
        /// Creates the view model with its container, event aggregator and region manager
        /// </summary>
        protected ValidatingViewModel(IUnityContainer uc, IEventAggregator ag, IRegionManager rg)
        {
            _uc = uc;
            _ag = ag;
            _rg = rg;
            // Error changes are routed to OnErrorsChanged, which derived view models can override
            // to react to validation.
            _errorContainer = new ErrorsContainer<string>(OnErrorsChanged);
        }

        /// <summary>
        /// Returns whether there are validation errors.
        /// </summary>
        public bool HasErrors => _errorContainer.HasErrors;

        /// <summary>
        /// Returns the error for the view
        /// </summary>
        public string ErrorMessage
        {
            get => _error;
            protected set
            {
                // Only a changed message is published, so setting the same text twice raises a
                // single error event.
                if (!SetProperty(ref _error, value) || _error == null) return;
                // Every new message is wrapped in an exception and published for a global error
                // handler; clearing it to null publishes nothing.
                _ag.GetEvent<RaiseErrorException>().Publish(new Exception(_error));
            }
        }

        /// <summary>
        /// Returns whether the busy, transaction ongoing
        /// </summary>
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                // Cursor is derived from IsBusy, so it must be notified whenever the busy state
                // flips.
                if (!SetProperty(ref _isBusy, value)) return;
                OnPropertyChanged(nameof(Cursor));
            }
        }

        /// <summary>
        /// Indicates if the view needs to be refreshed after its active state is deactivated
        /// </summary>
        public bool RefreshNeeded { get; set; }

        /// <summary>
        /// Returns the mouse cursor based on its busy status
        /// </summary>
        public Cursor Cursor => IsBusy ? Cursors.Wait : Cursors.Arrow;

        /// <summary>
        /// Sets the errors from the linq validation tracker and raises error notification
        /// </summary>
        /// <typeparam name="TProp">Type for lambda expression</typeparam>
        /// <param name="propExpression">Lambda expression for the validated property</param>
        /// <param name="errors">Errors list to show</param>
        protected virtual void SetErrors<TProp>(Expression<Func<TProp>> propExpression, IEnumerable<string> errors)
        {
            _errorContainer.SetErrors(propExpression, errors);
        }

        /// <summary>
        /// Clears all errors with this property expression's key
        /// </summary>
        /// <param name="propExpression">Expression with property key to clear</param>
        protected virtual void ClearErrors<TProp>(Expression<Func<TProp>> propExpression)
        {
            _errorContainer.ClearErrors(propExpression);
        }

        /// <summary>
        /// Action to take when errors are changed
        /// </summary>
        protected virtual void OnErrorsChanged(string propertyName)
        {
        }

        /// <summary>
        /// Runs operation in a new background thread without blocking the UI thread
        /// Sets the busy state until the operation is complete
        /// </summary>
        protected void ExecuteBackgroundProcess(Action action)
        {
            // Set before the task starts so the UI shows the wait cursor immediately.
            IsBusy = true;
            
            // The continuation runs whether the action succeeds or throws, so IsBusy is always
            // cleared; an exception from the action is published for the global error handler.
            Task.Factory.StartNew(action)
                .ContinueWith(s =>
                {
                    IsBusy = false;
                    if (s.IsFaulted) _ag.GetEvent<RaiseErrorException>().Publish(s.Exception.InnerException);
                });
        }
    }
}
