/*
 * Defines read-only view models over table wrappers. Each class casts the inherited sqlTable to
 * its own table type and exposes one property per column, read from the inherited dataRow. The
 * properties are expression-bodied, so every read goes back to the row at that moment, and
 * changing dataRow changes all values at once. Non-nullable columns use GetData, strings use
 * GetText, and nullable ints and dates use GetDataNullable.
 */
using System;
using System.Data;
using ExtCore;
using System.Data.SqlClient;

namespace TrlCore
{
   /// <summary>
   /// The attribute gives "EventsVM", not the class name.
   /// </summary>
   [SqlTableVMAttribute("EventsVM")]
   [AutoUpdateAttribute()]
   public class AppointmentVM : VMRoot
   {
      /// <summary>
      /// This is a direct cast. If sqlTable holds another table type, every property throws
      /// InvalidCastException, and if it is null, property reads throw NullReferenceException.
      /// </summary>
      public TrlCore_SqlTable_Appointment sqlappointment => (TrlCore_SqlTable_Appointment)sqlTable;


      // Properties
      public bool Include => sqlappointment.Include.GetData(dataRow);

      public bool AllDay => sqlappointment.AllDay.GetData(dataRow);

      public bool IncludeWhenSharing => sqlappointment.IncludeWhenSharing.GetData(dataRow);

      public int AppointmentId => sqlappointment.AppointmentId.GetData(dataRow);

      public int AppointmentCategoryId => sqlappointment.AppointmentCategoryId.GetData(dataRow);

      public int EmployeeID_VoterId => sqlappointment.EmployeeID_VoterId.GetData(dataRow);

      public int EventId => sqlappointment.EventId.GetData(dataRow);


      /// <summary>
      /// Only this id is read through GetDataNullable, so it is the one int property that can
      /// return null.
      /// </summary>
      public int? MasterAppointmentId => sqlappointment.MasterAppointmentId.GetDataNullable(dataRow);


      public string AppointmentSettingsMember => sqlappointment.AppointmentSettingsMember.GetText(dataRow);

      public string Description => sqlappointment.Description.GetText(dataRow);

      public string ICalReminder => sqlappointment.ICalReminder.GetText(dataRow);

      public string ICalRRule => sqlappointment.ICalRRule.GetText(dataRow);

      public string Location => sqlappointment.Location.GetText(dataRow);

      public string OutlookEntryId => sqlappointment.OutlookEntryId.GetText(dataRow);

      public string OutlookUser => sqlappointment.OutlookUser.GetText(dataRow);

      public string RecurrenceInfoMember => sqlappointment.RecurrenceInfoMember.GetText(dataRow);

      public string Subject => sqlappointment.Subject.GetText(dataRow);


      /// <summary>
      /// All five time columns are nullable, so callers must handle null before comparing StartTime
      /// and EndTime.
      /// </summary>
      public DateTime? CreationTime => sqlappointment.CreationTime.GetDataNullable(dataRow);
      public DateTime? EndTime => sqlappointment.EndTime.GetDataNullable(dataRow);
      public DateTime? LastModificationTime => sqlappointment.LastModificationTime.GetDataNullable(dataRow);
      public DateTime? ReminderDate => sqlappointment.ReminderDate.GetDataNullable(dataRow);
      public DateTime? StartTime => sqlappointment.StartTime.GetDataNullable(dataRow);

   }

   /// <summary>
   /// Same pattern as AppointmentVM, with the attribute name matching the class name.
   /// </summary>
   [SqlTableVMAttribute("PrecinctVM")]
   [AutoUpdateAttribute()]
   public class PrecinctVM : VMRoot
   {
      /// <summary>
      /// Casts sqlTable the same way, so sqlTable must hold a TrlCore_SqlTable_Precinct.
      /// </summary>
      public TrlCore_SqlTable_Precinct sqlprecinct => (TrlCore_SqlTable_Precinct)sqlTable;


      // Properties
      public bool Include => sqlprecinct.Include.GetData(dataRow);

      public bool ElectionAnalysisEnabled => sqlprecinct.ElectionAnalysisEnabled.GetData(dataRow);

      public bool PollWatchEnabled => sqlprecinct.PollWatchEnabled.GetData(dataRow);

      /// <summary>
      /// Goals and percentages are decimals read as stored, and none of them is computed from the
      /// int counts in this class.
      /// </summary>
      public decimal CanvassingGoal => sqlprecinct.CanvassingGoal.GetData(dataRow);

      public decimal CanvassingCompletedPercentage => sqlprecinct.CanvassingCompletedPercentage.GetData(dataRow);

      public decimal FavorablesGoal => sqlprecinct.FavorablesGoal.GetData(dataRow);

      public decimal FavorablesIdentifiedPercentage => sqlprecinct.FavorablesIdentifiedPercentage.GetData(dataRow);

      public decimal LawnSignsGoal => sqlprecinct.LawnSignsGoal.GetData(dataRow);

      public decimal LawnSignsInstalledPercentage => sqlprecinct.LawnSignsInstalledPercentage.GetData(dataRow);

      public decimal VotedGoal => sqlprecinct.VotedGoal.GetData(dataRow);

      public decimal VotedPercentage => sqlprecinct.VotedPercentage.GetData(dataRow);

      public int CanvassingCompleted => sqlprecinct.CanvassingCompleted.GetData(dataRow);

      public int ContactCount => sqlprecinct.ContactCount.GetData(dataRow);

      public int FavorablesIdentified => sqlprecinct.FavorablesIdentified.GetData(dataRow);

      public int LawnSignsInstalled => sqlprecinct.LawnSignsInstalled.GetData(dataRow);

      public int PetitionsSigned => sqlprecinct.PetitionsSigned.GetData(dataRow);

      public int PrecinctId => sqlprecinct.PrecinctId.GetData(dataRow);

      public int TargetContactCount => sqlprecinct.TargetContactCount.GetData(dataRow);

      public int UseCount => sqlprecinct.UseCount.GetData(dataRow);

      public int VotedCount => sqlprecinct.VotedCount.GetData(dataRow);

      public string PrecinctCode => sqlprecinct.PrecinctCode.GetText(dataRow);

      public string PrecinctName => sqlprecinct.PrecinctName.GetText(dataRow);


   }
}
