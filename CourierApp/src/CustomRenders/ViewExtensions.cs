using System;
using Xamarin.Forms;

namespace CourierApp.CustomRenders
{
    /// <summary>
    /// Fluent helpers for views built in code: each returns the view it was called on, so a
    /// binding or a piece of set-up can be written inside an object initializer's expression.
    /// </summary>
    public static class ViewExtensions
    {
        public static T Bind<T>(this T bindable, BindableProperty targetProperty, string path,
            IValueConverter converter = null, string stringFormat = null) where T : BindableObject
        {
            bindable.SetBinding(targetProperty, new Binding(path, converter: converter, stringFormat: stringFormat));
            return bindable;
        }

        public static T Invoke<T>(this T bindable, Action<T> action) where T : BindableObject
        {
            action(bindable);
            return bindable;
        }
    }
}
