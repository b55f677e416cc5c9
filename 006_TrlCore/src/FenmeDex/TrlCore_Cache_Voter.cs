using ExtCore;
using System;

namespace TrlCore
{
    public class TrlCore_Cache_Voter
    {

        // CLass
        public TrlCore_Context context;
        public int VoterId;
        public DateTime BirthDate;
        public string FirstName;
        public string LastName;
        public string MiddleName;
        public string Name;
        public string NickName;
        public string Sex;

        // Constructor
        public TrlCore_Cache_Voter(TrlCore_Context context)
        {
            // Store any contructor parameters into class properties
            this.context = context;
        }

        // Methods
        public string GetFirstLastName()
        {
            // TrimEnd removes the trailing space left when LastName is null or empty.
            return (FirstName + " " + LastName).TrimEnd();
        }

        public string GetLastFirstMiddleName()
        {
            // TrimEnd drops the space left by a null or empty MiddleName, giving "Last, First".
            return (LastName + ", " + FirstName + " " + MiddleName).TrimEnd();
        }
    }
}
