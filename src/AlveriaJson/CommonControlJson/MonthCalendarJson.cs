/*
 * Stores a month calendar's settings in serializable form derived from ControlJson, with no
 * copying or rebuilding logic of its own beyond the base constructor. DateTime and Size are not
 * valid attribute constants, so their defaults are given in DefaultValue as a type plus a string.
 * The initializers set the same values as the attributes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class MonthCalendarJson : ControlJson
    {
        public MonthCalendarJson()
        {
        }

        public MonthCalendarJson(
            ILayoutControl ctrl)
            : base(ctrl)
        {
            // none
        }

        protected override ILayoutControl SourceCtrl =>
            IgtMonthCalendar.SourceMonthCalendar;

        /// <summary>
        /// All three bolded-date arrays default to null rather than an empty array, so a calendar
        /// with no bolded dates is represented by null.
        /// </summary>
        [DefaultValue(null)]
        public DateTime[] AnnuallyBoldedDates { get; set; } = null;

        [DefaultValue(null)]
        public DateTime[] BoldedDates { get; set; } = null;

        /// <summary>
        /// By default MaxDate and MinDate span 1753/01/01 to 9998/12/31, and SelectionStart and
        /// TodayDate start at the same lower bound.
        /// </summary>
        [DefaultValue(typeof (DateTime), "9998/12/31")]
        public DateTime MaxDate { get; set; } = new DateTime(9998, 12, 31);

        [DefaultValue(7)]
        public int MaxSelectionCount { get; set; } = 7;

        [DefaultValue(typeof (DateTime), "1753/01/01")]
        public DateTime MinDate { get; set; } = new DateTime(1753, 1, 1);

        [DefaultValue(null)]
        public DateTime[] MonthlyBoldedDates { get; set; } = null;

        [DefaultValue(typeof (DateTime), "1753/01/01")]
        public DateTime SelectionStart { get; set; } = new DateTime(1753, 1, 1);

        [DefaultValue(0)]
        public int ScrollChange { get; set; } = 0;

        [DefaultValue(false)]
        public bool ShowWeekNumbers { get; set; } = false;

        [DefaultValue(true)]
        public bool ShowToday { get; set; } = true;

        [DefaultValue(true)]
        public bool ShowTodayCircle { get; set; } = true;

        [DefaultValue(Day.Default)]
        [JsonConverter(typeof (StringEnumConverter))]
        public Day FirstDayOfWeek { get; set; } = Day.Default;

        [DefaultValue(typeof (DateTime), "1753/01/01")]
        public DateTime TodayDate { get; set; } = new DateTime(1753, 1, 1);

        /// <summary>
        /// Size(1, 1) is one column by one row of months, so one month is shown by default.
        /// </summary>
        [DefaultValue(typeof (Size), "1, 1")]
        public Size CalendarDimensions { get; set; } = new Size(1, 1);

        [DefaultValue(false)]
        public bool RightToLeftLayout { get; set; } = false;
    }
}
