/*
 * Keeps one shared licensing state: the static constructor creates the sole instance, which
 * queries TrialRegistration for the product's status and stores the FreeRegResult that IsCompleted
 * and IsRegistered read.
 */
using KQC.Licensing;

namespace PelteVik.GUID2Field
{
	public sealed class QLicenseManager
	{
		private static readonly QLicenseManager instance;

		private TrialRegistration registration;

		private string productId = "";

		private FreeRegResult result;

		static QLicenseManager()
		{
			instance = new QLicenseManager();
		}

		private QLicenseManager()
		{
			registration = new TrialRegistration();
			productId = "YOUR-PRODUCT-ID";
			Result = registration.GetTrialRegistrationStatusFreeProduct(productId);
			// An incomplete first query is retried once, and the second result is kept whatever it
			// is.
			if (!Result.IsCompleted)
			{
				Result = registration.GetTrialRegistrationStatusFreeProduct(productId);
			}
		}

		public static QLicenseManager GetInstance
		{
			get
			{
				return instance;
			}
		}

		private FreeRegResult Result
		{
			get
			{
				return result;
			}
			set
			{
				result = value;
			}
		}

		public bool IsCompleted
		{
			get
			{
				return Result.IsCompleted;
			}
		}

		public bool IsRegistered
		{
			get
			{
				return Result.IsRegistered;
			}
		}

		public void CheckTrialStatus()
		{
			// Re-queries only when already registered, so an unregistered result is never
			// refreshed here.
			if (Result.IsRegistered)
			{
				Result = registration.GetTrialRegistrationStatusFreeProduct(productId);
			}
		}
	}
}
