/*
 * Drives three of the program's modal pickers through Form1's click handlers. UI.Answer starts the
 * handler and fills the box from a timer tick while the handler waits on it. The picker's own
 * apply or OK button writes the result back and ends the modal call. Values captured inside an
 * answer are asserted only after Answer returns.
 */
using System.Windows.Forms;
using Xunit;

namespace SyroLor.Tests
{
    public class DialogTests
    {
        // A date box opens DatePickerShamsi; the day list shortens to the month; the choice comes back as yyyy/MM/dd.
        [Fact]
        public void Date_box_returns_the_picked_Jalali_date()
        {
            var form = UI.ShowMain();
            int daysInEsfand = 0;
            UI.Answer<DatePickerShamsi>(() => UI.Click(form, "textBoxStartDate_Click"), picker =>
            {
                // The year is set before the month so that the day count read next reflects both.
                UI.Get<ListBox>(picker, "listBoxYear").SelectedIndex = 0;   // 1404, a common year
                UI.Get<ListBox>(picker, "listBoxMonth").SelectedIndex = 11; // Esfand
                daysInEsfand = UI.Get<ListBox>(picker, "listBoxDay").Items.Count;
                // Index 4 is the fifth day, hence 05 in the result.
                UI.Get<ListBox>(picker, "listBoxDay").SelectedIndex = 4;
                UI.Click(picker, "btnApplyFilter_Click");
            });
            Assert.Equal(29, daysInEsfand);
            Assert.Equal("1404/12/05", UI.Get<TextBox>(form, "textBoxStartDate").Text);
            form.Close();
        }

        // TimePicker (the filters' time boxes): opens on the box's time, returns HH:mm:ss, clears to empty, refuses a partial time.
        [Fact]
        public void Time_box_returns_the_picked_time_and_clears()
        {
            var form = UI.ShowMain();
            var box = UI.Get<TextBox>(form, "textBoxDataFilterStartTime");
            // Preset so the picker opens on it with minute 30 and second 00, which the apply
            // keeps.
            box.Text = "08:30:00";
            string opened = null;
            UI.Answer<TimePicker>(() => UI.Click(form, "textBoxDataFilterStartTime_Click"), picker =>
            {
                opened = (string)UI.Get<ListBox>(picker, "listBoxMinute").SelectedItem;
                // Only the hour changes; the expected 14:30:00 shows that index 14 is hour 14.
                UI.Get<ListBox>(picker, "listBoxHour").SelectedIndex = 14;
                UI.Click(picker, "btnApplyFilter_Click");
            });
            Assert.Equal("30", opened);
            Assert.Equal("14:30:00", box.Text);

            string refused = null;
            UI.Answer<TimePicker>(() => UI.Click(form, "textBoxDataFilterStartTime_Click"), picker =>
            {
                // A time with no second is partial. UI.Message closes the refusal box it shows
                // while the picker stays open.
                UI.Get<ListBox>(picker, "listBoxSecond").ClearSelected();
                refused = UI.Message(() => UI.Click(picker, "btnApplyFilter_Click"));
                // Clearing all three lists makes the next apply accept and write an empty box.
                UI.Click(picker, "btnClear_Click");
                UI.Click(picker, "btnApplyFilter_Click");
            });
            Assert.Equal("لطفا زمان را کامل انتخاب کنید یا کامل پاک کنید", refused);
            Assert.Equal("", box.Text);
            form.Close();
        }

        // Settings → averaging length sets Form1.averageValue; zero is not taken.
        [Fact]
        public void Averaging_length_dialog_sets_the_group_length()
        {
            var form = UI.ShowMain();
            UI.Answer<SetAverageValue>(() => UI.Click(form, "averageValueToolStripMenuItem_Click"), dialog =>
            {
                var number = UI.Get<NumericUpDown>(dialog, "numericAverage");
                Assert.Equal(Form1.FIXED_AVERAGE_VALUE, (int)number.Value);
                // NumericUpDown throws when a value falls below its Minimum, so zero lies under
                // the dialog's minimum.
                Assert.Throws<System.ArgumentOutOfRangeException>(() => number.Value = 0);
                number.Value = 24;
                UI.Click(dialog, "btnOK_Click");
            });
            Assert.Equal(24, Form1.averageValue);
            // averageValue is static and is read by other tests, so it is put back.
            Form1.averageValue = Form1.FIXED_AVERAGE_VALUE;
            form.Close();
        }
    }
}
