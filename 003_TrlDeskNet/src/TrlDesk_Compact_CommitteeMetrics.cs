/*
 * Builds a desktop metrics panel over committee data, with several static entry points that open
 * it. Each launcher creates a committee table, selects its CommitteeId column and reads it. The
 * launcher then builds the panel, attaches that table to the sqlcommittee field, sets the metric
 * header to use, and opens the panel as an MDI form. GetDashboardInstance instead prepares the
 * panel for a dashboard. Inside the panel, PrepareData creates a table only when none is attached,
 * AfterConstructor passes it to the base as sqltableBase, and LoadData reads it. DefineMetrics
 * picks which columns are shown, based on the context's internal marketing mode.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet
{

public class TrlDesk_Compact_CommitteeMetrics : TrlDesk_Panel_Metric {

/// <summary> Custom serialization support string for the persisted window preference. </summary>
public const string SerializationName = "Ext._TY014959";

/// <summary>
/// Committee table shared by every step of the panel. It is attached by a launcher or created by
/// PrepareData, read by LoadData, and handed to the base class in AfterConstructor.
/// </summary>
public TrlCore_SqlTable_Committee sqlcommittee;

public TrlDesk_Compact_CommitteeMetrics (TrlCore_Context context, Control controlOwner) : base (context, controlOwner) {

	// Must set this in a sub-type constructor, not the base constructor.  Doing it in the base ctor messes up serialization.
	Extension.SerializationName = SerializationName;
	WindowId = 51583;
	WindowPreferenceVersion = 1;
	ShowToolStrip = true;

	// Since .NET IDE wants to default to absolute bounds setting, but we want relative settings for this panel,
	// assigning these as they are.  Value is relative value, not absolute pixel value.
	SplitterDistanceLeft = 365;
	SplitterDistanceTop = 200;

}

/// <summary>
/// Creates the panel with no owner control by passing null to the main constructor.
/// </summary>
public TrlDesk_Compact_CommitteeMetrics (TrlCore_Context context) : this (context, null) { }

// ----------------------------------------------------------------------

public override void AfterConstructor()
{

	// PrepareData runs first so that sqltableBase never receives a null table. If a table is
	// already attached, PrepareData keeps it; if none is attached, it creates a new one.
	PrepareData();
	sqltableBase = sqlcommittee;
}

/// <summary>
/// In internal marketing mode, this registers revenue, license, lead source and demo metrics in
/// groups split by separators. In any other mode it registers only the contribution total and
/// contribution count.
/// </summary>
public override void DefineMetrics()
{
	if (context.global.IsInternalMarketingMode)
	{
		// Primary revenue metrics
		DefineMetric(sqlcommittee.ContributionTotal, "Revenue");
		DefineMetric(sqlcommittee.ContributionTotal_NonProfitManager, "Non-Profit Revenue");
		DefineMetric(sqlcommittee.ContributionTotal_CampaignManager, "Campaign Manager Revenue");
		DefineMetric(sqlcommittee.ContributionTotal_PacManager, "PAC Manager Revenue");
		DefineMetric(sqlcommittee.ContributionTotal_Other, "Other Revenue");
		DefineMetric(sqlcommittee.ContributionTotal_Reconcile, "Revenue Reconcile");
		DefineMetricSeparator();

		// New licensee counts
		DefineMetric(sqlcommittee.NewLicenseeCount, "New Licenses");
		DefineMetric(sqlcommittee.NewLicenseeCount_NonProfitManager, "New Non-Profit Manager Licenses");
		DefineMetric(sqlcommittee.NewLicenseeCount_CampaignManager, "New Campaign Manager Licenses");
		DefineMetric(sqlcommittee.NewLicenseeCount_PacManager, "New PAC Manager Licenses");		
		DefineMetricSeparator();

		// Non-renewal counts - displayed after new licenses
		DefineMetric(sqlcommittee.NonRenewalCount, "Non- Renewals");
		DefineMetric(sqlcommittee.NonRenewalCount_NonProfitManager, "Non-Profit Manager Non- Renewals");
		DefineMetric(sqlcommittee.NonRenewalCount_CampaignManager, "Campaign Manager Non- Renewals");
		DefineMetric(sqlcommittee.NonRenewalCount_PacManager, "PAC Manager Non- Renewals");
		DefineMetricSeparator();

		DefineMetric(sqlcommittee.LicenseeCount, "Active Licenses");
		DefineMetric(sqlcommittee.LicenseeCount_NonProfitManager, "Active Non-Profit Manager Licenses");
		DefineMetric(sqlcommittee.LicenseeCount_CampaignManager, "Active Campaign Manager Licenses");
		DefineMetric(sqlcommittee.LicenseeCount_PacManager, "Active PAC Manager Licenses");
		DefineMetricSeparator();

		// Lead sources
		DefineMetric(sqlcommittee.VotersCreated, "Voters Created");
		DefineMetric(sqlcommittee.VotersCreated_WebReqDemo_NonProfit, "Lead Source - Non-Profit Mgr Demo Request");
		DefineMetric(sqlcommittee.VotersCreated_WebReqDemo_Campaign, "Lead Source - Campaign Mgr Demo Request");
		DefineMetric(sqlcommittee.VotersCreated_WebReqDemo_PAC, "Lead Source - PAC Mgr Demo Request");
		DefineMetric(sqlcommittee.VotersCreated_WebReqDemo_ContactUs, "Lead Source - Contact Us Page Demo Request");
		DefineMetric(sqlcommittee.VotersCreated_WebReqDemo_Ad_Google, "Lead Source - Google Ad Landing Pages");
		DefineMetric(sqlcommittee.VotersCreated_WebReqDemo_Ad_Bing, "Lead Source - Bing Ad Landing Pages");
		DefineMetric(sqlcommittee.VotersCreated_WebReqDemo_Ad_Capterr, "Lead Source - Capterra Ad Landing Pages");
		DefineMetric(sqlcommittee.VotersCreated_WebReqDemo_Lori,"Lead Source - Dana Whitcombe Page Demo Request");
		DefineMetric(sqlcommittee.VotersCreated_WebReqDemo_Legacy,"Lead Source - Legacy Page Demo Request");
		DefineMetric(sqlcommittee.PurchasedLeads_Capterra, "Lead Source - Capterra Purchased Leads");
		DefineMetric(sqlcommittee.PurchasedLeads_SoftwareAdvice, "Lead Source - Software Advice Leads");
		DefineMetric(sqlcommittee.VotersCreated_Consultant, "Lead Source - Consultant");
		DefineMetric(sqlcommittee.VotersCreated_PhoneCall, "Lead Source - Phone Call");
		DefineMetricSeparator();

		// Demo statistics - General
		DefineMetric(sqlcommittee.DemosCompleted, "Completed Demos");
		DefineMetric(sqlcommittee.DemosConverted, "Demos Converted");
		// Each conversion rate metric in this method uses the longer DefineMetric overload, and
		// all of them pass the same six extra arguments.
		DefineMetric(sqlcommittee.DemoConversionRate, "Conversion Rate (%)", 60, 0, 0, false, true, false);
		DefineMetric(sqlcommittee.DemosUndecided, "Demos Undecided");
		DefineMetricSeparator();

		// Demo statistics by license type with percentages
		DefineMetric(sqlcommittee.DemosCompleted_NonProfitManager, "Completed Non-Profit Manager Demos");
		DefineMetric(sqlcommittee.DemosConverted_NonProfitManager, "Non-Profit Demos Converted");
		DefineMetric(sqlcommittee.DemoConversionRate_NonProfitManager, "Non-Profit Conversion Rate (%)", 60, 0, 0, false, true, false);
		DefineMetric(sqlcommittee.DemosUndecided_NonProfitManager, "Non-Profit Demos Undecided");
		DefineMetricSeparator();
		DefineMetric(sqlcommittee.DemosCompleted_NonProfitManager_Cpt, "Capterra Completed Non-Profit Manager Demos");
		DefineMetric(sqlcommittee.DemosConverted_NonProfitManager_Cpt, "Capterra Non-Profit Demos Converted");
		DefineMetric(sqlcommittee.DemoConversionRate_NonProfitMgr_Cpt, "Capterra Non-Profit Conversion Rate (%)", 60, 0, 0, false, true, false);
		DefineMetric(sqlcommittee.DemosUndecided_NonProfitManager_Cpt, "Capterra Non-Profit Demos Undecided");
		DefineMetricSeparator();
		DefineMetric(sqlcommittee.DemosCompleted_NonProfitManager_SA, "SA Completed Non-Profit Manager Demos");
		DefineMetric(sqlcommittee.DemosConverted_NonProfitManager_SA, "SA Non-Profit Demos Converted");
		DefineMetric(sqlcommittee.DemoConversionRate_NonProfitMgr_SA, "SA Non-Profit Conversion Rate (%)", 60, 0, 0, false, true, false);
		DefineMetric(sqlcommittee.DemosUndecided_NonProfitManager_SA, "SA Non-Profit Demos Undecided");
		DefineMetricSeparator();
		DefineMetric(sqlcommittee.DemosCompleted_NonProfitManager_Oth, "Other Completed Non-Profit Manager Demos");
		DefineMetric(sqlcommittee.DemosConverted_NonProfitManager_Oth, "Other Non-Profit Demos Converted");
		DefineMetric(sqlcommittee.DemoConversionRate_NonProfitMgr_Oth, "Other Non-Profit Conversion Rate (%)", 60, 0, 0, false, true, false);
		DefineMetric(sqlcommittee.DemosUndecided_NonProfitManager_Oth, "Other Non-Profit Demos Undecided");
		DefineMetricSeparator();
		DefineMetric(sqlcommittee.DemosCompleted_CampaignManager, "Completed Campaign Manager Demos");
		DefineMetric(sqlcommittee.DemosConverted_CampaignManager, "Campaign Manager Demos Converted");
		DefineMetric(sqlcommittee.DemoConversionRate_CampaignManager, "Campaign Manager Conversion Rate (%)", 60, 0, 0, false, true, false);
		DefineMetric(sqlcommittee.DemosUndecided_CampaignManager, "Campaign Manager Demos Undecided");
		DefineMetricSeparator();
		DefineMetric(sqlcommittee.DemosCompleted_PacManager, "Completed PAC Manager Demos");
		DefineMetric(sqlcommittee.DemosConverted_PacManager, "PAC Manager Demos Converted");
		DefineMetric(sqlcommittee.DemoConversionRate_PacManager, "PAC Manager Conversion Rate (%)", 60, 0, 0, false, true, false);
		DefineMetric(sqlcommittee.DemosUndecided_PACManager, "PAC Manager Demos Undecided");
	}
	else
	{
		// Outside internal marketing mode, only two contribution metrics are defined.
		DefineMetric(sqlcommittee.ContributionTotal,"Contributions");
		DefineMetric(sqlcommittee.ContributionCount,"Number Contrib- utions");
	}
}

/// <summary>
/// Shows a modeless progress dialog and builds a 400 by 200 panel flagged as residing on a
/// dashboard. It sets both the requested and the current metric header id, calls Prepare, and
/// returns the panel. The finally block closes the progress dialog whether Prepare returns or
/// throws.
/// </summary>
public static async System.Threading.Tasks.Task<ExtDesk_Panel_Form> GetDashboardInstance(ExtCore_Context context)
{
	// The context is cast to TrlCore_Context here and again below. Any other ExtCore_Context type
	// makes the cast throw InvalidCastException.
	ExtDesk_Compact_Progress compactprogress = new ExtDesk_Compact_Progress((TrlCore_Context)context,null,0);
	compactprogress.LaunchAsModelessDialog();

	compactprogress.SetText("Preparing committee metrics...");

	try
	{
		TrlDesk_Compact_CommitteeMetrics compactcommitteemetrics = new TrlDesk_Compact_CommitteeMetrics((TrlCore_Context)context,null);
		compactcommitteemetrics.Size = new System.Drawing.Size(400,200);
		// This is the same -2 header id that LaunchNew_Process requests.
		compactcommitteemetrics.RequestedMetricHeaderId = -2;
		compactcommitteemetrics.MetricHeaderId = -2;
		compactcommitteemetrics.ResidesOnDashboard = true;

		compactcommitteemetrics.Prepare();
		return compactcommitteemetrics;
	}
	finally
	{
		// CloseInProgress is set before Close is called on the progress container.
		compactprogress.formContainer.CloseInProgress = true;
		compactprogress.formContainer.Close();
	}
}

/// <summary>
/// Reads committee ids, then shows the metric selection dialog modally with the committee table id
/// and the license flag. Only on OK does it open the panel, using the header the dialog selected
/// and the dialog's PullConfigurationFromLicense value. Cancel or any other result returns without
/// opening anything.
/// </summary>
public static void Launch (TrlCore_Context context, Control controlOwner, bool flgPullFromLicense)
{
	TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context);
	sqlcommittee.SelectColumn(sqlcommittee.CommitteeId);
	// The read happens before the dialog appears, so it runs even when the user cancels.
	sqlcommittee.SqlRead();

	// Allow user to pick metrics configuration
	ExtDesk_Compact_MetricSelect compactmetricselect = new ExtDesk_Compact_MetricSelect(context, controlOwner);
	compactmetricselect.TableId = sqlcommittee.TableId;
	compactmetricselect.PullConfigurationFromLicense = flgPullFromLicense;

	DialogResult dlgresult = compactmetricselect.LaunchAsModalDialog();
	try
	{
		// We have the command next to launch
		if (dlgresult != DialogResult.OK) return;

		TrlDesk_Compact_CommitteeMetrics compactcommitteemetrics = new TrlDesk_Compact_CommitteeMetrics(context, controlOwner);
		compactcommitteemetrics.ShowCloseButton = true;
		compactcommitteemetrics.sqlcommittee = sqlcommittee;
		// The selector's header record is read only after OK, so it is taken from the user's
		// confirmed choice.
		compactcommitteemetrics.RequestedMetricHeaderId = compactmetricselect.sqlmetricheader.MetricHeaderId.Data;
		compactcommitteemetrics.PullConfigurationFromLicense = compactmetricselect.PullConfigurationFromLicense;
		compactcommitteemetrics.LaunchProgressMessage = "Preparing metric display...";

		compactcommitteemetrics.LaunchAsMDIForm();
	}
	finally
	{
		// The finally block frees the selector on every path, including the early return when the
		// result is not OK.
		compactmetricselect.FreeResources();
	}
}

/// <summary>
/// Event handler that opens the panel only when a default metric configuration exists for the
/// committee table. A returned id of 0 shows an error and stops before any committee data is read.
/// The out flag from the lookup is discarded.
/// </summary>
public static void LaunchDefault (object sender, System.EventArgs eventargs)
{
	TrlCore_Context context = (TrlCore_Context) sender.GetContext();

	// Confirm that default exists
	TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context);
	int intDefaultMetricHeaderId = ExtCore_SqlTable_MetricDefault.GetDefaultMetricConfig(context,null,sqlcommittee.TableId,out bool _);
	if (intDefaultMetricHeaderId == 0)
	{
		string strErrorMessage = "A default metric display has not been specified.  ";
		strErrorMessage += "You can set the default by opening a metric display through the New, Saved, or Predefined links, and then selecting Assign-as-default through the drop-down menu.";
		ExtDesk_Util.DisplayError (strErrorMessage);

		return;
	}

	// Need to read...
	sqlcommittee.SelectColumn(sqlcommittee.CommitteeId);
	// The committee ids are read only after a default configuration has been confirmed.
	sqlcommittee.SqlRead();
	
	TrlDesk_Compact_CommitteeMetrics compactcommittem = new TrlDesk_Compact_CommitteeMetrics(context, null);
	compactcommittem.ShowCloseButton = true;
	compactcommittem.sqlcommittee = sqlcommittee;
	compactcommittem.LaunchProgressMessage = "Preparing metric display...";
	compactcommittem.LaunchAsMDIForm();
}

/// <summary>
/// Event handler that opens a new metric display with no owner control.
/// </summary>
public static void LaunchNew (object sender, System.EventArgs eventargs)
{
	TrlCore_Context context = (TrlCore_Context) sender.GetContext();
	LaunchNew_Process(context,null);
}

/// <summary>
/// Reads committee ids and opens the panel with header id -2, without showing the metric selection
/// dialog.
/// </summary>
public static void LaunchNew_Process (TrlCore_Context context, Control controlOwner)
{
	TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context);
	sqlcommittee.SelectColumn(sqlcommittee.CommitteeId);
	sqlcommittee.SqlRead();

	// No configuration exists - pull all metrics
	TrlDesk_Compact_CommitteeMetrics compactcommittem = new TrlDesk_Compact_CommitteeMetrics(context, controlOwner);
	compactcommittem.ShowCloseButton = true;
	compactcommittem.sqlcommittee = sqlcommittee;
	compactcommittem.RequestedMetricHeaderId = -2;
	compactcommittem.LaunchProgressMessage = "Preparing metric display...";
	compactcommittem.LaunchAsMDIForm();
}

/// <summary> Launches predefined metrics mode dialog to allow user to choose predefined metric configuration for display. </summary>
public static void LaunchPredefined (object sender, System.EventArgs eventargs)
{
	TrlCore_Context context = (TrlCore_Context) sender.GetContext();
	Launch (context,null,true);
}

/// <summary>
/// Same path as LaunchPredefined, except the selector is told not to pull its configuration from
/// the license.
/// </summary>
public static void LaunchSaved (object sender, System.EventArgs eventargs)
{
	TrlCore_Context context = (TrlCore_Context) sender.GetContext();
	Launch (context,null,false);
}

public override void LoadData()
{
	// This object presently reads its metric data internally.  For it to also support medium weight
	// displays, we need to re-think how the base class hooks the reads and prepares the data.

	if (sqlcommittee.CommitteeId.Data != 0) return;		// Already read
	// A CommitteeId of 0 causes SqlRead to run. Any non-zero id skips the read, so the table a
	// launcher already read is not read a second time.
	sqlcommittee.SqlRead();
}

/// <summary>
/// Sets the window title to the context's committee label followed by " Metrics", and fixes the
/// window size at an absolute 750 by 400.
/// </summary>
protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
{
	SetWindowTitle (context.global.GetCommitteeLabel() + " Metrics");
	SetSizeAbsolute (750,400);
}

public override void PrepareData()
{
	// On full knowledge that this is a light weight object,
	// no need to re-create data on each full recreation of form.
	if (sqlcommittee != null) return;

	// A table created here selects only CommitteeId and ContributionTotal. It builds the data
	// table but does not read it; LoadData does the reading.
	sqlcommittee = new TrlCore_SqlTable_Committee(context);
	sqlcommittee.SelectColumn(sqlcommittee.CommitteeId);
	sqlcommittee.SelectColumn(sqlcommittee.ContributionTotal);
	sqlcommittee.CreateDataTable();
}

}

}
