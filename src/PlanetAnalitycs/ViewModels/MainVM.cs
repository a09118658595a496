using GalteTec.Models;

namespace GalteTec.ViewModels
{
    public class MainVM : BaseVM
    {
        public override void Dispose()
        {
            
        }
    }
}
