/*
 * Shows an order's remarks in a white popup card with a coloured title bar. The constructor builds
 * the whole layout and takes the remark text from its OrderDetails argument. It also connects a
 * tap on the close image to a handler that removes the popup from the Rg.Plugins.Popup navigation
 * stack.
 */
using CourierApp.AppData;
using CourierApp.OrderService;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;

namespace CourierApp.Views.PopUp
{
    public class RemarkPopUp : PopupPage
    {
        #region Global-Declaration-(s)
        string OrderId;
        /// <summary>
        /// Keeps a reference to the remarks label, which is assigned inside the layout initializer
        /// while the tree is built.
        /// </summary>
        Label LabelRemarks;
        AppConfig appConfig = new AppConfig();
        OrderDetails orderDetails = new OrderDetails();
        #endregion

        #region Constructor
        public RemarkPopUp(OrderDetails orderDetails)
        {
            // The recognizer is created before Content is set so that the initializer below can
            // attach it to the close image.
            var imageBackTapGesture = new TapGestureRecognizer();
            imageBackTapGesture.Tapped += ImageBackToPreviousPageTapGesture_Tapped;

            // The outer stack is centred vertically with 10-unit side margins; its second child is
            // the remarks label, which is stored in LabelRemarks.
            this.Content = new StackLayout
            { 
                HorizontalOptions = LayoutOptions.FillAndExpand,VerticalOptions=LayoutOptions.CenterAndExpand,BackgroundColor=Color.White, Margin=new Thickness(10,0,10,0),
                Children =
                {
                    new StackLayout
                    {             
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,VerticalOptions=LayoutOptions.Start,BackgroundColor=Color.FromHex(AppSettings.DailyDealBackgroundColor),
                        Children =
                        {
                            new Label{Text="Remarks",TextColor=Color.White,FontSize=18,HorizontalOptions=LayoutOptions.CenterAndExpand,VerticalOptions=LayoutOptions.Start,FontAttributes=FontAttributes.Bold},
                            new Image
                            {
                                Source = "cancle.png",HorizontalOptions=LayoutOptions.End,VerticalOptions=LayoutOptions.Start,HeightRequest=31,Margin=new Thickness(5,0,0,0),
                                GestureRecognizers = 
                                { 
                                    imageBackTapGesture
                                },
                            }
                        }
                    },
                   (LabelRemarks = new Label{Text=orderDetails.Remarks,HorizontalOptions=LayoutOptions.CenterAndExpand,TextColor=Color.FromHex(AppSettings.DailyDealBackgroundColor),FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),Margin=new Thickness(7,0,7,0)})
                }
            }; 
        }
        #endregion

        #region Event-(s)
        private void ImageBackToPreviousPageTapGesture_Tapped(object sender, EventArgs e)
        {
            // Removes the topmost popup with animation; the returned task is not awaited, so the
            // handler returns before the animation finishes.
            PopupNavigation.PopAsync(true);
        }
        #endregion
    }
}
