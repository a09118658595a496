using System;

using GalteTec.Enums;
using GalteTec.Helpers;
using GalteTec.Models;

namespace GalteTec.ViewModels
{
    public abstract class BaseVM
    {
        public Action<BaseVM> WillUpdate;
        public Action<BaseVM> DidUpdate;
        public virtual void Dispose() { }
    }
}
