// Stand-in for Syncfusion.Schedule (Syncfusion Essential Schedule, not served here): the appointment and data-provider
// types the code builds on. A ScheduleDataProvider subclass supplies the appointments ScheduleControl shows and stores
// the ones it adds, edits and deletes.
using System;
using System.Collections.Generic;

namespace Syncfusion.Schedule
{
    /// <summary>One appointment as the schedule shows and edits it; Clone gives the copy an edit works on.</summary>
    public interface IScheduleAppointment : ICloneable
    {
        int UniqueID { get; set; }
        int Owner { get; set; }
        string Subject { get; set; }
        string Content { get; set; }
        string Location { get; set; }
        DateTime StartTime { get; set; }
        DateTime EndTime { get; set; }
        bool AllDay { get; set; }
    }

    public interface IRecurringScheduleAppointment : IScheduleAppointment { }

    public interface IRecurringScheduleDataProvider { }

    public enum RecurringAppointmentEditAction { EditOccurrence, EditSeries }

    public interface IScheduleAppointmentList : IEnumerable<IScheduleAppointment>
    {
        int Count { get; }
        IScheduleAppointment this[int index] { get; }
        void Add(IScheduleAppointment item);
        void SortStartTime();
    }

    public class ScheduleAppointmentList : List<IScheduleAppointment>, IScheduleAppointmentList
    {
        public void SortStartTime() => Sort((a, b) => a.StartTime.CompareTo(b.StartTime));
    }

    /// <summary>Where ScheduleControl gets and stores its appointments.</summary>
    public abstract class ScheduleDataProvider
    {
        /// <summary>Called when the provider is given to a ScheduleControl, to set up the lists it keeps.</summary>
        public virtual void InitLists() { }

        public abstract IScheduleAppointment NewScheduleAppointment();
        public abstract IScheduleAppointmentList GetSchedule(DateTime startDate, DateTime endDate);
        public abstract IScheduleAppointmentList GetSchedule(DateTime startDate, DateTime endDate, int owner);
        public abstract IScheduleAppointmentList GetScheduleForDay(DateTime day);
        public abstract IScheduleAppointmentList GetScheduleForDay(DateTime day, int owner);
        public abstract void AddItem(IScheduleAppointment item);
        public abstract void SaveModifiedItem(IScheduleAppointment modifiedItem, IScheduleAppointment originalItem);
        public abstract void RemoveItem(IScheduleAppointment item);
        public abstract void CommitChanges();
    }
}
