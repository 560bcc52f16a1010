/*
 * Validates, parses, formats and shifts dates held as slash-separated strings in day/month/year or
 * year/month/day order, and times how long something took. Overloads without an order argument
 * pass the private static default order to the overloads that take one. The add and get helpers
 * first check the text with isDate, then build a DateTime with toDate, shift or split it, and
 * format the result back with toString. Start stores one static time shared by every caller, which
 * End later measures against with TimeGap, so Start must run first. Parse errors in toDate are
 * shown in a Windows Forms message box rather than thrown.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace Norvovan.Framework.Utils
{
	/// <summary>
	/// Summary description for Date.
	/// </summary>
	public class Date
	{
		public Date()
		{
		}
		/// <summary>
		/// Default order for every single-argument overload; nothing in this class assigns it
		/// again, so those wrappers always take the day/month/year branch.
		/// </summary>
		private static LISDateType DateFormat = LISDateType.LISDateDMY;
		public static bool isDate(string Date)
		{
			return isDate(Date, DateFormat);
		}
		/// <summary>
		/// Accepts 5 to 10 characters after trimming, made only of digits and slashes, with a year
		/// from 1901 up to the current year, so future years are rejected.
		/// </summary>
		public static bool isDate(string Date, LISDateType DateType) 
		{
			Date = Date.Trim();
			if (Date.Length < 5) return false;
			if (Date.Length > 10)
			{
				// Longer text is cut to its first 10 characters, so "25/12/2023 10:30" is checked
				// as "25/12/2023" and any time part is ignored.
				Date = Date.Substring(0,10);

			}
			foreach (char k in Date.ToCharArray())
			{
				if (!char.IsNumber(k) && k != '/') return false;
			}

			string[] DateParts = Date.Split(new char[]{'/'});
			// Exactly two slashes are required; "2023/12" or "1/2/3/4" fail here.
			if (DateParts.Length != 3) return false;
			int Day, Month, Year;
			Day = Month = Year = 0;
			if (DateType == LISDateType.LISDateDMY)
			{
				Day = Convert.ToInt(DateParts[0]);
				Month = Convert.ToInt(DateParts[1]);
				Year = Convert.ToInt(DateParts[2]);
			}
			else if (DateType == LISDateType.LISDateYMD)
			{
				Day = Convert.ToInt(DateParts[2]);
				Month = Convert.ToInt(DateParts[1]);
				Year = Convert.ToInt(DateParts[0]);
			}	
			else if (DateType == LISDateType.LISLongDateDMY)
			{
				Day = Convert.ToInt(DateParts[0]);
				Month = Convert.ToInt(DateParts[1]);
				try 
				{
					// For the long form the third part is split on a space and only the text
					// before the first space is read as the year.
					DateParts = DateParts[2].Split(new char[]{' '});
				
					Year = Convert.ToInt(DateParts[0]);
				}
				catch 
				{
					return false;
				}

			}
			// The day limit of 31 is only a coarse filter; the exact day count for the month is
			// checked by the DateTime constructor below.
			if (Day > 0 && Day <= 31 && Month > 0 && Month <= 12 && Year > 1900  && Year <= DateTime.Now.Year)
			{
				try 
				{
					// The constructor throws for impossible dates such as 31/04/2020 or
					// 29/02/2021, which the empty catch turns into false.
					DateTime mDateTime = new DateTime(Year, Month, Day);
					return true;
				}
				catch 
				{
				}
				return false;
			}
			else
				return false;
        }
        /// <summary>
        /// Chuyển string thành datetime
        /// </summary>
        public static DateTime toLongDate(string Date)
        {
            // DateTime.MinValue is the failure result for any text that is not exactly "dd/MM/yyyy
            // HH:mm", 16 characters after trimming; for example "05/03/2021 14:07" gives 5 March
            // 2021 14:07:00, with seconds always zero.
            DateTime d = DateTime.MinValue;
            Date = Date.Trim();
            if (Date.Length != 16 )return d;
            string[] parts = Date.Split(new char[]{' '});
            if (parts.Length != 2) return d;
            string datepart = parts[0];
            string hourpart = parts[1];
            parts = datepart.Split(new char[]{'/'});
            if (parts.Length != 3) return d;
            int day = 0;
            int month = 0;
            int year = 0;
            day = Convert.ToInt(parts[0]);
            month = Convert.ToInt(parts[1]);
            year = Convert.ToInt(parts[2]);

            parts = hourpart.Split(new char[]{':'});
            if (parts.Length != 2) return d;
            int hour = 0;
            int minute = 0;
            hour = Convert.ToInt(parts[0]);
            minute = Convert.ToInt(parts[1]);
            // Out-of-range numbers, such as month 13, make this constructor throw, and nothing
            // here catches it, so the exception reaches the caller.
            d = new DateTime(year,month,day,hour,minute,0);
            return d;
        }
		public static DateTime toDateByServer(string Date)
		{
			try 
			{
				// Parses with the current culture's rules; any failure yields the current time
				// instead of an error.
				return DateTime.Parse(Date);
			}
			catch (Exception E)
			{
				return DateTime.Now;
			}
		}

		public static DateTime toDate(string Date)
		{
			return toDate(Date, DateFormat);
		}
		public static DateTime toDate(string Date, LISDateType DateType)
		{
			// The default DateTime, 1 January 0001, is the result when validation fails or parsing
			// throws.
			DateTime mdate = new DateTime();
			try 
			{
				Date = Date.Trim();
				// The long form skips isDate, because its time part would not pass isDate's
				// digit-and-slash check as a whole.
				if (DateType!=LISDateType.LISLongDateDMY)
				{
				if (!isDate(Date, DateType))
				{

					return mdate;
				}
				}
				DateTimeFormatInfo mfi = new DateTimeFormatInfo();
				if (DateType == LISDateType.LISDateYMD) 
				{
					mfi.ShortDatePattern =  "yyyy/MM/dd";
					
				}
				else if (DateType == LISDateType.LISDateDMY)
				{
					mfi.ShortDatePattern = "dd/MM/yyyy";
				}
				else if (DateType == LISDateType.LISLongDateDMY)
				{
					mfi.ShortDatePattern = "dd/MM/yyyy";
					mfi.LongDatePattern = "dd/MM/yyyy HH:mm:ss";
				}
				// The System prefix picks the framework Convert, since the bare name Convert in
				// this namespace refers to a class with a ToInt method.
				mdate = System.Convert.ToDateTime(Date, mfi);
			}
			catch (Exception E)
			{
				// After the message box the method still returns normally, with mdate still at its
				// default value.
				MessageBox.Show(E.Message, "Thông báo lỗi");
			}
			return mdate;

		}
		public static string toString(DateTime Date)
		{
			return toString(Date,DateFormat);
		}
        public static string toStringByServer(string mDate)
        {

            try
            {
                return Date.toString(DateTime.Parse(mDate), DateFormat);
            }
            catch
            {
                return "";
            }
        }
		/// <summary>
		/// Day and month are padded to two digits, but in the long form hour, minute and second are
		/// not, so 5 March 2021 09:05:07 becomes "05/03/2021 9:5:7". Any other order returns an
		/// empty string.
		/// </summary>
		public static string toString(DateTime Date, LISDateType DateType)
		{
			int Day = Date.Day;
			int Month = Date.Month;
			int Year = Date.Year;
			int Hour = Date.Hour;
			int Minute = Date.Minute;
			int Second = Date.Second;
			string svDay = "";
			string svMonth = "";
			// The day and month are padded to two digits.
			if (Day<10) svDay = "0" + Day.ToString();
				else svDay = Day.ToString();
			if (Month<10) svMonth = "0" + Month.ToString();
				else svMonth = Month.ToString();
			if (DateType == LISDateType.LISDateYMD)
			{
				return Year.ToString() + "/" + svMonth + "/" + svDay;
			}
			else if (DateType == LISDateType.LISDateDMY)
			{
				return svDay + "/" + svMonth + "/" + Year.ToString();
			}
			else if (DateType == LISDateType.LISLongDateDMY)
			{
				return svDay + "/" + svMonth + "/" + Year.ToString() + " " + Hour.ToString()  + ":" + Minute.ToString() + ":" + Second.ToString();

			}
			
			return "";
		}
		public static string toString(DateTime Date, LISDateType DateType, bool isClearDay)
		{	
			int Day = Date.Day;
			// With isClearDay set, the day is forced to 1, so 17/08/2024 formats as "01/08/2024".
			if (isClearDay) Day = 1;
			int Month = Date.Month;
			int Year = Date.Year;
			int Hour = Date.Hour;
			int Minute = Date.Minute;
			int Second = Date.Second;
			string svDay = "";
			string svMonth = "";
			if (Day<10) svDay = "0" + Day.ToString();
			else svDay = Day.ToString();
			if (Month<10) svMonth = "0" + Month.ToString();
			else svMonth = Month.ToString();
			if (DateType == LISDateType.LISDateYMD)
			{
				return Year.ToString() + "/" + svMonth + "/" + svDay;
			}
			else if (DateType == LISDateType.LISDateDMY)
			{
				return svDay + "/" + svMonth + "/" + Year.ToString();
			}
			else if (DateType == LISDateType.LISLongDateDMY)
			{
				return svDay + "/" + svMonth + "/" + Year.ToString() + " " + Hour.ToString()  + ":" + Minute.ToString() + ":" + Second.ToString();

			}
			
			return "";
		}
		/// <summary>
		/// Day and month come out as two digits and the year as at least four, all joined by the
		/// given separator; 5 March 2021 with '-' gives "05-03-2021".
		/// </summary>
		public static string toString(DateTime input, char dateSeperator)
		{
			// The day and month are padded to two digits.
			string day =input.Day > 9 ? input.Day.ToString() : input.Day.ToString("D2");
		    string month = input.Month > 9 ? input.Month.ToString() : input.Month.ToString("D2");

			string year = input.Year.ToString("D4");

            return string.Format("{0}{1}{2}{1}{3}", day, dateSeperator, month, year);
		}

		public static string TimeGap(DateTime dtStart, DateTime dtFinish)
		{
			// The hour difference, whole days between the two dates included. For example,
			// 31/01 23:00 to 01/02 01:00 gives 1*24 + (1-23) hours.
			double FinishHours = dtFinish.Hour - dtStart.Hour + (dtFinish.Date - dtStart.Date).Days*24;
			double FinishMinutes = dtFinish.Minute - dtStart.Minute;
			double FinishSecond = dtFinish.Second - dtStart.Second;
			double FinishMillisecond = dtFinish.Millisecond - dtStart.Millisecond;
			// The separate differences are combined into one signed seconds total before being
			// split again, so a negative minute difference is carried correctly.
			double TotalSeconds = FinishMillisecond / 1000 + FinishSecond + FinishMinutes * 60 + FinishHours * 60 * 60;

			// For a total of 90.5 seconds this gives 0 hours, then 1 minute, then 30.5 seconds
			// rounded to two decimals.
			FinishHours = System.Math.Floor(TotalSeconds / 3600);
			FinishMinutes = System.Math.Floor( (TotalSeconds - FinishHours * 3600) / 60);
			FinishSecond = System.Math.Round(TotalSeconds - FinishHours * 3600 - FinishMinutes * 60, 2);
			string Result;
			// Leading units that are zero are dropped, so 90.5 seconds reads "1 phút 30.5 giây"
			// and 5 seconds reads "5 giây".
			if (FinishHours >= 1) Result = FinishHours.ToString() + " giờ " + FinishMinutes.ToString() + " phút " + FinishSecond.ToString() + " giây";
			else 
				if (FinishMinutes >= 1) Result = FinishMinutes.ToString() + " phút " + FinishSecond.ToString() + " giây";
				else Result = FinishSecond.ToString() + " giây";
			return Result;
		}

		public static string getCurrentDate()
		{
			DateTime Date = DateTime.Now;
			return toString(Date, DateFormat);
		}
		public static string getMonthDate()
		{
			DateTime Date = DateTime.Now;
			// Formats today with its day replaced by 1, giving the first day of the current month.
			return toString(Date, DateFormat, true);
		}

		public static string getYear(string Date)
		{
			if (DateFormat == LISDateType.LISDateDMY) return getYear(Date, LISDateType.LISDateDMY);
			else if (DateFormat == LISDateType.LISDateYMD) return getYear(Date, LISDateType.LISDateYMD);
			else return null;
		}
		public static string getYear(string Date, LISDateType DateType)
		{
			if (DateType == LISDateType.LISDateDMY)
			{
				// For day/month/year text the year is the third piece after splitting on slashes
				// and spaces.
				if (isDate(Date, LISDateType.LISDateDMY))  return Date.Trim().Split('/', ' ')[2];
			}
			if (DateType == LISDateType.LISDateYMD)
			{
				// For year/month/day text the year is taken as the first four characters, for
				// example "2021/03/05" gives "2021".
				if (isDate(Date, LISDateType.LISDateYMD))  return Date.Substring(0,4); 
			}
			return null;
		}

		public static string getMonth(string Date)
		{
			if (DateFormat == LISDateType.LISDateDMY) return getMonth(Date, LISDateType.LISDateDMY);
			else if (DateFormat == LISDateType.LISDateYMD) return getMonth(Date, LISDateType.LISDateYMD);
			else return null;
		}
		public static string getMonth(string Date, LISDateType DateType)
		{
			if (DateType == LISDateType.LISDateDMY)
			{
				if (isDate(Date, LISDateType.LISDateDMY))  return Date.Trim().Split('/', ' ')[1];
			}
			if (DateType == LISDateType.LISDateYMD)
			{
				if (isDate(Date, LISDateType.LISDateYMD))  return Date.Trim().Split('/', ' ')[1];
			}
			return null;
		}

		public static string getDay(string Date)
		{
			if (DateFormat == LISDateType.LISDateDMY) return getDay(Date, LISDateType.LISDateDMY);
			else if (DateFormat == LISDateType.LISDateYMD) return getDay(Date, LISDateType.LISDateYMD);
			else return null;
		}
		public static string getDay(string Date, LISDateType DateType)
		{
			if (DateType == LISDateType.LISDateDMY)
			{
				if (isDate(Date, LISDateType.LISDateDMY))  return Date.Trim().Split('/', ' ')[0];
			}
			if (DateType == LISDateType.LISDateYMD)
			{
				if (isDate(Date, LISDateType.LISDateYMD))  return Date.Trim().Split('/', ' ')[2];
			}
			return null;
		}

		public static string addYear(string Date, int Value)
		{
			if (DateFormat == LISDateType.LISDateDMY) return addYear(Date, Value, LISDateType.LISDateDMY);
			else if (DateFormat == LISDateType.LISDateYMD) return addYear(Date, Value, LISDateType.LISDateYMD);
			else return null;
		}
		/// <summary>
		/// Returns null when the text fails isDate; otherwise the date is parsed, shifted and
		/// formatted in the same order it was given.
		/// </summary>
		public static string addYear(string Date, int Value, LISDateType DateType)
		{
			Date = Date.Trim();
			if (!isDate(Date, DateType))
			{
				return null;
			}
			else if (DateType == LISDateType.LISDateDMY)
			{
				DateTime mDate = toDate(Date, LISDateType.LISDateDMY);
				// AddYears keeps the day valid, so 29/02/2020 plus one year gives 28/02/2021; the
				// result may also be a future year that isDate itself would reject.
				mDate = mDate.AddYears(Value);
				return toString(mDate, LISDateType.LISDateDMY);
			}
			else if (DateType == LISDateType.LISDateYMD)
			{
				DateTime mDate = toDate(Date, LISDateType.LISDateYMD);
				mDate = mDate.AddYears(Value);
				return toString(mDate, LISDateType.LISDateYMD);
			}
			return null;
		}

		public static string addMonth(string Date, int Value)
		{
			if (DateFormat == LISDateType.LISDateDMY) return addMonth(Date, Value, LISDateType.LISDateDMY);
			else if (DateFormat == LISDateType.LISDateYMD) return addMonth(Date, Value, LISDateType.LISDateYMD);
			else return null;
		}
		public static string addMonth(string Date, int Value, LISDateType DateType)
		{
			Date = Date.Trim();
			if (!isDate(Date, DateType))
			{
				return null;
			}
			else if (DateType == LISDateType.LISDateDMY)
			{
				DateTime mDate = toDate(Date, LISDateType.LISDateDMY);
				// AddMonths clamps to the last day of the target month, so 31/01/2021 plus one
				// month gives 28/02/2021.
				mDate = mDate.AddMonths(Value);
				return toString(mDate, LISDateType.LISDateDMY);
			}
			else if (DateType == LISDateType.LISDateYMD)
			{
				DateTime mDate = toDate(Date, LISDateType.LISDateYMD);
				mDate = mDate.AddMonths(Value);
				return toString(mDate, LISDateType.LISDateYMD);
			}
			return null;
		}

		public static string addDay(string Date, int Value)
		{
			if (DateFormat == LISDateType.LISDateDMY) return addDay(Date, Value, LISDateType.LISDateDMY);
			else if (DateFormat == LISDateType.LISDateYMD) return addDay(Date, Value, LISDateType.LISDateYMD);
			else return null;
		}
		public static string addDay(string Date, int Value, LISDateType DateType)
		{
			Date = Date.Trim();
			if (!isDate(Date, DateType))
			{
				return null;
			}
			else if (DateType == LISDateType.LISDateDMY)
			{
				DateTime mDate = toDate(Date, LISDateType.LISDateDMY);
				// A negative Value moves the date back, for example 01/03/2021 minus one day gives
				// 28/02/2021.
				mDate = mDate.AddDays(Value);
				return toString(mDate, LISDateType.LISDateDMY);
			}
			else if (DateType == LISDateType.LISDateYMD)
			{
				DateTime mDate = toDate(Date, LISDateType.LISDateYMD);
				mDate = mDate.AddDays(Value);
				return toString(mDate, LISDateType.LISDateYMD);
			}
			return null;
		}

		public static string DMYtoYMD(string Date)
		{
			if (isDate(Date, LISDateType.LISDateDMY))
			{
				Date = Date.Trim();
				string[] Dates = Date.Split(new char[]{'/'});

				// The three text pieces are only reordered, not padded, so "5/3/2021" becomes
				// "2021/3/5".
				return Dates[2] + "/" + Dates[1] + "/" + Dates[0];
			}
			return null;
		}



		/// <summary>
		/// One value shared by all callers; a second Start overwrites the first, and before any
		/// Start it holds DateTime.MinValue, so End would report a huge gap.
		/// </summary>
		private static DateTime StartTime
		{ get; set; }
		public static void Start()
		{
			StartTime = DateTime.Now;
		}
		public static string End()
		{
			return TimeGap(StartTime, DateTime.Now);
		}


	}
}
