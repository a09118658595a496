/*
 * Exposes an account name read from the global session's UserName on every access.
 */
using GalteTec.Models;

namespace GalteTec.ViewModels
{
    public class MainVM : BaseVM
    {
        public string AccountName
        {
            get
            {
                return AppContext.GlobalSession.UserName;
            }
        }

        public override void Dispose()
        {
            
        }
    }
}
