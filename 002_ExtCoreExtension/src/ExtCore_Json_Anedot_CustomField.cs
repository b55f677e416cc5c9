/*
 * Holds a label and a value for one custom field entry.
 */
using System;

namespace ExtCore.Extension
  {
  public class ExtCore_Json_Anedot_CustomField
    {
    public ExtCore_Context context;

    public String custom_field_label;
    public String custom_field_value;


    public ExtCore_Json_Anedot_CustomField(ExtCore_Context context)
      {
      this.context = context;
      }


    }
  }
