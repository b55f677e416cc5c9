/*
 * Types that a JSON donation response or error body is read into. Most use public settable
 * properties, and the error and item types use public fields.
 */
using System;
using System.Collections.Generic;

namespace ExtCore.Extension
  {
  /// <summary>
  /// Address block nested inside a donation response.
  /// </summary>
  public class ExtCore_Json_Anedot_Donation_Response_Address
    {
    public String street { get; set; }
    /// <summary>
    /// Typed Object so that a null or any other JSON token can be held without a conversion error.
    /// </summary>
    public Object street_2 { get; set; }
    public String city { get; set; }
    public String state { get; set; }
    public String zip { get; set; }
    public String country { get; set; }
    }

  /// <summary>
  /// Donation record returned after a donation is submitted. Fields whose JSON content is not fixed
  /// are typed Object.
  /// </summary>
  public class ExtCore_Json_Anedot_Donation_Response
    {
    public String number { get; set; }
    public String campaign_uid { get; set; }
    public String uid { get; set; }
    public String name { get; set; }
    /// <summary>
    /// Double here, while the request type sends the amount as Decimal.
    /// </summary>
    public Double amount_in_dollars { get; set; }
    public String event_amount { get; set; }
    public String source { get; set; }
    public Object source_code { get; set; }
    public String origin { get; set; }
    /// <summary>
    /// The text must parse as a date, or reading the response fails.
    /// </summary>
    public DateTime date { get; set; }
    public DateTime processed_date { get; set; }
    public String status { get; set; }
    public String donor_type { get; set; }
    public Object organization_name { get; set; }
    public Boolean is_recurring_commitment { get; set; }
    public Boolean recurring { get; set; }
    public String frequency { get; set; }
    public String email { get; set; }
    public Object title { get; set; }
    public String first_name { get; set; }
    public Object middle_initial { get; set; }
    public String last_name { get; set; }
    public Object suffix { get; set; }
    /// <summary>
    /// The same address appears both as this nested object and as the flat street through country
    /// properties below.
    /// </summary>
    public ExtCore_Json_Anedot_Donation_Response_Address address { get; set; }
    public String street { get; set; }
    public Object street_2 { get; set; }
    public String city { get; set; }
    public String state { get; set; }
    public String zip { get; set; }
    public String country { get; set; }
    public String phone { get; set; }
    public Object employer { get; set; }
    public Object occupation { get; set; }
    public Object comments { get; set; }
    public Object check_number { get; set; }
    public Object custom_fields { get; set; }
    /// <summary>
    /// Line items are kept as untyped objects. ExtCore_Json_Anedot_Donation_Response_Item describes
    /// their shape but is not used here.
    /// </summary>
    public List<Object> items { get; set; }
    public Object originating_uid { get; set; }
    }

  /// <summary>
  /// Error body holding a single errors object.
  /// </summary>
  public class ExtCore_Json_Anedot_Donation_Response_Error
    {
    public ExtCore_Context context;

    public ExtCore_Json_Anedot_Donation_Response_Errors errors;

    public ExtCore_Json_Anedot_Donation_Response_Error(ExtCore_Context context)
      {
      this.context = context;
      }
    }

  public class ExtCore_Json_Anedot_Donation_Response_ErrorMsgBa
    {
    public ExtCore_Context context;

    public List<String> _base;

    public ExtCore_Json_Anedot_Donation_Response_ErrorMsgBa(ExtCore_Context context)
      {
      this.context = context;
      }
    }

  /// <summary>
  /// The errors object carries a list of full message strings plus a messages object whose _base
  /// list holds further message strings.
  /// </summary>
  public class ExtCore_Json_Anedot_Donation_Response_Errors
    {
    public ExtCore_Context context;

    public List<String> full_messages;

    public ExtCore_Json_Anedot_Donation_Response_ErrorMsgBa messages;

    public ExtCore_Json_Anedot_Donation_Response_Errors(ExtCore_Context context)
      {
      this.context = context;
      }
    }

  /// <summary>
  /// One purchased or donated line, with unit amount, quantity and total.
  /// </summary>
  public class ExtCore_Json_Anedot_Donation_Response_Item
    {
    public ExtCore_Context context;

    public Decimal amount;
    public Decimal total;
    public Int32 quantity;
    public String campaign_item_uuid;
    public String description;
    public String name;
    public String type;
    public String uuid;

    public ExtCore_Json_Anedot_Donation_Response_Item(ExtCore_Context context)
      {
      this.context = context;
      }

    }
  }
