using System.Collections.Generic;

namespace GalteTec.Helpers
{
    /// <summary>
    /// A cache that the main screen clears
    /// </summary>
    public class Repository
    {
        private readonly Dictionary<string, object> _items = new Dictionary<string, object>();

        public void RemoveAllItem()
        {
            _items.Clear();
        }
    }
}
