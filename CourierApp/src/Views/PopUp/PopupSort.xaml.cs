/*
 * Builds a popup page in code that lists fixed sort options, lets the user check at most one of
 * them, and on Submit turns the checked option into a flag on a ProductFilterOptions. It then
 * broadcasts that object through MessagingCenter under the message "Sort" and closes itself. The
 * row tap handler and the Submit and Reset handlers share two fields: sortkeyValue, the last
 * tapped row, and filter, the options object that collects flags. Row models raise
 * PropertyChanged, so the bindings in the item template show or hide each checkmark without the
 * list being reloaded.
 */
using System;
using System.ComponentModel;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using CourierApp.ViewModels;
using System.Collections.ObjectModel;
using CourierApp.ProductService;
using System.Net.Http;
using CourierApp.CustomRenders;

namespace CourierApp.Views.PopUp
{
    public class PopupSort: PopupPage
    {
        /// <summary>
        /// Reassigned each time the item template builds a cell, so after the list renders it
        /// refers only to the most recently created row's label.
        /// </summary>
        Label labelSortkeys;
        /// <summary>
        /// One row of the sort list; notifying on both properties lets the bound label text and
        /// checkmark visibility follow changes made in code.
        /// </summary>
        public class SortDataModel : INotifyPropertyChanged
        {
            private string sortKey = "";
            private bool selected;

            public string SortKey
            {
                get
                {
                    return sortKey;
                }
                set
                {
                    sortKey = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SortKey"));
                }
            }

            public bool Selected
            {
                get
                {
                    return selected;
                }
                set
                {
                    selected = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Selected"));
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                PropertyChanged?.Invoke(this, e);
            }
        }
        
        ListView ListViewOfSortkeys;
        Xamarin.Forms.Image ImageCheckBox;
        /// <summary>
        /// Starts as a detached model with an empty key that is not in the list, and its Selected
        /// is false, so Submit before any tap takes the else branch.
        /// </summary>
        SortDataModel sortkeyValue = new SortDataModel();

		/// <summary>
		/// Flags set by one Submit stay set on this object for later Submits from the same page
		/// until Reset replaces it with a fresh instance.
		/// </summary>
		public ProductFilterOptions filter = new ProductFilterOptions();

        /// <summary>
        /// These key strings must match the literals compared in the Submit handler character for
        /// character, or a checked row sets no flag.
        /// </summary>
        ObservableCollection<SortDataModel> ObservableCollectionSort = new ObservableCollection<SortDataModel>
		{
			new SortDataModel()
			{
				SortKey = "PRICE LOW TO HIGH"
			},
			new SortDataModel()
			{
				SortKey = "PRICE HIGH TO LOW"
			},
			new SortDataModel()
			{
				SortKey  = "MOST VIEWED PRODUCT"
			},
			new SortDataModel()
			{
				SortKey = "MOST PURCHASED PRODUCT"
			},
			new SortDataModel()
			{
				SortKey = "OFFER ENDIND SOON"
			},
			new SortDataModel()
			{
				SortKey = "OFFER STARTED SOON"
			},
			new SortDataModel()
			{
				SortKey = "PRODUCT A-Z ASCENDING"
			},
			new SortDataModel()
			{
				SortKey = "PRODUCT Z-A DEASCENDING"
			},
			new SortDataModel()
			{
				SortKey = "NEW PRODUCT"
			},
			new SortDataModel()
			{
				SortKey = "BY RATING"
			}
		};

