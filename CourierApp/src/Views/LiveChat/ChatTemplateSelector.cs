/*
 * Picks the chat bubble template for each SupportMessage in the live chat list: messages whose
 * operator Id is null or empty use MeTemplate, and all others use AdminTemplate.
 */
using CourierApp.AppData;
using CourierApp.ContactService;
using Xamarin.Forms;

namespace CourierApp.Views.LiveChat
{
    class ChatTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate AdminTemplate;
        readonly DataTemplate MeTemplate;
        AppConfig objAppConfig = new AppConfig();
        
        public ChatTemplateSelector()
        {
            // Retain instances!
            AdminTemplate = new DataTemplate(typeof(AdminTemplate));

            MeTemplate = new DataTemplate(typeof(MeTemplate));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var chat = item as SupportMessage;
            try
            {
                // The as-cast yields null for an item that is not a SupportMessage, so that case,
                // like a null operator, throws here and lands in the catch.
                if (string.IsNullOrEmpty(chat.SupportOperator.Id))
                {

                    return MeTemplate;
                }
                else
                {
                    return AdminTemplate;
                }
              
                
            }
            catch (System.Exception)
            {
                
                
            }
           
            // Reached only after an exception, so such items render with the same template as the
            // user's own messages.
            return MeTemplate;
        }
    }
}
