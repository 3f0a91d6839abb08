namespace CourierApp.Model
{
    /// <summary>
    /// One order row of the orders screen (MyOrder.xaml binds each property by name).
    /// </summary>
    public class ModelCart
    {
        public string Image { get; set; }
        public string Title { get; set; }
        public string Size { get; set; }
        public string color { get; set; }
        public string Price { get; set; }
        public string OrderTracking { get; set; }
    }
}
