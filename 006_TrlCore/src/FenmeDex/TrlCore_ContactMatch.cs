using System;

namespace TrlCore
{
    public class TrlCore_ContactMatch
    {

        // CLass
        public TrlCore_Context context;
        public string LastName;
        public string FirstName;
        public string MiddleName;
        public string EmailAddress;
        public int AddressId;

        // Constructor
        public TrlCore_ContactMatch(TrlCore_Context context)
        {
            // Store any contructor parameters into class properties
            this.context = context;
        }

        // Methods

        public void TrimAll()
        {
            // Each field is trimmed only when non-null, so null stays null rather than becoming
            // empty; inner whitespace is kept.
            if (EmailAddress != null)
                EmailAddress = EmailAddress.Trim();
            if (FirstName != null)
                FirstName = FirstName.Trim();
            if (LastName != null)
                LastName = LastName.Trim();
            if (MiddleName != null)
                MiddleName = MiddleName.Trim();
        }
    }
}
