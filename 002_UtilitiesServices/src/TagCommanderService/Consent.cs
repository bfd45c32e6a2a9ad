/*
 * Pairs a consent name with whether it is accepted; both are set by the constructor and stay
 * settable.
 */
namespace Utilities.Services.TagCommanderService
{
    public class Consent
    {
    
        public string Name { get; set; }
        public bool IsAccepted { get; set; }

        public Consent(string name, bool isAccepted)
        {
            Name = name;
            IsAccepted = isAccepted;
        }
    }
}
