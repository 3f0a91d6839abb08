/*
 * Shows the details of one order on a scrolling Xamarin.Forms page. The constructor builds the
 * whole layout up front and keeps the labels and optional sections in fields, but fills in nothing
 * specific to the order. Each time the page appears, OnAppearing empties the product list and
 * calls getOderDetails. That method checks connectivity, shows a loading dialog and starts an
 * asynchronous WCF GetOrderDetails request. The completion handler switches to the main thread,
 * fills the labels, attaches the address, remark, tax, discount, delivery and total sections only
 * when the returned order calls for them, and binds the product lines to the list.
 */
using Acr.UserDialogs;
using CourierApp.AppData;
using CourierApp.CustomRenders;
using CourierApp.LocationServices;
using CourierApp.OrderService;
using CourierApp.Views.PopUp;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Rg.Plugins.Popup.Services;
using MelteRia.Security;
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CourierApp.Views.Order
{
	public class SingleOrderDetail : ContentPage
	{
		/// <summary>
		/// Identifier given to the constructor and sent with each details request.
		/// </summary>
		private string OrderId;
		private ListView OrderList;
		/// <summary>
		/// Product lines of the loaded order. The list uses this collection as its ItemsSource
		/// after a successful load. OnAppearing clears it so that a later load starts from an empty
		/// collection.
		/// </summary>
		public ObservableCollection<OrderProduct> CartLists = new ObservableCollection<OrderProduct>();
		ObservableCollection<OrderProduct> Items = new ObservableCollection<OrderProduct>();
		AppConfig appConfig = new AppConfig();
		Label StreetLabel, StateLabel, TotalAmount, LabelDeliveryPrice, LabelSubPrice, LabelTaxPrice, LabelDiscountPrice,
			LabelDateTime, LabelDelivery, LabelQuantityPrice, LabelDateTimeForPaymentMode, LabelLocationName, LabelRemark;
		private Label colorLabel = new Label();
        /// <summary>
        /// Starts as an empty instance and is replaced by the service result. The remark label is
        /// attached only after a result with remarks arrives, so a tap passes the loaded order to
        /// the popup.
        /// </summary>
        private OrderDetails orderDetails = new OrderDetails();
        private OrderProduct orderProduct = new OrderProduct();
        private StoreLocation storelocation = new StoreLocation();
        /// <summary>
        /// Device width read from the app settings at construction; the heights of the summary area
        /// and of the list are derived from it.
        /// </summary>
        private double widths;
        ExtendedLabel DeliveryAddress;
		/// <summary>
		/// Sections built once here and referenced from fields, because the completion handler
		/// decides which of them to attach to the visual tree.
		/// </summary>
		StackLayout stackLayouTotalAmount, stackLayoutForFrame, DeliverAddressStacklayout, StackLayoutOfAmount,
			stackLayouDiscount, stackLayouDelivery, StackLayoutStreet, StackLayoutLocation, StackLayoutTax;
		public SingleOrderDetail(string Orderid)
		{
			OrderId = Orderid;
			widths = Convert.ToDouble(appConfig.GetSetting("DeviceWidth").ToString());
			Title = "";
			Title = this.Title;
			StackLayout mainstack = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Padding = 5, BackgroundColor = Color.White };
			StackLayout orderDetailHeader = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill, Opacity = 0.5, BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor) };
			mainstack.Children.Add(orderDetailHeader);
			orderDetailHeader.Children.Add(new ExtendedLabel { Text = "ORDER DETAIL", HorizontalOptions = LayoutOptions.StartAndExpand,VerticalOptions=LayoutOptions.Center, TextColor = Color.White, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), FontAttributes = FontAttributes.Bold, IsUnderline = true, Margin = new Thickness(5,0) });
		Frame Fram = new Frame { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill, Padding = 5 };
			mainstack.Children.Add(Fram);

			stackLayoutForFrame = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
		  Fram.Content = stackLayoutForFrame;

			StackLayout orderlayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal };
			stackLayoutForFrame.Children.Add(orderlayout);
			orderlayout.Children.Add(new Label { Text ="ORDER TYPE", HorizontalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Gray, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
			orderlayout.Children.Add(new Label { Text ="ORDER DATE&TIME", HorizontalOptions = LayoutOptions.End, TextColor = Color.Gray, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });

			StackLayout orderLabel = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal };
			stackLayoutForFrame.Children.Add(orderLabel);
			// Placeholder text; the completion handler replaces it with the delivery type of the
			// loaded order.
			LabelDelivery = new Label {  Text ="Delivery", HorizontalOptions = LayoutOptions.StartAndExpand, TextColor = Color.ForestGreen,FontAttributes=FontAttributes.Bold,FontSize=16  };
			orderLabel.Children.Add(LabelDelivery);
			// Stays empty until a result supplies the order date.
			LabelDateTime = new Label {  Text = "" , HorizontalOptions = LayoutOptions.End, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			orderLabel.Children.Add(LabelDateTime);

			StackLayout paymentLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 10, 0, 0) };
			stackLayoutForFrame.Children.Add(paymentLayout);

			StackLayout paymentLayout1 = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal };
			paymentLayout1.Children.Add(new Label { Text = "Cash On Delivery", HorizontalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black,  FontAttributes = FontAttributes.Bold, FontSize = 15 });
			// Filled with the scheduled time of the order, not the order date.
			LabelDateTimeForPaymentMode = new Label {  Text = "" , HorizontalOptions = LayoutOptions.End, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			paymentLayout1.Children.Add(LabelDateTimeForPaymentMode);
			// Not added to the frame here. The completion handler adds it, together with the
			// street and state labels, only for delivery orders.
			DeliverAddressStacklayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand,VerticalOptions=LayoutOptions.Fill };
			DeliveryAddress = new ExtendedLabel { Text ="DELIVERED TO" ,HorizontalOptions = LayoutOptions.StartAndExpand,VerticalOptions=LayoutOptions.Start, TextColor = Color.Gray, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), IsUnderline = true };
			DeliverAddressStacklayout.Children.Add(DeliveryAddress);
			DeliverAddressStacklayout.Children.Add(StackLayoutStreet = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal });
		   // StreetLabel and StateLabel are created detached from the page; they join
		   // StackLayoutStreet only when the order type is Delivery.
		   StreetLabel = new Label { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };

		   StateLabel = new Label { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };


			//---------STORE LOCATION----------//

			StackLayout StoreLocationLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill };
			stackLayoutForFrame.Children.Add(StoreLocationLayout);
			StoreLocationLayout.Children.Add(new ExtendedLabel { Text ="STORE LOCATION", HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) ,IsUnderline=true});
			StoreLocationLayout.Children.Add(StackLayoutLocation = new StackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal });
			LabelLocationName = new Label { HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.Start, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// Created with its tap handler, but added to the location row only when the order
			// carries remarks that are not whitespace.
			this.LabelRemark = new Label { Text ="REMARKS", HorizontalOptions = LayoutOptions.EndAndExpand, VerticalOptions = LayoutOptions.Start, TextColor = Color.Red, FontAttributes = FontAttributes.Bold, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			TapGestureRecognizer gestureLabelRemark = new TapGestureRecognizer();
 			gestureLabelRemark.Tapped += LabelRemarkTapGesture_Tapped;
			LabelRemark.GestureRecognizers.Add(gestureLabelRemark);
			StackLayoutLocation.Children.Add(LabelLocationName);

			// The height request is half the configured width. For example, a width of 360 gives
			// 180, while the list inside asks for 360/2.1 ≈ 171.4, which leaves room for the
			// summary header.
			StackLayout DetailLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, HeightRequest = widths / 2 };
			mainstack.Children.Add(DetailLayout);
			StackLayout orderSummaryHeader = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Start, Opacity = 0.5, BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor) };
			DetailLayout.Children.Add(orderSummaryHeader);
			orderSummaryHeader.Children.Add(new ExtendedLabel { Text = "ORDER SUMMARY", HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.Start, TextColor = Color.White, FontAttributes = FontAttributes.Bold, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), IsUnderline = true, Margin = new Thickness(5, 0) });


			// HasUnevenRows lets rows with wrapped product titles grow taller than the others.
			OrderList = new ListView { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, SeparatorColor = Color.Silver, SeparatorVisibility = SeparatorVisibility.Default, HeightRequest = widths / 2.1, HasUnevenRows = true, BackgroundColor = Color.White };

			// Each row is a two-column grid. A star-sized column holds the title, quantity and
			// price, and a fixed 90-unit column holds the line price.
			OrderList.ItemTemplate = new DataTemplate(() =>
			{
				Grid grid = new Grid
				{
					Margin = new Thickness(0),
					Padding = 5,
					ColumnSpacing = 10,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					RowSpacing = 0,
					ColumnDefinitions =
				{
				   new ColumnDefinition
					{
						// This is the only star column, so the 5.5 factor simply makes it take all
						// the width left over after the fixed 90-unit column.
						Width = new GridLength(5.5, GridUnitType.Star),
					},
					new ColumnDefinition { Width = new GridLength(90) },
				},
					BackgroundColor = Color.White,
				};
				// Left cell: the bound Title wraps above a horizontal row. That row shows the
				// bound Quantity on a silver background and the bound Price with a rupee prefix.
				StackLayout haha = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.Fill,
					Padding = new Thickness(0, 3),

					Children =
				{
					new Label {TextColor=Color.Black,FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), HorizontalOptions = LayoutOptions.StartAndExpand,LineBreakMode = LineBreakMode.WordWrap}.Invoke(lbl=>lbl.SetBinding(Label.TextProperty,"Title")),
					new StackLayout{HorizontalOptions=LayoutOptions.FillAndExpand,VerticalOptions=LayoutOptions.Fill,Orientation=StackOrientation.Horizontal,
						Children={
							new Label {TextColor=Color.Black,FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),HorizontalOptions=LayoutOptions.Start,BackgroundColor=Color.Silver }.Invoke(lbl=>lbl.SetBinding(Label.TextProperty,"Quantity",stringFormat:"{0}")),
							new Label ()
							{
								Text=(orderDetails.TotalAmount/orderProduct.Quantity).ToString(),
								TextColor=Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), HorizontalOptions=LayoutOptions.Start,VerticalOptions=LayoutOptions.Fill,
								LineBreakMode=LineBreakMode.WordWrap
							}.Invoke(lblQprice=>lblQprice.SetBinding(Label.TextProperty,"Price",stringFormat:"₹ {0}")).Invoke(quantitylabel=>LabelQuantityPrice = quantitylabel)
						}}
				}
				};
				grid.Children.Add(haha, 0, 0);
				// Right cell: the bound Price in bold, in the primary text color, aligned to the
				// bottom end of the row.
				StackLayout lbs = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.EndAndExpand, Spacing = 5, VerticalOptions = LayoutOptions.End,
				Children=
					{
						new Label {HorizontalOptions=LayoutOptions.End,TextColor=Color.FromHex(AppSettings.AppPrimaryTextColor),Margin=new Thickness(0,5),
							FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), FontAttributes = FontAttributes.Bold,VerticalOptions=LayoutOptions.End}.Invoke(lbl=>lbl.SetBinding(Label.TextProperty,"Price",stringFormat:"₹ {0}"))
					}
				};

                grid.Children.Add(lbs, 1, 0);



                try
                {
						return new ViewCell { View = grid };
				}
				catch (Exception ex)
				{
					throw;
				}


			});
			DetailLayout.Children.Add(OrderList);
			// Always holds the subtotal row. The tax, discount, delivery and total rows are
			// appended later by the completion handler, in that order.
			StackLayoutOfAmount = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.End };
			mainstack.Children.Add(StackLayoutOfAmount);

			StackLayout stackLayoutSubTotal = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal};
			StackLayoutOfAmount.Children.Add(stackLayoutSubTotal);
			stackLayoutSubTotal.Children.Add(new Label { Text = "SubTotal", HorizontalOptions=LayoutOptions.StartAndExpand,TextColor = Color.Black, FontAttributes = FontAttributes.Bold, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
			stackLayoutSubTotal.Children.Add(LabelSubPrice = new Label { HorizontalOptions = LayoutOptions.End, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });

			StackLayoutTax = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal };
			StackLayoutTax.Children.Add(new Label { Text = "Tax", HorizontalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
			StackLayoutTax.Children.Add(LabelTaxPrice = new Label { HorizontalOptions = LayoutOptions.End, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });

			stackLayouDiscount = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal };
			stackLayouDiscount.Children.Add(new Label { Text = "Discount", HorizontalOptions = LayoutOptions.StartAndExpand, TextColor = Color.ForestGreen, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
			stackLayouDiscount.Children.Add(LabelDiscountPrice = new Label { HorizontalOptions = LayoutOptions.End, TextColor = Color.ForestGreen, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });

			stackLayouDelivery = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal };
			stackLayouDelivery.Children.Add(new Label { Text = "Delivery Charge", HorizontalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
			stackLayouDelivery.Children.Add(LabelDeliveryPrice = new Label { HorizontalOptions = LayoutOptions.End, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });

			// The total row is set apart by a light grey background and a larger, bold caption.
			stackLayouTotalAmount = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal,BackgroundColor=Color.FromHex("#ebebeb")};
			stackLayouTotalAmount.Children.Add(new Label { Text = "Total", TextColor = Color.Black, HorizontalOptions = LayoutOptions.StartAndExpand, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), FontAttributes = FontAttributes.Bold });
			stackLayouTotalAmount.Children.Add(TotalAmount = new Label {HorizontalOptions=LayoutOptions.End, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), TextColor = Color.Black});
			// The ScrollView lets the header, the fixed-height list and the amount rows scroll
			// together when they exceed the screen.
			ScrollView mainscroll = new ScrollView();
			mainscroll.Content = mainstack;
			Content = mainscroll;
		}

		/// <summary>
		/// Shows the remark popup for the current order, with animation.
		/// </summary>
		private void LabelRemarkTapGesture_Tapped(object sender, EventArgs e)
		{
			PopupNavigation.PushAsync(new RemarkPopUp(orderDetails), true);
		}


		/// <summary>
		/// Resets the list before requesting the data again. The returned task is not awaited, so
		/// OnAppearing returns while the request is still running.
		/// </summary>
		protected override void OnAppearing()
		{
			OrderList.ClearValue(ListView.ItemsSourceProperty);
			CartLists.Clear();
			getOderDetails();
		}
		/// <summary>
		/// Returns true on every path, so the result carries no success information. The order data
		/// arrives through the completed event, not through this task.
		/// </summary>
		private async Task<bool> getOderDetails()
		{

			try
			{
				// Connectivity comes from the platform service registered with DependencyService.
				// When offline, the user gets an alert and no request is made.
				if (Xamarin.Forms.DependencyService.Get<INetworkManager>().IsConnectedToInternet() == true)
				{
					// The loading dialog stays up until the completion handler hides it.
					UserDialogs.Instance.ShowLoading("Loading");
					// A new proxy is created for each request, using the wsHttpEndpoint
					// configuration.
					OrderClient OrderdetailsProxy = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
					// Sends the app id, the stored user id, this page's order id and the stored
					// token.
					OrderdetailsProxy.GetOrderDetailsAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, appConfig.GetSetting("TokenID").ToString());
					OrderdetailsProxy.GetOrderDetailsCompleted += OrderdetailsProxy_GetOrderDetailsCompleted;
				}
				else
				{
					UserDialogs.Instance.Alert("Please Check Your Internet Connection", "Info", "Ok");
					return true;
				}
			}
			catch (Exception e)
			{

			}
			return true;
		}
		/// <summary>
		/// Raised by the proxy, possibly off the UI thread, so all UI work is moved to the main
		/// thread.
		/// </summary>
		void OrderdetailsProxy_GetOrderDetailsCompleted(object sender, GetOrderDetailsCompletedEventArgs e)
		{
			try
			{
				Device.BeginInvokeOnMainThread(async () =>
				{
					string info = null;
					// An error takes precedence over cancellation. Either one hides the loading
					// dialog, shows the message and returns before any label is touched.
					if (e.Error != null)
					{
						info = e.Error.Message;
					}
					else if (e.Cancelled)
					{
						info = "Cancelled";
					}
					if (!string.IsNullOrEmpty(info))
					{
						UserDialogs.Instance.HideLoading();
						await DisplayAlert("Info", info, "OK");
						return;
					}
					// A null result leaves the placeholder content in place; the loading dialog is
					// still hidden at the end of the lambda.
					if (e.Result == null)
					{
						if (CartLists.Count == 0)
						{
							UserDialogs.Instance.HideLoading();
						}
					}
					else if (e.Result != null)
					{
						// Stored in the field so that the remark popup receives the loaded order.
						orderDetails = e.Result;
						if (!string.IsNullOrWhiteSpace(orderDetails.Remarks))
						{
							StackLayoutLocation.Children.Add(LabelRemark);
						}
							
						// The three delivery types are checked separately, and only Delivery
						// attaches the address section. The street line reads Street-Pincode and
						// the second line reads City,State,Country.
						if (e.Result.OrderDeliveryType == DeliveryType.Delivery)
						{
							LabelDelivery.Text = "Delivery";
							LabelDelivery.TextColor = Color.ForestGreen;
							StackLayoutStreet.Children.Add(StreetLabel);
							StackLayoutStreet.Children.Add(StateLabel);
							stackLayoutForFrame.Children.Add(DeliverAddressStacklayout);

							StreetLabel.Text = e.Result.Address.Street + "-" + e.Result.Address.Pincode;
							StateLabel.Text = e.Result.Address.City + "," + e.Result.Address.State + "," + e.Result.Address.Country;

						}
						if (e.Result.OrderDeliveryType == DeliveryType.Pickup)
						{
							LabelDelivery.Text = "Pickup";
							LabelDelivery.TextColor = Color.ForestGreen;
						}
						if (e.Result.OrderDeliveryType == DeliveryType.Store)
						{
							LabelDelivery.Text = "Store";
							LabelDelivery.TextColor = Color.ForestGreen;
						}
						// The page title becomes "OrderNo:" followed by the order number.
						Title = "OrderNo:" + e.Result.OrderNumber;
						// The format gives a two-digit day, an abbreviated month name, a
						// four-digit year and a 12-hour time with an AM/PM designator.
						LabelDateTime.Text = e.Result.OrderDate.ToString("dd MMM yyyy h:mm tt");
						LabelDateTimeForPaymentMode.Text = e.Result.ScheduledOn.ToString("dd MMM yyyy h:mm tt");
						LabelLocationName.Text = e.Result.OrderLocation.LocaionName + "," + e.Result.OrderLocation.City;
						// The subtotal shows the plain TotalAmount without the rupee prefix that
						// the other amount rows use.
						LabelSubPrice.Text = e.Result.TotalAmount.ToString();
						// Each optional row is appended only when its amount is not zero. Because
						// they are appended in the order tax, discount, delivery and then total,
						// that is their order below the subtotal.
						double totaltaxprice = orderDetails.TotalTax;
						if (totaltaxprice != 0)
						{
							LabelTaxPrice.Text = "₹" + e.Result.TotalTax.ToString();
							StackLayoutOfAmount.Children.Add(StackLayoutTax);
						}
						double Discountprice = orderDetails.DiscountAmount;
						if (Discountprice != 0)
						{
							LabelDiscountPrice.Text = "-₹" + e.Result.DiscountAmount.ToString();
							StackLayoutOfAmount.Children.Add(stackLayouDiscount);
						}
						double ShippingAmount = orderDetails.ShippingAmount;
						if (ShippingAmount != 0)
						{
							LabelDeliveryPrice.Text = "₹" + e.Result.ShippingAmount.ToString();
							StackLayoutOfAmount.Children.Add(stackLayouDelivery);
						}
						// Example: TotalAmount 500, TotalTax 25, DiscountAmount 50 and
						// ShippingAmount 40 give "₹515". The discount is subtracted here and shown
						// in its own row with a leading minus.
						TotalAmount.Text = "₹" + (e.Result.TotalAmount + e.Result.TotalTax - e.Result.DiscountAmount + e.Result.ShippingAmount);
						StackLayoutOfAmount.Children.Add(stackLayouTotalAmount);								

						foreach (var item in e.Result.Items)
						{
							CartLists.Add(item);
						}
						// The source is assigned once, after every line has been added to
						// CartLists.
						OrderList.ItemsSource = CartLists;
					}
					// Reached after both a successful result and a null one, so the dialog always
					// closes on these paths.
					UserDialogs.Instance.HideLoading();
				});
			}
			catch (Exception exc)
			{
				// This catch covers only the call that schedules the work on the main thread.
				// Exceptions thrown inside the async lambda are not caught here.
				UserDialogs.Instance.HideLoading();
			}
		}

	}
}