        public PopupSort()
        {
			var CustomFrame = new CustomFrame
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Color.White,
				CornerRadius = 13,
				Margin = new Thickness(25, 0, 25, 0)
			};
			var OutStackLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			var StackLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.FromHex("#ffffff"),
				Padding = 0
			};
			var stackLayoutBackgroundHeader = new CustomFrame
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Start,
				CornerRadius = 13,
				BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
				Margin = new Thickness (-20, -20, -20, 0)
			};
			StackLayout.Children.Add(stackLayoutBackgroundHeader);
			var StackLayoutTitle = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Fill,
				Orientation = StackOrientation.Horizontal,
				BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
			Margin = new Thickness(-20, -10, -20, 0)
			};
			var LabelTitle = new Label
			{
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.Center,
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				TextColor = Color.White,
				Text = "SORT BY",
				Margin = new Thickness(15, 0, 0, 0)
			};
			var ImageCancel = new Xamarin.Forms.Image
			{
				Source = ("cancel.png"),
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 30

			};
			var TapGestureRecognizerClose = new TapGestureRecognizer();
			// Closing here pops the popup without sending any message, so the current choice is
			// discarded.
			TapGestureRecognizerClose.Tapped += (sender, e) =>
			{
				PopupNavigation.PopAsync(true);
			};
			ImageCancel.GestureRecognizers.Add(TapGestureRecognizerClose);
			StackLayoutTitle.Children.Add(LabelTitle);
			StackLayoutTitle.Children.Add(ImageCancel);

			ListViewOfSortkeys = new ListView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Fill,
				HasUnevenRows = true,
				BackgroundColor = Color.White,
				SeparatorVisibility = SeparatorVisibility.None,
				Margin = 5,
				ItemTemplate = new DataTemplate(() =>
				{

					var CellStackLayout = new Xamarin.Forms.StackLayout
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.Fill,
						Orientation = StackOrientation.Horizontal,
						BackgroundColor = Color.FromHex("#ffffff")
					};
					// Like labelSortkeys, this field is overwritten per cell; each row's own image
					// keeps its binding regardless.
					ImageCheckBox = new Xamarin.Forms.Image
					{
						Source = (Device.OnPlatform<string>("Icons/checkAddress.png",
							"checkAddress.png",
							"Icons/checkAddress.png")),
						HeightRequest = 26,
						Aspect = Aspect.Fill,
						HorizontalOptions = LayoutOptions.End,
						VerticalOptions = LayoutOptions.Center
					};
					// Binding IsVisible to Selected makes the checkmark appear only on the row
					// whose model has Selected set to true.
					ImageCheckBox.SetBinding(IsVisibleProperty, new Binding("Selected"));

					labelSortkeys = new Xamarin.Forms.Label
					{
						FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
						HorizontalOptions = LayoutOptions.Center,
						VerticalOptions = LayoutOptions.Center,
						TextColor = Color.Black,
						Opacity = 0.8,
						Margin = 5
					};
					labelSortkeys.SetBinding(Label.TextProperty, new Binding("SortKey"));

					CellStackLayout.Children.Add(labelSortkeys);
					CellStackLayout.Children.Add(ImageCheckBox);
					
					return new ViewCell { View = CellStackLayout };
				})
			};
			ListViewOfSortkeys.ItemsSource = ObservableCollectionSort;
			// Selection is handled as a toggle in ListViewOfSortkeys_ItemSelected, not through the
			// list's own selected state.
			ListViewOfSortkeys.ItemSelected += ListViewOfSortkeys_ItemSelected;

			RoundedButton btnReset = new RoundedButton
			{
				Text = "RESET",
				TextColor = Color.Black,
				FontSize = 15,
				FontAttributes = FontAttributes.Bold,
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = 40,
				BorderRadius = 10,
				BorderWidth = 5,
				BackgroundColor = Color.FromHex("#ebebeb"),
				BorderColor = Color.Black,
			};
			// Reset builds a fresh filter with no flags set and unchecks the last tapped row;
			// because the tap handler keeps at most one row checked, this hides the only visible
			// checkmark.
			btnReset.Clicked += (object sender, EventArgs e) =>
			{
				filter = new ProductFilterOptions();
				sortkeyValue.Selected = false;
			};
			RoundedButton btnSubmit = new RoundedButton
			{
				Text = "SUBMIT",
				TextColor = Color.White,
				FontSize = 16,
				FontAttributes = FontAttributes.Bold,
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = 40,
				BorderRadius = 10,
				BorderWidth = 5,
				BackgroundColor = Color.FromHex(AppSettings.DailyDealBackgroundColor),
				Margin = new Thickness (0, 0, 0, -15)
			};
		// Maps the checked row to one filter flag, sends the filter, then closes the popup.
		btnSubmit.Clicked += async (object sender, EventArgs e) =>
		{
			// Selected is false here if nothing was tapped or if the last tapped row was tapped
			// again to uncheck it.
			if(sortkeyValue.Selected)
            {
				// Each comparison is independent, but since sortkeyValue holds a single key, at
				// most one of these branches runs; for example, a checked "BY RATING" row sets
				// only SortByRating to true.
				if (sortkeyValue.SortKey == "PRICE HIGH TO LOW")
				{
					filter.SortPriceHigh = sortkeyValue.Selected;
				}

				if (sortkeyValue.SortKey == "PRICE LOW TO HIGH")
				{
					filter.SortPriceLow = sortkeyValue.Selected;

				}

				if (sortkeyValue.SortKey == "MOST VIEWED PRODUCT")
				{
					filter.SortMostViewedProducts = sortkeyValue.Selected;
				}

				if (sortkeyValue.SortKey == "MOST PURCHASED PRODUCT")
				{
					filter.SortMostPurchasedProducts = sortkeyValue.Selected;
				}

				if (sortkeyValue.SortKey == "OFFER ENDIND SOON")
				{
					filter.SortDealEndingSoon = sortkeyValue.Selected;
				}

				if (sortkeyValue.SortKey == "OFFER STARTED SOON")
				{
					filter.SortDealStartedSoon = sortkeyValue.Selected;
				}

				if (sortkeyValue.SortKey == "PRODUCT A-Z ASCENDING")
				{
					filter.SortProductTitleAscending = sortkeyValue.Selected;
				}

				if (sortkeyValue.SortKey == "PRODUCT Z-A DEASCENDING")
				{
					filter.SortProductTitleDescending = sortkeyValue.Selected;
				}

				if (sortkeyValue.SortKey == "NEW PRODUCT")
				{
					filter.SortNewProducts = sortkeyValue.Selected;
				}

				if (sortkeyValue.SortKey == "BY RATING")
				{
					filter.SortByRating = sortkeyValue.Selected;
				}
			}
			else
            {
				// Only SortPriceLow is cleared on this path; any other flags set by an earlier
				// Submit remain as they were.
				filter.SortPriceLow = false;
            }

			// The sender is a new object, so a subscriber must register for <object,
			// ProductFilterOptions> with the message "Sort" and no specific sender to receive it.
			MessagingCenter.Send<object, ProductFilterOptions>(new object(), "Sort", filter);

            await PopupNavigation.PopAsync(true);
            
        };

			// The title row is placed inside the coloured header frame, which was already added as
			// the first child of the main stack.
			stackLayoutBackgroundHeader.Content = StackLayoutTitle;

			StackLayout.Children.Add(ListViewOfSortkeys);
			StackLayout.Children.Add(btnReset);
			StackLayout.Children.Add(btnSubmit);

			CustomFrame.Content = StackLayout;
			this.Content = CustomFrame;
        }

		/// <summary>
		/// Toggles the tapped row: a checked row becomes unchecked; otherwise every row is
		/// unchecked and the tapped one is checked, so at most one row is ever checked.
		/// </summary>
		void ListViewOfSortkeys_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Resetting SelectedItem to null below raises this event again with a null item, which
			// this check ignores.
			if(e.SelectedItem!=null)
			{
				sortkeyValue = e.SelectedItem as SortDataModel;

				if (sortkeyValue != null)
				{

					if (sortkeyValue.Selected)
					{
						sortkeyValue.Selected = false;
						// Clearing the list selection removes the native highlight and lets a
						// second tap on the same row raise ItemSelected again.
						ListViewOfSortkeys.SelectedItem = null;
					}
					else
					{
						// Clearing every row first keeps the single-choice rule; for example,
						// after "NEW PRODUCT" then "BY RATING", only "BY RATING" shows its
						// checkmark.
						foreach (var i in ObservableCollectionSort)
						{
							i.Selected = false;


						}
						sortkeyValue.Selected = true;

						ListViewOfSortkeys.SelectedItem = null;
					}
				}
			}
		}
    }
}
