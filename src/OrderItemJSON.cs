/*
 * One order item as returned by getOrderItems. It sets the price the item sold at beside its
 * current price and a Diference amount, with that name spelled as it stands.
 */
namespace TelleTo.Domain
{
    public class OrderItemJSON
    {
        public int Id { get; set; }
        public int Quantity { get; set; }
        public string Name { get; set; }
        public decimal Total { get; set; }
        public decimal SoldPrice { get; set; }
        public decimal CurrentPrice { get; set; }
        public decimal Diference { get; set; }
        public string Sku { get; set; }
    }
}
