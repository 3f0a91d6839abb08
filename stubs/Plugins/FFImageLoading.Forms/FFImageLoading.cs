// Stand-in for the Xamarin.FFImageLoading.Forms, Xamarin.FFImageLoading.Transformations and
// Xamarin.FFImageLoading (FFImageLoading.Work) packages: CachedImage is a Forms Image that keeps
// its loading options, placeholders and transformations for the renderer.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace FFImageLoading.Work
{
    public interface ITransformation
    {
        string Key { get; }
    }
}

namespace FFImageLoading.Transformations
{
    using FFImageLoading.Work;

    public class CircleTransformation : ITransformation
    {
        public double BorderSize { get; set; }
        public string BorderHexColor { get; set; }
        public string Key => $"CircleTransformation,borderSize={BorderSize},borderHexColor={BorderHexColor}";
    }

    public class RoundedTransformation : ITransformation
    {
        public double Radius { get; set; }
        public double BorderSize { get; set; }
        public string BorderHexColor { get; set; }
        public string Key => $"RoundedTransformation,radius={Radius},borderSize={BorderSize},borderHexColor={BorderHexColor}";
    }
}

namespace FFImageLoading.Forms
{
    using FFImageLoading.Work;

    public class CachedImage : Image
    {
        public static readonly BindableProperty LoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage));

        public static readonly BindableProperty ErrorPlaceholderProperty =
            BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage));

        /// <summary>Shown while Source loads.</summary>
        public ImageSource LoadingPlaceholder
        {
            get => (ImageSource)GetValue(LoadingPlaceholderProperty);
            set => SetValue(LoadingPlaceholderProperty, value);
        }

        /// <summary>Shown when Source fails to load after RetryCount retries.</summary>
        public ImageSource ErrorPlaceholder
        {
            get => (ImageSource)GetValue(ErrorPlaceholderProperty);
            set => SetValue(ErrorPlaceholderProperty, value);
        }

        /// <summary>
        /// These are plain properties here, not bindable as in the library, and nothing in this
        /// stub reads them, so no downsampling, retry, caching or transformation happens.
        /// </summary>
        public bool DownsampleToViewSize { get; set; }
        public int RetryCount { get; set; }
        public int RetryDelay { get; set; }
        public bool TransparencyEnabled { get; set; }
        public bool BitmapOptimizations { get; set; }
        public TimeSpan? CacheDuration { get; set; }
        public List<ITransformation> Transformations { get; set; } = new List<ITransformation>();
    }
}
