/*
 * Builds a page showing a category tree as nested, tappable stacks of labels inside a vertical
 * scroll view. The tree comes from a flat, hard-coded list in which each item names its parent by
 * ParentId. The constructor adds one block per root item, then getchild and getChildofchild call
 * each other to nest each item's children under its own layout. Bold labels and plain labels
 * alternate from one depth to the next. Tapping a layout that has children shows or hides those
 * children.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using System.Collections.ObjectModel;

namespace CourierApp.Views.Menu
{
	public class TryClass : ContentPage
	{
		/// <summary>
		/// Flat tree store searched by both builders. An item whose ParentId is empty is a root.
		/// Children are found by matching ParentId to a parent's Id, and they appear in list order.
		/// </summary>
		public ObservableCollection<modeldata> Category = new ObservableCollection<modeldata>();
		public List<string>Category1 =new  List<string>();
		public string ParentId;
		public string Id;
		public string Title;
		public string Description;
		public string Visibility;
		public string Image;
		StackLayout MainstackLayout;
		/// <summary>
		/// getchild writes subMainStackLayout1 for each match and passes it on before its own
		/// recursive call can reach getchild again and overwrite it.
		/// </summary>
		StackLayout subMainStackLayout; StackLayout subMainStackLayout1;
		public TryClass()
		{
            Xamarin.Forms.ScrollView sv = new Xamarin.Forms.ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White
            };
             

            MainstackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = 10

            };
		
   
            // Trace: "Vehicle" (0) is the only root, with children 1–3. Item 5 has 12–14, 12 has
            // 17, 17 has 18 and 19, and 18 has 20 and 21. That gives six levels below the root.
            // ParentId links must not form a cycle, or the mutual recursion never ends.
            Category = new ObservableCollection<modeldata>
			{
				new modeldata { Id = "0",Title = "Vehicle", Description = "Catagory", Visibility = "False", Image = "",ParentId="" },
				new modeldata { Id = "1",Title = "2 Wiheler", Description = " Sedan Catagory", Visibility = "False", Image = "",ParentId="0" },
				new modeldata { Id = "2",Title = "3 Wiheler", Description = "van Catagory", Visibility = "False", Image = "",ParentId="0" },
				new modeldata { Id = "3",Title = "4 wiheler", Description = "Luxuary Catagory", Visibility = "False", Image = "",ParentId="0" },
				new modeldata { Id = "4",Title = "Cycle", Description = " Maruti ", Visibility = "False" ,Image = "",ParentId="1"},
				new modeldata { Id = "5",Title = "Bike", Description = "Ciaz ", Visibility = "False" ,Image = "",ParentId="1" },
				new modeldata { Id = "6",Title = "Scooty", Description = "SUV ", Visibility = "False" ,Image = "",ParentId="1"},
				new modeldata { Id = "7",Title = "Auto Riksha", Description = "Chevrolet ", Visibility = "False" ,Image = "",ParentId="2"},
				new modeldata { Id = "8",Title = "Vikram Riksha", Description = "Terezza ", Visibility = "False" ,Image = "",ParentId="2"},
				new modeldata { Id = "9",Title = "Car", Description = "Audi ", Visibility = "False" ,Image = "",ParentId="3"},
				new modeldata { Id = "10", Title = "Truck", Description = "BMW ", Visibility = "False" ,Image = "",ParentId="3"},
				new modeldata { Id = "11", Title = "Tempo", Description = "INFINITY", Visibility = "False",Image = "",ParentId="3" },
				new modeldata { Id = "12", Title = "honda", Description = "Spider ", Visibility = "False" ,Image = "",ParentId="5"},
				new modeldata { Id = "13", Title = "bjaja", Description = "Ecosse ", Visibility = "False" ,Image = "",ParentId="5"},
				new modeldata { Id = "14", Title = "CBZ", Description = "Vantage", Visibility = "False",Image = "",ParentId="5" },
				new modeldata { Id = "17", Title = "Twister", Description = "Spider ", Visibility = "False" ,Image = "",ParentId="12"},
				new modeldata { Id = "18", Title = "Twister1", Description = "Ecosse ", Visibility = "False" ,Image = "",ParentId="17"},
				new modeldata { Id = "19", Title = "Twister2", Description = "Vantage", Visibility = "False",Image = "",ParentId="17" },
				new modeldata { Id = "20", Title = "Twister11", Description = "Ecosse ", Visibility = "False" ,Image = "",ParentId="18"},
				new modeldata { Id = "21", Title = "Twister12", Description = "Vantage", Visibility = "False",Image = "",ParentId="18" }
			};

			// Only root items start a block here. All deeper items are reached through getchild.
			foreach (var k in Category)
			{
				if (string.IsNullOrEmpty(k.ParentId))
				{
					subMainStackLayout = new StackLayout
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						Padding = new Thickness(15, 10),
						BackgroundColor = Color.Transparent,
					};


					Label lbl = new Label
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.Fill,
						Text = k.Title,
						FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
						FontAttributes = FontAttributes.Bold,
						TextColor = Color.Black,
						Margin = new Thickness(15, 0, 0,8)
					};
					subMainStackLayout.Children.Add(lbl);
					MainstackLayout.Children.Add(subMainStackLayout);
					// Nests the root's children inside the same layout that holds its title label.
					getchild(k.Id, subMainStackLayout);

				}

			}
			sv.Content = MainstackLayout;
            this.Content = sv;
		}
		/// <summary>
		/// Adds a bold-titled layout to str for every item whose ParentId equals id. It then hands
		/// each new layout to getChildofchild so the next level fills in. Items with no children
		/// return without changes.
		/// </summary>
		public  void getchild(string id, StackLayout str)
		{
			StackLayout subMainStackLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(10),
				BackgroundColor = Color.Transparent,
			};
			// Swapping in str makes all added children land in the caller's container. The layout
			// built above is dropped.
			subMainStackLayout = str;
			foreach (var p in Category)
			{
				if (id == p.ParentId)
				{
					subMainStackLayout1 = new StackLayout
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						Padding = new Thickness(15, 10),
						BackgroundColor =Color.Transparent,
					};


					Label lbl = new Label
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.Fill,
						Text = p.Title,
						FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
						FontAttributes = FontAttributes.Bold,
						TextColor = Color.Black
					};
					subMainStackLayout1.Children.Add(lbl);
				
					// Inside str, index 0 is the title label and each later child is one child
					// item's layout. The tap handler relies on this order.
					subMainStackLayout.Children.Add(subMainStackLayout1);
			
					var tapGestureRecognizer = new TapGestureRecognizer();
					tapGestureRecognizer.Tapped += (sender, e) =>
					{
						var baconAndCheeseSalads = sender as StackLayout;
						// The loop starts at 1 so the title label stays visible. Each later child
						// is cast to StackLayout and its visibility is flipped. A first tap
						// therefore hides every nested entry, and a second tap shows them again.
						for (int i = 1, Count = baconAndCheeseSalads.Children.Count; i < Count; i++)
						{
							var sd = baconAndCheeseSalads.Children[i] as StackLayout;
							if (sd.IsVisible)
								sd.IsVisible = false;
							else
								sd.IsVisible = true;
						}

					};
					// Only the recognizer made for the first matching child gets attached, so each
					// container toggles once per tap. Leaf layouts never receive a recognizer
					// because this runs only when a child exists.
					if (subMainStackLayout.GestureRecognizers.Count == 0)
						subMainStackLayout.GestureRecognizers.Add(tapGestureRecognizer);
					// Continues one level deeper with plain labels.
					getChildofchild(p.Id,subMainStackLayout1);
				}
                
			}
		}
		/// <summary>
		/// Mirrors getchild for the next level down. It uses plain (non-bold) labels and 10-unit
		/// padding, and it recurses back into getchild for the following level.
		/// </summary>
		public void getChildofchild(string Id,StackLayout str1)
		{
			StackLayout subMainStackLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(10),
				BackgroundColor = Color.Transparent,
			};
			// As in getchild, str1 replaces the fresh layout, so rows are added to the caller's
			// container.
			subMainStackLayout = str1;
			foreach (var p in Category)
			{
				if (Id == p.ParentId)
				{
					StackLayout subMainStackLayout1 = new StackLayout
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						Padding = new Thickness(10),
						BackgroundColor = Color.Transparent,
					};

					Label lbl = new Label
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.Fill,
						Text = p.Title,
						FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
						TextColor = Color.Black
					};
					subMainStackLayout1.Children.Add(lbl);

					// Index 0 of str1 is its title label, so added rows start at index 1 for the
					// tap handler.
					subMainStackLayout.Children.Add(subMainStackLayout1);
					var tapGestureRecognizer = new TapGestureRecognizer();
					tapGestureRecognizer.Tapped += (sender, e) =>
					{
						var baconAndCheeseSalads = sender as StackLayout;

						for (int i = 1, Count = baconAndCheeseSalads.Children.Count; i < Count; i++)
						{
							var sd = baconAndCheeseSalads.Children[i] as StackLayout;
							if (sd.IsVisible)
								sd.IsVisible = false;
							else
								sd.IsVisible = true;
						}

					};
					// Adds a single toggle per container, taken from the first child found.
					if (subMainStackLayout.GestureRecognizers.Count == 0)
						subMainStackLayout.GestureRecognizers.Add(tapGestureRecognizer);
					// Calls back into getchild, so bold and plain levels alternate down the tree.
					getchild(p.Id,subMainStackLayout1);
				}
			}
		}

	}
}
