/*Print Labels*/

using System;
using System.Data;
using System.Drawing.Printing;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Windows.Forms;

namespace TrlDeskNet
{

public class TrlDesk_PrintDoc_Labels_Combine_Avery5160 : TrlDesk_PrintDocument
{
new public TrlCore_Context context { get { return base.context; } }

public bool flgNickName = false;

public TrlCore_SqlTable_Voter sqlvoter;

public ExtCore_ArrayList arraylistVoters;
public TrlDesk_Compact_Print_CombineVoters formc = null;

//****************
//Constructor
//****************
public TrlDesk_PrintDoc_Labels_Combine_Avery5160(  TrlCore_Context context) : base(context)
{
    arraylistVoters = new ExtCore_ArrayList(context);

    sqlvoter = new TrlCore_SqlTable_Voter(context, true);
        
    ReportId = 53200;

    ReportPreferenceVersion = 1;

    this.ProcessPreferences();
        
}

public ExtDesk_i_Draw_LabelAddress CreateLabel(string strName) // Street1, Street2, Street3
{
    string strTmp;
    ExtDesk_i_Draw_LabelAddress obj = new ExtDesk_i_Draw_LabelAddress(context);

    if (formc.ctlFamilyName.Checked)
        obj.Name = "The " + sqlvoter.LastName.Text + " Family";
    else
        obj.Name = strName + " " + sqlvoter.LastName.Text;

    obj.Street1 = sqlvoter.sqladdressMailing.Street.Text;
    obj.Street2 = sqlvoter.sqladdressMailing.Street2.Text.Trim();
    obj.Street3 = sqlvoter.sqladdressMailing.Street3.Text.Trim();

    if (sqlvoter.sqladdressMailing.City.Text != "") 
        obj.CityStateZip = sqlvoter.sqladdressMailing.City.Text + ", " + sqlvoter.sqladdressMailing.State.Text + " " + sqlvoter.sqladdressMailing.ZipCode.Text;
    else
        obj.CityStateZip = sqlvoter.sqladdressMailing.State.Text + " " + sqlvoter.sqladdressMailing.ZipCode.Text;
        
    // Nation
    if (sqlvoter.sqladdressMailing.NationCode.Text != "")
        if (sqlvoter.sqladdressMailing.NationCode.Text != context.global.sqlcommitteeMaster.NationCode.Text)
        {
            strTmp = context.global.GetNationName(sqlvoter.sqladdressMailing.NationCode.Text);
            if (strTmp != "")
             obj.Nation = strTmp;
        }

    return obj;
}

/////////// Launch //////////
public static void  Launch(TrlCore_Context context, TrlDesk_List_Voter formlistvoter)
{
    // Source SqlTable
    TrlDesk_PrintDoc_Labels_Combine_Avery5160 obj = new TrlDesk_PrintDoc_Labels_Combine_Avery5160(context);

    obj.IsReport = false;

    ExtDesk_Form formcontainer = (ExtDesk_Form)formlistvoter.formContainer;
    TrlDesk_Compact_Print_CombineVoters formcompact = new TrlDesk_Compact_Print_CombineVoters(context, formcontainer);

    formcompact.sqlvoter = formlistvoter.sqlvoter;
    formcompact.LaunchAsModalDialog();

    // Command button - Cancel, OK
    try
    {
        if (formcompact.DialogResult == DialogResult.Cancel)
            return; // No error - go back;

        obj.flgNickName = (bool)formcompact.ctlNickNameOption.Checked;
        
        try
        {

            obj.sqlvoter = formlistvoter.sqlvoter;

            TrlCore_SqlTable_Voter sqlvoter = formlistvoter.sqlvoter;

            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street);

            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street2);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street3);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.City);

            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.State);

            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.ZipCode);

            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.NationCode);

            sqlvoter.EnsureDataPresentClose();
            if (sqlvoter.EnsureDataPresentCancelled)
                return;

            obj.arraylistVoters = formcompact.ArraylistVoters;
            obj.formc = formcompact;                
        }            
        catch(Exception)
        {
            throw new ExtCore_Exception((string)null);                
        }

        if (obj.Run())
            return;
    }
    finally
    {
        formcompact.FreeResources();
    }

    ExtDesk_Card_PrintPreview formpreview = new ExtDesk_Card_PrintPreview(context,formcontainer,"");
    formpreview.ctlPrintPreview.Document = obj;
    formcontainer.CallDialogDepending(formpreview);
}

// Run ()
public Boolean Run()
{
    ExtDesk_i_Draw_LabelAddress objLabelAddress1 = new ExtDesk_i_Draw_LabelAddress(context);
    ExtDesk_i_Draw_LabelAddress objLabelAddress2 = new ExtDesk_i_Draw_LabelAddress(context);
    ExtDesk_i_Draw_LabelAddress objLabelAddress3 = new ExtDesk_i_Draw_LabelAddress(context);
    ExtDesk_PrintObject_Labels_Avery5160 objLabelObject = new ExtDesk_PrintObject_Labels_Avery5160(context); 
    DataRow row;
    ExtCore_Tuple tuple;
    string strName;

    for (int i = 0; i < arraylistVoters.Count; i++)
    {

        ExtCore_Application.DoEvents(context);

        tuple = (ExtCore_Tuple)arraylistVoters[i];

        row = (DataRow)tuple.Object1;
        if (flgNickName)
        {
            strName = (string)tuple.Object4;
        }
        else
        {
            strName = (string)tuple.Object2;
        }


        sqlvoter.GetData(row);
        
        objLabelObject = new ExtDesk_PrintObject_Labels_Avery5160(context);
        objLabelObject.bodystyle = "body";
        objLabelAddress1 = CreateLabel(strName);
        objLabelObject.AddressObj1 = objLabelAddress1;
        objLabelObject.AddressObj2 = null;
        objLabelObject.AddressObj3 = null;

        i++;
        if (i == arraylistVoters.Count)
        {
            this.AddPrintObjects(objLabelObject);
            break;
        }

        tuple = (ExtCore_Tuple)arraylistVoters[i];
        row = (DataRow)tuple.Object1;

        if (flgNickName)
        {
            strName = (string)tuple.Object4;
        }
        else
        {
            strName = (string)tuple.Object2;
        }


        sqlvoter.GetData(row);

        objLabelAddress2 = CreateLabel(strName);        
        objLabelObject.AddressObj2 = objLabelAddress2;
        
        i++;
        if (i == arraylistVoters.Count)
        {
            this.AddPrintObjects(objLabelObject);
            break;
        }

        tuple = (ExtCore_Tuple)arraylistVoters[i];
        row = (DataRow)tuple.Object1;

        if (flgNickName)
        {
            strName = (string)tuple.Object4;
        }
        else
        {
            strName = (string)tuple.Object2;
        }
        sqlvoter.GetData(row);

        objLabelAddress3 = CreateLabel(strName);        
        objLabelObject.AddressObj3 = objLabelAddress3;
        
        this.AddPrintObjects(objLabelObject);

        // Between each page
        if ((i + 1) % 30 == 0)
        {
            objLabelObject = new ExtDesk_PrintObject_Labels_Avery5160(context);
            objLabelObject.bodystyle = "newpage";
            this.AddPrintObjects(objLabelObject);
        }
        else
        {
            objLabelObject = new ExtDesk_PrintObject_Labels_Avery5160(context);
            objLabelObject.bodystyle = "newrow";
            this.AddPrintObjects(objLabelObject);
        }

    }


    return false;
}



}
}
