namespace InventoryStockCount
{
    // The Vendors page only declares this.
    public class Vendors
    {
    }
}
