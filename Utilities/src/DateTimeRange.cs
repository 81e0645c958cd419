/*
 * Turns a preset DateRange into an inclusive span of local times, measured from DateTime.Today.
 * The DateRange constructor stores the preset and at once calls SetRanges, which fills LowerRange
 * and UpperRange; the parameterless constructor leaves both at DateTime.MinValue for callers to
 * set through the properties. Bounds are fixed when the object is built and do not move if it is
 * read on a later day. Weeks run Monday to Sunday, and no upper bound is left past the end of
 * today.
 */
using System;

namespace Utilities
{
    public class DateTimeRange
    {
        /// <summary>
        /// Read only by SetRanges; setting the properties afterwards neither changes it nor
        /// recomputes anything.
        /// </summary>
        private DateRange _dateRange;

        private DateTime _lowerRange;

        public DateTime LowerRange
        {
            get { return _lowerRange; }
            set { _lowerRange = value; }
        }

        private DateTime _upperRange;

        public DateTime UpperRange
        {
            get { return _upperRange; }
            set { _upperRange = value; }
        }
    

        public DateTimeRange()
        { 
        }

        /// <summary>
        /// CustomRange has no case in SetRanges, so it leaves both bounds at DateTime.MinValue; the
        /// final cap does not touch them because that date is not after today.
        /// </summary>
        public DateTimeRange(DateRange dateRange )
        {
              _dateRange = dateRange;
             SetRanges();
        }


