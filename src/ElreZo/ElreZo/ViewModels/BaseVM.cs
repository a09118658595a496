using System;

using GalteTec.Enums;
using GalteTec.Helpers;
using GalteTec.Models;

namespace GalteTec.ViewModels
{
    public abstract class BaseVM
    {
        public const int ViewStateLoaded = 1;
        public const int ViewStateError = 2;

        /// <summary>
        /// Whether the view model's data has loaded, failed to load (ViewStateError), or is still loading (0)
        /// </summary>
        public int ViewState;
        public Action<BaseVM> WillUpdate;
        public Action<BaseVM> DidUpdate;
        public virtual void Dispose() { }
    }
}
