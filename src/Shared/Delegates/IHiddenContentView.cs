namespace GalteTec.Delegates
{
    /// <summary>
    /// This delegate is invoked when the fullscreen button is tapped to hide the content view of DashboardVC
    /// </summary>
    public interface IHiddenContentView
    {
        /// <summary>
        /// Takes no arguments; the implementer decides which view to hide.
        /// </summary>
        void HiddenContentView();
    }
}
