// Stand-in for the OpenIAB billing service: it reports no store products and answers every purchase unpaid, unless a test's own call says otherwise.
using System.Collections.Generic;

namespace OnePF
{
	public static class OpenIAB
	{
		internal static bool pays;
		internal static Dictionary<string, string> products = new Dictionary<string, string>();

		/// <summary>
		/// The store's products: sku to store-formatted price.
		/// </summary>
		public static Dictionary<string, string> queryInventory()
		{
			return new Dictionary<string, string>(products);
		}

		public static bool purchaseProduct(string sku)
		{
			return pays;
		}
	}
}
