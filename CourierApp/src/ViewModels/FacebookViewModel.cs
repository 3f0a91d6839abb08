/*
 * Binding context of FacebookProfilePage. Once the page has cut the access token out of the
 * Facebook login redirect, SetFacebookUserProfileAsync asks the Graph API for that user's id and
 * name; the page sends the id to the shop's OAuth login and shows the name.
 */
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace CourierApp.ViewModels
{
    public class FacebookViewModel : INotifyPropertyChanged
    {
        static readonly HttpClient client = new HttpClient();

        /// <summary>The Graph API's address; the setting FACEBOOK_GRAPH_URL may point it elsewhere (a stand-in).</summary>
        static readonly string graph = Environment.GetEnvironmentVariable("FACEBOOK_GRAPH_URL") ?? "https://graph.facebook.com";

        FacebookProfile facebookProfile;

        public FacebookProfile FacebookProfile
        {
            get { return facebookProfile; }
            set
            {
                facebookProfile = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FacebookProfile)));
            }
        }

        public async Task SetFacebookUserProfileAsync(string accessToken)
        {
            var json = await client.GetStringAsync(
                graph + "/me?fields=id,name&access_token=" + accessToken);
            FacebookProfile = JsonConvert.DeserializeObject<FacebookProfile>(json);
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// The fields of the Graph API "me" answer that the page uses.
    /// </summary>
    public class FacebookProfile
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
