/*
 * Drives FloatAllForm, AboutBox and HelpForm in memory. Each test shows a form, finds controls by
 * name, clicks buttons with PerformClick and checks their enabled state, text or visibility. The
 * Float All tests also check the static SharedFlags counters and clear them before and after.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The dialogs share the static flags in SharedFlags, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PodControl.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Searches only the form's direct controls; Single makes the test fail when no control, or
        /// more than one, has that name.
        /// </summary>
        static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, false).Single();
        }

        /// <summary>
        /// Clears the three shared flags so one test's clicks can't leak into the next; each Float
        /// All test calls it on entry and on exit.
        /// </summary>
        static void ResetFlags()
        {
            SharedFlags.AllFloating = 0;
            SharedFlags.AllReset = 0;
            SharedFlags.ActiveFloats = 0;
        }

        [Fact]
        public void FloatAllRaisesTheFlagsAndOffersOneActionAtATime()
        {
            ResetFlags();
            using (var form = new FloatAllForm())
            {
                form.Show();
                Assert.True(Find(form, "FloatAll").Enabled);
                Assert.False(Find(form, "ResetAll").Enabled);

                ((Button)Find(form, "FloatAll")).PerformClick();
                // One click on Float All sets AllFloating to 1, leaves AllReset at 0 and swaps
                // which button is enabled.
                Assert.Equal(1, SharedFlags.AllFloating);
                Assert.Equal(0, SharedFlags.AllReset);
                Assert.False(Find(form, "FloatAll").Enabled);
                Assert.True(Find(form, "ResetAll").Enabled);

                ((Button)Find(form, "ResetAll")).PerformClick();
                Assert.Equal(1, SharedFlags.AllReset);
                Assert.True(Find(form, "FloatAll").Enabled);

                ((Button)Find(form, "DoneAll")).PerformClick();
                Assert.False(form.Visible);
            }
            ResetFlags();
        }

        [Fact]
        public void FloatAllOffersOnlyResetWhilePodsAreFloating()
        {
            ResetFlags();
            // With two active floats already set when the form is built, it must open with Float
            // All disabled and only Reset All offered.
            SharedFlags.ActiveFloats = 2;
            using (var form = new FloatAllForm())
            {
                form.Show();
                Assert.False(Find(form, "FloatAll").Enabled);
                Assert.True(Find(form, "ResetAll").Enabled);
            }
            ResetFlags();
        }

        [Fact]
        public void AboutBoxShowsTheVersionAndClosesWithOK()
        {
            using (var form = new AboutBox())
            {
                form.Show();
                // label2 takes its text from StrtButtonLabels.ThisVer, so this check pins that
                // value.
                Assert.Contains(form.Controls.Cast<Control>(), c => c.Text == "Ver 0.9.4");
                ((Button)Find(form, "OKButton")).PerformClick();
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void HelpFormTellsTheMenusAndClosesWithDone()
        {
            using (var form = new HelpForm())
            {
                form.Show();
                var text = Find(form, "HelpText").Text;
                Assert.Contains("Float All", text);
                Assert.Contains("Test Mode", text);
                Assert.Contains("NoCOMM", text);
                ((Button)Find(form, "DoneHelp")).PerformClick();
                Assert.False(form.Visible);
            }
        }
    }
}
