/*
 * Each instance is one tree item. ParentId matches its parent's Id, and an empty ParentId marks a
 * root.
 */
namespace CourierApp.Views.Menu
{
	public class modeldata
	{
		public string Id { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string Visibility { get; set; }
		public string Image { get; set; }
		public string ParentId { get; set; }


    
    }
}
