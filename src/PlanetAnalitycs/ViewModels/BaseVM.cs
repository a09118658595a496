using System;

using GalteTec.Enums;
using GalteTec.Helpers;
using GalteTec.Models;

namespace GalteTec.ViewModels
{
    public abstract class BaseVM
    {
        public const int ViewStateLoading = 0;
        public const int ViewStateLoaded = 1;
        public const int ViewStateError = 2;

        /// <summary>
        /// Whether the view model's data is loading, has loaded or failed to load
        /// </summary>
        public int ViewState;
        public Action<BaseVM> WillUpdate;
        public Action<BaseVM> DidUpdate;
        public virtual void Dispose() { }
    }
}
