/*
 * Shows a popup where the user picks attributes for one product, keeps a running price, and adds
 * the configured product to a server-side cart. The constructor copies the product into an
 * OrderProduct and builds the layout, including a list of the product's attributes. Tapping an
 * attribute opens AttributePopup and handles one "Accepted" reply, which adds, replaces or removes
 * that attribute and adjusts the price. Add to cart checks login, required attributes and
 * connectivity, then calls AddOrder to get an order id. From that call's completion, addToCart
 * sends the item under that id.
 */
using Acr.UserDialogs;
using CourierApp.AppData;
using CourierApp.Converters;
using CourierApp.OrderService;
using CourierApp.ProductService;
using CourierApp.Views.User;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using MelteRia.Security;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace CourierApp.Views.PopUp
{
	public class PopupOfProductAttributeList : PopupPage
		{
			/// <summary>
			/// Settings are read by key here: UserID, LocationID and TokenID are sent with the
			/// order calls, and an empty UserID is treated as not logged in.
			/// </summary>
			private AppConfig appConfig = new AppConfig();
			/// <summary>
			/// The item sent to the cart. Its Price is the running total shown in LabelTotalPrice.
			/// Its OrderProductAttributes list keeps at most one entry per AttributeId, because the
			/// Accepted handler replaces or removes a matching entry instead of adding a second
			/// one.
			/// </summary>
			OrderProduct orderProduct = new OrderProduct();
			ProductDetails productDetails = new ProductDetails();
			ProductAttribute productAttribute = new ProductAttribute();
			/// <summary>
			/// Copy of the product's attributes that serves as the list's ItemsSource.
			/// </summary>
			ObservableCollection<ProductAttribute> ListOfProductAttributes = new ObservableCollection<ProductAttribute>();
			ObservableCollection<ProductAttribute> Attribute = new ObservableCollection<ProductAttribute>();
			ObservableCollection<AttributeKeys> ListOfKeyAttribute = new ObservableCollection<AttributeKeys>();

			/// <summary>
			/// Set from the AddOrder result and read by addToCart, so addToCart must only run after
			/// that completion.
			/// </summary>
			private string OrderId = "";
			public string ProductId = "";

			ListView ListViewOfAttribute;
			Grid GridForAttributeList;

			Label LabelProductName, LabelProductDetails;
			Label LabelAttributeName, LabelAttributeSelectItem;
			Label LabelAdditionalPrice, LabelAdditionalCost;
			Label LabelTotalAmount, LabelTotalPrice;

			Button ButtonCancel, ButtonAddToCart;

			bool IsBuyNow;

			public PopupOfProductAttributeList(ProductDetails product)
			{
				productDetails = product;

				//Details of Selected Product
				orderProduct.ProductId = product.ProductId;
				// When a deal is active the special price becomes the starting total; otherwise
				// the regular price does. Attribute prices are then added to and removed from this
				// value.
				if (productDetails.DealActive)
				{
					orderProduct.Price = product.SpecialPrice;
				}
				else
				{
					orderProduct.Price = product.Price;
				}
				orderProduct.ProductSku = product.ProductSku;
				// Quantity is at least 1, so a product carrying 0 or -3 is ordered as 1 unit,
				// while 4 stays 4; addToCart later multiplies the price by this value.
				orderProduct.Quantity = Math.Max(product.Quantity, 1);
				orderProduct.Title = product.Title;
				// Starts empty; only the Accepted handler fills it, and the add-to-cart validation
				// reads it.
				orderProduct.OrderProductAttributes = new ObservableCollection<OrderProductAttribute>();


				// From top to bottom, the outer stack holds the heading bar, name, description,
				// "please select" bar, attribute list, total bar and buttons.
				var MainStackLayout = new StackLayout()
				{
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					BackgroundColor = Color.White,
					Margin = new Thickness(25, 0, 25, 25)
				};

				var HeadingDisplay = new StackLayout()
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
					Padding = 10,
				};

				MainStackLayout.Children.Add(HeadingDisplay);

				//Name of Main Heading
				var HeadingLabel = new Label()
				{
					Text = "Customize Item",
					TextColor = Color.White,
					FontSize = 18,
					FontAttributes = FontAttributes.Bold,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
				};

				HeadingDisplay.Children.Add(HeadingLabel);

				//NameLabel of Product
				LabelProductName = new Label()
				{
					Text = productDetails.Title,
					TextColor = Color.Black,
					FontSize = 15,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Start,
					Margin = new Thickness(25, 0, 0, 0),
				};

				MainStackLayout.Children.Add(LabelProductName);

				//Detail of Product
				LabelProductDetails = new Label()
				{
					Text = productDetails.Description,
					TextColor = Color.Silver,
					FontSize = 15,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Start,
					Margin = new Thickness(25, 0, 0, 0),
				};

				MainStackLayout.Children.Add(LabelProductDetails);

				var ComboHeading = new StackLayout()
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.FromHex("#ebebeb"),
					Orientation = StackOrientation.Horizontal,
					Padding = 10
				};

				MainStackLayout.Children.Add(ComboHeading);

				//Label of required attribute select field

				var HeadingEntryAttribute = new Label()
				{
					Text = "PLEASE SELECT",
					TextColor = Color.Black,
					FontSize = 14,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					VerticalOptions = LayoutOptions.Center,
				};

				ComboHeading.Children.Add(HeadingEntryAttribute);

				var HeadingRequired = new Label()
				{
					Text = "*Required",
					TextColor = Color.Black,
					FontSize = 14,
					HorizontalOptions = LayoutOptions.End,
					VerticalOptions = LayoutOptions.Center,
				};

				ComboHeading.Children.Add(HeadingRequired);

				ListViewOfAttribute = new ListView()
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HasUnevenRows = true,
					BackgroundColor = Color.FromHex("#FAFAFA"),
				};
				foreach (var productAtribute in productDetails.Attributes)
				{
					ListOfProductAttributes.Add(productAtribute);
				}

				ListViewOfAttribute.ItemsSource = ListOfProductAttributes;

				MainStackLayout.Children.Add(ListViewOfAttribute);

				//Customize Template of ListView

				ListViewOfAttribute.ItemTemplate = new DataTemplate(() =>
				{
					// Each cell is a grid with a star-width text column and an auto-width price
					// column, over three auto rows: the converted name, the "Select" line and the
					// additional cost. This field and the label fields are reassigned for every
					// cell created, so afterwards they refer only to the most recently built
					// cell's views.
					GridForAttributeList = new Grid()
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.Fill,
						ColumnSpacing = 15,
						RowSpacing = 5,
						Padding = 10,
					};

					GridForAttributeList.ColumnDefinitions = new ColumnDefinitionCollection()
					{
						new ColumnDefinition(){Width = new GridLength(0.6,GridUnitType.Star)},
						new ColumnDefinition(){Width = new GridLength(0.1,GridUnitType.Auto)},
					};

					GridForAttributeList.RowDefinitions = new RowDefinitionCollection()
					{
						new RowDefinition(){Height = new GridLength(1,GridUnitType.Auto)},
						new RowDefinition(){Height = new GridLength(0.2,GridUnitType.Auto)},
						new RowDefinition(){Height = new GridLength(0.2,GridUnitType.Auto)},
					};

					LabelAttributeName = new Label()
					{
						HorizontalOptions = LayoutOptions.StartAndExpand,
						VerticalOptions = LayoutOptions.Center,
						TextColor = Color.Black,
						FontSize = 17,
						FontAttributes = FontAttributes.Bold,
					};
					// Path "." hands the whole ProductAttribute to SelectAttributesConverter,
					// which produces the bold heading text.
					LabelAttributeName.SetBinding(Label.TextProperty, new Binding(".", converter: new SelectAttributesConverter()));

					GridForAttributeList.Children.Add(LabelAttributeName, 0, 0);

					LabelAttributeSelectItem = new Label()
					{
						HorizontalOptions = LayoutOptions.StartAndExpand,
						VerticalOptions = LayoutOptions.Center,
						TextColor = Color.Gray,
						FontSize = 15,
					};

					if (!productAttribute.ValidationRequired)
						LabelAttributeSelectItem.Text = productAttribute.Name;

					// The format has no space, so a Name of "Size" shows as "SelectSize".
					LabelAttributeSelectItem.SetBinding(Label.TextProperty, new Binding("Name", stringFormat: "Select{0}"));

					GridForAttributeList.Children.Add(LabelAttributeSelectItem, 0, 1);
					Grid.SetColumnSpan(LabelAttributeSelectItem, 1);

					LabelAdditionalCost = new Label()
					{
						Text = "Additional Cost",
						HorizontalOptions = LayoutOptions.StartAndExpand,
						VerticalOptions = LayoutOptions.Center,
						TextColor = Color.Gray,
						FontSize = 15,
					};

					GridForAttributeList.Children.Add(LabelAdditionalCost, 0, 2);
					Grid.SetColumnSpan(LabelAdditionalCost, 1);

					LabelAdditionalPrice = new Label()
					{
						HorizontalOptions = LayoutOptions.End,
						VerticalOptions = LayoutOptions.Center,
						TextColor = Color.Black,
						FontSize = 15,
					};

					// An attribute Price of 20 shows as "₹ 20".
					LabelAdditionalPrice.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "₹ {0}"));

					GridForAttributeList.Children.Add(LabelAdditionalPrice, 1, 2);
					Grid.SetColumnSpan(LabelAdditionalPrice, 1);

					return new ViewCell { View = GridForAttributeList };
				});

				// Selecting a row is the only way attributes get chosen; see the handler below.
				ListViewOfAttribute.ItemSelected += ListViewOfAttribute_ItemSelected;

				var TotalAmountGrid = new StackLayout()
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Orientation = StackOrientation.Horizontal,
					Padding = 10,
					BackgroundColor = Color.FromHex("#ebebeb")
				};

				MainStackLayout.Children.Add(TotalAmountGrid);

				LabelTotalAmount = new Label()
				{
					Text = "Total Amount",
					TextColor = Color.Black,
					FontSize = 16,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					VerticalOptions = LayoutOptions.Center,
					FontAttributes = FontAttributes.Bold,
				};

				TotalAmountGrid.Children.Add(LabelTotalAmount);

				// Shows the placeholder "Price" until the first accepted attribute writes the
				// formatted total.
				LabelTotalPrice = new Label()
				{
					Text = "Price",
					TextColor = Color.Black,
					FontSize = 16,
					HorizontalOptions = LayoutOptions.End,
					VerticalOptions = LayoutOptions.Fill,
					FontAttributes = FontAttributes.Bold,
				};

				TotalAmountGrid.Children.Add(LabelTotalPrice);

				var ButtonGrid = new StackLayout()
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.End,
					Orientation = StackOrientation.Horizontal
				};

				MainStackLayout.Children.Add(ButtonGrid);

				ButtonCancel = new Button()
				{
					Text = "Cancel",
					TextColor = Color.White,
					BackgroundColor = Color.Gray,
					FontSize = 16,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Fill,
					FontAttributes = FontAttributes.Bold,
					WidthRequest = 100,
					HeightRequest = 65,
					Margin = new Thickness(-4, 0, -15, -11)
				};

				ButtonGrid.Children.Add(ButtonCancel);

				ButtonCancel.Clicked += ButtonCancel_Clicked;

				ButtonAddToCart = new Button()
				{
					Text = "Add to cart",
					TextColor = Color.White,
					BackgroundColor = Color.ForestGreen,
					FontSize = 16,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.Fill,
					FontAttributes = FontAttributes.Bold,
					HeightRequest = 65,
					WidthRequest = 110,
					Margin = new Thickness(-2, 0, -5, -11)
				};

				ButtonGrid.Children.Add(ButtonAddToCart);

				ButtonAddToCart.Clicked += ButtonAddToCart_Clicked;

				Content = MainStackLayout;
			}

			protected override void OnAppearing()
			{
				base.OnAppearing();
			}

			protected override bool OnBackButtonPressed()
			{
				return false;
			}

			protected override bool OnBackgroundClicked()
			{
				return false;
			}

			private void ListViewOfAttribute_ItemSelected(object sender, SelectedItemChangedEventArgs e)
			{
				// Clearing the selection at the end of this method raises ItemSelected again; the
				// null check makes that second call only clear the selection.
				if (ListViewOfAttribute.SelectedItem != null)
				{
					var item = e.SelectedItem as ProductAttribute;

					// The subscription is registered before the chooser is pushed, so its reply is
					// not missed. The handler unsubscribes itself after one message, so each tap
					// processes at most one Accepted reply.
					MessagingCenter.Subscribe<object, OrderProductAttribute>(this, "Accepted", (s, selectedAttribute) =>
					{
						try
						{
							if (orderProduct.OrderProductAttributes == null)
							{
								orderProduct.OrderProductAttributes = new ObservableCollection<OrderProductAttribute>();
							}

							int selectedIndex = -1;

							// Linear search for an existing entry with the same AttributeId;
							// selectedIndex stays -1 when there is none.
							for (int i = 0; i < orderProduct.OrderProductAttributes.Count; i++)
							{
								if (orderProduct.OrderProductAttributes[i].AttributeId == selectedAttribute.AttributeId)
								{
									selectedIndex = i;
									break;
								}
							}

							// New attribute: it is appended and its price added. For example, a
							// total of 100 plus an attribute at 20 becomes 120.
							if (selectedIndex < 0)
							{
								orderProduct.OrderProductAttributes.Add(selectedAttribute);
								orderProduct.Price += selectedAttribute.Price;
							}
							else if (selectedAttribute.AttributeKey.Count > 0)
							{
								// Same attribute again with keys chosen: the old price is swapped
								// for the new one, so 120 - 20 + 30 = 130.
								orderProduct.Price -= orderProduct.OrderProductAttributes[selectedIndex].Price;
								orderProduct.OrderProductAttributes[selectedIndex] = selectedAttribute;
								orderProduct.Price += selectedAttribute.Price;
							}
							else
							{
								// Same attribute again with no keys chosen: it is removed and its
								// price taken off, so 130 - 30 = 100.
								orderProduct.Price -= orderProduct.OrderProductAttributes[selectedIndex].Price;
								orderProduct.OrderProductAttributes.RemoveAt(selectedIndex);
							}
							LabelTotalPrice.Text = string.Format("₹ {0}", orderProduct.Price);
						}
						catch (Exception)
						{
							// Any failure while updating shows a toast. The unsubscribe below sits
							// outside the try, so it still runs.
							UserDialogs.Instance.Toast("Some Sort of error");
						}
						MessagingCenter.Unsubscribe<object, OrderProductAttribute>(this, "Accepted");

					});

					Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new AttributePopup(item), true);
				}
				// Clearing the selection lets the same row be tapped again later.
				ListViewOfAttribute.SelectedItem = null;
			}

			private async void ButtonAddToCart_Clicked(object sender, EventArgs e)
			{
				// An empty stored UserID means no login. The dialog offers the login page, and the
				// method returns without ordering.
				if ((appConfig.GetSetting("UserID").ToString()) == "")
				{
					UserDialogs.Instance.Confirm(new ConfirmConfig()
					{
						CancelText = "Cancel",
						Title = "Alert",
						Message = "Please LogIn",
						OkText = "Ok",
						OnAction = (b) =>
						{


							// OK replaces the main page with the login page. In both cases the
							// popup is then popped.
							if (b)
							{
								Application.Current.MainPage = new Login1();
								Login1.IsGest = false;
							}

							PopupNavigation.PopAsync();
						}
					});
					return;
				}

			// For each product attribute, the loop looks for a selection with a matching id. It
			// stops at the first required attribute that has no selection, leaving valid false;
			// otherwise it resets valid to true so a missing optional attribute passes. Example: A
			// is required and selected, B is optional and unselected, which gives true; if B were
			// required, the result is false and the alert is shown.
			bool valid = false;

				foreach (var requiredAttribute in productDetails.Attributes)
				{
					valid = false;

					foreach (var selectedAttribute in orderProduct.OrderProductAttributes)
					{
						if (selectedAttribute.AttributeId == requiredAttribute.Id)
						{
							valid = true;
							break;
						}
					}

					if (requiredAttribute.ValidationRequired && !valid)
						break;

					valid = true;
				}

				if (!valid)
				{
					await DisplayAlert("Oops!", "Please select required attributes", "Ok");
					return;
				}
				// Connectivity comes from the platform's INetworkManager implementation obtained
				// through DependencyService.
				if (!DependencyService.Get<INetworkManager>().IsConnectedToInternet())
				{
					await DisplayAlert("Oops!", "Check your internet connection before continue", "Ok");
					return;
				}

				// Adding happens in two steps. AddOrder returns an order id string, and addToCart
				// then adds the item to that order.
				var client = new OrderService.OrderClient(OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);

				client.AddOrderAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), appConfig.GetSetting("LocationID").ToString(), appConfig.GetSetting("TokenID").ToString());

				// The handler closes the client and moves to the main thread, because it shows
				// alerts and calls addToCart, which touches UI.
				client.AddOrderCompleted += (object o, AddOrderCompletedEventArgs args) =>
				{
					client.CloseAsync();
					Device.BeginInvokeOnMainThread(async () =>
					{
						if (args.Error != null)
						{
							await Application.Current.MainPage.DisplayAlert("Oops!", "Unable to add product in cart", "Ok");
							return;
						}

						// An empty or whitespace result ends here with no item added and no
						// message shown.
						if (!string.IsNullOrWhiteSpace(args.Result))
						{
							OrderId = args.Result;
							addToCart();
						}
					});
				};

				// The popup closes as soon as the request starts. The outcome is reported later
				// through Application.Current.MainPage and toasts, not through this page.
				await PopupNavigation.PopAsync(true);
			}

			public void addToCart()
			{
				try
				{
					var client = new OrderService.OrderClient(CourierApp.OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);
					// The unit total is turned into a line total by multiplying by the quantity;
					// for example, 130 × 2 = 260. This overwrites orderProduct.Price itself.
					orderProduct.Price = orderProduct.Price * orderProduct.Quantity;

					client.AddOrderItemAsync(MelteRia.Security.App.GetAppID(), appConfig.GetSetting("UserID").ToString(), OrderId, orderProduct, appConfig.GetSetting("TokenID").ToString());

					client.AddOrderItemCompleted += (object o, AddOrderItemCompletedEventArgs args) =>
					{
						client.CloseAsync();
						Device.BeginInvokeOnMainThread(async () =>
						{
							UserDialogs.Instance.HideLoading();

							// An error message takes precedence over cancellation. Only when there
							// is neither is the result checked, and a null result gives a failure
							// toast instead of the success toast.
							string msg = null;
							if (args.Error != null)
							{
								msg = args.Error.Message;
							}
							else if (args.Cancelled)
							{
								msg = "Cancelled";
							}

							if (!string.IsNullOrEmpty(msg))
							{
								await Application.Current.MainPage.DisplayAlert("Info", msg, "OK");
							}
							else
							{
								var result = args.Result;
								if (result == null)
								{
									UserDialogs.Instance.Toast("Problem adding product in cart!!");
									return;
								}

								UserDialogs.Instance.Toast("Item add in cart successfully..");
							}
						});
					};
				}
				catch (Exception)
				{
				}
			}

			/// <summary>
			/// The popup is closed only when the user confirms with OK; Cancel leaves it open with
			/// its selections intact.
			/// </summary>
			private void ButtonCancel_Clicked(object sender, EventArgs e)
			{
				UserDialogs.Instance.Confirm(new ConfirmConfig()
				{
					CancelText = "Cancel",
					Message = "Are you sure You want to leave this page",
					OkText = "Ok",
					OnAction = (b) =>
					{
						if (b)
							PopupNavigation.PopAsync();
					}
				});
			}
		}
}
