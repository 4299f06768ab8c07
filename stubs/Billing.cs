// Stand-in of the app store's billing service. No store stands behind it: every purchase answers
// unpaid, unless a test's own call to SetPaid(true) makes it pay.
namespace Billing
{
    public static class Store
    {
        static bool pays;

        public static void SetPaid(bool paid)
        {
            pays = paid;
        }

        /// <summary>Buys the product and says whether it was paid.</summary>
        public static bool Buy(string productId)
        {
            return pays && !string.IsNullOrEmpty(productId);
        }
    }
}
