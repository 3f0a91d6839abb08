// Stand-in for the SlideOverKit package: a MenuContainerPage is a ContentPage whose SlideMenu
// slides over it; ShowMenu/HideMenu set the menu's IsShown, which the host reads to draw it.
using Xamarin.Forms;

namespace SlideOverKit
{
    public enum MenuOrientation
    {
        TopToBottom,
        BottomToTop,
        LeftToRight,
        RightToLeft
    }

    public class SlideMenuView : ContentView
    {
        bool isShown;

        public bool IsFullScreen { get; set; }
        public MenuOrientation MenuOrientations { get; set; }
        public Color BackgroundViewColor { get; set; }

        /// <summary>True while the menu is slid in over its page.</summary>
        public bool IsShown
        {
            get => isShown;
            internal set
            {
                if (isShown == value)
                    return;
                isShown = value;
                OnPropertyChanged();
            }
        }
    }

    public class MenuContainerPage : ContentPage
    {
        SlideMenuView slideMenu;

        public SlideMenuView SlideMenu
        {
            get => slideMenu;
            set
            {
                if (slideMenu != null)
                    slideMenu.Parent = null;
                slideMenu = value;
                if (slideMenu != null)
                    slideMenu.Parent = this;
            }
        }

        public void ShowMenu()
        {
            if (SlideMenu != null)
                SlideMenu.IsShown = true;
        }

        public void HideMenu()
        {
            if (SlideMenu != null)
                SlideMenu.IsShown = false;
        }
    }
}
