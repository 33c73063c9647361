// Stand-in for the licence server's client (KQC.Licensing). It always refuses: no product is ever completed or
// registered, whatever is asked, and nothing here can be set to pass.
namespace KQC.Licensing
{
    public class TrialRegistration
    {
        public FreeRegResult GetTrialRegistrationStatusFreeProduct(string productId)
        {
            return new FreeRegResult();
        }
    }

    public class FreeRegResult
    {
        public bool IsCompleted
        {
            get { return false; }
        }

        public bool IsRegistered
        {
            get { return false; }
        }
    }
}
