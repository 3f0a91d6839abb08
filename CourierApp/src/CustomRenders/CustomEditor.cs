using Xamarin.Forms;

namespace CourierApp.CustomRenders
{
    /// <summary>
    /// An Editor whose placeholder colour is set as PlaceholderTextColor.
    /// </summary>
    public class CustomEditor : Editor
    {
        public Color PlaceholderTextColor
        {
            get { return PlaceholderColor; }
            set { PlaceholderColor = value; }
        }
    }
}