        private void SetRanges()
        {

            switch (_dateRange)
            {
                case DateRange.Today:
                    _lowerRange = DateTime.Today;
                    _upperRange = DateTime.Today;
                    // Adding 23:59:59.999 to midnight makes the upper bound reach the last
                    // millisecond of that day, so any time within the day falls inside the bounds.
                    _upperRange = _upperRange.Add(new TimeSpan(0, 23, 59, 59, 999));
                    break;
                case DateRange.Yesterday:
                    _lowerRange = DateTime.Today.Subtract(new TimeSpan(1, 0, 0, 0));
                    _upperRange = DateTime.Today.Subtract(new TimeSpan(1, 0, 0, 0));
                    _upperRange = _upperRange.Add(new TimeSpan(0, 23, 59, 59, 999));
                    break;

                case DateRange.DayBeforeYesterday:
                    _lowerRange = DateTime.Today.Subtract(new TimeSpan(2, 0, 0, 0));
                    _upperRange = DateTime.Today.Subtract(new TimeSpan(2, 0, 0, 0));
                    _upperRange = _upperRange.Add(new TimeSpan(0, 23, 59, 59, 999));
                    break;

                // The lower bound is the Monday of the current week: the days subtracted are how
                // far today is past Monday, 0 on Monday up to 6 on Sunday. The upper bound is that
                // Monday plus 6 days 23:59:59.999, the end of Sunday. On a Wednesday, Monday is
                // two days back and Sunday's end is four days ahead, so the cap below pulls it
                // back to the end of Wednesday.
                case DateRange.ThisWeek:
                switch(DateTime.Today.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        _lowerRange = DateTime.Today;
                        _upperRange = _lowerRange.Add(new TimeSpan(6,23,59,59,999));
                        break;

                    case DayOfWeek.Tuesday:
                        _lowerRange = DateTime.Today.Subtract(new TimeSpan(1, 0, 0, 0));
                         _upperRange = _lowerRange.Add(new TimeSpan(6, 23, 59, 59, 999));
                        
                        break;

                    case DayOfWeek.Wednesday:
                        _lowerRange = DateTime.Today.Subtract(new TimeSpan(2, 0, 0, 0));
                        _upperRange = _lowerRange.Add(new TimeSpan(6, 23, 59, 59, 999));
                        break;

                    case DayOfWeek.Thursday:
                        _lowerRange = DateTime.Today.Subtract(new TimeSpan(3, 0, 0, 0));
                        _upperRange = _lowerRange.Add(new TimeSpan(6, 23, 59, 59, 999));
                        break;

                    case DayOfWeek.Friday:
                        _lowerRange = DateTime.Today.Subtract(new TimeSpan(4, 0, 0, 0));
                        _upperRange = _lowerRange.Add(new TimeSpan(6, 23, 59, 59, 999));
                        break;

                    case DayOfWeek.Saturday:

                        _lowerRange = DateTime.Today.Subtract(new TimeSpan(5, 0, 0, 0));
                        _upperRange = _lowerRange.Add(new TimeSpan(6, 23, 59, 59, 999));
                        break;

                    case DayOfWeek.Sunday:
                        _lowerRange = DateTime.Today.Subtract(new TimeSpan(6, 0, 0, 0));
                         _upperRange = _lowerRange.Add(new TimeSpan(6, 23, 59, 59, 999));
                        break;

                }
                break;
                // Each offset is the ThisWeek offset plus 7, giving Monday to Sunday of the
                // previous week; on a Thursday the lower bound is 10 days back and the upper bound
                // ends 4 days back, so the cap never applies.
                case DateRange.LastWeek:
                    switch (DateTime.Today.DayOfWeek)
                    {
                        case DayOfWeek.Monday:
                            _lowerRange = DateTime.Today.Subtract(new TimeSpan(7, 0, 0, 0));
                            _upperRange = _lowerRange.Add(new TimeSpan(6, 23, 59, 59, 999));
                            break;

                        case DayOfWeek.Tuesday:
                            _lowerRange = DateTime.Today.Subtract(new TimeSpan(8, 0, 0, 0));
                            _upperRange = _lowerRange.Add(new TimeSpan(6, 23, 59, 59, 999));
                            break;

                        case DayOfWeek.Wednesday:
                            _lowerRange = DateTime.Today.Subtract(new TimeSpan(9, 0, 0, 0));
                            _upperRange = _lowerRange.Add(new TimeSpan(6, 23, 59, 59, 999));
                            break;

                        case DayOfWeek.Thursday:
                            _lowerRange = DateTime.Today.Subtract(new TimeSpan(10, 0, 0, 0));
                            _upperRange = _lowerRange.Add(new TimeSpan(6, 23, 59, 59, 999));
                            break;

                        case DayOfWeek.Friday:
                            _lowerRange = DateTime.Today.Subtract(new TimeSpan(11, 0, 0, 0));
                            _upperRange = _lowerRange.Add(new TimeSpan(6, 23, 59, 59, 999));
                            break;

                        case DayOfWeek.Saturday:

                            _lowerRange = DateTime.Today.Subtract(new TimeSpan(12, 0, 0, 0));
                            _upperRange = _lowerRange.Add(new TimeSpan(6, 23, 59, 59, 999));
                            break;

                        case DayOfWeek.Sunday:
                            _lowerRange = DateTime.Today.Subtract(new TimeSpan(13, 0, 0, 0));
                            _upperRange = _lowerRange.Add(new TimeSpan(6, 23, 59, 59, 999));
                            break;


                    }
                    break;

                case DateRange.ThisMonth:
                     // AddDays(1 - Day) steps back to the 1st: on the 17th it adds -16. One month
                     // later minus a millisecond is 23:59:59.999 on the month's last day, which
                     // the cap then limits to the end of today.
                     _lowerRange = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                    _upperRange = _lowerRange.AddMonths(1).AddMilliseconds(-1);   
                    break;
            }

           // correct the upper limit of the range if it exceeds today
            // Week and month presets reach into the future, so the end is capped at the end of
            // today; ranges never extend past today.
            if(_upperRange.Date.CompareTo(DateTime.Today.Date) > 0)
            _upperRange = DateTime.Today.Date.Add(new TimeSpan(0, 23, 59, 59, 999));
        }
      }
}
