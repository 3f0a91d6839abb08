/*
 * Adds two bool bindable properties whose change callbacks set or clear one flag each in
 * Label.TextDecorations, so strike-through and underline can be on together without overwriting
 * each other.
 */
using Xamarin.Forms;

namespace CourierApp.CustomRenders
{
    /// <summary>
    /// A Label that can be struck through (an old price beside a deal price) or underlined
    /// (section headings); both switch the Label's own TextDecorations.
    /// </summary>
    public class ExtendedLabel : Label
    {
        /// <summary>
        /// The callback runs only when the value changes, so the default false never calls
        /// SetDecoration.
        /// </summary>
        public static readonly BindableProperty IsStrikeThroughProperty =
            BindableProperty.Create(nameof(IsStrikeThrough), typeof(bool), typeof(ExtendedLabel), false,
                propertyChanged: (b, o, n) => ((ExtendedLabel)b).SetDecoration(TextDecorations.Strikethrough, (bool)n));

        public static readonly BindableProperty IsUnderlineProperty =
            BindableProperty.Create(nameof(IsUnderline), typeof(bool), typeof(ExtendedLabel), false,
                propertyChanged: (b, o, n) => ((ExtendedLabel)b).SetDecoration(TextDecorations.Underline, (bool)n));

        public bool IsStrikeThrough
        {
            get { return (bool)GetValue(IsStrikeThroughProperty); }
            set { SetValue(IsStrikeThroughProperty, value); }
        }

        public bool IsUnderline
        {
            get { return (bool)GetValue(IsUnderlineProperty); }
            set { SetValue(IsUnderlineProperty, value); }
        }

        void SetDecoration(TextDecorations decoration, bool on)
        {
            // OR adds the flag, and AND with its complement removes only it: with Underline set,
            // strike on gives Underline|Strikethrough, and off gives Underline again.
            TextDecorations = on ? TextDecorations | decoration : TextDecorations & ~decoration;
        }
    }
}
