using System;
using Newtonsoft.Json;

namespace ExtCore.Extension
  {
  /// <summary>
  /// Outgoing donation. Public fields are serialized under their own names; the context field is
  /// skipped.
  /// </summary>
  public class ExtCore_Json_Anedot_Donation
    {
    [JsonIgnore]
    public ExtCore_Context context;

    //The number of times this donation should repeat
    public Int32 frequency = 0;

    //The expiration month on the credit card
    public Int32 card_month = 0;

    //The expiration year on the credit card
    public Int32 card_year = 0;

    //The security code on the back of the card
    public String card_code;

    //The donation amount in dollars (not cents)
    public Decimal amount_in_dollars = 0m;

    //The donor_source to which this donation is credited.
    public String source;
    //The donor's email
    public String email;

    //The donor's first name
    public String first_name;

    //The donor's last name
    public String last_name;

    //The donor's name, street address
    public String street;

    //The donors name, city
    public String city;

    //The donor's name, state
    public String state;

    //The donor's name, zip
    public String zip;

    //The donor's name, phone
    public String phone;

    /// <summary>
    /// Only the encrypted card number is held here, never a plain one.
    /// </summary>
    public String encrypted_card_number;
    public String card_type;


    public ExtCore_Json_Anedot_Donation(ExtCore_Context context)
      {
      this.context = context;
      }

    public static void TestMethod(ExtCore_Context context)
      {
      }

    public void TestMethod2()
      {
      TestMethod(context);

      }
    }
  }
