/*
 * Base for view models shown as tab content, identified by ContentID.
 */
namespace GalteTec.ViewModels
{
    public abstract class BaseTabContentVM : BaseVM
    {
		public abstract string Title { get; set; }
		public abstract string ContentID { get; set; }
        public int Type { get; set; }
    }
}
