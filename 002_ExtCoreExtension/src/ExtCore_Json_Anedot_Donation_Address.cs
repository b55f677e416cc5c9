using System;

namespace ExtCore.Extension
  {
  /// <summary>
  /// The donor's postal address. All fields are strings and start out null.
  /// </summary>
  public class ExtCore_Json_Anedot_Donation_Address
    {
    public ExtCore_Context context;

    //The donor's name, street address
    public String street;

    //The donors street address, second line
    public String street_2;

    //The donors name, city
    public String city;

    //The donors name, state
    public String state;

    //The donors name, zip
    public String zip;

    //The donors country
    public String country;

    public ExtCore_Json_Anedot_Donation_Address(ExtCore_Context context)
      {
      this.context = context;
      }

    }
  }
