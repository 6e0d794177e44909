// Stand-in for MapiCalendar, MapiTask, MapiNote and their save formats (TaskSaveFormat,
// NoteSaveFormat) of the paid library Aspose.Email. Saving writes the item's plain-text record.
using System;
using System.Collections.Generic;
using Aspose.Email.Mail;

namespace Aspose.Email.Outlook
{
    public enum TaskSaveFormat
    {
        Msg
    }

    public enum NoteSaveFormat
    {
        Msg
    }

    /// <summary>An appointment.</summary>
    public class MapiCalendar : MapiItem
    {
        public string Location { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public void Save(string fileName, AppointmentSaveFormat format)
        {
            SaveAs(fileName, format.ToString());
        }

        /// <summary>
        /// AddLines builds a plain-text record of the appointment; Aspose's MapiCalendar has no
        /// such member.
        /// </summary>
        internal override void AddLines(List<string> lines)
        {
            lines.Add("Appointment");
            AddField(lines, "Subject", Subject);
            AddField(lines, "Location", Location);
            AddField(lines, "StartDate", StartDate);
            AddField(lines, "EndDate", EndDate);
            AddText(lines, "Body", Body);
        }
    }

    /// <summary>A task.</summary>
    public class MapiTask : MapiItem
    {
        public DateTime StartDate { get; set; }

        public DateTime DueDate { get; set; }

        public void Save(string fileName, TaskSaveFormat format)
        {
            SaveAs(fileName, format.ToString());
        }

        internal override void AddLines(List<string> lines)
        {
            lines.Add("Task");
            AddField(lines, "Subject", Subject);
            AddField(lines, "StartDate", StartDate);
            AddField(lines, "DueDate", DueDate);
            AddText(lines, "Body", Body);
        }
    }

    /// <summary>A sticky note.</summary>
    public class MapiNote : MapiItem
    {
        public void Save(string fileName, NoteSaveFormat format)
        {
            SaveAs(fileName, format.ToString());
        }

        internal override void AddLines(List<string> lines)
        {
            lines.Add("Note");
            AddField(lines, "Subject", Subject);
            AddText(lines, "Body", Body);
        }
    }
}
