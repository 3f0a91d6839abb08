/*
 * Shows a live support chat for one store location, loading past messages page by page from the
 * contact web service and sending new ones. The constructor styles the page from AppSettings,
 * binds ListOfChat to the list view and loads the first page. After that, GetchatList runs again
 * whenever the last loaded item scrolls into view. Each fetch or send builds its own
 * ContactClient, handles its completion on the main thread and shows any error in an alert. The
 * page counter and isBusy flag are shared between the scroll handler and GetchatList so that pages
 * are requested one at a time.
 */
using Com.OneSignal;
using CourierApp.AppData;
using CourierApp.ContactService;
using MelteRia.Security;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using KeyDictionary = CourierApp.ContactService.KeyDictionary;
using SupportMessage = CourierApp.ContactService.SupportMessage;

namespace CourierApp.Views.LiveChat
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OnlineSupport : ContentPage
	{
		bool SendMessage;
		AppConfig appConfig = new AppConfig();
		/// <summary>
		/// Next page index to request; it rises by one only after a page arrives without error, so
		/// a failed fetch asks for the same page again.
		/// </summary>
		int page;
		/// <summary>
		/// True while a fetch is pending, so reaching the last item again does not start a second
		/// overlapping request.
		/// </summary>
		private bool isBusy;
		/// <summary>
		/// Used as the location filter on fetches and as both Id and Name of the store location on
		/// sent messages.
		/// </summary>
		private string locationID;

		/// <summary>
		/// Fetched pages are appended at the end, while sent messages are inserted at index 0.
		/// </summary>
		public ObservableCollection<SupportMessage> ListOfChat =
			new ObservableCollection<SupportMessage>();

		public OnlineSupport(string str)
		{
			locationID = str;
			InitializeComponent();
			mainframe.BackgroundColor = Color.FromHex(AppSettings.ChatMeBackgroundColor);
			MainStackLayout.BackgroundColor =Color.FromHex(AppSettings.ChatMeBackgroundColor);
			CompanyNameLabel.Text = "welcome to "+AppSettings.APPNAME;
			CompanyNameLabel.TextColor = Color.FromHex(AppSettings.ChatMeTextColor);
			messageLabel.TextColor = Color.FromHex(AppSettings.ChatMeTextColor);

			ChatList.ItemsSource = ListOfChat;
			ChatList.ItemTemplate = new ChatTemplateSelector();
			Icon = Device.OnPlatform("Icons/chattab.png", "chattab","Icons/chattab.png");
			GetchatList();
		}

		void ListViewOfChatListOnItemAppearing(object sender, ItemVisibilityEventArgs e)
		{
			try
			{
				if(ListOfChat.Count==0)
				{ return; }
				// The last item appearing means the user has scrolled to the end of what is
				// loaded, so the next page is requested.
				if (e.Item == ListOfChat[ListOfChat.Count - 1])
				{
					if (!isBusy)
					{
						GetchatList();
					}
				}
			}
			catch (Exception ex) { }
		}

		public void GetchatList()
		{

			var contactService = new ContactClient(ContactClient.EndpointConfiguration.wsHttpEndpoint);
			// With no connection nothing is requested and isBusy stays false, so the next scroll
			// to the end tries again.
			if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
			{
				isBusy = true;
				contactService.GetLiveSupportMessagesAsync(App.GetAppID(), appConfig.GetSetting("UserID").ToString(), page, locationID,appConfig.GetSetting("TokenID").ToString());
				contactService.GetLiveSupportMessagesCompleted += (o, e) =>
				{
					contactService.Abort();
					Device.BeginInvokeOnMainThread(async () =>
					{
						// Cleared on every outcome, errors included, so a failure does not block
						// later paging.
						isBusy = false;
						string error = null;
						if (e.Error != null)
						{
							error = e.Error.Message;
						}
						else if (e.Cancelled)
						{
							error = "Cancelled";
						}
						if (!String.IsNullOrEmpty(error))
						{
							// To be doubly sure about thread-safeness of our UI
							// manipulation, we dispatch via the Device class.
							await DisplayAlert("Info", error, "OK");
						}
						else if (e.Result != null)
						{
							foreach (SupportMessage supportMessage in e.Result)
							{
								ListOfChat.Add(supportMessage);								
							}
							page++;
							isBusy = false;
						}

                    });
				};
			}
		}

		async void SendMessageTapGestureRecognizerOnTapped(object sender, EventArgs eventArgs)
		{
			// Whitespace-only text counts as empty, so nothing is sent.
			if (string.IsNullOrEmpty(messageEditor.Text) || string.IsNullOrWhiteSpace(messageEditor.Text))
			{
				return;
			}
			try
			{
				string message = messageEditor.Text;
				// The editor is cleared before the request, so from here the text lives only in
				// supportMessage.
				messageEditor.Text = "";
				var supportMessage = new SupportMessage();
				supportMessage.Message = message;
				supportMessage.StoreLocation = new KeyDictionary() { Id = locationID, Name = locationID };
				supportMessage.MessageDate = DateTime.Now;
				// Stays empty until the service returns the id of the stored message.
				supportMessage.MessageId = "";
				supportMessage.UserId = appConfig.GetSetting("UserID").ToString();
				supportMessage.SupportOperator = new KeyDictionary() { Id = "",Name = ""};				
				await sendImage.ScaleTo(0.95, 50, Easing.BounceOut);
				await sendImage.ScaleTo(1, 50, Easing.BounceIn);
				
				var contactService = new ContactClient(ContactClient.EndpointConfiguration.wsHttpEndpoint);
				if (DependencyService.Get<INetworkManager>().IsConnectedToInternet())
				{
					contactService.SendLiveSupportMessageAsync(App.GetAppID(), supportMessage, appConfig.GetSetting("TokenID").ToString());
					contactService.SendLiveSupportMessageCompleted += (o, e) =>
					{
						contactService.Abort();
						Device.BeginInvokeOnMainThread(async () =>
						{
							string error = null;
							if (e.Error != null)
							{
								error = e.Error.Message;
							}
							else if (e.Cancelled)
							{
								error = "Cancelled";
							}
							if (!String.IsNullOrEmpty(error))
							{
								// To be doubly sure about thread-safeness of our UI
								// manipulation, we dispatch via the Device class.
								await DisplayAlert("Info", error, "OK");
							}
							else if (!String.IsNullOrEmpty(e.Result))
							{
								// A non-empty result is taken as the new message id, and only then
								// is the message shown at the top of the list.
								supportMessage.MessageId = e.Result;
								ListOfChat.Insert(0, supportMessage);
							}
						});
					};
				}
			}
			catch(Exception ex)
			{
				await DisplayAlert("Info", ex.Message, "OK");
			}

		}

		void ChatList_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing the selection raises this event again with null, which the check ignores.
			// Clearing also lets the same row be tapped again.
			if (ChatList.SelectedItem != null)
			{
				ChatList.SelectedItem = null;
			}
		}


	}
}
