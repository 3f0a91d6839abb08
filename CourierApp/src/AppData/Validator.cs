using System.Text.RegularExpressions;

namespace CourierApp.AppData
{
    /// <summary>
    /// Checks the text typed into sign-up, forgot-password and profile forms.
    /// </summary>
    public class Validator
    {
        /// <summary>
        /// True for one or more digits and nothing else; callers check the length themselves.
        /// </summary>
        public bool NumericValidator(string text)
        {
            return text != null && Regex.IsMatch(text, @"^[0-9]+$");
        }

        /// <summary>
        /// True for name@domain.tld with no spaces.
        /// </summary>
        public bool EmailValidator(string text)
        {
            return text != null && Regex.IsMatch(text.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
