/*
 * The constructor adds a pan recognizer. While a pan runs, the translation is the saved offset
 * plus the gesture's total movement, clamped; on completion it becomes the new offset.
 */
using System;
using Xamarin.Forms;

namespace CourierApp.CustomRenders
{
    /// <summary>
    /// Moves its content with a pan, no further than the content's own size in any direction.
    /// </summary>
    public class PanContainer : ContentView
    {
        /// <summary>
        /// The offset is kept between pans, because TotalX and TotalY restart at zero with each
        /// pan.
        /// </summary>
        double x, y;

        public PanContainer()
        {
            var panGesture = new PanGestureRecognizer();
            panGesture.PanUpdated += OnPanUpdated;
            GestureRecognizers.Add(panGesture);
        }

        void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Running:
                    // Width 200, offset 150 and a pan of 100 to the right give 250, clamped to
                    // 200.
                    Content.TranslationX = Math.Max(-Content.Width, Math.Min(Content.Width, x + e.TotalX));
                    Content.TranslationY = Math.Max(-Content.Height, Math.Min(Content.Height, y + e.TotalY));
                    break;
                case GestureStatus.Completed:
                    x = Content.TranslationX;
                    y = Content.TranslationY;
                    break;
            }
        }
    }
}
