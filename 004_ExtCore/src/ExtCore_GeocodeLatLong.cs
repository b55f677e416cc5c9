using System.Linq;


#nullable disable


namespace ExtCore
{
    public class ExtCore_GeocodeLatLong
    {
        //geocode result
        public decimal
            latitude;                       //normalized latitude

        public decimal
            longitude;                      //normalized longitude

        public int
            statuscode;                     //web service return code
        public string
            statusmessage;                  //web service return message

        public string
            xmlreturned;                    //verbose return from web service

        public ExtCore_Context              //context
            context;
        



        //constructor
        public ExtCore_GeocodeLatLong
        (
            ExtCore_Context
                context
        )
        :
            base()
        {
            // Only the context is set here. The coordinates stay 0 and the status fields keep
            // their defaults until the lookup fills them.
            this.context = context;
        }
    }
}
