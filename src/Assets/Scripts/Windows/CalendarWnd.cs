/*
 * Shows a month grid of 42 day labels, lets the player page between months, and reports the
 * clicked day through a callback when the window closes. iMonth, always the first day of the shown
 * month, drives the grid, while monthCounter and yearCounter separately drive the header text when
 * paging. Each redraw clears every label, then CreateCalendar fills them from the weekday column
 * of the first day. Clicking a numbered label records the date, marks it and closes, and OnClose
 * hands SelectedTime to the callback.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Windows
{
    class CalendarWnd:Window<CalendarWnd>
    {
        public class UiClass : AUiClass
        {
            [NGuiPathAttrib("Labels/l1/s")] public GameObject SelectImg;

            /// <summary>
            /// Binds labels l1 to l42, six rows of seven, each routing its click to OnSelectDay.
            /// </summary>
            [NGuiPathAttrib("Labels/l{0}", MutiFormatStart = 1, MutiFormatEnd = 42, ElementType = NGuiPathAttrib.EnumElementType.EventElementOnClick, EventCallBack = "OnSelectDay")]
            public UILabel[] DayLabels;

            [NGuiPathAttrib("Bg/BtnLeft", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickLeft")]
            public GameObject BtnLeft;

            [NGuiPathAttrib("Bg/BtnRight", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickRight")]
            public GameObject BtnRight;

            [NGuiPathAttrib("Bg/LbMonth")] public UILabel HeaderLabel;
        }

        public delegate void SelectDay(DateTime d);

        private int monthCounter = DateTime.Now.Month - 1;//zero-based month shown in the header
        private int yearCounter = 0; //number of years to jump + or -
        /// <summary>
        /// Cursor that CreateCalendar walks day by day, ending on the first day of the following
        /// month.
        /// </summary>
        private DateTime curDisplay;


        /// <summary>
        /// Built with day 1 and only moved by whole months, so it stays on the first of the month.
        /// </summary>
        private DateTime iMonth;
        private SelectDay Callback;

        public override string PrefabName
        {
            get { return "CalendarWnd"; }
        }

        public void Open(SelectDay d)
        {
            Callback = d;
            Open();
        }

        private DateTime SelectedTime;
        /// <summary>
        /// Runs on every close, OnClickClose included, so the callback gets the last picked date,
        /// or a default DateTime if nothing was picked yet.
        /// </summary>
        protected override void OnClose()
        {
            if (Callback != null)
            {
                Callback(SelectedTime);
            }
        }

        private  UiClass Ui = new UiClass();

        protected override void OnBindUi()
        {
            AUi = new[] { Ui };
        }

        protected override void OnOpen()
        {
            Ui.SelectImg.SetActive(false);
            iMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            monthCounter = DateTime.Now.Month - 1;
            yearCounter = 0;
            ClearLabels();
            CreateMonths(DateTime.Now.Year);
            CreateCalendar(iMonth); 
        }

        public void OnClickLeft(GameObject go)
        {
            PreviousMonth();
        }

        public void OnClickRight(GameObject go)
        {
            NextMonth();
        }

        public void OnClickClose(GameObject go)
        {
            Close();
        }


        //This Method creates the title of the calendar
        private void CreateMonths(int year)
        {
            MakeHeaderLabel(DateTime.Now);
        }

        //This method writes the year and month into the header label
        private void MakeHeaderLabel(DateTime d)
        {
            // Writes the four-digit year, 年, the month without a leading zero, then 月.
            Ui.HeaderLabel.text = d.ToString("yyyy年M月");
        }

        //This method builds the calendar taking into consideration the cases such as 28,29,30 and 31 days
        //and the starting day of the week depending the year the month is
        private void CreateCalendar(DateTime month)
        {
            Ui.SelectImg.SetActive(false);
            curDisplay = month;
            //Find the first day of the current month, using the DayOfWeek enum to get the starting day	
            int monthStartDate = GetDays(curDisplay.DayOfWeek);
            int i = 0;
            if (monthStartDate > 0)
            {
                // GetDays always returns 1 to 7, so this branch always runs and day 1 lands in
                // column 0 to 6, Sunday first; a month starting on Wednesday gives 4, so day 1
                // goes to label index 3.
                i = monthStartDate - 1;
            }
            else
            {
                i = monthStartDate;
            }
            //Starting at Start Date, loop through numeric values, assigning each one the corresponding child label

            while (curDisplay.Month == month.Month)
            {
                // Fills consecutive labels until AddDays crosses into the next month; the largest
                // index reached is 6 + 30 = 36, within the 42 labels.
                Ui.DayLabels[i].text = curDisplay.Day.ToString();

                //Increment the starting date to compute next day numeric assignment
                curDisplay = curDisplay.AddDays(1);
                i++;
            }
        }

        //this method returns the days numeric values
        private int GetDays(DayOfWeek day)
        {
            if (day == DayOfWeek.Sunday)
                return 1;
            if (day == DayOfWeek.Monday)
                return 2;
            if (day == DayOfWeek.Tuesday)
                return 3;
            if (day == DayOfWeek.Wednesday)
                return 4;
            if (day == DayOfWeek.Thursday)
                return 5;
            if (day == DayOfWeek.Friday)
                return 6;
            if (day == DayOfWeek.Saturday)
                return 7;
            throw new System.Exception("Unexpected DayOfWeek: " + day);
        }

        //This method resets the calendar with the months and year starting get the next months
        public void NextMonth()
        {
            monthCounter++;
            // Wraps December to January: monthCounter 11 becomes 0 and yearCounter rises by one,
            // so the header shows the current year plus one, month 1.
            if (monthCounter > 11)
            {
                monthCounter = 0;
                yearCounter++;
            }
            Ui.HeaderLabel.text = string.Format("{0}年{1}月", DateTime.Now.Year + yearCounter, monthCounter+1); //set the new calendar title  reset
            // Needed because CreateCalendar only writes the new month's cells, which would leave
            // stale numbers elsewhere; blank cells are also ignored by OnSelectDay.
            ClearLabels();//clear the labels of the visual non essentials
            iMonth = iMonth.AddMonths(1);
            CreateCalendar(iMonth);
        }

        // This method sets the calendar with the months and years, which is one month ealier.

        public void PreviousMonth()
        {
            monthCounter--;
            // Mirror of NextMonth: monthCounter 0 wraps to 11 and yearCounter drops by one.
            if (monthCounter < 0)
            {
                monthCounter = 11;
                yearCounter--;
            }
            Ui.HeaderLabel.text = string.Format("{0}年{1}月", DateTime.Now.Year + yearCounter, monthCounter + 1);
            ClearLabels();

            iMonth = iMonth.AddMonths(-1);
            CreateCalendar(iMonth);
        }


        //this method resets the calendar when the user clicks on the previous or next button to choose the next months
        //the calendar is left as its last created state with numeric data
        private void ClearLabels()
        {
            for (int i = 0; i < Ui.DayLabels.Length; i++)
            {
                Ui.DayLabels[i].text = string.Empty;
            }
        }
      
        public void OnSelectDay(GameObject go)
        {

            UILabel label = go.GetComponent<UILabel>();
            // Blank cells outside the month are ignored.
            if (String.IsNullOrEmpty(label.text))
                return;
            // A label reading 15 gives iMonth plus 14 days.
            SelectedTime = iMonth.AddDays(Int32.Parse(label.text) - 1);
            // Moves the selection marker under the clicked label at its local origin before Close
            // fires the callback.
            Ui.SelectImg.transform.parent = go.transform;
            Ui.SelectImg.transform.localPosition = Vector3.zero;
            Ui.SelectImg.SetActive(true);
            Close();
        }
    }
}
