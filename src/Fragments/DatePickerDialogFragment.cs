/*
 * A support-library dialog fragment that shows Android's DatePickerDialog for a given date and
 * passes the choice to a supplied listener. Before the dialog is built, it forces British locale
 * settings for both Java and .NET.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Java.Util;
using System.Globalization;

namespace lite.iscoutfmm2017.dalleno.Fragments
{
    public class DatePickerDialogFragment : Android.Support.V4.App.DialogFragment
    {
        private readonly Context _context;
        private DateTime _date;
        private readonly DatePickerDialog.IOnDateSetListener _listener;

        /// <summary>
        /// The system makes the fragment again through this one when it restores it, without the
        /// context, date or listener.
        /// </summary>
        public DatePickerDialogFragment()
        {
        }

        public DatePickerDialogFragment(Context context, DateTime date, DatePickerDialog.IOnDateSetListener listener)
        {
            _context = context;
            _date = date;
            _listener = listener;

            // These are app-wide defaults, not settings of this dialog, so every later
            // locale-dependent formatting on either side is affected.
            Locale.Default = new Locale("en", "GB");
            CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            // Set again here because a restored fragment is created without running the
            // constructor above.
            Locale.Default = new Java.Util.Locale("en", "GB");
            CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");
            // DatePickerDialog months count from 0 and DateTime months from 1, so 15 March passes
            // month 2. After a restore the hosting Activity replaces the null context, _date is
            // DateTime.MinValue (1 January, year 1), and no listener is attached.
            return new DatePickerDialog(_context ?? Activity, _listener, _date.Year, _date.Month - 1, _date.Day);
        }
    }
}
