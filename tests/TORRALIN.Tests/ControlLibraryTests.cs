/*
 * Builds the threshold user controls on their own, sets values through their properties or text
 * boxes, and checks formatting by decimal places, handling of bad or out-of-range text, enabling
 * by flag or mask, and the events the controls raise.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace TORRALIN.Tests
{
    public class ControlLibraryTests
    {
        [Fact]
        public void AlarmRowShowsThresholdAndRaisesItsEvents()
        {
            var row = new AlarnThreshold.AlarmThreshold { alarmTitle = "High Cell", alarmDecimal = 1, maxValue = 20 };
            row.alarmThreshold = 12.5f;
            Assert.Equal("12.5", Ui.Find<TextBox>(row, "textBoxThreshold").Text);
            Assert.Equal("High Cell", row.alarmTitle);

            int enableChanged = 0, indiv = 0;
            row.alarmEnableChanged += (s, e) => enableChanged++;
            row.IndividualThreshold += (s, e) => indiv++;
            row.alarmEnable = false;
            row.alarmEnable = true;
            row.alarmEnable = false;
            // Each of the three alarmEnable assignments raises alarmEnableChanged once, and false
            // disables the text box.
            Assert.Equal(3, enableChanged);
            Assert.False(Ui.Find<TextBox>(row, "textBoxThreshold").Enabled);
            Ui.Click(Ui.Find<Button>(row, "btnIndivThreshold"));
            Assert.Equal(1, indiv);
        }

        [Fact]
        public void AlarmRowReplacesOutOfRangeOrBadTextWithMinimum()
        {
            var row = new AlarnThreshold.AlarmThreshold { alarmDecimal = 1, minValue = 2, maxValue = 20 };
            // 25 is above maxValue 20, so AlarmThreshold falls back to minValue 2 instead of
            // clamping to 20; unparsable text does the same.
            Ui.Type(row, "textBoxThreshold", "25");
            Assert.Equal(2f, row.alarmThreshold);
            Ui.Type(row, "textBoxThreshold", "abc");
            Assert.Equal(2f, row.alarmThreshold);
            row.alarmRed = true;
            Assert.True(row.isValueOverflow);
            Ui.Type(row, "textBoxThreshold", "7");
            Assert.False(row.isValueOverflow);

            // While the box has the focus, 15 can be typed digit by digit; on leaving, an out-of-range value becomes the minimum.
            using (var form = new Form())
            {
                form.Controls.Add(row);
                form.Show();
                var box = Ui.Find<TextBox>(row, "textBoxThreshold");
                box.Focus();
                Rig.Pump(100);
                // While the box has the focus, "1", which is below minValue, stays so that 15 can
                // follow; the range check waits for Leave.
                box.Text = "1";
                Assert.Equal("1", box.Text);
                box.Text = "15";
                Ui.Leave(box);
                Assert.Equal(15f, row.alarmThreshold);
                box.Text = "1";
                Ui.Leave(box);
                Assert.Equal(2f, row.alarmThreshold);
            }
        }

        [Fact]
        public void HighLowPairClampsOnLeaveAndRaisesIndividualHigh()
        {
            var pair = new highLowAlarmThreshold.highLowAlarmThreshold { alarmDecimal = 2, minValue = 1, maxValue = 3 };
            pair.highThreshold = 2.5f;
            pair.lowThreshold = 1.5f;
            // alarmDecimal 2 formats 2.5 as "2.50".
            Assert.Equal("2.50", Ui.Find<TextBox>(pair, "textBoxHighThreshold").Text);

            var high = Ui.Find<TextBox>(pair, "textBoxHighThreshold");
            high.Text = "9";
            // Unlike AlarmThreshold, an out-of-range high of 9 clamps to maxValue 3, while
            // unparsable text in the low box becomes minValue 1.
            Ui.Leave(high);
            Assert.Equal(3f, pair.highThreshold);
            var low = Ui.Find<TextBox>(pair, "textBoxLowThreshold");
            low.Text = "x";
            Ui.Leave(low);
            Assert.Equal(1f, pair.lowThreshold);

            int raised = 0;
            pair.IndividualThresholdHigh += (s, e) => raised++;
            Ui.Click(Ui.Find<Button>(pair, "btnHighIndivThreshold"));
            Assert.Equal(1, raised);
        }

        [Fact]
        public void IntertierGroupFollowsMaskAndClampsOnLeave()
        {
            var group = new intertierThresholdEnableLatch.intertierThresholdEnableLatch();
            // Mask 0x03 enables the first intertier box but not the third once the group is
            // enabled.
            group.setupMask = 0x03;
            group.intertierThresholdEnabled = true;
            Assert.True(Ui.Find<TextBox>(group, "textBoxIt1").Enabled);
            Assert.False(Ui.Find<TextBox>(group, "textBoxIt3").Enabled);

            var box = Ui.Find<TextBox>(group, "textBoxIt1");
            box.Text = "70000";
            Ui.Leave(box);
            // On Leave the value is held to 0..65535: 70000 becomes 65535 and -1 becomes 0.
            Assert.Equal(65535, group.highThreshold1);
            box.Text = "-1";
            Ui.Leave(box);
            Assert.Equal(0, group.highThreshold1);

            // Clearing the mask also turns intertierThresholdEnabled off.
            group.setupMask = 0;
            Assert.False(group.intertierThresholdEnabled);
        }
    }
}
