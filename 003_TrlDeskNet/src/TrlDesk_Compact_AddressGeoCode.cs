/*
 * Fills in latitude and longitude on address records, either by sending one HTTP geocoding request
 * per address or by copying coordinates from an imported CSV file. ActionProcess runs the Google
 * path when that option is selected. That path walks the rows already loaded in sqladdresslookup,
 * parses each CSV-format response and updates the row inside a single audit transaction.
 * OnClickSource must load DtableImport before ActionProcess_CSV reads it.
 * ActionProcess_NavTeq_Parse queries the HERE geocoder and reports the outcome through a numbered
 * status code. Pausing is a handshake: ActionPauseResume only requests it, and the worker enters
 * it by calling PauseIfRequested.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;

using ExtDeskNet;
using ExtCore;
using ExtCore.Extension;
using TrlCore;

namespace TrlDeskNet {
  public class TrlDesk_Compact_AddressGeoCode:TrlDesk_Panel_Process {
    /// <summary>
    /// PauseIfRequested leaves its wait loop as soon as this is true, even while Paused is still
    /// set.
    /// </summary>
    public bool Cancel=false;
    /// <summary>
    /// While true, PauseIfRequested keeps polling. ActionPauseResume clears it to let the worker
    /// continue.
    /// </summary>
    public bool Paused=false;
    /// <summary>
    /// A pause request that has not yet taken effect. PauseIfRequested turns it into Paused at the
    /// worker's next checkpoint.
    /// </summary>
    public bool Quiescing=false;
    /// <summary>
    /// Must be true before PauseIfRequested is called, otherwise that method throws.
    /// </summary>
    public bool ShowPause=false;

    private ExtDesk_DataGridUnit DataGridPreview {get; set;}
    private ExtDesk_Label           ctlLabelProgress;
    private ExtDesk_ProgressBar     ctlProgressbar;

    /// <summary>
    /// ActionProcess_Google reads its dtable rows directly, so the table must already hold the
    /// addresses to geocode. The Street, City, State, ZipCode, Latitude and Longitude fields are
    /// read through it row by row.
    /// </summary>
    public TrlCore_SqlTable_Address sqladdresslookup;
    public ExtDesk_RadioButton ctlRadiobuttonGoogle;
    public ExtDesk_RadioButton ctlRadiobuttonNAVTEQ;
    public ExtDesk_CheckBox ctlCheckboxSkipExisting ;

    /// <summary>
    /// Stays null until OnClickSource parses a file, and ActionProcess_CSV dereferences it without
    /// a check.
    /// </summary>
    ExtCore_DataTable_Import DtableImport=null;

    public TrlDesk_Compact_AddressGeoCode(TrlCore_Context context,Control controlOwner):base(context,controlOwner)
    {
      WindowId=51565;
      WindowPreferenceVersion=1;
    }

    //---------------
    // ExtDesk_Panel
    //---------------
    public override void ActionPauseResume()
    {
      // Resuming takes effect at once: clearing Paused lets the PauseIfRequested loop exit.
      // Pausing only sets Quiescing and disables the button. The button comes back as "Resume"
      // when the worker next reaches PauseIfRequested.
      if (Paused) {
        Paused=false;
        PauseResumeButton.Text="Pause";
      }
      else {
        Quiescing=true;
        PauseResumeButton.Enabled=false;
        PauseResumeButton.Text="Quiescing...";
      }
    } 

    //---------------
    // ExtDesk_Panel
    //---------------
    public override DialogResult ActionProcess(object sender,EventArgs evArgs)
    {
      // The choice follows the radio buttons, and PrepareControls checks NAVTEQ by default. The
      // method returns DialogResult.Abort whichever branch runs, including when neither button is
      // checked.
      if (ctlRadiobuttonGoogle.Checked) {
        ActionProcess_Google();
      }
      else if (ctlRadiobuttonNAVTEQ.Checked) {
        ActionProcess_NavTeq();
      }
 
      return DialogResult.Abort;
    }

    //----------------------------------
    // ActionProcess_CSV
    //----------------------------------
    public void ActionProcess_CSV()
    {
      // Expects DtableImport to have AddressID, bg_lat and bg_long columns holding strings,
      // because each cell is cast to string below.
      int intcntRecords=DtableImport.Rows.Count;
      
      int intcntTotal=0;
      DataColumn colAddressID  =DtableImport.Columns["AddressID"];
      DataColumn collatitude   =DtableImport.Columns["bg_lat"];
      DataColumn collongitude  =DtableImport.Columns["bg_long"];

      ExtCore_SqlConn sqlconnaudit=null;

      // A separate table object that selects only the id and the two coordinates, so the read and
      // the update work on just those columns.
      TrlCore_SqlTable_Address sqltbl_address
      =new TrlCore_SqlTable_Address(context);

      sqltbl_address.SelectColumn(sqltbl_address.AddressId );
      sqltbl_address.SelectColumn(sqltbl_address.Latitude );
      sqltbl_address.SelectColumn(sqltbl_address.Longitude );
      sqltbl_address.CreateDataTable();
      
      ProgressOpen(intcntRecords);
      ProgressMessage(intcntRecords.ToString()+" Records To Import Latitude Longitude" );
      // Every update in the loop shares this one audit transaction. A cancel breaks out of the
      // loop and still reaches the commit, so rows updated before the cancel are kept.
      sqltbl_address.BeginAuditTran(
        10
      , ref sqlconnaudit
      , 0
      , 0
      , "Import Latitude Longitude"
      );

      foreach (DataRow r in DtableImport.Rows) {
         if (ProgressCancel)
            break;
         string strAddressId  =(string)r[colAddressID  ];
         string strLatitude   =(string)r[collatitude  ];
         string strLongitude  =(string)r[collongitude ];

         System.Console.WriteLine(
           "id="+strAddressId
         +" Lat="+strLatitude
         +" Lon="+strLongitude);
         //----------------------------------
         // Address Key
         //----------------------------------
         int inttmpAddresskey=ExtCore_Int32.Parse(this.context,strAddressId,out bool isnull);
         // A row whose id parses as null is skipped, and it does not count toward intcntTotal.
         if (isnull)
           continue;
           
         decimal decLat=ExtCore_Decimal.Parse(this.context,strLatitude ,out isnull);

         decimal decLon=ExtCore_Decimal.Parse(this.context,strLongitude,out isnull);

         // A nonzero return, or a read that yields no rows, means no address matched the key, so
         // the row is skipped without an update.
         int retSqlReadConditional=sqltbl_address.SqlReadConditional(sqlconnaudit,inttmpAddresskey);
         if (retSqlReadConditional!=0)
            continue;
         if (sqltbl_address.dtable.Rows.Count==0)
           continue;
    
         sqltbl_address.Latitude.Data=decLat;
         sqltbl_address.Latitude.Modified=true;
         sqltbl_address.Longitude.Data=decLon;
         sqltbl_address.Longitude.Modified=true;
  

         // The update is keyed by the AddressId just read back into the table, cast to Int64.
         sqltbl_address.SqlUpdate(sqlconnaudit,(Int64)sqltbl_address.AddressId.Data);

         // Fires when intcntTotal is 0, 3, 6 and so on, and advances the bar by 3 each time. The
         // message shows the total record count, not the running count.
         if (intcntTotal%3==0) {
          ProgressMessage(ExtCore_Int32.GetFormatted(this.context,intcntRecords)+" source records processed.");
           this.ProgressStep(3);
  
         }
         intcntTotal++;
      }
      sqltbl_address.CommitAuditTran(ref sqlconnaudit);
      ProgressClose();
    }

    public string ActionProcess_GetAddresGeo(TrlCore_SqlTable_Address sqladdresslookup)

    {
      System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder();
      // The builder never receives text, so an empty string is returned.
      return myStringBuilder.ToString();
    }
    //---------------------------------------
    // ActionProcess_Google
    //---------------------------------------
    public void ActionProcess_Google()
    {

      // Captured once for the progress bar and the messages. The loop bound re-reads Rows.Count on
      // each pass.
      int intcntrecords=sqladdresslookup.dtable.Rows.Count;
      int intcntskip=0;
      int intcnt=0;
      ExtCore_SqlConn sqlconn=null;
      this.ProgressOpen(intcntrecords);
      this.ProgressMessage(intcntrecords.ToString()+" Records To Import Latitude Longitude" );
      sqladdresslookup.BeginAuditTran(
        10
      , ref sqlconn
      , 0
      , 0
      , "Import Latitude Longitude"
      );
      for (int idx=0;idx<sqladdresslookup.dtable.Rows.Count;idx++) {
        if (ProgressCancel)
           break;

        string strLine="";
        // Loads row idx into the field objects, so every Latitude, Street and similar read below
        // refers to that row.
        sqladdresslookup.GetData(idx);
        decimal decLatitude=0;
        decimal decLongitude=0;

        // Only rows with both coordinates nonzero count as already geocoded. For example, lat 40.1
        // with lon 0 is still sent for geocoding. A skipped row continues before the sleep, so it
        // costs no delay.
        if (    sqladdresslookup.Latitude.Data  !=  0.0m
             && sqladdresslookup.Longitude.Data !=  0.0m) {
          intcntskip++;
          //-----------------------
          // Progress and Step
          //-----------------------
          if (idx%3==0) {
            this.ProgressMessage(ExtCore_Int32.GetFormatted(this.context,idx)+" of "+ExtCore_Int32.GetFormatted(this.context,intcntrecords)+" records processed. Skipped "+ExtCore_Int32.GetFormatted(this.context,intcntskip)+" Updated "+ExtCore_Int32.GetFormatted(this.context,intcnt));
            this.ProgressStep(3);

          }
          continue;
        }
        // An empty string means the request failed or returned nothing, and the row is left
        // unchanged.
        strLine=ActionProcess_Google_HttpRequest(sqladdresslookup);
        if (strLine!="") {
          // The response may span several lines. ParseLine takes the first one that meets its
          // accuracy rule.
          string[] vecLines=strLine.Split(new char[]{'\n'});
          ActionProcess_Google_ParseLine(vecLines,out decLatitude,out decLongitude);
          // ParseLine leaves both outputs at zero when no line qualifies, so a zero here means no
          // update.
          if (decLatitude != 0.0m && decLongitude != 0.0m) {
            sqladdresslookup.Latitude.Data =decLatitude;
            sqladdresslookup.Latitude.Modified=true;
            sqladdresslookup.Longitude.Data=decLongitude;
            sqladdresslookup.Longitude.Modified=true;
  
            sqladdresslookup.SqlUpdate(sqlconn,(Int64)sqladdresslookup.AddressId.Data);
            intcnt++;
          }
        }

        //-----------------------
        // Progress and Step
        //-----------------------
        if (idx%3==0) {
          this.ProgressMessage(ExtCore_Int32.GetFormatted(this.context,idx)+" of "+ExtCore_Int32.GetFormatted(this.context,intcntrecords)+" records processed. Skipped "+ExtCore_Int32.GetFormatted(this.context,intcntskip)+" Updated "+ExtCore_Int32.GetFormatted(this.context,intcnt));
          this.ProgressStep(3);

        }
        // Waits 90 ms after each row that reaches this point, which spaces out the requests sent
        // to the service.
        System.Threading.Thread.Sleep(90);
      }
      // Runs after a normal finish and after a cancel break alike.
      sqladdresslookup.CommitAuditTran(ref sqlconn);
      ProgressClose();
    }
    //---------------------------------
    // ActionProcess_Google_HttpRequest
    //---------------------------------
    public string ActionProcess_Google_HttpRequest(TrlCore_SqlTable_Address sqladdress)
    {
      // Builds "Street,City,State,Zip" and leaves out empty parts after the street. For example,
      // "10 Elm Rd", "Oakton", "", "12345" gives "10 Elm Rd,Oakton,12345". The street is appended
      // even when empty.
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append(sqladdress.Street.Text);
      if (!string.IsNullOrEmpty(sqladdress.City.Text)) {
        sb.Append(",");
        sb.Append(sqladdress.City.Text);
      }
      if (!string.IsNullOrEmpty(sqladdress.State.Text)) {
        sb.Append(",");
        sb.Append(sqladdress.State.Text);
      }
      if (!string.IsNullOrEmpty(sqladdress.ZipCode.Text)) {
        sb.Append(",");
        sb.Append(sqladdress.ZipCode.Text);
      }
      //------------------------------
      // spaces must be put as +
      //------------------------------
      string strMyStreet=sb.ToString();
      // Only spaces are rewritten. "10 Elm Rd,Oakton,12345" becomes "10+Elm+Rd,Oakton,12345", and
      // commas and any other characters go into the URL as they are.
      string strMyStreet2=strMyStreet.Replace(" ","+");

      // Asks for CSV output, the status,accuracy,lat,lon line format that
      // ActionProcess_Google_ParseLine splits.
      String strAddressForGeo="http://maps.google.com/maps/geo?q="+strMyStreet2+"&output=csv&oe=utf8\\&sensor=false&key=YOUR_GOOGLE_API_KEY" ;

      string strGoogleResponse="";
      //---------------------------
      // Security 21-mar-2023
      //---------------------------
      System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;;

      //  use webrequest and catch exception 
      try
      {
        System.Net.HttpWebRequest webrequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strAddressForGeo);  
        // A timeout surfaces as a WebException, which the catch below turns into an empty result.
        webrequest.Timeout = 5000; // 5 secs

        // HttpWebRequest also throws WebException for error HTTP statuses, so those give an empty
        // string too. Exceptions of other types are not caught here.
        System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)webrequest.GetResponse();  
        System.IO.StreamReader stmResponse = new System.IO.StreamReader(response.GetResponseStream() );  
        strGoogleResponse = stmResponse.ReadToEnd() ;
        stmResponse.Close();
      }
      catch (System.Net.WebException)
      {
        strGoogleResponse="";
      }
      return strGoogleResponse;
    } 
    //-------------------------------    
    // ActionProcess_Google_ParseLine
    //-------------------------------    
    //!HTTP Status Code	Meaning	Explanation
    //===========================================
    //200	    G_GEO_SUCCESS	No errors occurred; the address was successfully parsed and its geocode was returned. (This value does not signify that the geocoding request was successful, but rather that the returned JSON will include a Placemark element within the Response element.)
    //400	    G_GEO_BAD_REQUEST	A directions request could not be successfully parsed. For example, the request may have been rejected if it contained more than the maximum number of waypoints allowed.
    //500	    G_GEO_SERVER_ERROR	A geocoding, directions or maximum zoom level request could not be successfully processed, yet the exact reason for the failure is not known.
    //601	    G_GEO_MISSING_QUERY	The HTTP q parameter was either missing or had no value. For geocoding requests, this means that an empty address was specified as input. For directions requests, this means that no query was specified in the input.
    //602	    G_GEO_UNKNOWN_ADDRESS	No corresponding geographic location could be found for the specified address, possibly because the address is relatively new, or because it may be incorrect.
    //603	    G_GEO_UNAVAILABLE_ADDRESS	The geocode for the given address or the route for the given directions query cannot be returned due to legal or contractual reasons.
    //604	    G_GEO_BAD_KEY	The given key is either invalid or does not match the domain for which it was given.
    //610	    G_GEO_BAD_REQUEST	A directions request could not be successfully parsed. For example, the request may have been rejected if it contained more than the maximum number of waypoints allowed.
    //620	    G_GEO_TOO_MANY_QUERIES	The given key has gone over the requests limit in the 24 hour period or has submitted too many requests in too short a period of time. If you're sending multiple requests in parallel or in a tight loop, use a timer or pause in your code to make sure you don't send the requests too quickly.
    public void  ActionProcess_Google_ParseLine(string[] strLines,out decimal decLatitude,out decimal decLongitude)
    {
       // Zero is the "not found" signal the caller tests. Each line is split on commas, and only
       // lines with exactly four fields are considered. A line is accepted when status is "200"
       // with accuracy "6", or when accuracy is "7" or "8" whatever the status. For example,
       // "200,8,40.5,-74.2" is accepted and returns at once, while "200,4,40.5,-74.2" is logged
       // and the next line is tried.
       decLatitude=0;
       decLongitude=0;
       for (int idx=0;idx<strLines.Length;idx++) {
         string strLine=strLines[idx];
         string[] vecCSV=ExtCore_Util.ParseDelimited(this.context,strLine,',');

         string statuscode="";
         string accuracy="";
         string latitude="";
         string longitude="";

         if (vecCSV.Length==4) {
           statuscode =vecCSV[0];
           accuracy   =vecCSV[1];
           latitude   =vecCSV[2];
           longitude  =vecCSV[3];

           if (    (    statuscode=="200" 
                     && accuracy=="6"  
                   )
                || accuracy=="7"  
                || accuracy=="8"  
                ) {
             decLatitude  = ExtCore_Decimal.Parse(this.context,latitude ,out bool isnull);
             decLongitude = ExtCore_Decimal.Parse(this.context,longitude,out          isnull);
             return;
           }
           else {
             System.Console.WriteLine("Skipped Status:"+statuscode +":Acc:"+accuracy+":Lat:"+latitude +":Lon:"+longitude );
           }
         }

       }
    }



    //----------------------------------
    // ActionProcess_JavaParseLatLon
    //----------------------------------
    public void ActionProcess_JavaParseLatLon(string strLat,string strLon)
    {
      // Shows the two strings exactly as passed in, with no parsing.
      MessageBox.Show("Results Lat="+strLat+" Lon="+strLon);
    }
    //----------------------------------
    // ActionProcess_NavTeq
    //----------------------------------
    public void ActionProcess_NavTeq()
    {
    }

    //---------------------------------------
    // ActionProcess_NavTeq_Parse
    //---------------------------------------
    public ExtCore_GeocodeLatLong ActionProcess_NavTeq_Parse(TrlCore_SqlTable_Address sqladdress)
    {
      // statuscode 1 means the request failed, 2 means no DisplayPosition list, 3 means a single
      // position with a missing or unparseable coordinate, and 4 means a wrong position count or
      // any exception while handling the XML. On success the status fields are left as
      // constructed, and latitude and longitude are set.
      ExtCore_GeocodeLatLong mygeocode=new ExtCore_GeocodeLatLong(this.context);

      string         strAddressForGeo="";
      string         strReturned="";

      string strAddressParameters="";
      bool isnull=false;

      string latitude ="";
      string longitude="";

      System.Collections.Specialized.NameValueCollection NameValueParameters = new System.Collections.Specialized.NameValueCollection(5);
      System.Text.StringBuilder mystringbuilder=new System.Text.StringBuilder();

      NameValueParameters.Add("app_id","YOUR_HERE_APP_ID");
      NameValueParameters.Add("app_code","YOUR_HERE_APP_CODE");
      NameValueParameters.Add("gen","7");
      // Street, city and country are sent only when non-empty. The country comes from the linked
      // nation's ISO1366_A3 field.
      if (!string.IsNullOrEmpty(sqladdress.Street.Text))
        NameValueParameters.Add("street",sqladdress.Street.Text);
      if (!string.IsNullOrEmpty(sqladdress.City.Text))
        NameValueParameters.Add("city",sqladdress.City.Text);
      if (!string.IsNullOrEmpty(sqladdress.sqlnation.ISO1366_A3.Text))
        NameValueParameters.Add("country",sqladdress.sqlnation.ISO1366_A3.Text);

      strAddressParameters=ExtCore_NameValueCollection.ConstructQueryString(this.context,NameValueParameters,false);

      strAddressForGeo="http://geocoder.cit.api.here.com/6.2/geocode.xml?"+strAddressParameters;
      //-------------------------
      // http Request
      //-------------------------

      //---------------------------
      // Security 21-mar-2023
      //---------------------------
      try
      {
        // Set inside the try here, but just as process-wide as in the Google request.
        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;;

        System.Net.HttpWebRequest webrequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strAddressForGeo);  
        webrequest.Timeout = 5000; // 5 secs

        System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)webrequest.GetResponse();  
        System.IO.StreamReader stmResponse = new System.IO.StreamReader(response.GetResponseStream() );  
        strReturned = stmResponse.ReadToEnd() ;
        stmResponse.Close();
      }
      catch (System.Net.WebException ex)
      {
       // A network failure is recorded as status 1 with the exception text. The early return below
       // also covers a successful response with an empty body, in which case statuscode is not
       // set.
       strReturned="";
       mygeocode.statuscode=1;
       mygeocode.statusmessage=ExceptionExtensions.GetMessage(ex);
      }
      if (strReturned=="")
        return mygeocode;

      //-------------------------
      // Parse http result
      //-------------------------
      //---------------------------
      // Handle Returned XML
      //---------------------------
      try
      {
        ExtCore_XmlDocument myxmldocument=new ExtCore_XmlDocument(this.context);
        // With no resolver, loading the XML fetches no external DTDs or entities.
        myxmldocument.XmlResolver=null;
        myxmldocument.LoadXml(strReturned.Trim());

        ExtCore_XmlElement root = (ExtCore_XmlElement)myxmldocument.DocumentElement;
        // GetElementsByTagName searches every descendant of the root, not just its direct
        // children.
        System.Xml.XmlNodeList xmlnodelistDisplayPosition = root.GetElementsByTagName("DisplayPosition");
        if (xmlnodelistDisplayPosition==null) {
          mygeocode.statuscode=2;
          mygeocode.statusmessage="DisplayPosition not found, xmlnodelist == null.";
          mygeocode.xmlreturned=strReturned.Trim();
          return mygeocode;
        }
        //--------------------------
        // We can get back 0, 1 2
        // Results we only handle 1
        //---------------------------
        if (xmlnodelistDisplayPosition.Count==1) {
           ExtCore_XmlElement xmlnode=(ExtCore_XmlElement)xmlnodelistDisplayPosition[0];
           if (xmlnode==null) {
             mygeocode.statuscode=3;
             mygeocode.statusmessage="xmlnodelist xmlelement is null."+"|"+strAddressForGeo;
             mygeocode.xmlreturned=strReturned.Trim();
             return mygeocode;
           }
           // Each coordinate is first checked for presence and then for parsing, and every failure
           // returns status 3 with the request URL attached.
           latitude=ExtCore_XmlDocument.GetElementText(this.context,xmlnode,"Latitude");
           if (string.IsNullOrEmpty(latitude)) {
             mygeocode.statuscode=3;
             mygeocode.statusmessage="Latitude element missing."+"|"+strAddressForGeo;
             mygeocode.xmlreturned=strReturned.Trim();
             return mygeocode;
           }
           longitude=ExtCore_XmlDocument.GetElementText(this.context,xmlnode,"Longitude");
           if (string.IsNullOrEmpty(longitude)) {
             mygeocode.statuscode=3;
             mygeocode.statusmessage="Longitude element missing."+"|"+strAddressForGeo;
             mygeocode.xmlreturned=strReturned.Trim();
             return mygeocode;
           }
           mygeocode.latitude=ExtCore_Decimal.Parse(this.context,latitude,out isnull);
           if (isnull) {
             mygeocode.statuscode=3;
             mygeocode.statusmessage="Latitude decimal parse error."+"|"+strAddressForGeo;
             mygeocode.xmlreturned=strReturned.Trim();
             return mygeocode;
           }
           mygeocode.longitude=ExtCore_Decimal.Parse(this.context,longitude,out isnull);
           if (isnull) {
             mygeocode.statuscode=3;
             mygeocode.statusmessage="Longitude decimal parse error."+"|"+strAddressForGeo;
             mygeocode.xmlreturned=strReturned.Trim();
             return mygeocode;
           }
        }
        else {
          mygeocode.statuscode=4;
          mygeocode.statusmessage="Parse error xmlnodelist.Count = "+xmlnodelistDisplayPosition.Count.ToString()+"|"+strAddressForGeo+"|"+myxmldocument.XmlToString();
          mygeocode.xmlreturned=strReturned.Trim();
        }
      }
      catch (Exception exception)
      {
        // Catches anything thrown while loading or walking the XML, for example malformed markup
        // or a failed cast, and reports it as status 4.
        mygeocode.statuscode=4;
        mygeocode.statusmessage=ExceptionExtensions.GetMessage(exception);
        mygeocode.xmlreturned=strReturned.Trim();
      }

      //-------------------------
      // Return Latitude Longitude
      //-------------------------
      return mygeocode;
    }

    //-------------------
    // OnClickSource
    //-------------------
    private void OnClickSource(object sender,EventArgs eventargs)
    {
      string   strFilename="";
      string   strStatus="";

      // Cancelling the dialog returns before DtableImport is touched, so any earlier import is
      // kept.
      OpenFileDialog dlg= new OpenFileDialog();
      dlg.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*" ;
      dlg.FilterIndex = 0 ;
      dlg.RestoreDirectory = true ;
      if(dlg.ShowDialog() != DialogResult.OK)
        return ;
      
      //--------------------------------------
      // Actual Name of file for error display
      //--------------------------------------
      strFilename=dlg.FileName;
        
      //--------------------------------------
      // Schema
      //--------------------------------------
      DtableImport=new  ExtCore_DataTable_Import(this.context);
      
      DtableImport.Parse(strFilename);

      // Every parse error is listed as "Line [n] message" in one dialog. The preview below is
      // still built, so rows that parsed are shown.
      if (DtableImport.Errors.Count>0) {
        for (int idx=0;idx<DtableImport.Errors.Count;idx++) {
          ExtCore_Tuple myerror=(ExtCore_Tuple)DtableImport.Errors[idx];
          strStatus=strStatus+"\nLine ["+myerror.String1+"] "+myerror.String2;
        }
        ExtDesk_Compact_MessageBox.Launch(this.context,DtableImport.Errors.Count.ToString()+" Error(s) found\n"+strStatus);
      }
      //-------------------------
      // Data Preview
      //-----------------------

      MessageBox.Show("Rows found: "+DtableImport.Rows.Count.ToString());
      //---------------------------------------
      // Top Records
      //---------------------------------------
      DataView dv = new DataView(ExtCore_SqlTable.GetTopRecords(this.context,DtableImport,10));
      DataGridPreview.SetDataSource(dv);

      // Grid columns are numbered from 1 and use each column name as both header and binding name,
      // with width 100.
      int intL=1;
      foreach (DataColumn c in DtableImport.Columns) {
        DataGridPreview.CreateTextBoxColumn(intL,c.ColumnName.ToString(),c.ColumnName.ToString(),100);
        intL++;
      }
      DataGridPreview.CaptionText="[Source] Data Preview ["+DtableImport.Rows.Count.ToString()+" Records to import]";
    }
    //------------------------------------------
    // PauseIfRequested
    //------------------------------------------
    public void PauseIfRequested()
    {
      // Precondition: ShowPause must be set. A pending quiesce becomes a real pause here, and the
      // button is re-enabled as "Resume". When neither Quiescing nor Paused is set, the loop exits
      // on its first pass and the method returns at once.
      if (!this.ShowPause)
        throw new ExtCore_Exception("ShowPause should have been set");
      if (Quiescing) {
        PauseResumeButton.Text="Resume";
        PauseResumeButton.Enabled=true;
        Quiescing=false;
        Paused=true;
      }
      while (true) {
        if (Cancel==true)
          break;
        if (!Paused)
          break;
        // Polls every 50 ms while processing UI events, so the Resume click that clears Paused can
        // be handled during the wait.
        ExtCore_Thread.SleepWhileProcessingEvents(this.context,50);
      }
    }
    //----------------
    // PrepareControls
    //----------------
    protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
    {
      //-------------------
      // Window Properties
      //-------------------
      this.Text="Add Address GeoCode";


      // The checkbox is created and set to checked.
      ctlCheckboxSkipExisting=layout.CreateCheckBox("Skip Existing Records",400,true);
      ctlCheckboxSkipExisting.Checked=true;

      layout.OpenGroup("Geocode System");
      // These two buttons sit in one group, and NAVTEQ starts checked, so ActionProcess follows
      // the NAVTEQ branch unless the user switches.
      ctlRadiobuttonGoogle=layout.CreateRadioButton("Google",400,true);
      ctlRadiobuttonNAVTEQ=layout.CreateRadioButton("NAVTEQ - (Requires a Here.com Developer account)",400,true);
      ctlRadiobuttonNAVTEQ.Checked=true;
      layout.CloseGroup();

      ctlProgressbar=layout.CreateProgressBar(400,10);
      layout.NewLine();
      ctlLabelProgress=layout.CreateLabel("Progress..",400,true);
      layout.NewLine();
      CreateControlButton_PauseResume();
      // This must come after CreateControlButton_PauseResume, which creates the PauseResumeButton
      // referenced here.
      PauseResumeButton.Extension.PerformLockProcessing=false;
    }
    //------------------------------
    // RegisterPauseIfRequested
    //-------------------------------
    public void RegisterPauseIfRequestedWithDatabase(ExtCore_SqlTable sqltable)
    {
    }
    //------------------------------
    // UnRegisterPauseIfRequested
    //-------------------------------

    public void UnRegisterPauseIfRequestedWithDatabase(ExtCore_SqlTable sqltable)
    {
      // Gives the table's database a delegate for this panel's PauseIfRequested to remove from its
      // pause callbacks.
      sqltable.sqldatabase.UnRegisterPauseIfRequested(new ExtCore_Delegate_NoParms(this.PauseIfRequested));
    }
    //---------------
    // ExtDesk_Panel
    //---------------

    public override void VerifyParameters()
    {
    }

  }
}
